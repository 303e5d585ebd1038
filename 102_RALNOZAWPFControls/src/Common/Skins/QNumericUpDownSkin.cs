/*
 * Provides the foreground, background, hover brush and disabled opacity for a numeric up-down
 * control as static properties, announcing every accepted change through the static
 * StaticPropertyChanged event so that WPF static bindings update. Brushes count as changed only
 * when the reference differs, and the opacity only when it moves by more than the tolerance. The
 * static constructor installs the dark values, and the two Apply methods overwrite all four.
 */
using System;
using System.ComponentModel;
using RALNOZA.WPF.Controls.Common.Helpers;
using System.Windows;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    class QNumericUpDownSkin
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;
        private static Brush _background;
        private static Brush _hover;
        private static double _disableOpacity;
       /// <summary>
       /// Opacity updates within this distance of the current value are treated as no change.
       /// </summary>
       private const double Tolerance = 1e-05;

        public static Brush NumericUpDownForeground
        {
            get { return _foreground; }
            set
            {
                // This is a reference test, since Brush has no equality operator of its own, so a
                // new instance of the same colour still triggers the event.
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("NumericUpDownForeground");
                }
            }
        }

        public static Brush NumericUpDownBackground
        {
            get { return _background; }
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("NumericUpDownBackground");
                }
            }
        }
        public static Brush NumericUpDownHover
        {
            get { return _hover; }
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged("NumericUpDownHover");
                }
            }
        }
        public static double NumericUpDownDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                // For example, going from the initial 0.0 to 0.4 passes (0.4 > 1e-05) and fires
                // one event. Setting 0.4 again from either theme gives a difference of 0 and is
                // ignored.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("NumericUpDownDisableOpacity");
                }
            }
        }

        /// <summary>
        /// The delegate is copied to a local so a handler removed between the test and the call
        /// cannot cause a null invocation. The sender is null for a static source.
        /// </summary>
        private static void OnStaticPropertyChanged(string propertyName)
        {
            var handler = StaticPropertyChanged;
            if (handler != null)
            {
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs once before any member is first used, so the first read returns the dark values,
        /// and its events reach no one because subscribing runs this constructor first.
        /// </summary>
        static QNumericUpDownSkin()
        {
            ApplyBlackTheme();
        }
        
        public static void ApplyBlackTheme()
        {
            NumericUpDownForeground = ColorBrush.GetColor("#2a2b2c");
            NumericUpDownBackground = ColorBrush.GetColor("#FFFFFF");
            NumericUpDownHover = ColorBrush.GetColor("#D8DBDD");
            NumericUpDownDisableOpacity = 0.4;
        }
        public static void ApplyWhiteTheme()
        {
            NumericUpDownForeground = ColorBrush.GetColor("#414445");
            NumericUpDownBackground = ColorBrush.GetColor("#FFFFFF");
            NumericUpDownHover = ColorBrush.GetColor("#7BA0FF");
            NumericUpDownDisableOpacity = 0.4;
        }
    }
} // !QNumericUpDownSkin
