/*
 * Stores the shared scroll bar brushes and disabled opacity, and announces each real change
 * through StaticPropertyChanged so static-property bindings re-read the value. Brush setters
 * compare references; the opacity setter compares within Tolerance. ApplyBlackTheme and
 * ApplyWhiteTheme replace all five values, and the static constructor applies the black values
 * before the first access.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QScrollBarSkin
    {
        /// <summary>
        /// A value within 0.00001 of the stored opacity leaves both the field and the listeners
        /// untouched. For example, 0.400009 against a stored 0.4 differs by 0.000009, so nothing
        /// changes.
        /// </summary>
        private const double Tolerance = 0.00001;
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;
        public static Brush ScrollBarForeground
        {
            get => _foreground;
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    // The name is a string literal here rather than nameof. It must match the
                    // property name exactly, or bindings to ScrollBarForeground will not refresh;
                    // the same holds for every setter in this class.
                    OnStaticPropertyChanged("ScrollBarForeground");
                }
            }
        }

        private static Brush _background;
        public static Brush ScrollBarBackground
        {
            get => _background;
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("ScrollBarBackground");
                }
            }
        }

        private static double _disableOpacity;
        public static double ScrollBarDisableOpacity
        {
            get => _disableOpacity;
            set
            {
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("ScrollBarDisableOpacity");
                }
            }
        }

        private static Brush _hover;
        public static Brush ScrollBarHover
        {
            get => _hover;
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged("ScrollBarHover");
                }
            }
        }

        private static Brush _pressed;
        public static Brush ScrollBarPressed
        {
            get => _pressed;
            set
            {
                if (value != _pressed)
                {
                    _pressed = value;
                    OnStaticPropertyChanged("ScrollBarPressed");
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        [SuppressMessage("ReSharper", "ObjectCreationAsStatement")]
        static QScrollBarSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            // Each assignment notifies on its own, so listeners see the foreground change first.
            // The opacity, equal in both themes, raises nothing when switching between them.
            ScrollBarForeground = ColorBrush.GetColor("#414445");
            ScrollBarBackground = ColorBrush.GetColor("#5b5e60");
            ScrollBarHover = ColorBrush.GetColor("#D8DBDD");
            ScrollBarPressed = ColorBrush.GetColor("#AAAAAA");
            ScrollBarDisableOpacity = 0.4;
        }

        public static void ApplyWhiteTheme()
        {
            ScrollBarForeground = ColorBrush.GetColor("#d5d8dc");
            ScrollBarBackground = ColorBrush.GetColor("#f7f8f8");
            ScrollBarHover = ColorBrush.GetColor("#7BA0FF");
            ScrollBarPressed = ColorBrush.GetColor("#495975");
            ScrollBarDisableOpacity = 0.4;
        }
    }
}
