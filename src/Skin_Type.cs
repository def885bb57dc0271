/// <summary>
/// Skin categories; GetSkinItem takes one along with an item ID.
/// </summary>
public enum Skin_Type {
    Hats,
    Clothers,
    Themes,
    Traces
}
