/*
 * Holds the toolbar's background and divider brushes as static properties and raises
 * StaticPropertyChanged with a null sender when either is set to a different brush object. The
 * static constructor applies the black theme, so both brushes are set before first use.
 * ApplyBlackTheme and ApplyWhiteTheme replace both brushes, and each replacement raises its own
 * notification.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QToolbarSkin
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _background;

        public static Brush ToolbarBackground
        {
            get { return _background; }
            set
            {
                // This is a reference comparison. An equal-coloured but separate brush still
                // triggers the notification.
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("ToolbarBackground");
                }
            }
        }

        private static Brush _divider;

        public static Brush ToolbarDivider
        {
            get { return _divider; }
            set
            {
                if (value != _divider)
                {
                    _divider = value;
                    OnStaticPropertyChanged("ToolbarDivider");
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

        /// <summary>
        /// This guarantees that neither brush is null when it is first read.
        /// </summary>
        static QToolbarSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            ToolbarBackground = ColorBrush.GetColor("#414445");
            ToolbarDivider = ColorBrush.GetColor("#2a2b2c");
        }

        public static void ApplyWhiteTheme()
        {
            ToolbarBackground = ColorBrush.GetColor("#EDEEF0");
            ToolbarDivider = ColorBrush.GetColor("#9B9B9B");
        }
    }
}
