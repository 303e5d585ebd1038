/*
 * Builds a two-way binding from a named property on any source object to a dependency property on
 * a target, and writes target edits back to the source on every change rather than on focus loss.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class Bindings
    {
        public static void SetBindings(DependencyProperty prop, string propertyName, object source, DependencyObject target)
        {
            Binding binding = new Binding
            {
                Source = source,
                Path = new PropertyPath(propertyName),
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            };
            BindingOperations.SetBinding(target, prop, binding);
        }
    }
}
