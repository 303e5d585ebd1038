/*
 * Static combo-box palette of four brushes and a disabled opacity. Each setter raises
 * StaticPropertyChanged with its name only on a real change, so WPF bindings to these statics
 * refresh. The static constructor applies ApplyBlackTheme on first use, and the two theme methods
 * each set all five values. The black theme builds its border from colour components rather than a
 * hex string.
 */
using System;
using System.Windows.Media;

using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QComboBoxSkin
    {
        /// <summary>
        /// Declared first, but static initializers run before the static constructor wherever they
        /// sit, so this is set before ApplyBlackTheme compares opacities.
        /// </summary>
        private static readonly double Tolerance = 0.00001;

        public static Brush ComboBoxForeground
        {
            get { return _foreground; }
            set
            {
                // Reference comparison; because ColorBrush returns cached brushes, repeating a
                // theme raises no brush events.
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("ComboBoxForeground");
                }
            }
        }


        public static Brush ComboBoxHover
        {
            get { return _hover; }
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged("ComboBoxHover");
                }
            }
        }

        public static Brush ComboBoxBorderBrush
        {
            get { return _borderBrush; }
            set
            {
                if (value != _borderBrush)
                {
                    _borderBrush = value;
                    OnStaticPropertyChanged("ComboBoxBorderBrush");
                }
            }
        }

        public static Brush ComboBoxFocused
        {
            get { return _focused; }
            set
            {
                if (value != _focused)
                {
                    _focused = value;
                    OnStaticPropertyChanged("ComboBoxFocused");
                }
            }
        }

        public static Double ComboBoxDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                // Within Tolerance, a move from 0.5 to 0.50000001 counts as equal and raises
                // nothing.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("ComboBoxDisableOpacity");
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            if (StaticPropertyChanged != null)
            {
                StaticPropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        static QComboBoxSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            ComboBoxForeground = ColorBrush.GetColor("#333333");
            ComboBoxHover = ColorBrush.GetColor("#D8DBDD");
            ComboBoxFocused = ColorBrush.GetColor("#AAAAAA");
            // An alpha of 0.3 scales to 76 (0x4C), giving "#4C000000", a 30% black that is cached
            // under that string.
            ComboBoxBorderBrush = ColorBrush.GetColor(0, 0, 0, 0.3f);
            // The black theme's 0.5 differs from the white theme's 0.4, so switching themes raises
            // an opacity event here, unlike the button, check box and expander skins.
            ComboBoxDisableOpacity = 0.5;
        }

        public static void ApplyWhiteTheme()
        {
            ComboBoxForeground = ColorBrush.GetColor("#4A4A4A");
            ComboBoxHover = ColorBrush.GetColor("#7BA0FF");
            ComboBoxFocused = ColorBrush.GetColor("#495975");
            ComboBoxBorderBrush = ColorBrush.GetColor("#919BAA");
            ComboBoxDisableOpacity = 0.4;
        }

        private static Brush _foreground;
        private static Brush _hover;
        private static Brush _borderBrush;
        private static Brush _focused;
        private static double _disableOpacity;

        public static event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> StaticPropertyChanged;
    }
}
