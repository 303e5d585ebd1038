/*
 * Holds the parts of a tab header (icon image, icon control, label, tooltip) and converts between
 * that model and a horizontal StackPanel holding the same parts.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Evnezo.CustomControls.WindowDock
{
    public class TabHeader
    {
        public ImageSource Icon { get; set; }

        public System.Windows.Controls.UserControl IconAsPath { get; set; }

        public string HeaderLabel { get; set; }

        public object ToolTip { get; set; }
    }

    internal static class HeaderHelper
    {
        /// <summary>
        /// A TabHeader is returned as is. A StackPanel is taken apart into its first Image,
        /// TextBlock and UserControl plus its tooltip. Any other header, including a plain string
        /// or null, yields null.
        /// </summary>
        internal static TabHeader GetPaneHeaderAsTabHeader(object header)
        {
            if (header is TabHeader)
            {
                return (TabHeader)header;
            }

            if (header is StackPanel stackPanel)
            {
                var image = stackPanel.Children.OfType<Image>().FirstOrDefault();
                var textblock = stackPanel.Children.OfType<TextBlock>().FirstOrDefault();

                // Image, text and path icon are detached from the panel, so the source panel is altered by
                // the conversion.
                stackPanel.Children.Remove(image);
                stackPanel.Children.Remove(textblock);
                var path = stackPanel.Children.OfType<System.Windows.Controls.UserControl>().FirstOrDefault();
                stackPanel.Children.Remove(path);

                // The tooltip is kept only when it is a string; any other tooltip object is
                // dropped.
                return new TabHeader
                {
                    Icon = image?.Source,
                    HeaderLabel = textblock?.Text,
                    IconAsPath = path,
                    ToolTip = stackPanel.ToolTip as string
                };
            }

            return null;
        }

        /// <summary>
        /// Builds a new panel in the order image, optional icon control, label. A new Image and
        /// TextBlock are made on each call, but IconAsPath is added itself rather than copied, so
        /// it must not still be the child of another panel.
        /// </summary>
        internal static StackPanel GetPaneHeaderAsStackPanel(TabHeader header)
        {
            var image = new Image { Source = header.Icon, VerticalAlignment = VerticalAlignment.Center };
            var textblock = new TextBlock { Text = header.HeaderLabel, VerticalAlignment = VerticalAlignment.Center };
            var path = (UserControl)header.IconAsPath;
            var stackPanel = new StackPanel { Orientation = System.Windows.Controls.Orientation.Horizontal };

            stackPanel.Children.Add(image);
            if (path != null)
            {
                stackPanel.Children.Add(path);
            }

            stackPanel.Children.Add(textblock);
            stackPanel.ToolTip = header.ToolTip;

            return stackPanel;
        }
    }
}
