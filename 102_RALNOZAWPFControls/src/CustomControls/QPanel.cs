using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Panel that picks up the QPanel style from the theme; its hosts listen to CloseEvent and to
    /// ToggleChanged (maximize/restore, read from IsMaximizeButtonClicked).
    /// </summary>
    public class QPanel : ContentControl
    {
        public static readonly RoutedEvent CloseEventEvent =
            EventManager.RegisterRoutedEvent("CloseEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(QPanel));

        public static readonly RoutedEvent ToggleChangedEvent =
            EventManager.RegisterRoutedEvent("ToggleChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(QPanel));

        static QPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QPanel), new FrameworkPropertyMetadata(typeof(QPanel)));
        }

        public event RoutedEventHandler CloseEvent
        {
            add { AddHandler(CloseEventEvent, value); }
            remove { RemoveHandler(CloseEventEvent, value); }
        }

        public event RoutedEventHandler ToggleChanged
        {
            add { AddHandler(ToggleChangedEvent, value); }
            remove { RemoveHandler(ToggleChangedEvent, value); }
        }

        public bool IsMaximizeButtonClicked { get; set; }

        /// <summary>
        /// The header strip of the panel's template (its part "PART_Header").
        /// </summary>
        public FrameworkElement Header
        {
            get { return GetTemplateChild("PART_Header") as FrameworkElement; }
        }
    }
}
