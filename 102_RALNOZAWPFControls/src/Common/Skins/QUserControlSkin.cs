/*
 * Holds the single static background brush for user controls and raises StaticPropertyChanged with
 * a null sender when it is set to a different brush object. The static constructor applies the
 * black theme so the brush is set before first use. ApplyBlackTheme and ApplyWhiteTheme each
 * replace it.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QUserControlSkin
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _background;

        public static Brush UserControlBackground
        {
            get { return _background; }
            set
            {
                // This compares by reference. A different brush object raises the event even if it
                // has the same colour.
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("UserControlBackground");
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

        static QUserControlSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            UserControlBackground = ColorBrush.GetColor("#5b5e60");
        }

        public static void ApplyWhiteTheme()
        {
            UserControlBackground = ColorBrush.GetColor("#FFFFFF");
        }
    }
}
