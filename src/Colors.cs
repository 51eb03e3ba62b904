/*
 * Shared colors held in static fields that are not readonly, so assigning one changes it for every
 * user.
 */
using UnityEngine;

public static class Colors
{
    public static Color WhiteChalkColor = new Color(1, 1, 1);
    public static Color HighlightColorYellow = new Color(1f, 0.95f, 0, 0.7f);
    public static Color ApplyColorGreen = new Color(0.5f, 0.82f, 0.38f, 0.7f);
    /// <summary>
    /// Channels given as 0–255 steps divided by 255f; three-argument constructors elsewhere leave
    /// alpha at 1.
    /// </summary>
    public static Color ResetColorRed = new Color(89 / 255f, 50 / 255f, 43 / 255f, 1);
    public static Color FourWinsRed = new Color(1f, 0.35f, 0.38f, 1f);
    public static Color FourWinsYellow = new Color(1f, 0.93f, 0.27f, 1f);
    public static Color FourWinsGreen = new Color(0.47f, 0.95f, 0.27f, 1f);
    public static Color FourWinsBlue = new Color(0.13f, 0.87f, 1f);
    public static Color FourWinsPurple = new Color(1f, 0.23f, 0.98f, 1f);
    public static Color FourWinsOrange = new Color(1f, 0.36f, 0f, 1f);
}
