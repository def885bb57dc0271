public static class GlobalVariables {
    /// <summary>
    /// The shop's red dot: set when a timed gift is given, cleared when the shop opens.
    /// </summary>
    public static bool showShopRedPoint;

    /// <summary>
    /// The scene that was left last.
    /// </summary>
    public static string PreviousSceneName = string.Empty;
}
