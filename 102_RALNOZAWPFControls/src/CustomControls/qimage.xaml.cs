/*
 * User control that exposes a GeometryGroup and a DisableTheme flag as dependency properties and
 * sets itself as its own DataContext, so its XAML can bind to them by name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Interaction logic for QImage.xaml
    /// </summary>
    public partial class QImage : UserControl
    {
        public QImage()
        {
            InitializeComponent();
            // This replaces any inherited DataContext, so bindings set on a QImage element by a
            // consumer also resolve against the control, not the parent's data.
            DataContext = this;
        }

        public GeometryGroup GeometryGroup
        {
            get { return (GeometryGroup)GetValue(GeometryGroupProperty); }
            set { SetValue(GeometryGroupProperty, value); }
        }

        public static readonly DependencyProperty GeometryGroupProperty
            = DependencyProperty.Register("GeometryGroup", typeof(GeometryGroup), typeof(QImage));

        public bool DisableTheme
        {
            get
            {
                return (bool)GetValue(DisableThemeProperty);
            }
            set
            {
                SetValue(DisableThemeProperty, value);
            }
        }

        /// <summary>
        /// Defaults to false when the property is not set.
        /// </summary>
        public static readonly DependencyProperty DisableThemeProperty =
        DependencyProperty.Register("DisableTheme", typeof(bool), typeof(QImage), new PropertyMetadata(false));
    }
}
