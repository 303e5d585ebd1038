/*
 * Holds the colours and disabled opacity for a list view skin as static properties and raises
 * StaticPropertyChanged with the property's name whenever one of them changes, letting WPF
 * bindings to static properties pick up a new theme. Brush setters detect a change by reference,
 * while the opacity setter uses a tolerance. The static constructor applies the dark set.
 * ApplyBlackTheme and ApplyWhiteTheme each assign all eight properties, raising one event for each
 * value that actually changed.
 */
using System;
using System.ComponentModel;
using RALNOZA.WPF.Controls.Common.Helpers;
using System.Windows;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    class QListViewSkin
    {
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;
        private static Brush _background;
        private static Brush _hover;
        private static Brush _border;
        /// <summary>
        /// This field starts at 0.0 until the static constructor sets it to 0.4.
        /// </summary>
        private static double _disableOpacity;
        private static Brush _headerForeground;
        private static Brush _headerbackground;
        private static Brush _selected;
        /// <summary>
        /// This is the smallest opacity difference treated as a change; the doubles are compared
        /// against it rather than with !=.
        /// </summary>
        private const double Tolerance = 1e-05;

        public static Brush ListViewBackground
        {
            get { return _background; }
            set
            {
                // This is a reference comparison, because Brush has no equality operator of its
                // own, so an equal-looking new instance still counts as a change.
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("ListViewBackground");
                }
            }
        }
        public static Brush ListViewHeaderBackground
        {
            get { return _headerbackground; }
            set
            {
                if (value != _headerbackground)
                {
                    _headerbackground = value;
                    OnStaticPropertyChanged("ListViewHeaderBackground");
                }
            }
        }
        public static Brush ListViewForeground
        {
            get { return _foreground; }
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("ListViewForeground");
                }
            }
        }
        public static Brush ListViewHeaderForeground
        {
            get { return _headerForeground; }
            set
            {
                if (value != _headerForeground)
                {
                    _headerForeground = value;
                    OnStaticPropertyChanged("ListViewHeaderForeground");
                }
            }
        }

        public static Brush ListViewSelected
        {
            get { return _selected; }
            set
            {
                if (value != _selected)
                {
                    _selected = value;
                    OnStaticPropertyChanged("ListViewSelected");
                }
            }
        }
        public static Brush ListViewHover
        {
            get { return _hover; }
            set
            {
                if (value != _hover)
                {
                    _hover = value;
                    OnStaticPropertyChanged("ListViewHover");
                }
            }
        }
        public static Brush ListViewBorder
        {
            get { return _border; }
            set
            {
                if (value != _border)
                {
                    _border = value;
                    OnStaticPropertyChanged("ListViewBorder");
                }
            }
        }
        public static double ListViewDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                // For example, the first ApplyBlackTheme moves 0.0 to 0.4, a difference of 0.4 >
                // 1e-05, so the value is stored and announced. ApplyWhiteTheme then sets 0.4
                // again, the difference is 0, and nothing is raised. Any value within 1e-05 of the
                // current one is dropped without being stored.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("ListViewDisableOpacity");
                }
            }
        }

        /// <summary>
        /// Takes a local copy of the delegate before testing it, so a handler that detaches between
        /// the test and the call cannot cause a null invocation. The sender is null because there
        /// is no instance.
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
        /// Runs once before the first use of any member, so the first read already sees the dark
        /// values. Any subscription triggers this constructor first, so the events raised here
        /// reach no listeners.
        /// </summary>
        static QListViewSkin()
        {
            ApplyBlackTheme();
        }
        public static void ApplyBlackTheme()
        {
            ListViewHeaderBackground = ColorBrush.GetColor("#2a2b2c");
            ListViewBackground = ColorBrush.GetColor("#5b5e60");
            ListViewHeaderForeground = ColorBrush.GetColor("#FFFFFF");
            ListViewForeground = ColorBrush.GetColor("#FFFFFF");
            ListViewSelected = ColorBrush.GetColor("#333333");
            ListViewHover = ColorBrush.GetColor("#515455");
            ListViewBorder = ColorBrush.GetColor("#AAAAAA");
            ListViewDisableOpacity = 0.4;
        }
        /// <summary>
        /// Sets the same eight properties as ApplyBlackTheme, so a switch in either direction
        /// overwrites every value. The hover brush here comes from the numeric overload of
        /// ColorBrush.GetColor rather than from a colour string.
        /// </summary>
        public static void ApplyWhiteTheme()
        {
            ListViewHeaderBackground = ColorBrush.GetColor("#EDEEF0");
            ListViewBackground = ColorBrush.GetColor("#FFFFFF");
            ListViewHeaderForeground = ColorBrush.GetColor("#7694C9");
            ListViewForeground = ColorBrush.GetColor("#000000");
            ListViewSelected = ColorBrush.GetColor("#7BA0FF");
            ListViewHover = ColorBrush.GetColor(123, 160, 255, 0.3f);
            ListViewBorder = ColorBrush.GetColor("#FFFFFF");
            ListViewDisableOpacity = 0.4;
        }
    }
}
