/*
 * Edits one dynamic attribute value of a segment algorithm. The constructor gives each control its
 * own value object and fills the source and test-mode combo boxes from enum values. CurrentStyle
 * picks the button captions at load. Saving copies the trimmed attribute name into the value
 * object and only then calls the handler registered with SetRightButtonRoutedEventHandler. The
 * left handler is attached straight to the left button's Click.
 */
using QSEQ_TestRecord_Schema;
using System.Windows;
using System.Windows.Controls;

namespace QSEQTestRecordComponent.UserControls
{

    /// <summary>
    /// Interaction logic for DynamicAttributeValueUserControl.xaml
    /// </summary>
    public partial class DynamicAttributeValueUserControl : UserControl
    {
        /// <summary>
        /// Stored rather than attached to the button, so it runs only after
        /// SaveDynamicAttributeValue has accepted the name; while null, saving still updates the
        /// value object.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;

        public DynamicAttributeValueUserControl()
        {
            // SetCurrentValue sets this control's own instance without replacing a binding on the
            // property.
            SetCurrentValue(DynamicAttributeValueProperty, new QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue());
            InitializeComponent();
            PopulateComboBox();
        }

        #region Controllers

        /// <summary>
        /// In LoadUserControl, StyleEnum.Create gives add and cancel captions, and any other value
        /// gives save and delete.
        /// </summary>
        public readonly static DependencyProperty StyleDependencyProperty = DependencyProperty.Register(nameof(CurrentStyle), typeof(QSEQCtrl.Enums.StyleEnum), typeof(DynamicAttributeValueUserControl), new PropertyMetadata(default(QSEQCtrl.Enums.StyleEnum)));
        public QSEQCtrl.Enums.StyleEnum CurrentStyle
        {
            get { return (QSEQCtrl.Enums.StyleEnum)GetValue(StyleDependencyProperty); }
            set { SetValue(StyleDependencyProperty, value); }
        }

        /// <summary>
        /// The default instance in the metadata would be shared by every control that never sets
        /// DynamicAttributeValue, so each control is given its own instance in the constructor.
        /// </summary>
        public readonly static DependencyProperty DynamicAttributeValueProperty = DependencyProperty.Register(nameof(DynamicAttributeValue), typeof(QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue), typeof(DynamicAttributeValueUserControl), new PropertyMetadata(new QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue()));
        public QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue DynamicAttributeValue
        {
            get { return (QSEQTestRecordSegmentGroupSegmentAlgorithmDynamicAttributeValue)GetValue(DynamicAttributeValueProperty); }
            set { SetValue(DynamicAttributeValueProperty, value); }
        }

        #endregion

        #region Logic

        /// <summary>
        /// The captions are set only here, so changing CurrentStyle after this has run does not
        /// relabel the buttons.
        /// </summary>
        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            rightButton.Content = QSEQCtrl.Enums.StyleEnum.Create.Equals(CurrentStyle) ? Properties.Resources.add : Properties.Resources.save;
            leftButton.Content = QSEQCtrl.Enums.StyleEnum.Create.Equals(CurrentStyle) ? Properties.Resources.cancel : Properties.Resources.delete;
        }

        private void SaveDynamicAttributeValue(object sender, RoutedEventArgs e)
        {
            try
            {
                // The trimmed text is written back to the box, so "  speed " becomes "speed" on
                // screen too, and a name of only spaces becomes empty and is rejected.
                attributeNameTextBox.Text = attributeNameTextBox.Text?.Trim();
                if (string.IsNullOrEmpty(attributeNameTextBox.Text))
                {
                    ShowMessage("warning", "emptyAttributeNameField");
                }
                else
                {
                    DynamicAttributeValue.attributeName = attributeNameTextBox.Text;
                    // Both flags are set to true on every save, and the combo box selections are
                    // not read here.
                    DynamicAttributeValue.sourceSpecified = true;
                    DynamicAttributeValue.whenTestModeSpecified = true;

                    // An exception thrown by the host's handler is caught below and shown as
                    // generalError.
                    rightRoutedEventHandler?.Invoke(sender, e);
                }
            }
            catch (System.Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// ShowDialog blocks until the user presses ok, which closes the alert.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            GenericAlert alertC = new GenericAlert();
            alertC.SetTitle(title);
            alertC.SetDescription(message);
            alertC.SetRightButtonText("ok");

            RoutedEventHandler alertRightButtonHandler = (alertSenderRightButton, alertERightButton) =>
            {
                alertC.Close();
            };

            alertC.SetRightButtonRoutedEventHandler(alertRightButtonHandler);
            alertC.ShowDialog();

        }

        private void PopulateComboBox()
        {
            // Each enum member becomes one combo box entry.
            sourceComboBox.ItemsSource = System.Enum.GetValues(typeof(DynamicSource));
            whenTestModeComboBox.ItemsSource = System.Enum.GetValues(typeof(TestMode));

        }

        /// <summary>
        /// A later call replaces the earlier handler.
        /// </summary>
        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            this.rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        /// <summary>
        /// Unlike the right handler, this one runs with no validation, and each call adds a handler
        /// rather than replacing one.
        /// </summary>
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            leftButton.Click += leftButtonRoutedEventHandler;
        }

        #endregion
    }
}
