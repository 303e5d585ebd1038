/*
 * Holds the tree view's foreground, background, two selected-item backgrounds and disabled opacity
 * as static properties. Each one raises StaticPropertyChanged with a null sender when its value
 * changes. Brushes count as changed when the object differs, and the opacity counts as changed
 * when it moves by more than a small tolerance. The static constructor applies the black theme
 * before first use. ApplyBlackTheme and ApplyWhiteTheme assign the properties in a fixed order,
 * and that order is the order in which listeners receive the notifications.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QTreeViewSkin
    {
        /// <summary>
        /// Opacity changes of 0.00001 or less are treated as no change and raise no event.
        /// </summary>
        private const double Tolerance = 0.00001;

        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static Brush _foreground;

        public static Brush TreeViewForeground
        {
            get { return _foreground; }
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("TreeViewForeground");
                }
            }
        }

        private static Brush _background;

        public static Brush TreeViewBackground
        {
            get { return _background; }
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("TreeViewBackground");
                }
            }
        }

        /// <summary>
        /// This field backs TreeViewSelectedAndFocusedBackground, and the name raised in its
        /// notification is the property's name, not the field's.
        /// </summary>
        private static Brush _activeAndFocusedBackground;

        public static Brush TreeViewSelectedAndFocusedBackground
        {
            get { return _activeAndFocusedBackground; }
            set
            {
                if (value != _activeAndFocusedBackground)
                {
                    _activeAndFocusedBackground = value;
                    OnStaticPropertyChanged("TreeViewSelectedAndFocusedBackground");
                }
            }
        }

        /// <summary>
        /// This field backs TreeViewSelectedDefocusedBackground.
        /// </summary>
        private static Brush _activeAndDefocusedBackground;

        public static Brush TreeViewSelectedDefocusedBackground
        {
            get { return _activeAndDefocusedBackground; }
            set
            {
                if (value != _activeAndDefocusedBackground)
                {
                    _activeAndDefocusedBackground = value;
                    OnStaticPropertyChanged("TreeViewSelectedDefocusedBackground");
                }
            }
        }

        private static double _disableOpacity;

        public static double TreeViewDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                // For example, going from the initial 0 to 0.4 gives a difference of 0.4, which is
                // above the tolerance, so the value is stored and the event is raised.
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("TreeViewDisableOpacity");
                }
            }
        }

        private static void OnStaticPropertyChanged(string propertyName)
        {
            // Copying to a local avoids a null call if the last subscriber leaves after the check.
            EventHandler<PropertyChangedEventArgs> handler = StaticPropertyChanged;
            if (handler != null)
            {
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }

        static QTreeViewSkin()
        {
            ApplyBlackTheme();
        }

        public static void ApplyBlackTheme()
        {
            TreeViewBackground = ColorBrush.GetColor("#5b5e60");
            TreeViewForeground = Brushes.White;
            TreeViewSelectedAndFocusedBackground = Brushes.Black;
            TreeViewSelectedDefocusedBackground = ColorBrush.GetColor("#606060");
            // Both themes use 0.4, so after the first apply a theme switch does not raise an
            // opacity event.
            TreeViewDisableOpacity = 0.4;
        }

        public static void ApplyWhiteTheme()
        {
            TreeViewBackground = ColorBrush.GetColor("#EDEEF0");
            TreeViewForeground = ColorBrush.GetColor("#000000");
            TreeViewSelectedAndFocusedBackground = ColorBrush.GetColor("#7BA0FF");
            // This differs from the focused background above only in its string, so both selected
            // states get their own brush object.
            TreeViewSelectedDefocusedBackground = ColorBrush.GetColor("#997BA0FF");
            TreeViewDisableOpacity = 0.4;
        }
    }
}
