/*
 * Turns colour strings or byte components into WPF brushes, keeping each successfully converted
 * brush in a static dictionary keyed by the exact string, so repeat requests return the same
 * instance. The component overload builds an #AARRGGBB string and goes through the string
 * overload, so both share that cache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Helpers
{
    public class ColorBrush
    {
        private static readonly BrushConverter converter = new BrushConverter();
        private static readonly Dictionary<string, Brush> drawingHexBrushMap = new Dictionary<string, Brush>();

        public static Brush GetColor(string hexCode)
        {
            Brush selectedBrush = null;
            try
            {
                if (drawingHexBrushMap.ContainsKey(hexCode))
                {
                    return drawingHexBrushMap[hexCode];
                }
                // Any failure, including an unparseable or null string, is swallowed; the method
                // then returns null and caches nothing.
                var brush = (Brush)converter.ConvertFromString(hexCode);
                drawingHexBrushMap.Add(hexCode, brush);
                selectedBrush = brush;
            }
            catch (Exception)
            {
            }
            return selectedBrush;
        }

        public static Brush GetColor(byte red, byte green, byte blue, float alpha)
        {
            // Alpha is scaled and truncated, so 0.3f gives 76.5, then 76, written as "4C".
            System.Drawing.Color selectedColor = System.Drawing.Color.FromArgb((byte)(alpha * 255), red, green, blue);
            string hexCode = string.Format("#{0}{1}{2}{3}", GetHexCodeForByte(selectedColor.A), GetHexCodeForByte(selectedColor.R), GetHexCodeForByte(selectedColor.G), GetHexCodeForByte(selectedColor.B));
            return GetColor(hexCode);
        }

        private static string GetHexCodeForByte(byte value)
        {
            // Pads a one-digit hex value, so 10 becomes "0A" and each channel fills exactly two
            // characters.
            return value.ToString("X").Length != 1 ? value.ToString("X") : string.Format("0{0}", value.ToString("X"));
        }

    }
}
