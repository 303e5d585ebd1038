// Written for the build: the scatter-series display properties window is in no part (its XAML is
// not in the first commit); this shows the series' SeriesDisplayProperties (its DataContext).
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls
{
    /// <summary>
    /// Like ChartDisplayPropertiesView, closing only hides it unless CanClose is set.
    /// </summary>
    public class SeriesDisplayPropertiesView : Window
    {
        public SeriesDisplayPropertiesView()
        {
            Title = "Series Display Properties";
            SizeToContent = SizeToContent.WidthAndHeight;
            ContentControl properties = new ContentControl();
            properties.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding());
            Content = properties;
            Closing += (sender, e) =>
            {
                if (!CanClose)
                {
                    e.Cancel = true;
                    Visibility = Visibility.Hidden;
                }
            };
        }

        public bool CanClose { get; set; }
    }
}
