public class DiamondSystemCtrl : Singleton<DiamondSystemCtrl> {
    /// <summary>
    /// Adds delta to the diamonds; a purchase passes minus the price.
    /// </summary>
    public void UpdateDiamond (double delta) {
        Singleton<DiamondSystemModel>.Instance.Diamond += delta;
    }
}
