/*
 * ListView with its own default style key. Its constructor merges the QListView.xaml theme into
 * each instance's resources, so lookups inside the control find those entries first.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QListView : ListView
    {
        static QListView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QListView), new FrameworkPropertyMetadata(typeof(QListView)));
        }

        public QListView()
        {
            var rd = new ResourceDictionary() { Source = new Uri("/RALNOZA.WPF.Controls;component/CustomControls/Themes/QListView.xaml", UriKind.RelativeOrAbsolute) };

            this.Resources.MergedDictionaries.Add(rd);
        }                
    }
}
