/*
 * Static check-box palette of nine brushes for idle, checked and mouse-hover states, plus a
 * disabled opacity. Each setter raises StaticPropertyChanged with its property name only when the
 * value differs, letting WPF bindings to the static members refresh. The static constructor runs
 * ApplyBlackTheme on first use. ApplyBlackTheme and ApplyWhiteTheme each assign all ten values,
 * taking brushes from the ColorBrush cache except the background, which is the framework's
 * Transparent brush.
 */
using System;
using System.Windows.Media;

using RALNOZA.WPF.Controls.Common.Helpers;

namespace RALNOZA.WPF.Controls.Common.Skins
{
    internal class QCheckBoxSkin
    {
        /// <summary>
        /// Like every brush property here, this is compared by reference, so assigning the cached
        /// brush it already holds raises nothing.
        /// </summary>
        public static Brush CheckBoxForeground
        {
            get { return _foreground; }
            set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnStaticPropertyChanged("CheckBoxForeground");
                }
            }
        }

        /// <summary>
        /// Both themes assign Brushes.Transparent here rather than a cached ColorBrush value.
        /// </summary>
        public static Brush CheckBoxBackground
        {
            get { return _background; }
            set
            {
                if (value != _background)
                {
                    _background = value;
                    OnStaticPropertyChanged("CheckBoxBackground");
                }
            }
        }

        public static Brush CheckBoxBorderBrush
        {
            get { return _borderBrush; }
            set
            {
                if (value != _borderBrush)
                {
                    _borderBrush = value;
                    OnStaticPropertyChanged("CheckBoxBorderBrush");
                }
            }
        }

        public static Brush CheckBoxCheckedBackground
        {
            get { return _checkedbackground; }
            set
            {
                if (value != _checkedbackground)
                {
                    _checkedbackground = value;
                    OnStaticPropertyChanged("CheckBoxCheckedBackground");
                }
            }
        }

        public static Brush CheckBoxCheckedBorderBrush
        {
            get { return _checkedborderBrush; }
            set
            {
                if (value != _checkedborderBrush)
                {
                    _checkedborderBrush = value;
                    OnStaticPropertyChanged("CheckBoxCheckedBorderBrush");
                }
            }
        }

        /// <summary>
        /// Hover brushes exist separately for the checked and unchecked states, so each state can
        /// invert its colours under the pointer, as both theme methods do.
        /// </summary>
        public static Brush CheckBoxCheckedMouseHoverBackground
        {
            get { return _checkedMouseHoverbackground; }
            set
            {
                if (value != _checkedMouseHoverbackground)
                {
                    _checkedMouseHoverbackground = value;
                    OnStaticPropertyChanged("CheckBoxCheckedMouseHoverBackground");
                }
            }
        }

        public static Brush CheckBoxCheckedMouseHoverBorderBrush
        {
            get { return _checkedMouseHoverborderBrush; }
            set
            {
                if (value != _checkedMouseHoverborderBrush)
                {
                    _checkedMouseHoverborderBrush = value;
                    OnStaticPropertyChanged("CheckBoxCheckedMouseHoverBorderBrush");
                }
            }
        }

        public static Brush CheckBoxUnCheckedMouseHoverBackground
        {
            get { return _uncheckedMouseHoverbackground; }
            set
            {
                if (value != _uncheckedMouseHoverbackground)
                {
                    _uncheckedMouseHoverbackground = value;
                    OnStaticPropertyChanged("CheckBoxUnCheckedMouseHoverBackground");
                }
            }
        }

        public static Brush CheckBoxUnCheckedMouseHoverBorderBrush
        {
            get { return _uncheckedMouseHoverborderBrush; }
            set
            {
                if (value != _uncheckedMouseHoverborderBrush)
                {
                    _uncheckedMouseHoverborderBrush = value;
                    OnStaticPropertyChanged("CheckBoxUnCheckedMouseHoverBorderBrush");
                }
            }
        }

        /// <summary>
        /// Compared within Tolerance rather than exactly; both themes use 0.4, so switching themes
        /// raises no event for it.
        /// </summary>
        public static Double CheckBoxDisableOpacity
        {
            get { return _disableOpacity; }
            set
            {
                if (Math.Abs(value - _disableOpacity) > Tolerance)
                {
                    _disableOpacity = value;
                    OnStaticPropertyChanged("CheckBoxDisableOpacity");
                }
            }
        }

        /// <summary>
        /// Raises the event with a null sender because no instance exists; subscribers tell
        /// properties apart only by the name passed.
        /// </summary>
        private static void OnStaticPropertyChanged(string propertyName)
        {
            if (StaticPropertyChanged != null)
            {
                StaticPropertyChanged(null, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Fires on first access to the class, after the field initializers, so Tolerance already
        /// holds 0.00001 when the theme's opacity check runs.
        /// </summary>
        static QCheckBoxSkin()
        {
            ApplyBlackTheme();
        }

        /// <summary>
        /// In this theme each hover pair swaps the same two colours: unchecked hover uses a #D8DBDD
        /// border on #414445, and checked hover uses the reverse.
        /// </summary>
        public static void ApplyBlackTheme()
        {
            CheckBoxBorderBrush = ColorBrush.GetColor("#FFFFFF");
            CheckBoxBackground = Brushes.Transparent;
            CheckBoxForeground = ColorBrush.GetColor("#FFFFFF");
            CheckBoxUnCheckedMouseHoverBorderBrush = ColorBrush.GetColor("#D8DBDD"); ;
            CheckBoxUnCheckedMouseHoverBackground = ColorBrush.GetColor("#414445"); ;
            CheckBoxCheckedMouseHoverBorderBrush = ColorBrush.GetColor("#414445"); ;
            CheckBoxCheckedMouseHoverBackground = ColorBrush.GetColor("#D8DBDD"); ;
            CheckBoxCheckedBorderBrush = ColorBrush.GetColor("#333333"); ;
            // The checked background, default border and foreground all ask for "#FFFFFF", so they
            // receive the very same cached brush instance.
            CheckBoxCheckedBackground = ColorBrush.GetColor("#FFFFFF"); ;
            CheckBoxDisableOpacity = 0.4;
        }

        /// <summary>
        /// Mirrors the black theme's pattern, with #7BA0FF and #FFFFFF swapped between the hover
        /// pairs, and a checked state that takes a #333333 background under a #FFFFFF border.
        /// </summary>
        public static void ApplyWhiteTheme()
        {
            CheckBoxBorderBrush = ColorBrush.GetColor("#333333");
            CheckBoxBackground = Brushes.Transparent;
            CheckBoxForeground = ColorBrush.GetColor("#4A4A4A");
            CheckBoxUnCheckedMouseHoverBorderBrush = ColorBrush.GetColor("#7BA0FF"); ;
            CheckBoxUnCheckedMouseHoverBackground = ColorBrush.GetColor("#FFFFFF"); ;
            CheckBoxCheckedMouseHoverBorderBrush = ColorBrush.GetColor("#FFFFFF"); ;
            CheckBoxCheckedMouseHoverBackground = ColorBrush.GetColor("#7BA0FF"); ;
            CheckBoxCheckedBorderBrush = ColorBrush.GetColor("#FFFFFF"); ;
            CheckBoxCheckedBackground = ColorBrush.GetColor("#333333"); ;
            CheckBoxDisableOpacity = 0.4;
        }

        /// <summary>
        /// Smallest opacity difference that counts as a change; 0.4 against 0.40000001 stays equal.
        /// </summary>
        private static readonly double Tolerance = 0.00001;

        private static Brush _foreground;
        private static Brush _background;
        private static Brush _borderBrush;
        private static Brush _checkedbackground;
        private static Brush _checkedborderBrush;
        private static Brush _checkedMouseHoverbackground;
        private static Brush _checkedMouseHoverborderBrush;
        private static Brush _uncheckedMouseHoverbackground;
        private static Brush _uncheckedMouseHoverborderBrush;
        /// <summary>
        /// Starts at zero, so the constructor's 0.4 counts as a real change.
        /// </summary>
        private static double _disableOpacity;

        /// <summary>
        /// Static event with the name and signature WPF expects for change notice on static
        /// properties.
        /// </summary>
        public static event System.EventHandler<System.ComponentModel.PropertyChangedEventArgs> StaticPropertyChanged;
    }
}
