/*
 * Holds the static brushes and the disabled opacity used by toolbar items, and raises
 * StaticPropertyChanged with a null sender whenever a value actually changes. Brush properties
 * detect a change by object reference. The opacity property detects a change by a tolerance, so
 * tiny floating-point differences do not count. The static constructor applies the black theme
 * before first use. ApplyBlackTheme and ApplyWhiteTheme set every property, but a property whose
 * value stays the same raises nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QToolbarItemSkin
    {
        /// <summary>
        /// Smallest difference in opacity that counts as a change.
        /// </summary>
        private const double Tolerance = 0.00001;

        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;

        public static Brush ToolbarItemForeground
        {
            get { return _foreground; }
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("ToolbarItemForeground");
                }
            }
        }

        private static Brush _background;

        public static Brush ToolbarItemBackground
        {
            get { return _background; }
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("ToolbarItemBackground");
                }
            }
        }

        private static double _disableOpacity;

        public static double ToolbarItemDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                // For example, with 0.4 stored, setting 0.4000000001 differs by about 1e-10 and is
                // ignored. Setting 0.5 differs by 0.1, so it is stored and raises the event. On
                // the first apply the field starts at 0, so 0.4 always gets through.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("ToolbarItemDisableOpacity");
                }
            }
        }

        private static Brush _hover;

        public static Brush ToolbarItemHover
        {
            get { return _hover; }
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged("ToolbarItemHover");
                }
            }
        }

        private static Brush _pressed;

        public static Brush ToolbarItemPressed
        {
            get { return _pressed; }

            set
            {
                if (value != _pressed)
                {
                    _pressed = value;
                    OnStaticPropertyChanged("ToolbarItemPressed");
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            EventHandler<PropertyChangedEventArgs> handler = StaticPropertyChanged;
            if (handler != null)
            {
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }

        static QToolbarItemSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            ToolbarItemForeground = ColorBrush.GetColor("#FFFFFF");
            // Both themes assign this same property, so the background raises an event on a theme
            // switch only if a different object is returned.
            ToolbarItemBackground = Brushes.Transparent;
            ToolbarItemHover = ColorBrush.GetColor("#2a2b2c");
            ToolbarItemPressed = ColorBrush.GetColor("#000000");
            // The white theme uses the same 0.4, so switching between the two themes raises no
            // opacity event.
            ToolbarItemDisableOpacity = 0.4;
        }

        public static void ApplyWhiteTheme()
        {
            ToolbarItemForeground = ColorBrush.GetColor("#000000");
            ToolbarItemBackground = Brushes.Transparent;
            ToolbarItemHover = ColorBrush.GetColor(123, 160, 255, 0.3f);
            ToolbarItemPressed = ColorBrush.GetColor("#B4BAC2");
            ToolbarItemDisableOpacity = 0.4;
        }
    }
}
