using UnityEngine;

public static class ColorHelper {
    /// <summary>
    /// Text colour of the selected shop cell.
    /// </summary>
    public static Color Ui_Common = new Color (0.44f, 0.27f, 0.13f, 1f);
}
