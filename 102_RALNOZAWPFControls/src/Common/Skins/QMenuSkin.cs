/*
 * Stores the brushes and disabled opacity for a menu skin in static properties. Each setter that
 * sees a new value raises the static StaticPropertyChanged event with that property's name, so WPF
 * bindings on static properties refresh. Brushes are compared by reference and the opacity within
 * a 1e-05 tolerance. The static constructor puts the dark set in place on first use.
 * ApplyBlackTheme and ApplyWhiteTheme later swap all eight values, and listeners receive one event
 * per changed value, in the order the assignments run.
 */
using System;
using System.ComponentModel;
using RALNOZA.WPF.Controls.Common.Helpers;
using System.Windows;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    class QMenuSkin
    {
        /// <summary>
        /// WPF static-property binding subscribes to an event with exactly this name and signature,
        /// so its name and type must stay as they are for bound menus to update.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;
        private static Brush _background;
        private static Brush _hover;
        private static Brush _border;
        private static double _disableOpacity;
        private static Brush _headerForeground;
        private static Brush _hoverHeaderForeground;
        private static Brush _hoverHeaderBackground;
        /// <summary>
        /// Opacity changes smaller than this are ignored instead of compared exactly with !=.
        /// </summary>
        private const double Tolerance = 1e-05;

        public static Brush MenuBackground
        {
            get { return _background; }
            set
            {
                // Brush has no equality operator of its own, so this compares references: a fresh
                // brush with the same colour is still stored and announced.
                if (value != _background)
                {
                    _background = value;
                    // The text must equal the property name, because bindings refresh only the
                    // property named in the event.
                    OnStaticPropertyChanged("MenuBackground");
                }
            }
        }
        public static Brush MenuForeground
        {
            get { return _foreground; }
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("MenuForeground");
                }
            }
        }
        public static Brush MenuHeaderForeground
        {
            get { return _headerForeground; }
            set
            {
                if (value != _headerForeground)
                {
                    _headerForeground = value;
                    OnStaticPropertyChanged("MenuHeaderForeground");
                }
            }
        }

        public static Brush MenuHover
        {
            get { return _hover; }
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged("MenuHover");
                }
            }
        }
        public static Brush MenuHoverHeaderForeground
        {
            get { return _hoverHeaderForeground; }
            set
            {
                if (value != _hoverHeaderForeground)
                {
                    _hoverHeaderForeground = value;
                    OnStaticPropertyChanged("MenuHoverHeaderForeground");
                }
            }
        }
        public static Brush MenuHoverHeaderBackground
        {
            get { return _hoverHeaderBackground; }
            set
            {
                if (value != _hoverHeaderBackground)
                {
                    _hoverHeaderBackground = value;
                    OnStaticPropertyChanged("MenuHoverHeaderBackground");
                }
            }
        }
        public static Brush MenuBorder
        {
            get { return _border; }
            set
            {
                if (value != _border)
                {
                    _border = value;
                    OnStaticPropertyChanged("MenuBorder");
                }
            }
        }
        public static double MenuDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                // For example, the constructor's ApplyBlackTheme moves 0.0 to 0.4, a difference
                // above 1e-05, so the value is stored and one event fires. Later theme calls set
                // 0.4 again, the difference is 0, and nothing fires.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("MenuDisableOpacity");
                }
            }
        }

        /// <summary>
        /// Reading the event into a local before the null test means a handler detaching in between
        /// cannot cause a null call. A null sender is passed because static properties have no
        /// instance.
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
        /// Runs once, before any static member is first touched, including the event itself, so the
        /// dark values are in place before anyone can subscribe and these first events reach no
        /// listener.
        /// </summary>
        static QMenuSkin()
        {
            ApplyBlackTheme();
        }
        public static void ApplyBlackTheme()
        {
            MenuBackground = ColorBrush.GetColor("#FFFFFF");
            MenuHeaderForeground = ColorBrush.GetColor("#FFFFFF");
            MenuForeground = ColorBrush.GetColor("#333333");
            MenuHover = ColorBrush.GetColor("#D8DBDD");
            MenuHoverHeaderForeground = ColorBrush.GetColor("#333333");
            MenuHoverHeaderBackground = ColorBrush.GetColor("#FFFFFF");
            MenuBorder = ColorBrush.GetColor("#AAAAAA");
            MenuDisableOpacity = 0.4;
        }
        /// <summary>
        /// Assigns the same eight properties as ApplyBlackTheme, so nothing from the previous theme
        /// remains. The opacity is 0.4 in both themes, so switching raises no event for it.
        /// </summary>
        public static void ApplyWhiteTheme()
        {
            MenuBackground = ColorBrush.GetColor("#FFFFFF");
            MenuHeaderForeground = ColorBrush.GetColor("#FFFFFF");
            MenuForeground = ColorBrush.GetColor("#333333");
            MenuHover = ColorBrush.GetColor(123, 160, 255, 0.3f);
            MenuHoverHeaderForeground = ColorBrush.GetColor("#FFFFFF");
            MenuHoverHeaderBackground = ColorBrush.GetColor("#7BA0FF");
            MenuBorder = ColorBrush.GetColor("#495975");
            MenuDisableOpacity = 0.4;
        }
    }
} // !QMenuSkin
