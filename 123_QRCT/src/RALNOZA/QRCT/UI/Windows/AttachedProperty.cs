/*
 * Runs a command when an element has loaded, with the command set on that element from XAML as the
 * ConfigTabLoaded attached property. Setting a non-null command subscribes the element's Loaded
 * event. Clearing it unsubscribes. When Loaded fires, the handler reads the command back from the
 * same element and executes it with the event args.
 */
using System.Windows;
using System.Windows.Input;

namespace RALNOZA.QRCT.UI.Windows
{
    public class AttachedProperty
    {

        public static readonly DependencyProperty ConfigTabLoadedProperty =
        DependencyProperty.RegisterAttached("ConfigTabLoaded", typeof(ICommand), typeof(AttachedProperty), new PropertyMetadata(OnLoaded));

        public static ICommand GetConfigTabLoaded(DependencyObject dObj)
        {
            return (ICommand)dObj.GetValue(ConfigTabLoadedProperty);
        }

        public static void SetConfigTabLoaded(DependencyObject dObj, ICommand value)
        {
            dObj.SetValue(ConfigTabLoadedProperty, value);
        }

        static void OnLoaded(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            //check whether the target object is an instance of the FrameworkElement
            FrameworkElement fElement = dObj as FrameworkElement;
            if (fElement != null)
            {

                // Only a change between null and non-null touches the subscription. Replacing one
                // command with another therefore keeps the single existing handler instead of
                // adding a second one.
                if (e.NewValue != null && e.OldValue == null)
                {
                    fElement.Loaded += FrameElement_Loaded;
                }
                else if (e.NewValue == null && e.OldValue != null)
                {
                    fElement.Loaded -= FrameElement_Loaded;
                }
            }

        }

        static void FrameElement_Loaded(object sender, RoutedEventArgs e)
        {
            InvokeCommand(sender, e, ConfigTabLoadedProperty);
        }

        static void InvokeCommand(object sender, RoutedEventArgs e, DependencyProperty dpProperty)
        {
            //check whether the sender is an instance of type UIElement
            UIElement element = sender as UIElement;
            // The command is read when the element loads, not when it is attached. A command
            // replaced after attachment is the one that runs, and Loaded firing again runs it
            // again.
            if (element == null) { return; }

            //get the command from the DependencyProperty
            ICommand command = element?.GetValue(dpProperty) as ICommand;
            if (command == null) { return; }

            //execute the command
            command.Execute(e);
        }


    }
}
