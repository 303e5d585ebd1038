/*
 * Attached properties that run an ICommand when the left or right mouse button is released over a
 * framework element, each with an optional parameter. Setting a command subscribes a shared static
 * handler to the element's button-up event, and clearing it unsubscribes. The handler reads the
 * command and parameter from the element at event time, so later changes to either take effect
 * without resubscribing.
 */
using System.Windows;
using System.Windows.Input;

namespace Evnezo.CustomControls.WindowDock
{
    public class MouseCommands
    {
        public static readonly DependencyProperty LeftButtonUpProperty = DependencyProperty.RegisterAttached("LeftButtonUp", typeof(ICommand), typeof(MouseCommands), new PropertyMetadata(OnLeftButtonUp));
        public static readonly DependencyProperty RightButtonUpProperty = DependencyProperty.RegisterAttached("RightButtonUp", typeof(ICommand), typeof(MouseCommands), new PropertyMetadata(OnRightButtonUp));
        /// <summary>
        /// The parameter properties have no change callback; they are only read when the button is
        /// released.
        /// </summary>
        public static readonly DependencyProperty LeftButtonUpParameterProperty = DependencyProperty.RegisterAttached("LeftButtonUpParameter", typeof(object), typeof(MouseCommands));
        public static readonly DependencyProperty RightButtonUpParameterProperty = DependencyProperty.RegisterAttached("RightButtonUpParameter", typeof(object), typeof(MouseCommands));

        public static ICommand GetLeftButtonUp(DependencyObject dObj) { return (ICommand)dObj.GetValue(LeftButtonUpProperty); }
        public static void SetLeftButtonUp(DependencyObject dObj, ICommand value) { dObj.SetValue(LeftButtonUpProperty, value); }
        public static ICommand GetRightButtonUp(DependencyObject dObj) { return (ICommand)dObj.GetValue(RightButtonUpProperty); }
        public static void SetRightButtonUp(DependencyObject dObj, ICommand value) { dObj.SetValue(RightButtonUpProperty, value); }
        public static object GetLeftButtonUpParameter(DependencyObject dObj) { return dObj.GetValue(LeftButtonUpParameterProperty); }
        public static void SetLeftButtonUpParameter(DependencyObject dObj, object value) { dObj.SetValue(LeftButtonUpParameterProperty, value); }
        public static object GetRightButtonUpParameter(DependencyObject dObj) { return dObj.GetValue(RightButtonUpParameterProperty); }
        public static void SetRightButtonUpParameter(DependencyObject dObj, object value) { dObj.SetValue(RightButtonUpParameterProperty, value); }

        private static void OnLeftButtonUp(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            if (dObj is FrameworkElement fe)
            {
                // Only the null to non-null transition subscribes and only non-null to null
                // unsubscribes, so swapping one command for another keeps exactly one
                // subscription. Elements that are not FrameworkElements store the value but never
                // get a handler.
                if (e.NewValue != null && e.OldValue == null)
                {
                    fe.MouseLeftButtonUp += Element_MouseLeftButtonUp;
                }
                else if (e.NewValue == null && e.OldValue != null)
                {
                    fe.MouseLeftButtonUp -= Element_MouseLeftButtonUp;
                }
            }
        }

        /// <summary>
        /// Executes the element's current command with its current parameter; CanExecute is not
        /// consulted here, and a null command does nothing.
        /// </summary>
        private static void Element_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (sender is UIElement u)
            {
                var c = u.GetValue(LeftButtonUpProperty) as ICommand;
                var param = u.GetValue(LeftButtonUpParameterProperty);
                if (c != null)
                {
                    c.Execute(param);
                }
            }
        }

        /// <summary>
        /// Mirrors the left-button logic for MouseRightButtonUp, with the same single-subscription
        /// rule.
        /// </summary>
        private static void OnRightButtonUp(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            if (dObj is FrameworkElement fe)
            {
                if (e.NewValue != null && e.OldValue == null)
                {
                    fe.MouseRightButtonUp += Element_MouseRightButtonUp;
                }
                else if (e.NewValue == null && e.OldValue != null)
                {
                    fe.MouseRightButtonUp -= Element_MouseRightButtonUp;
                }
            }
        }

        /// <summary>
        /// Same as the left-button handler, but it reads the right-button command and parameter.
        /// </summary>
        private static void Element_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (sender is UIElement u)
            {
                var c = u.GetValue(RightButtonUpProperty) as ICommand;
                var param = u.GetValue(RightButtonUpParameterProperty);
                if (c != null)
                {
                    c.Execute(param);
                }
            }
        }
    }
}
