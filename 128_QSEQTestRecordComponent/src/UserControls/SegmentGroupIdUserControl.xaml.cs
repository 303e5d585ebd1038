/*
 * Edits one segment group ID: the user picks an ID from a list supplied by MainUserControl and can
 * attach a test mode through a combo box guarded by a checkbox. On load the control copies the
 * bound SegmentGroupId. ShowSegmentGroupId uses that copy to detect unsaved edits and asks whether
 * to save before handing off to Action. Saving requires a selected ID, writes the checkbox state
 * into whenTestModeSpecified, and then calls the host's right-button handler. CurrentStyle and
 * SegmentGroupId must be set before the load handler runs, because the captions and the copy
 * depend on them.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using QSEQCtrl.Enums;

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Interaction logic for SegmentGroupIdUserControl.xaml
    /// </summary>
    public partial class SegmentGroupIdUserControl : UserControl
    {
        #region Attributes
        public static readonly DependencyProperty StyleDependencyProperty = DependencyProperty.Register("CurrentStyle", typeof(StyleEnum), typeof(SegmentGroupIdUserControl), new PropertyMetadata(StyleEnum.Edit));
        public static readonly DependencyProperty SegmentGroupIdProperty = DependencyProperty.Register("SegmentGroupId", typeof(QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID), typeof(SegmentGroupIdUserControl), new PropertyMetadata(new QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID()));
        
        /// <summary>
        /// Copy taken in LoadUserControl and compared with the live SegmentGroupId to decide
        /// whether to prompt. It stays null until load has run, and then the comparison throws into
        /// the generic error alert.
        /// </summary>
        private QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID originalSegmentGroupId;
        
        /// <summary>
        /// Called only from SaveSegmentGroupId after a selection has been checked, so the host
        /// never receives a save without a chosen ID.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;

        /// <summary>
        /// ShowSegmentGroupId invokes this with the original sender and event args, after any
        /// unsaved-change prompt. If it is null, nothing follows the prompt.
        /// </summary>
        private Action<object, RoutedEventArgs> action;
        #endregion

        #region Properties
        public StyleEnum CurrentStyle
        {
            get { return (StyleEnum)this.GetValue(StyleDependencyProperty); }
            set { this.SetValue(StyleDependencyProperty, value); }
        }

        public QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID SegmentGroupId
        {
            get { return (QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID)this.GetValue(SegmentGroupIdProperty); }
            set { this.SetValue(SegmentGroupIdProperty, value); }
        }

        public Action<object, RoutedEventArgs> Action
        {
            get { return action; }
            set { action = value; }
        }
        #endregion

        public SegmentGroupIdUserControl()
        {
            InitializeComponent();

            PopulateComboBox();
        }

        #region Events
        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            try
            {
                // With CurrentStyle New the buttons use the add and cancel resource strings. Any
                // other style gives save and delete.
                rightButton.Content = StyleEnum.New.Equals(CurrentStyle) ? Properties.Resources.ResourceManager.GetString("add") : Properties.Resources.ResourceManager.GetString("save");
                leftButton.Content = StyleEnum.New.Equals(CurrentStyle) ? Properties.Resources.ResourceManager.GetString("cancel") : Properties.Resources.ResourceManager.GetString("delete");
                
                // Retaken each time this handler runs, so the baseline for detecting changes is
                // the state at the latest load.
                originalSegmentGroupId = QSEQCtrl.Utils.CopyUtils.CopyFrom<QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID>(SegmentGroupId);

                SetWhenTestModeVisibility();
            }
            catch (Exception)
            {
                ShowMessage("error", "loadSegmentGroupIdError");
            }
        }

        private void OnEnableWhenTestModeChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                SetStackPanelVisibility();

                // Unchecking resets the test mode choice to the first TestMode value. If IsChecked
                // is null, .Value throws and the catch shows an alert.
                if (!enableWhenTestModeCheckBox.IsChecked.Value)
                {
                    whenTestModeComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        private void SaveSegmentGroupId(object sender, RoutedEventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when nothing is chosen. In that case the host handler is
                // skipped and a warning appears instead.
                if (segmentGroupIdComboBox.SelectedIndex >= 0)
                {
                    // Only the flag is written here. The selected ID and test mode are not copied
                    // by this method.
                    SegmentGroupId.whenTestModeSpecified = enableWhenTestModeCheckBox.IsChecked.Value;
                    
                    rightRoutedEventHandler?.Invoke(sender, e);
                }
                else
                {
                    ShowMessage("warning", "noSegmentGroupIdSelected");
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        private void ShowSegmentGroupId(object sender, RoutedEventArgs e)
        {
            try
            {
                if (segmentGroupIdComboBox.SelectedIndex >= 0)
                {
                    // The clicked button carries the selected index in its DataContext, so
                    // Action's handler can read it from the event source. If the source is not a
                    // Button, the cast yields null and the next line throws into the generic error
                    // alert.
                    Button button = e.Source as Button;
                    button.DataContext = segmentGroupIdComboBox.SelectedIndex;

                    // Prompts when Value or whenTestMode differs from the load-time copy, or when
                    // the checkbox no longer matches whenTestModeSpecified. Example: the control
                    // loads with whenTestModeSpecified false and the user ticks the checkbox
                    // without saving, so true != false and the confirmation appears.
                    if (!(originalSegmentGroupId.Value != SegmentGroupId.Value || originalSegmentGroupId.whenTestMode != SegmentGroupId.whenTestMode || enableWhenTestModeCheckBox.IsChecked != SegmentGroupId.whenTestModeSpecified))
                    {
                        action?.Invoke(sender, e);
                    }
                    else
                    {
                        GenericAlert confimationGenericAlert = new GenericAlert();

                        confimationGenericAlert.SetTitle("warning");
                        confimationGenericAlert.SetDescription("saveSegmentGroupIdConfirmation");

                        confimationGenericAlert.SetRightButtonText("yes");
                        confimationGenericAlert.SetLeftButtonText("no");

                        // Yes closes the prompt and runs the save path. Action is not invoked on
                        // this branch.
                        confimationGenericAlert.SetRightButtonRoutedEventHandler((confirmationAlertSenderRightButton, confirmationAllertERightButton) =>
                        {
                            confimationGenericAlert.Close();

                            SaveSegmentGroupId(sender, e);
                        });
                        // No closes the prompt and continues to Action without saving. Nothing
                        // here restores SegmentGroupId from the load-time copy.
                        confimationGenericAlert.SetLeftButtonRoutedEventHandler((alertSenderLeftButton, alertELeftButton) =>
                        {
                            confimationGenericAlert.Close();

                            action?.Invoke(sender, e);
                        });

                        // Modal, so this method returns only after the prompt closes.
                        confimationGenericAlert.ShowDialog();
                    }
                }
                else
                {
                    ShowMessage("warning", "noSegmentGroupIdSelected");
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }
        #endregion

        /// <summary>
        /// Shows a modal alert with the given title and description strings and a single ok button
        /// that only closes it.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            GenericAlert genericAlert = new GenericAlert();

            genericAlert.SetTitle(title);
            genericAlert.SetDescription(message);

            genericAlert.SetRightButtonText("ok");
            genericAlert.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) =>
            {
                genericAlert.Close();
            });

            genericAlert.ShowDialog();
        }

        private void SetWhenTestModeVisibility()
        {
            enableWhenTestModeCheckBox.IsChecked = SegmentGroupId.whenTestModeSpecified;

            SetStackPanelVisibility();
        }

        /// <summary>
        /// Throws if IsChecked is null. Every caller wraps this call in a catch that shows an
        /// alert.
        /// </summary>
        private void SetStackPanelVisibility() => whenTestModeStackPanel.Visibility = enableWhenTestModeCheckBox.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;        

        private void PopulateComboBox()
        {
            // The ID choices are read from MainUserControl's static list once, when the control is
            // constructed.
            segmentGroupIdComboBox.ItemsSource = MainUserControl.GetSegmentGroupIDsList();
            whenTestModeComboBox.ItemsSource = Enum.GetValues(typeof(QSEQ_TestRecord_Schema.TestMode));
        }

        #region Setters
        /// <summary>
        /// Replaces any earlier handler, so only the last one set runs on save.
        /// </summary>
        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler) => rightRoutedEventHandler = rightButtonRoutedEventHandler;

        /// <summary>
        /// Each call adds another Click subscriber. Calling it twice makes both handlers run.
        /// </summary>
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler) => leftButton.Click += leftButtonRoutedEventHandler;
        #endregion
    }
}
