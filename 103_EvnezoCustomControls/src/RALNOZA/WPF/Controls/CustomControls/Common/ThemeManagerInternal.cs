/*
 * Holds the app-wide control host panel brushes as static properties and switches the listed skin
 * classes between a dark and a light look. ApplyThemeInternal picks the light or dark routine,
 * which sets both panel brushes, each raising StaticPropertyChanged, then calls the matching
 * method on every skin class. Only afterwards does the instance record the theme and raise
 * CurrentThemeChangedInternal with the old and new theme.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using RALNOZA.WPF.Controls.Common.Helpers;
using RALNOZA.WPF.Controls.Common.Skins;

namespace RALNOZA.WPF.Controls.CustomControls.Common
{
    #region Enums

    /// <summary>
    /// Dark comes first, so it is the zero default; SetTheme sends every value other than Light to
    /// the dark routine.
    /// </summary>
    public enum ThemeName
    {
        Dark,
        Light
    }

    #endregion Enums

    /// <summary>
    /// The Theme Manager provides a mechanism to apply skinning to an
    /// entire Quick Control (QCControl) application dynamically, that
    /// is, at run-time.
    /// </summary>
    public abstract class ThemeManagerInternal
    {
        #region Class Wide Fields

        private static Brush _background;
        private static Brush _foreground;

        #endregion

        #region Constructor

        /// <summary>
        /// Gives the background a value before any theme is applied; the foreground stays null
        /// until the first ApplyThemeInternal call.
        /// </summary>
        static ThemeManagerInternal()
        {
            //Control Host Panel
            ControlHostPanelBackground = ColorBrush.GetColor("#5b5e60");
        }

        /// <summary>
        /// Internal, so the abstract class can only be derived within this assembly.
        /// </summary>
        internal ThemeManagerInternal() { }

        #endregion Constructor

        #region Events

        /// <summary>
        /// WPF binds to static properties through a static event of this name and signature;
        /// renaming it stops bound views from refreshing.
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;

        /// <summary>
        /// Raised per instance after a theme is applied, carrying the previous and new theme.
        /// </summary>
        internal event EventHandler<ThemeInternalEventArgs> CurrentThemeChangedInternal;

        #endregion Events

        #region Class Wide Methods

        public static Brush ControlHostPanelBackground
        {
            get => _background;
            // Only the static constructor and the theme routines change it; setting the same brush
            // object again raises no notification.
            private set
            {
                if (value != _background)
                {
                    _background = value;
                    OnPropertyChanged(nameof(ControlHostPanelBackground));
                }
            }
        }

        public static Brush ControlHostPanelForeground
        {
            get => _foreground;
            private set
            {
                if (value != _foreground)
                {
                    _foreground = value;
                    OnPropertyChanged(nameof(ControlHostPanelForeground));
                }
            }
        }

        #endregion Class Wide Methods

        #region Properties

        /// <summary>
        /// Starts as Dark, the enum default; the first request for any theme is always applied.
        /// </summary>
        internal ThemeName CurrentThemeInternal { get; private set; }

        /// <summary>
        /// False until the first application; without it a first Dark request would return early,
        /// since CurrentThemeInternal already equals Dark, leaving the foreground null and skins
        /// unset.
        /// </summary>
        private bool _themeApplied;

        #endregion Properties

        #region Methods

        internal void ApplyThemeInternal(ThemeName theme)
        {
            // Repeating the current theme after one was applied changes nothing and raises no
            // event.
            if (_themeApplied && theme == CurrentThemeInternal) return;

            // Captured before any change so subscribers get the previous theme; on the first call
            // this is Dark.
            var oldTheme = CurrentThemeInternal;

            // Changes static brushes and skins app-wide, while the current theme and applied flag
            // belong to this instance only.
            SetTheme(theme);

            // Update theme only after all the setters have been called
            CurrentThemeInternal = theme;
            // If a skin call throws, neither the flag nor the current theme changes and no event
            // fires, so the next request runs in full.
            _themeApplied = true;

            // Fire the message to subscribers
            CurrentThemeChangedInternal?.Invoke(this, new ThemeInternalEventArgs(oldTheme, CurrentThemeInternal));
        }

        private static void SetTheme(ThemeName skinName)
        {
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
        /// Sets both panel brushes, then calls the 22 skin classes; keep this list in step with
        /// ApplyWhiteTheme, or a skin left out keeps its old look after a switch.
        /// </summary>
        private static void ApplyBlackTheme()
        {
            //COntrol Host Panel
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

        private static void ApplyWhiteTheme()
        {
            //COntrol Host Panel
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

        private static void OnPropertyChanged(string propertyName)
        {
            StaticPropertyChanged?.Invoke(null, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methods
    }
}
