/*
 * Holds the tooltip's foreground, background and border brushes in static properties and raises
 * StaticPropertyChanged whenever one of them is set to a different brush object. The static
 * constructor applies the black theme, so the brushes are filled before any of them is first read.
 * ApplyBlackTheme and ApplyWhiteTheme each set all three brushes, and each setter that stores a
 * new value raises its own notification.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QToolTipSkin
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;
        public static Brush ToolTipForeground
        {
            get { return _foreground; }
            set
            {
                // Brush does not overload the equality operator, so this compares object
                // references. A new brush object of the same colour still counts as a change and
                // raises the event, while the same object does not.
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("ToolTipForeground");
                }
            }
        }

        private static Brush _background;

        public static Brush ToolTipBackground
        {
            get { return _background; }
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("ToolTipBackground");
                }
            }
        }

        private static Brush _border;

        public static Brush ToolTipBorder
        {
            get { return _border; }
            set
            {
                if (value != _border)
                {
                    _border = value;
                    OnStaticPropertyChanged("ToolTipBorder");
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null reference.
            EventHandler<PropertyChangedEventArgs> handler = StaticPropertyChanged;
            if (handler != null)
            {
                // The sender is null because the property belongs to the type, not to an instance.
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// This runs before the first static access, which keeps the getters from returning the
        /// fields' initial null.
        /// </summary>
        static QToolTipSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            ToolTipForeground = ColorBrush.GetColor("#FFFFFF");
            ToolTipBackground = ColorBrush.GetColor("#313232");
            ToolTipBorder = ColorBrush.GetColor("#FFFFFF");
        }

        public static void ApplyWhiteTheme()
        {
            ToolTipForeground = ColorBrush.GetColor("#2a2b2c");
            ToolTipBackground = ColorBrush.GetColor("#b4bac2");
            ToolTipBorder = ColorBrush.GetColor("#2a2b2c");
        }
    }
}
