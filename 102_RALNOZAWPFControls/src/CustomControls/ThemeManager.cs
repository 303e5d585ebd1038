/*
 * Provides one shared theme manager that works in the public ThemeName type. ApplyTheme and
 * CurrentTheme convert values by name to and from the Common enum and pass them to the inherited
 * internal members. Internal change notifications are converted back and raised again as
 * CurrentThemeChanged.
 */
using System;
using System.Text;
using RALNOZA.WPF.Controls.CustomControls.Common;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class ThemeManager : ThemeManagerInternal
    {
        static private readonly object _lock = new object();      
        private static ThemeManager _instance;

        public event EventHandler<ThemeEventArgs> CurrentThemeChanged;

        private ThemeManager()
        {

        }
        #region Singleton
        private void Init()
        {
            _instance.CurrentThemeChangedInternal += _instance_CurrentThemeChanged;
        }

        public static ThemeManager Instance
        {
            get
            {
                // Creation, and Init after it, happen inside the lock, so concurrent first callers
                // share one instance and the handler is attached only once.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new ThemeManager();
                        // Init reads _instance, so it must run after the assignment above. Without
                        // it, internal changes never reach CurrentThemeChanged subscribers.
                        _instance.Init();
                    }
                }

                return _instance;
            }
        }
        #endregion

        private void _instance_CurrentThemeChanged(object sender, ThemeInternalEventArgs e)
        {
            if (null != CurrentThemeChanged)
            {
                // The sender is the public manager. Both themes are converted back to the public
                // enum before the public args are built.
                CurrentThemeChanged.Invoke(this, new ThemeEventArgs(e.PreviousTheme.Convert(), e.CurrentTheme.Convert()));
            }
        }

        public ThemeName CurrentTheme
        {
            get { return CurrentThemeInternal.Convert(); }
        }

        public void ApplyTheme(ThemeName theme)
        {
            this.ApplyThemeInternal(theme.Convert());
        }
    }
}
