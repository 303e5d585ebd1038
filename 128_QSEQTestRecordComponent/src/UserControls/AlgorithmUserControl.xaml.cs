/*
 * Edits one algorithm record. On load it sets the button captions from the current style and shows
 * the repeat-for-each panel from the record's flag. On save it trims and checks the name, copies
 * the name and flag into Algorithm, then calls the handler the host set through
 * SetRightButtonRoutedEventHandler. Two other actions open nested modal forms that build a new
 * attribute or dynamic attribute value and pass it, with its form, to the host's AttributeAction
 * or DynamicAttributeValueAction callback. Algorithm and CurrentStyle are read when the control
 * loads, so hosts set them first; the callbacks are read only when a nested form's right button is
 * clicked.
 */
using QSEQ_TestRecord_Schema;
using QSEQCtrl.Enums;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QSEQTestRecordComponent.UserControls
{
    public partial class AlgorithmUserControl : UserControl
    {
        /// <summary>
        /// Registered under the name CurrentStyle; BLACK switches the captions to add/cancel, while
        /// any other style, including the DARK_BLUE default, gives save/delete.
        /// </summary>
        public static readonly DependencyProperty StyleDependencyProperty = DependencyProperty.Register("CurrentStyle", typeof(StyleEnum), typeof(AlgorithmUserControl), new PropertyMetadata(StyleEnum.DARK_BLUE));
        public static readonly DependencyProperty AlgorithmProperty = DependencyProperty.Register("Algorithm", typeof(QSEQTestRecordSegmentGroupSegmentAlgorithm), typeof(AlgorithmUserControl), new PropertyMetadata(new QSEQTestRecordSegmentGroupSegmentAlgorithm()));
        /// <summary>
        /// Kept here rather than attached to the right button's Click, so it runs only after
        /// SaveAlgorithm has accepted the name; each call to SetRightButtonRoutedEventHandler
        /// replaces it.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;
        /// <summary>
        /// While null, the nested form's right button does nothing, because the call through it is
        /// null-conditional.
        /// </summary>
        private System.Action<QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue, Form> dynamicAttributeValueAction = null;
        private System.Action<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute, Form> attributeAction = null;        
        
        public AlgorithmUserControl()
        {
            InitializeComponent();
            // Fills the repeat-for-each choices once at construction, so the list exists before
            // any load or selection reset.
            this.PopulateComboBox();
        }

        public StyleEnum CurrentStyle
        {
            get { return (StyleEnum)GetValue(StyleDependencyProperty); }
            set { SetValue(StyleDependencyProperty, value); }
        }

        public QSEQTestRecordSegmentGroupSegmentAlgorithm Algorithm
        {
            get { return (QSEQTestRecordSegmentGroupSegmentAlgorithm)GetValue(AlgorithmProperty); }
            set { SetValue(AlgorithmProperty, value); }
        }

        public Action<QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue, Form> DynamicAttributeValueAction
        {
            get { return dynamicAttributeValueAction; }
            set { dynamicAttributeValueAction = value; }
        }

        public Action<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute, Form> AttributeAction
        {
            get { return attributeAction; }
            set { attributeAction = value; }
        }

        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            try
            {
                // Example: with CurrentStyle BLACK the buttons read the "add" and "cancel"
                // resources; with DARK_BLUE they read "save" and "delete".
                this.rightButton.Content = StyleEnum.BLACK.Equals(this.CurrentStyle) ? Properties.Resources.ResourceManager.GetString("add") : Properties.Resources.ResourceManager.GetString("save");
                this.leftButton.Content = StyleEnum.BLACK.Equals(this.CurrentStyle) ? Properties.Resources.ResourceManager.GetString("cancel") : Properties.Resources.ResourceManager.GetString("delete");
                this.SetRepeatForEachVisibility();
            }
            catch (Exception)
            {
                // Any exception while setting captions or visibility is shown in a modal alert
                // instead of leaving the handler.
                this.ShowMessage("error", "loadAlgorithmError");
            }
        }

        private void AddAttribute(object sender, RoutedEventArgs e)
        {
            // The nested control starts with a fresh record and the BLACK style, so it shows
            // add/cancel captions.
            AttributeUserControl attributeUserControl = new AttributeUserControl { Attribute = new QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute(), CurrentStyle = StyleEnum.BLACK };
            Form form = new Form(attributeUserControl);
            // The form goes to the callback with the new attribute and is not closed here, so the
            // callback decides whether to keep or close the dialog.
            attributeUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) => { attributeAction?.Invoke(attributeUserControl.Attribute, form); });
            attributeUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) => { form.Close(); });
            form.SetTitle("addAttribute");
            // Blocks until the form closes.
            form.ShowDialog();
        }

        private void AddDynamicAttributeValue(object sender, RoutedEventArgs e)
        {
            DynamicAttributeValueUserControl dynamicAttributeValueUserControl = new DynamicAttributeValueUserControl { DynamicAttributeValue = new QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue(), CurrentStyle = StyleEnum.BLACK };
            Form form = new Form(dynamicAttributeValueUserControl);
            dynamicAttributeValueUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) => { dynamicAttributeValueAction?.Invoke(dynamicAttributeValueUserControl.DynamicAttributeValue, form); });
            dynamicAttributeValueUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) => { form.Close(); });
            form.SetTitle("addDynamicAttributeValue");
            form.ShowDialog();
        }

        private void OnEnableRepeatForEachChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SetStackPanelVisibility();
                // Unchecking resets the combo box to its first value; checking keeps whatever was
                // selected.
                if (!this.enableRepeatForEachCheckBox.IsChecked.Value)
                {
                    this.repeatForEachComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "generalError"); 
            }
        }

        private void SaveAlgorithm(object sender, RoutedEventArgs e)
        {
            try
            {
                // The trimmed text is written back to the box, so "  Gain  " becomes "Gain", while
                // "   " becomes empty and triggers the warning.
                this.algorithmNameTextBox.Text = this.algorithmNameTextBox.Text?.Trim();
                if (string.IsNullOrEmpty(this.algorithmNameTextBox.Text))
                {
                    this.ShowMessage("warning", "emptyNameField");
                }
                else
                {
                    // Only the flag and the name are copied here, and the host handler runs after
                    // Algorithm holds them.
                    this.Algorithm.repeatForEachSpecified = this.enableRepeatForEachCheckBox.IsChecked.Value;
                    this.Algorithm.name = this.algorithmNameTextBox.Text;
                    this.rightRoutedEventHandler?.Invoke(sender, e);                    
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "generalError");
            }
        }

        private void SetRepeatForEachVisibility()
        {
            this.enableRepeatForEachCheckBox.IsChecked = this.Algorithm.repeatForEachSpecified ? true : false;
            this.SetStackPanelVisibility();
        }

        private void SetStackPanelVisibility()
        {
            // Collapsed removes the panel from layout instead of leaving blank space.
            this.repeatForEachStackPanel.Visibility = this.enableRepeatForEachCheckBox.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;
        }

        private void PopulateComboBox()
        {
            // Enum.GetValues returns values in ascending order of their underlying numbers, so
            // index 0, used on uncheck, is the lowest one.
            this.repeatForEachComboBox.ItemsSource = Enum.GetValues(typeof(RepeatForEach));
        }

        private void ShowMessage(string title, string message)
        {
            // Each call builds a new modal alert whose single ok button closes it.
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
            // Unlike the right handler, this one is attached straight to Click, so it runs without
            // any validation, and repeated calls stack handlers.
            this.leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
