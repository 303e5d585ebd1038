/*
 * Static button palette of four brushes and a disabled-state opacity. Each setter raises
 * StaticPropertyChanged with its own name only when the value really changes, so WPF bindings to
 * these static properties repaint. The static constructor applies ApplyBlackTheme on first use of
 * the class, and ApplyBlackTheme and ApplyWhiteTheme each overwrite all five values. Brushes come
 * from ColorBrush, whose cache hands back the same instance for the same string.
 */
using System;
using System.Windows.Media;

using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QButtonSkin
    {
        public static Brush ButtonBackground
        {
            get { return _background; }
            set
            {
                // Brushes are compared by reference; because ColorBrush returns cached instances,
                // re-applying the current theme raises no brush events.
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("ButtonBackground");
                }
            }
        }


        public static Brush ButtonForeground
        {
            get { return _foreground; }
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("ButtonForeground");
                }
            }
        }


        public static Brush ButtonHover
        {
            get { return _hover; }
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged("ButtonHover");
                }
            }
        }

        public static Brush ButtonPressed
        {
            get { return _pressed; }
            set
            {
                if (value != _pressed)
                {
                    _pressed = value;
                    OnStaticPropertyChanged("ButtonPressed");
                }
            }
        }

        public static Double ButtonDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                // Doubles are compared within Tolerance, so moving 0.4 to 0.400001 counts as no
                // change and raises nothing.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("ButtonDisableOpacity");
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

        static QButtonSkin()
        {
            // Runs before the first member access. Static field initializers, including Tolerance,
            // run before this body, so the opacity comparison is ready.
            ApplyBlackTheme();
        }

        /// <summary>
        /// Both themes set the same five properties and share 0.4 opacity, so switching themes
        /// raises events only for the brushes that differ.
        /// </summary>
        public static void ApplyBlackTheme()
        {
            ButtonBackground = ColorBrush.GetColor("#FFFFFF");
            ButtonForeground = ColorBrush.GetColor("#333333");
            ButtonHover = ColorBrush.GetColor("#D8DBDD");
            ButtonPressed = ColorBrush.GetColor("#AAAAAA");
            ButtonDisableOpacity = 0.4;
        }

        public static void ApplyWhiteTheme()
        {
            ButtonBackground = ColorBrush.GetColor("#919BAA");
            ButtonForeground = ColorBrush.GetColor("#FFFFFF");
            ButtonHover = ColorBrush.GetColor("#7BA0FF");
            ButtonPressed = ColorBrush.GetColor("#495975");
            ButtonDisableOpacity = 0.4;
        }


        private static readonly double Tolerance = 0.00001;

        private static Brush _foreground;
        private static Brush _background;
        private static Brush _hover;
        private static Brush _pressed;

        /// <summary>
        /// Starts at 0, so the constructor's 0.4 counts as a real change.
        /// </summary>
        private static double _disableOpacity;

        /// <summary>
        /// Static event with the name and signature WPF looks for when binding to static
        /// properties.
        /// </summary>
        public static event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> StaticPropertyChanged;
    }
}
