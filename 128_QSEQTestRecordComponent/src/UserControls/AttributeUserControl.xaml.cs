/*
 * Edits one attribute record; the name decides whether the value is typed into a text box or
 * picked from a fixed combo list, and the list is used only when the trimmed name equals
 * LTE_UE_POWER_CLASS_OVERRIDE in any letter case. ValidateAttributeValueVisibility is the shared
 * switch: it runs on load with the stored name and again whenever the name box loses focus, and it
 * clears whichever input it hides. Save trims both boxes, requires a name, writes the name and the
 * value from the matching input into Attribute, then calls the host's right-button handler.
 */
using QSEQ_TestRecord_Schema;
using QSEQCtrl.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;

namespace QSEQTestRecordComponent.UserControls
{
    public partial class AttributeUserControl : UserControl
    {
        /// <summary>
        /// BLACK gives add/cancel captions; any other style, including the DARK_BLUE default, gives
        /// save/delete.
        /// </summary>
        public static readonly DependencyProperty StyleDependencyProperty = DependencyProperty.Register("CurrentStyle", typeof(StyleEnum), typeof(AttributeUserControl), new PropertyMetadata(StyleEnum.DARK_BLUE));
        public static readonly DependencyProperty AttributeProperty = DependencyProperty.Register("Attribute", typeof(QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute), typeof(AttributeUserControl), new PropertyMetadata(new QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute()));
        /// <summary>
        /// Called by SaveAttribute after validation rather than attached to Click; setting it again
        /// replaces it.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;
        
        public AttributeUserControl()
        {
            InitializeComponent();
            // The fixed list must exist before LoadUserControl tries to select the stored value.
            this.PopulateComboBox();
        }

        public StyleEnum CurrentStyle
        {
            get { return (StyleEnum)GetValue(StyleDependencyProperty); }
            set { SetValue(StyleDependencyProperty, value); }
        }

        public QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute Attribute
        {
            get { return (QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute)GetValue(AttributeProperty); }
            set { SetValue(AttributeProperty, value); }
        }

        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            this.rightButton.Content = StyleEnum.BLACK.Equals(this.CurrentStyle) ? Properties.Resources.ResourceManager.GetString("add") : Properties.Resources.ResourceManager.GetString("save");
            this.leftButton.Content = StyleEnum.BLACK.Equals(this.CurrentStyle) ? Properties.Resources.ResourceManager.GetString("cancel") : Properties.Resources.ResourceManager.GetString("delete");
            // Uses the stored name, not the text box, so an existing override attribute opens with
            // the combo shown.
            this.ValidateAttributeValueVisibility(this.Attribute.name);
            if (Visibility.Visible.Equals(this.attributeValueComboBox.Visibility))
            {
                // Selects the stored value when it matches a list entry; a value outside the list
                // leaves nothing selected.
                this.attributeValueComboBox.SelectedValue = this.Attribute.Value;
            }
        }

        private void SaveAttribute(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both boxes are trimmed and written back; a name of only spaces becomes empty and
                // triggers the warning.
                this.attributeNameTextBox.Text = this.attributeNameTextBox.Text?.Trim();
                this.attributeValueTextBox.Text = this.attributeValueTextBox.Text?.Trim();
                if (String.IsNullOrEmpty(this.attributeNameTextBox.Text))
                {
                    this.ShowMessage("warning", "emptyNameField");
                }
                else
                {
                    this.Attribute.name = this.attributeNameTextBox.Text;
                    // Example: "lte_ue_power_class_override" upper-cases to a match, so Value
                    // takes the combo's selected string, or null when nothing is selected; any
                    // other name takes the trimmed text.
                    this.Attribute.Value = ("LTE_UE_POWER_CLASS_OVERRIDE".Equals(this.Attribute.name.ToUpper())) ? (string)this.attributeValueComboBox.SelectedItem : this.attributeValueTextBox.Text;
                    this.rightRoutedEventHandler?.Invoke(sender, e);
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "generalError");
            }
        }

        private void ClearAttributeValue(object sender, RoutedEventArgs e)
        {
            // Clearing the selection raises OnAttributeValueChanged while the button is still
            // visible, so that handler leaves it alone; collapsing afterwards keeps it hidden, and
            // swapping these lines would let the handler show it again.
            this.attributeValueComboBox.SelectedIndex = -1;
            this.clearDefaultAttributeValueButton.Visibility = Visibility.Collapsed;
        }

        private void OnAttributeValueChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shows the clear button after any selection change while the combo is visible.
            if (!Visibility.Visible.Equals(this.clearDefaultAttributeValueButton.Visibility) && Visibility.Visible.Equals(this.attributeValueComboBox.Visibility))
            {
                this.clearDefaultAttributeValueButton.Visibility = Visibility.Visible;
            }
        }

        private void OnAttributeNameLostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the name box switches inputs at once, not only on save.
            this.attributeNameTextBox.Text = this.attributeNameTextBox.Text?.Trim();
            this.ValidateAttributeValueVisibility(this.attributeNameTextBox.Text);
        }

        private void ValidateAttributeValueVisibility(string attributeName)
        {
            bool ltePowerClassOverrideChecked = "LTE_UE_POWER_CLASS_OVERRIDE".Equals(attributeName?.ToUpper());
            this.attributeValueTextBox.Visibility = ltePowerClassOverrideChecked ? Visibility.Collapsed : Visibility.Visible;
            this.attributeValueComboBox.Visibility = ltePowerClassOverrideChecked ? Visibility.Visible : Visibility.Collapsed;
            // The clear button needs both a selection and a visible combo.
            this.clearDefaultAttributeValueButton.Visibility = this.attributeValueComboBox.SelectedIndex != -1 && Visibility.Visible.Equals(this.attributeValueComboBox.Visibility) ? Visibility.Visible : Visibility.Collapsed;

            // The hidden input is emptied so a value left from the other mode does not linger: the
            // text is cleared when the combo takes over, and the selection is reset when the text
            // box does.
            if (Visibility.Collapsed.Equals(this.attributeValueTextBox.Visibility))
            {
                this.attributeValueTextBox.Text = String.Empty;
            }
            else if(Visibility.Collapsed.Equals(this.attributeValueComboBox.Visibility))
            {
                // The combo is already collapsed here, so the selection change this raises does
                // not show the clear button.
                this.attributeValueComboBox.SelectedIndex = -1;
            }
        }

        private void PopulateComboBox()
        {
            // Fixed string choices, saved as-is into Value.
            this.attributeValueComboBox.ItemsSource = new List<String>() { "0", "1", "2", "3", "5", "6" };
        }

        private void ShowMessage(string title, string message)
        {
            // Same modal alert pattern as elsewhere: a single ok button that closes it.
            GenericAlert genericAlert = new GenericAlert();
            genericAlert.SetTitle(title);
            genericAlert.SetDescription(message);
            genericAlert.SetRightButtonText("ok");
            genericAlert.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) => { genericAlert.Close(); });
            genericAlert.ShowDialog();
        }

        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            this.rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Attached straight to Click, so it runs without validation, and each call adds
            // another handler.
            this.leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
