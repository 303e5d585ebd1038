using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.UI.Controls.Shared
{
    /// <summary>
    /// LogItemTextBlock class to handle updation of the BindingExpression on Theme change
    /// </summary>
    public class LogItemTextBlock : QTextBlock
    {
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="T:LogItemTextBlock"/>
        /// </summary>
        public LogItemTextBlock()
        {
            // Subscribe to Theme change notification while loaded
            Loaded += (s, a) =>
            {
                ThemeManager.Instance.CurrentThemeChanged -= new System.EventHandler<ThemeEventArgs>(Instance_CurrentThemeChanged);
                ThemeManager.Instance.CurrentThemeChanged += new System.EventHandler<ThemeEventArgs>(Instance_CurrentThemeChanged);
                Instance_CurrentThemeChanged(this, null);
            };
            Unloaded += (s, a) => ThemeManager.Instance.CurrentThemeChanged -= new System.EventHandler<ThemeEventArgs>(Instance_CurrentThemeChanged);
        }

        /// <summary>
        /// Occurs when current theme was changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:ThemeEventArgs"/> instance containing the event data.</param>
        private void Instance_CurrentThemeChanged(object sender, ThemeEventArgs e)
        {
            // On a theme change, the binding is re-read so the foreground picks up the new theme
            // brush. With no binding set on Foreground, nothing happens.
            BindingExpression ForegroundBindingExpression = GetBindingExpression(TextBlock.ForegroundProperty);
            // Raise BindingExpression target update to notify Binding System to update Data Target
            ForegroundBindingExpression?.UpdateTarget();
        }
    }

}
