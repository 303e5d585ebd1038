/*
 * Shows a larger, wrapping, multi-line text box in a popup over an existing text box, editing the
 * same text. SetParentTextBox must be called before IsOpen is set to true, since it sizes and
 * places the popup and binds the inner box's Text to the parent's. Key presses in the inner box go
 * to OnPreviewPopupKeyDown, and the popup closes when the inner box loses focus.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows;
using System.Windows.Input;

namespace RALNOZA.QTMApplication
{
    public class WPFTextBoxPopup
    {
        private Popup popup;
        private TextBox childTextBox;
        /// <summary>
        /// Invoked for every PreviewKeyDown of the inner box; while null, key presses are not
        /// forwarded.
        /// </summary>
        public PreviewPopupKeyDown OnPreviewPopupKeyDown;
        public delegate void PreviewPopupKeyDown(object sender, KeyEventArgs e);

        private TextBox parentTextBox;

        public WPFTextBoxPopup()
        {
            popup = new Popup();
            var scrollViewer = new ScrollViewer();
            childTextBox = new TextBox();

            childTextBox.AcceptsReturn = true;
            childTextBox.PreviewKeyDown += new KeyEventHandler(childTextBox_PreviewKeyDown);
            childTextBox.TextWrapping = TextWrapping.Wrap;
            childTextBox.Loaded += new RoutedEventHandler(childTextBox_Loaded);
            childTextBox.LostFocus += new RoutedEventHandler(childTextBox_LostFocus);

            scrollViewer.Content = childTextBox;

            popup.Child = scrollViewer;
        }

        void childTextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            RaisePreviewOnKeyDown(sender, e);
        }

        void childTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
        }
        void childTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Moves keyboard focus into the inner box as soon as it is shown, so typing goes there
            // straight away.
            Keyboard.Focus(childTextBox);
            childTextBox.Focus();
        }

        public bool IsOpen
        {
            set
            {
                popup.IsOpen = value;
            }
        }

        public void SetParentTextBox(TextBox parentTextBox)
        {
            this.parentTextBox = parentTextBox;

            // Size is read once from the parent's current ActualWidth and ActualHeight: a 150 by
            // 24 box gives a 250 by 224 popup.
            popup.Width = this.parentTextBox.ActualWidth + 100;
            popup.Height = this.parentTextBox.ActualHeight + 200;
            popup.PlacementTarget = this.parentTextBox;
            popup.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;

            // Placed below the parent and shifted up by its height, so the popup's top lines up
            // with the parent's top.
            popup.VerticalOffset = -this.parentTextBox.ActualHeight;
            var binding = new Binding("Text");
            binding.Source = this.parentTextBox;
            // Updating on every change copies each keystroke into the parent's Text at once.
            binding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            childTextBox.SetBinding(TextBox.TextProperty, binding);

            var binding2 = new Binding("IsKeyboardFocused");
            binding2.Source = this.parentTextBox;
            // StaysOpen follows whether the parent has keyboard focus.
            popup.SetBinding(Popup.StaysOpenProperty, binding2);
        }

        public TextBox GetParentTextBox()
        {
            return parentTextBox;
        }

        private void RaisePreviewOnKeyDown(object sender, KeyEventArgs e)
        {
            if (OnPreviewPopupKeyDown != null)
            {
                this.OnPreviewPopupKeyDown(sender, e);
            }
        }
    }
}
