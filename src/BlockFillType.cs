/// <summary>
/// Block fill styles: Common, then two numbered fills, valued 0 to 2.
/// </summary>
public enum BlockFillType {
    Common,
    Fill_1,
    Fill_2
}
