/*
 * Switches every control skin between a light and a dark look and tells listeners what changed.
 * ThemeManagerInternal.ApplyThemeInternal picks a branch through SetTheme. That branch sets the
 * two static host-panel brushes, then calls each skin class's matching theme method in a fixed
 * order. Every changed brush raises the StaticPropertyChanged of the class that owns it. The
 * brushes are static and shared, while the current theme, the applied flag and
 * CurrentThemeChangedInternal belong to each instance. A theme applied through one instance
 * therefore restyles everything, but only that instance records the theme and raises its event.
 * ThemeInternalEventArgs carries the previous and new theme to the instance event's handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;
using RALNOZA.WPF.Controls.Common.Skins;

namespace RALNOZA.WPF.Controls.CustomControls.Common
{
    /// <summary>
    /// Both values are fixed at construction and cannot change afterwards.
    /// </summary>
    public class ThemeInternalEventArgs : EventArgs
    {
        private readonly ThemeName _previousTheme;
        private readonly ThemeName _currentTheme;

        public ThemeInternalEventArgs(ThemeName previousTheme, ThemeName currentTheme)
        {
            _previousTheme = previousTheme;
            _currentTheme = currentTheme;
        }

        public ThemeName PreviousTheme
        {
            get
            {
                return _previousTheme;
            }
        }

        public ThemeName CurrentTheme
        {
            get
            {
                return _currentTheme;
            }
        }
    }

    /// <summary>
    /// With an internal constructor, only code inside this assembly can derive from the class.
    /// </summary>
    public abstract class ThemeManagerInternal
    {
        #region Properties

        private static Brush _background;
        public static Brush ControlHostPanelBackground
        {
            get
            {
                return _background;
            }
            // Only this class's theme methods can change the panel brushes. Outside code can read
            // them and listen through StaticPropertyChanged.
            private set
            {
                if (value != _background)
                {
                    _background = value;
                    OnPropertyChanged("ControlHostPanelBackground");
                }
            }
        }

        private static Brush _foreground;
        public static Brush ControlHostPanelForeground
        {
            get
            {
                return _foreground;
            }
            private set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnPropertyChanged("ControlHostPanelForeground");
                }
            }
        }

        /// <summary>
        /// Starts at the enum's default value; the first request for any theme is always applied.
        /// </summary>
        internal ThemeName CurrentThemeInternal { get; private set; }

        /// <summary>
        /// This is set only after SetTheme returns, so it tells a real earlier apply apart from
        /// CurrentThemeInternal merely holding its default.
        /// </summary>
        private bool _themeApplied;

        #endregion

        #region Events
        internal event EventHandler<ThemeInternalEventArgs> CurrentThemeChangedInternal;
        #endregion


        #region Constructor

        /// <summary>
        /// This sets only the background, so ControlHostPanelForeground stays null until a theme is
        /// applied.
        /// </summary>
        static ThemeManagerInternal()
        {
            ControlHostPanelBackground = ColorBrush.GetColor("#5b5e60");
        }

        internal ThemeManagerInternal()
        {
        }
        #endregion

        /// <summary>
        /// The method skips the work only when a theme has already been applied and the same theme
        /// is requested again. For example, requesting Light twice applies the white theme once and
        /// raises the event once. Asking for a different theme afterwards applies it and raises the
        /// event with the old and new theme.
        /// </summary>
        internal void ApplyThemeInternal(ThemeName theme)
        {
            if (_themeApplied && theme == CurrentThemeInternal) return;

            // The previous theme is captured before the state is overwritten so the event can
            // report it.
            ThemeName previous = CurrentThemeInternal;

            SetTheme(theme);

            // These assignments run after SetTheme. If a skin throws, the recorded theme and flag
            // stay as they were and no event is raised.
            CurrentThemeInternal = theme;
            _themeApplied = true;

            EventHandler<ThemeInternalEventArgs> handler = CurrentThemeChangedInternal;
            if (handler != null)
                handler(this, new ThemeInternalEventArgs(previous, CurrentThemeInternal));
        }


        /// <summary>
        /// This is static and shared by all instances, unlike CurrentThemeChangedInternal.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        private static void SetTheme(ThemeName skinName)
        {
            // Only Light selects the white skins. Every other value, including the enum default,
            // falls through to the black skins.
            switch (skinName)
            {
                case ThemeName.Light:
                    ApplyWhiteTheme();
                    break;
                default:
                    ApplyBlackTheme();
                    break;
            }
        }

        /// <summary>
        /// The panel brushes are set first, then each skin. Each call raises notifications only for
        /// the properties whose values actually change.
        /// </summary>
        private static void ApplyBlackTheme()
        {
            ControlHostPanelBackground = ColorBrush.GetColor("#5b5e60");
            ControlHostPanelForeground = ColorBrush.GetColor("#FFFFFF");

            QButtonSkin.ApplyBlackTheme();
            QCheckBoxSkin.ApplyBlackTheme();
            QRadioButtonSkin.ApplyBlackTheme();
            QTextBoxSkin.ApplyBlackTheme();
            QComboBoxSkin.ApplyBlackTheme();
            QPanelSkin.ApplyBlackTheme();
            QTextBlockSkin.ApplyBlackTheme();
            QTreeViewSkin.ApplyBlackTheme();
            QSliderSkin.ApplyBlackTheme();
            QNumericUpDownSkin.ApplyBlackTheme();
            QScrollBarSkin.ApplyBlackTheme();
            QExpanderSkin.ApplyBlackTheme();
            QToolbarItemSkin.ApplyBlackTheme();
            QToolbarSkin.ApplyBlackTheme();
            QTabControlSkin.ApplyBlackTheme();
            QMenuSkin.ApplyBlackTheme();
            QToolTipSkin.ApplyBlackTheme();
            QUserControlSkin.ApplyBlackTheme();
            QListViewSkin.ApplyBlackTheme();
            QImageSkin.ApplyBlackTheme();
            QDockPaneSkin.ApplyBlackTheme();
            QDataGridCustomSkin.ApplyBlackTheme();
        }


        /// <summary>
        /// This calls the same skins in the same order as ApplyBlackTheme, so the two methods must
        /// be kept in step when a skin is added.
        /// </summary>
        private static void ApplyWhiteTheme()
        {
            ControlHostPanelBackground = ColorBrush.GetColor("#FFFFFF");
            ControlHostPanelForeground = ColorBrush.GetColor("#414445");

            QButtonSkin.ApplyWhiteTheme();
            QCheckBoxSkin.ApplyWhiteTheme();
            QRadioButtonSkin.ApplyWhiteTheme();
            QTextBoxSkin.ApplyWhiteTheme();
            QComboBoxSkin.ApplyWhiteTheme();
            QPanelSkin.ApplyWhiteTheme();
            QTextBlockSkin.ApplyWhiteTheme();
            QTreeViewSkin.ApplyWhiteTheme();
            QSliderSkin.ApplyWhiteTheme();
            QNumericUpDownSkin.ApplyWhiteTheme();
            QScrollBarSkin.ApplyWhiteTheme();
            QExpanderSkin.ApplyWhiteTheme();
            QToolbarItemSkin.ApplyWhiteTheme();
            QToolbarSkin.ApplyWhiteTheme();
            QTabControlSkin.ApplyWhiteTheme();
            QMenuSkin.ApplyWhiteTheme();
            QToolTipSkin.ApplyWhiteTheme();
            QUserControlSkin.ApplyWhiteTheme();
            QListViewSkin.ApplyWhiteTheme();
            QImageSkin.ApplyWhiteTheme();
            QDockPaneSkin.ApplyWhiteTheme();
            QDataGridCustomSkin.ApplyWhiteTheme();
        }

        #region Helper Method

        private static void OnPropertyChanged(string propertyName)
        {
            EventHandler<PropertyChangedEventArgs> handler = StaticPropertyChanged;
            if (handler != null)
            {
                // The sender is null because these properties are static.
                handler(null, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
