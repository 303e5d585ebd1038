using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EVNEZO.CustomControls.QChart.AttachedProperty
{
    /// <summary>
    /// Class containing attached properties related to Mouse Events
    /// </summary>
    public class MouseCommands
    {
        #region Dependency Properties
        /// <summary>
        /// Attached property for MouseLeftButtonUp
        /// </summary>
        public static readonly DependencyProperty LeftButtonUpProperty =
            DependencyProperty.RegisterAttached("LeftButtonUp",
            typeof(ICommand),
            typeof(MouseCommands),
            new PropertyMetadata(OnLeftButtonUp));
        #endregion

        #region Get/Set methods
        /// <summary>
        /// Get method of LeftButtonUpProperty
        /// </summary>
        /// <param name="dObj">dependency object</param>
        /// <returns>return the command that is bound</returns>
        public static ICommand GetLeftButtonUp(DependencyObject dObj)
        {
            return (ICommand)dObj.GetValue(LeftButtonUpProperty);
        }

        /// <summary>
        /// Set method of LeftButtonUpProperty
        /// </summary>
        /// <param name="dObj">dependency object</param>
        /// <param name="value">command to be bound</param>
        public static void SetLeftButtonUp(DependencyObject dObj, ICommand value)
        {
            dObj.SetValue(LeftButtonUpProperty, value);
        }
        #endregion

        /// <summary>
        /// PropertyChanged event handler for LeftButtonUpProperty
        /// </summary>
        /// <param name="dObj">dependency object</param>
        /// <param name="e">PropertyChanged event args</param>
        private static void OnLeftButtonUp(DependencyObject dObj,
            DependencyPropertyChangedEventArgs e)
        {
            var element = dObj as FrameworkElement;

            if (element != null)
            {
                // Subscribes only when a command is first set and unsubscribes only when it is
                // cleared, so replacing one command with another never adds a second handler.
                if (e.NewValue != null && e.OldValue == null)
                {
                    element.MouseLeftButtonUp += Element_MouseLeftButtonUp;
                }
                else if (e.NewValue == null && e.OldValue != null)
                {
                    element.MouseLeftButtonUp -= Element_MouseLeftButtonUp;
                }
            }
        }

        /// <summary>
        /// Event handler to execute the mouse left button up event
        /// </summary>
        /// <param name="sender">the UI object on which the event is generated</param>
        /// <param name="e">mouse event args containing event arguments for the mouse event</param>
        private static void Element_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            var control = sender as UIElement;

            if (control != null)
            {
                // The command is read when the event fires, so a command replaced after
                // subscribing is the one run.
                var command = control.GetValue(LeftButtonUpProperty) as ICommand;
                if (command != null)
                {
                    // The mouse event args are passed as the command parameter.
                    command.Execute(e);
                }
            }
        }
    }
}
