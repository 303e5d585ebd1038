using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EVNEZO.CustomControls.QChart.AttachedProperty
{
    /// <summary>
    /// Attached Property for QGraphUserControl
    /// </summary>
    public class QGraphUserControl
    {
        #region Depedency properties
        /// <summary>
        /// Attached property for SizeChanged event
        /// </summary>
        public static readonly DependencyProperty SizeChangedProperty =
           DependencyProperty.RegisterAttached("SizeChanged",
           typeof(ICommand),
           typeof(QGraphUserControl),
           new PropertyMetadata(OnSizeChanged));

        /// <summary>
        /// Attached property for Loaded event
        /// </summary>
        public static readonly DependencyProperty ControlLoadedProperty =
            DependencyProperty.RegisterAttached("ControlLoaded",
            typeof(ICommand),
            typeof(QGraphUserControl),
            new PropertyMetadata(OnControlLoaded));
        #endregion

        #region Get/Set methods
        /// <summary>
        /// Get method of SizeChanged method
        /// </summary>
        /// <param name="dObj">dependency object</param>
        /// <returns>return the command that is bound</returns>
        public static ICommand GetSizeChanged(DependencyObject dObj)
        {
            return (ICommand)dObj.GetValue(SizeChangedProperty);
        }

        /// <summary>
        /// Set method of SizeChanged method
        /// </summary>
        /// <param name="dObj">dependency object</param>
        /// <param name="value">command to be bound</param>
        public static void SetSizeChanged(DependencyObject dObj, ICommand value)
        {
            dObj.SetValue(SizeChangedProperty, value);
        }

        /// <summary>
        /// Get method of Loaded event
        /// </summary>
        /// <param name="obj">dependency object</param>
        /// <returns>returns the command bound</returns>
        public static ICommand GetControlLoaded(DependencyObject obj)
        {
            return (ICommand)obj.GetValue(ControlLoadedProperty);
        }

        /// <summary>
        /// Set method of Loaded event
        /// </summary>
        /// <param name="obj">dependency object</param>
        /// <param name="value">command to be bound</param>
        public static void SetControlLoaded(DependencyObject obj, ICommand value)
        {
            obj.SetValue(ControlLoadedProperty, value);
        }
        #endregion

        /// <summary>
        /// Attaching and detaching events based on the propertychanged callback
        /// </summary>
        /// <param name="dObj">dependency object</param>
        /// <param name="e">dependency property changed event args</param>
        private static void OnSizeChanged(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            var element = dObj as FrameworkElement;

            if (element != null)
            {
                // Subscribes only on the first non-null command and unsubscribes only when it is
                // cleared, so swapping commands never doubles the handler.
                if (e.NewValue != null && e.OldValue == null)
                {
                    element.SizeChanged += FrameElement_SizeChanged;
                }
                else if (e.NewValue == null && e.OldValue != null)
                {
                    element.SizeChanged -= FrameElement_SizeChanged;
                }
            }
        }

        /// <summary>
        /// Event handler to execute size changed event
        /// </summary>
        /// <param name="sender">the UI object on which the event is generated</param>
        /// <param name="e">routed event args containing the routed event arguments for the mouse event</param>
        private static void FrameElement_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            InvokeCommand(sender, e, SizeChangedProperty);
        }

        /// <summary>
        /// Attaching and detaching events based on the propertychanged callback
        /// </summary>
        /// <param name="obj">dependency object</param>
        /// <param name="e">dpenedency property changed event args</param>
        private static void OnControlLoaded(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var element = obj as FrameworkElement;

            if (element != null)
            {
                // Same pattern as size changes: one subscription per element, whatever the number
                // of command swaps.
                if (e.NewValue != null && e.OldValue == null)
                {
                    element.Loaded += Element_Loaded;
                }
                else if (e.NewValue == null && e.OldValue != null)
                {
                    element.Loaded -= Element_Loaded;
                }
            }
        }

        /// <summary>
        /// Event handler to execut loaded event
        /// </summary>
        /// <param name="sender">the UI object on which the event is generated</param>
        /// <param name="e">routed event args containing the routed event arguments for the mouse event</param>
        private static void Element_Loaded(object sender, RoutedEventArgs e)
        {
            InvokeCommand(sender, e, ControlLoadedProperty);
        }

        /// <summary>
        /// Invoke the command bound to the control
        /// </summary>
        /// <param name="sender">the UI object on which the command is to be triggered</param>
        /// <param name="e">routed event args containing the routed event arguments for the mouse event</param>
        /// <param name="dpProperty">the dependency property which is bound to the command</param>
        private static void InvokeCommand(object sender, RoutedEventArgs e, DependencyProperty dpProperty)
        {
            var control = sender as UIElement;
            var command = control?.GetValue(dpProperty) as ICommand;
            command?.Execute(e);
        }
    }
}
