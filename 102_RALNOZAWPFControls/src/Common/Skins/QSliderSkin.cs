/*
 * Holds the shared slider brushes and disabled opacity, and raises StaticPropertyChanged with the
 * property name whenever a setter receives a different value. This lets WPF bindings to these
 * static properties update live. The static constructor applies ApplyBlackTheme; ApplyWhiteTheme
 * and ApplyBlackTheme can be called later to swap all four values.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QSliderSkin
    {
        /// <summary>
        /// This is the margin for comparing opacities: a new value counts as a change only if it
        /// differs from the stored one by more than 0.00001.
        /// </summary>
        private const double Tolerance = 0.00001;
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _borderBrush;
        public static Brush SliderBorderBrush
        {
            get => _borderBrush;
            set
            {
                if (value != _borderBrush)
                {
                    _borderBrush = value;
                    OnStaticPropertyChanged(nameof(SliderBorderBrush));
                }
            }
        }

        private static Brush _foreground;
        public static Brush SliderForeground
        {
            get => _foreground;
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    // This setter uses a string literal where the other setters use nameof. The
                    // text must stay equal to the property name for the event to reach bindings on
                    // SliderForeground.
                    OnStaticPropertyChanged("SliderForeground");
                }
            }
        }

        private static double _disableOpacity;
        public static double SliderDisableOpacity
        {
            get => _disableOpacity;
            set
            {
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged(nameof(SliderDisableOpacity));
                }
            }
        }

        private static Brush _hover;
        public static Brush SliderHover
        {
            get => _hover;
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged(nameof(SliderHover));
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        static QSliderSkin()
        {
            // Runs once, before the first access to any static member, so the getters return the
            // black theme's values rather than the initial null or 0.
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            SliderBorderBrush = ColorBrush.GetColor("#2a2b2c");
            SliderForeground = ColorBrush.GetColor("#BBBBBB");
            SliderHover = ColorBrush.GetColor("#FFFFFF");
            SliderDisableOpacity = 0.4;
        }

        public static void ApplyWhiteTheme()
        {
            SliderBorderBrush = ColorBrush.GetColor("#bbbbbb");
            SliderForeground = ColorBrush.GetColor("#414445");
            SliderHover = ColorBrush.GetColor("#7BA0FF");
            SliderDisableOpacity = 0.4;
        }
    }
}
