/*
 * Keeps the shared brushes and the disabled opacity for radio buttons, and notifies
 * static-property bindings through StaticPropertyChanged when one of them changes. Each setter
 * stores and notifies only on a real change: reference inequality for brushes, a tolerance check
 * for the opacity. The two Apply methods switch every value to one palette, and the static
 * constructor runs ApplyBlackTheme before the class is first used.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QRadioButtonSkin
    {
        /// <summary>
        /// Opacity changes smaller than this are ignored. With 0.4 stored, setting 0.400005 gives a
        /// difference of 0.000005, which is below the tolerance, so 0.4 stays and no event is
        /// raised.
        /// </summary>
        private const double Tolerance = 0.00001;
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;
        public static Brush RadioButtonForeground
        {
            get => _foreground;
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged(nameof(RadioButtonForeground));
                }
            }
        }

        private static Brush _hover;
        public static Brush RadioButtonHover
        {
            get => _hover;
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged(nameof(RadioButtonHover));
                }
            }
        }

        private static Brush _borderBrush;
        public static Brush RadioButtonBorderBrush
        {
            get => _borderBrush;
            set
            {
                if (value != _borderBrush)
                {
                    _borderBrush = value;
                    OnStaticPropertyChanged(nameof(RadioButtonBorderBrush));
                }
            }
        }

        private static double _disableOpacity;
        public static double RadioButtonDisableOpacity
        {
            get => _disableOpacity;
            set
            {
                // The first assignment, made from the static constructor, always passes: the field
                // starts at 0, and 0.4 differs from it by 0.4.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged(nameof(RadioButtonDisableOpacity));
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        static QRadioButtonSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            RadioButtonForeground = ColorBrush.GetColor("#FFFFFF");
            RadioButtonHover  = ColorBrush.GetColor("#D8DBDD");
            RadioButtonBorderBrush = ColorBrush.GetColor("#FFFFFF");
            // Both themes set 0.4, so switching between them leaves this property unchanged and
            // raises no event for it.
            RadioButtonDisableOpacity = 0.4;
        }

        public static void ApplyWhiteTheme()
        {
            RadioButtonForeground = ColorBrush.GetColor("#4A4A4A");
            RadioButtonHover = ColorBrush.GetColor("#7BA0FF");
            RadioButtonBorderBrush = ColorBrush.GetColor("#333333");
            RadioButtonDisableOpacity = 0.4;
        }
    }
}
