/*
 * Scales 0-255 channel ints into a Unity Color, so 255 maps to 1f.
 */
using UnityEngine;

public class ColorFormula{

	/// <summary>
    /// 传入0-255颜色值.
    /// </summary>
    public static Color Term255(int r, int g, int b, int a)
    {
        return new Color(r/255.00f, g / 255.00f, b/255.00f, a / 255.00f);
    }

}
