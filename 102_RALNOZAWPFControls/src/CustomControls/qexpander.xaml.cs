/*
 * Expander that also toggles when its header presenter gets a mouse press. The static constructor
 * makes the control look up its own default style. OnApplyTemplate finds PART_Header and hooks
 * MouseDown to flip IsExpanded; a template without that part gets no handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace RALNOZA.WPF.Controls.CustomControls
{
    public class QExpander : Expander
    {
       static QExpander()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QExpander), new FrameworkPropertyMetadata(typeof(QExpander)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var headerPart = (GetTemplateChild("PART_Header") as ContentPresenter);

            if (headerPart != null)
            {
                headerPart.MouseDown += HeaderPart_MouseDown;
            }
        }

        private void HeaderPart_MouseDown(object sender, MouseButtonEventArgs e)
        {
            IsExpanded = !IsExpanded;
        }
    }
}
