using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Panel that picks up the QPanel style from the theme; its hosts listen to CloseEvent.
    /// </summary>
    public class QPanel : ContentControl
    {
        public static readonly RoutedEvent CloseEventEvent =
            EventManager.RegisterRoutedEvent("CloseEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(QPanel));

        static QPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QPanel), new FrameworkPropertyMetadata(typeof(QPanel)));
        }

        public event RoutedEventHandler CloseEvent
        {
            add { AddHandler(CloseEventEvent, value); }
            remove { RemoveHandler(CloseEventEvent, value); }
        }
    }
}
