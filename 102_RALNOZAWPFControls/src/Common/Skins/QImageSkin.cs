/*
 * Keeps the background and foreground brushes for image content as static properties and announces
 * their changes through the static StaticPropertyChanged event that WPF static bindings listen to.
 * Setters compare by reference and notify only when the instance changes. The static constructor
 * applies the dark set. The two Apply methods differ only in the foreground, since both use
 * Brushes.Transparent for the background.
 */
using System;
using System.ComponentModel;
using RALNOZA.WPF.Controls.Common.Helpers;
using System.Windows;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    class QImageSkin
    {
         public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _background;
        public static Brush ImageBackground
        {
            get { return _background; }
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("ImageBackground");
                }
            }
        }
        private static Brush _foreground;
        public static Brush ImageForeground
        {
            get { return _foreground; }
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("ImageForeground");
                }
            }
        }
        private static void OnStaticPropertyChanged(string propertyName)
        {
            var handler = StaticPropertyChanged;
            if (handler != null)
            {
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }

        static QImageSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyWhiteTheme()
        {
            // Brushes.Transparent returns a shared instance, so once either theme has run, this
            // assignment fails the reference test and raises no event.
            ImageBackground = Brushes.Transparent;
            ImageForeground = ColorBrush.GetColor("#000000");
        }
        public static void ApplyBlackTheme()
        {
            ImageBackground = Brushes.Transparent;
            ImageForeground = ColorBrush.GetColor("#FFFFFF");
        }
    }
}
