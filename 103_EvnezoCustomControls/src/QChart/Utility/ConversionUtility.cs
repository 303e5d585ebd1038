/*
 * Maps numeric data to heat-map colors by interpolating hue linearly between the hues of a minimum
 * and a maximum color. CreateColorHash turns both colors into hues from 0 to 1 with CalculateIndex
 * and fills two value-to-brush maps. The legend map holds evenly spaced steps across the range,
 * and the heat map holds one brush per in-range point Index. HuetoColor renders each hue as a
 * fully saturated, full-brightness brush. Both maps are replaced with new dictionaries, so their
 * setters notify bound views.
 */
namespace EVNEZO.CustomControls.QChart.Utility
{
    using System;
    using System.Collections.Generic;
    using Color = System.Windows.Media.Color;

    using QCommunicator;
    using Enums;
    using Model.Concrete;
    using System.Windows.Media;

    public class ConversionUtility : NotifyChange
    {
        private static readonly BrushConverter Converter = new BrushConverter();
        private readonly QCommunicatorBase communicator;
        private Dictionary<double, Brush> heatIndexBrushMap;
        private Dictionary<double, Brush> legendIndexBrushMap;

        public ConversionUtility(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
            HeatIndexBrushMap = new Dictionary<double, Brush>();
        }

        public Dictionary<double, Brush> HeatIndexBrushMap
        {
            get => heatIndexBrushMap;
            set
            {
                if (heatIndexBrushMap != value)
                {
                    heatIndexBrushMap = value;
                    OnPropertyChanged("HeatIndexBrushMap");
                }
            }
        }

        public Dictionary<double, Brush> LegendIndexBrushMap
        {
            get => legendIndexBrushMap;

            set
            {
                if (legendIndexBrushMap != value)
                {
                    legendIndexBrushMap = value;
                    OnPropertyChanged("LegendIndexBrushMap");
                }
            }
        }


        /// <summary>
        /// If either color is null, for instance from an unmapped HeatColors value, both maps keep
        /// their previous contents.
        /// </summary>
        public void CreateColorHash(IEnumerable<QChartPointData> chartPoints, double minData, double maxData, Color? minColor, Color? maxColor)
        {
            if (minColor.HasValue && maxColor.HasValue)
            {
                var minIndex = CalculateIndex(minColor.Value);
                var maxIndex = CalculateIndex(maxColor.Value);

                // The step splits the range into 100 parts, so step * 100 equals the range and
                // gradient is the hue change per data unit. Example: Red (hue 0) to Blue (hue 2/3)
                // over 0–100 gives step 1 and gradient -0.00667, so the value 50 gets hue 0.333,
                // which renders as pure green.
                var step = (maxData - minData) / 100;
                var gradient = (minIndex - maxIndex) / ((float)step * 100);

                var percentageDataIndex = new Dictionary<double, Brush>();

                var count = minData;
                while (count <= maxData)
                {
                    var hue = minIndex - ((float)(count - minData) * gradient);

                    if (!percentageDataIndex.ContainsKey(count))
                        percentageDataIndex[count] = HuetoColor(hue);

                    var next = count + step;
                    // Stops once adding step no longer changes count, as when minData equals
                    // maxData (step 0); without this check the loop would never end. If maxData is
                    // below minData, the loop does not run.
                    if (next == count)
                        break;
                    count = next;
                }

                LegendIndexBrushMap = percentageDataIndex;

                var dataIndex = new Dictionary<double, Brush>();

                // Points outside minData–maxData get no entry, and a repeated Index keeps its
                // first brush.
                foreach (var point in chartPoints)
                {
                    if (point.Index >= minData && point.Index <= maxData)
                    {
                        var hue = minIndex - ((float)(point.Index - minData) * gradient);

                        if (!dataIndex.ContainsKey(point.Index))
                            dataIndex[point.Index] = HuetoColor(hue);
                    }
                }

                HeatIndexBrushMap = dataIndex;
            }
        }

        public static Color? GetColorFromEnum(HeatColors colorEnum)
        {
            switch (colorEnum)
            {
                case HeatColors.Red:
                    return System.Windows.Media.Colors.Red;
                case HeatColors.Lime:
                    return System.Windows.Media.Colors.Lime;
                case HeatColors.Blue:
                    return System.Windows.Media.Colors.Blue;
                case HeatColors.Yellow:
                    return System.Windows.Media.Colors.Yellow;
                case HeatColors.Cyan:
                    return System.Windows.Media.Colors.Cyan;
                case HeatColors.Magenta:
                    return System.Windows.Media.Colors.Magenta;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The hue is scaled to six sectors. hi picks the sector, q rises from 0 to 1 across it and
        /// f falls from 1 to 0, so each case holds one channel at 1, one at 0 and ramps the third.
        /// The values are linear ScRGB, and the Color's bytes are read back afterwards.
        /// </summary>
        private static Brush HuetoColor(float hue)
        {
            //convert h(in 0 to 1) to RGB usingHSV->RGB conversion algorithm with Value=1,Saturation=1

            var hfactor = hue * 6;
            int hi = (int)hfactor;
            float f = (1 - hfactor + hi);
            float q = (hfactor - hi);

            Color color;

            switch (hi)
            {
                case 0:
                    color = Color.FromScRgb(1.0F, 1.0F, q, 0.0F);
                    break;
                case 1:
                    color = Color.FromScRgb(1.0F, f, 1.0F, 0.0F);
                    break;
                case 2:
                    color = Color.FromScRgb(1.0F, 0.0F, 1.0F, q);
                    break;
                case 3:
                    color = Color.FromScRgb(1.0F, 0.0F, f, 1.0F);
                    break;
                case 4:
                    color = Color.FromScRgb(1.0F, q, 0.0F, 1.0F);
                    break;
                default:
                    color = Color.FromScRgb(1.0F, 1.0F, 0.0F, f);
                    break;
            }
            // GetHexCodeForByte pads single-digit bytes such as 0x0A to "0A", so every channel
            // keeps two characters in the "#AARRGGBB" string.
            var hex = string.Format("#{0}{1}{2}{3}", GetHexCodeForByte(color.A), GetHexCodeForByte(color.R), GetHexCodeForByte(color.G), GetHexCodeForByte(color.B));

            return (Brush)Converter.ConvertFromString(hex);
        }

        /// <summary>
        /// GetHue returns degrees from 0 to 360, so dividing by 360 gives the 0–1 scale HuetoColor
        /// expects: Red gives 0, Lime 1/3 and Blue 2/3. Greys give 0.
        /// </summary>
        private static float CalculateIndex(Color color)
        {
            var drawingColor = System.Drawing.Color.FromArgb(
                    color.A,
                    color.R,
                    color.G,
                    color.B);

            return drawingColor.GetHue() / 360F;
        }

        private static string GetHexCodeForByte(byte value)
        {
            return value.ToString("X").Length == 1 ? string.Format("0{0}", value.ToString("X")) : value.ToString("X");
        }
    }
}
