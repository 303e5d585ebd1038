/*
 * Static expander palette of a background, a foreground and a content background brush, plus a
 * disabled opacity. Each setter raises StaticPropertyChanged with its name only when the value
 * actually changes, so WPF bindings to these statics update. The static constructor applies
 * ApplyBlackTheme on first access, and both theme methods set all four values.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QExpanderSkin
    {
        public static Brush ExpanderForeground
        {
            get { return _foreground; }
            set
            {
                // Reference comparison; ColorBrush returns one cached instance per string, so
                // repeating a theme raises no events.
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("ExpanderForeground");
                }
            }
        }

        public static Brush ExpanderContentBackground
        {
            get { return _contentBackground; }
            set
            {
                if (value != _contentBackground)
                {
                    _contentBackground = value;
                    OnStaticPropertyChanged("ExpanderContentBackground");
                }
            }
        }

        public static Brush ExpanderBackground
        {
            get { return _background; }
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("ExpanderBackground");
                }
            }
        }

        public static Double ExpanderDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                // Opacity counts as changed only if it moves by more than Tolerance; both themes
                // use 0.4, so switching raises nothing for it.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("ExpanderDisableOpacity");
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            if (StaticPropertyChanged != null)
            {
                // Null sender because there is no instance; handlers see only the property name.
                StaticPropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        static QExpanderSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            // Lower-case hex strings such as "#66696b" are cached under their own spelling,
            // separate from an upper-case key for the same colour.
            ExpanderBackground = ColorBrush.GetColor("#66696b");
            ExpanderForeground = ColorBrush.GetColor("#FFFFFF");
            ExpanderContentBackground = ColorBrush.GetColor("#5b5e60");
            ExpanderDisableOpacity = 0.4;
        }

        public static void ApplyWhiteTheme()
        {
            ExpanderBackground = ColorBrush.GetColor("#b4bac2");
            ExpanderForeground = ColorBrush.GetColor("#414445");
            ExpanderContentBackground = ColorBrush.GetColor("#edeef0");
            ExpanderDisableOpacity = 0.4;
        }

        /// <summary>
        /// Field initializers run before the static constructor even though this appears after it,
        /// so the value is set before ApplyBlackTheme compares.
        /// </summary>
        private static readonly double Tolerance = 0.00001;

        private static Brush _background;
        private static Brush _foreground;

        private static Double _disableOpacity;

        private static Brush _contentBackground;
        /// <summary>
        /// Event named and typed the way WPF expects for change notice on static properties.
        /// </summary>
        public static event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> StaticPropertyChanged;
    }
}
