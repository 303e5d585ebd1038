/*
 * Keeps the header foreground, header background and body background brushes of a panel skin as
 * static properties. Each setter stores a brush only when it is a different instance from the
 * current one, then raises StaticPropertyChanged with the property's name, which WPF bindings to
 * static properties listen for. The static constructor applies the dark set on first use of the
 * type, and ApplyWhiteTheme replaces all three.
 */
using System;
using System.ComponentModel;
using RALNOZA.WPF.Controls.Common.Helpers;
using System.Windows;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    class QPanelSkin
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _headerBackground;
        private static Brush _headerForeground;
        private static Brush _background;

        public static Brush PanelHeaderForeground
        {
            get { return _headerForeground; }
            set
            {
                // Brush has no equality operator of its own, so this compares references, not
                // colours.
                if (value != _headerForeground)
                {
                    _headerForeground = value;
                    OnStaticPropertyChanged("PanelHeaderForeground");
                }
            }
        }
        public static Brush PanelHeaderBackground
        {
            get { return _headerBackground; }
            set
            {
                if (value != _headerBackground)
                {
                    _headerBackground = value;
                    OnStaticPropertyChanged("PanelHeaderBackground");
                }
            }
        }
        public static Brush PanelBackground
        {
            get { return _background; }
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("PanelBackground");
                }
            }
        }

        /// <summary>
        /// Copies the delegate before the null test so that a handler detaching in between cannot
        /// make the call fail. The sender is null because the properties are static.
        /// </summary>
        private static void OnStaticPropertyChanged(string propertyName)
        {
            var handler = StaticPropertyChanged;
            if (handler != null)
            {
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }

        static QPanelSkin()
        {
            ApplyBlackTheme();
        }
        public static void ApplyBlackTheme()
        {
            PanelHeaderBackground = ColorBrush.GetColor("#2a2b2c");
            PanelHeaderForeground = ColorBrush.GetColor("#FFFFFF");
            PanelBackground = ColorBrush.GetColor("#5b5e60");
        }
        /// <summary>
        /// Assigns the three brushes in the order header background, header foreground, body, so
        /// listeners see both header changes before the body background changes.
        /// </summary>
        public static void ApplyWhiteTheme()
        {
            PanelHeaderBackground = ColorBrush.GetColor("#495975");
            PanelHeaderForeground = ColorBrush.GetColor("#FFFFFF");
            PanelBackground = ColorBrush.GetColor("#FFFFFF");
        }
    }
}
