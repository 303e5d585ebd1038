/*
 * Lets XAML bind an ICommand to a ComboBox's selection changes through the attached
 * SelectionChanged property. Setting the property hooks the combo box's SelectionChanged event.
 * When that event fires, the handler looks up the element's current command and executes it with
 * the event args.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls
{
    public static class ComboBoxAttachedProperty
    {
        public static readonly DependencyProperty SelectionChangedProperty =
            DependencyProperty.RegisterAttached("SelectionChanged", typeof(ICommand), typeof(ComboBoxAttachedProperty),
            new PropertyMetadata(OnSelectionChanged));

        public static ICommand GetSelectionChanged(DependencyObject dObj)
        {
            return (ICommand)dObj.GetValue(SelectionChangedProperty);
        }
        public static void SetSelectionChanged(DependencyObject dObj, ICommand value)
        {
            dObj.SetValue(SelectionChangedProperty, value);
        }

        private static void OnSelectionChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            // Objects other than ComboBox still store the value but get no event hook.
            var element = dObj as ComboBox;
            if (element != null)
            {
                // The handler is added only when a command first appears and removed only when it
                // is cleared; swapping one command for another keeps the single subscription, and
                // the new command is read when the event fires.
                if (e.NewValue != null && e.OldValue == null)
                {
                    element.SelectionChanged += Element_SelectionChanged;
                }
                else if (e.NewValue == null && e.OldValue != null)
                {
                    element.SelectionChanged -= Element_SelectionChanged;
                }
            }
        }
        private static void Element_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            InvokeCommand(sender, e, SelectionChangedProperty);
        }

        private static void InvokeCommand(object sender, RoutedEventArgs e, DependencyProperty dpProperty)
        {
            if (sender is UIElement cmdElement &&
                cmdElement.GetValue(dpProperty) is ICommand command)
            {
                // Execute receives the SelectionChangedEventArgs as its parameter, so the command
                // can read AddedItems and RemovedItems.
                command.Execute(e);
            }
        }
    }
}
