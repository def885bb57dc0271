/// <summary>
/// The player's diamonds, the shop's currency.
/// </summary>
public class DiamondSystemModel : Singleton<DiamondSystemModel> {
    public double Diamond { get; set; }

    public bool DiamondIsEnough (double price) {
        return Diamond >= price;
    }
}
