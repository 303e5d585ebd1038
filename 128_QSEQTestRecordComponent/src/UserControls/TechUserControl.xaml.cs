/*
 * Edits one tech entry of a test plan, held in the Tech dependency property, in a layout chosen by
 * CurrentStyle. Form style shows add and cancel buttons with the attributes expanded, other styles
 * show save and delete, and Basic style also hosts an AbstractConfigUserControl. Carrier
 * aggregation applies only to LTE_5. The lost-focus handlers write valid carrier counts straight
 * into Tech and restore the text box otherwise, and changes to the carriers, the name or the
 * aggregation checkbox update or delete the hosted abstract config. SaveTech validates, writes the
 * selections and the validated abstract config into Tech, and then calls the handler given to
 * SetRightButtonRoutedEventHandler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using QSEQCtrl;
using QSEQCtrl.Enums;
using QSEQCtrl.Utils;
using QSEQ_TestRecord_Schema;
using AbstractConfigUtils = QSEQCtrl.Utils.AbstractConfigUtils;

namespace QSEQTestRecordComponent.UserControls
{
    public partial class TechUserControl
    {
        /// <summary>
        /// SaveTech calls this only after every check passes; while it is null, a successful save
        /// changes Tech and nothing more.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;

        /// <summary>
        /// Registered under the name CurrentStyle, which the wrapper property below reads and
        /// writes.
        /// </summary>
        public static readonly DependencyProperty StyleDependencyProperty = DependencyProperty.Register("CurrentStyle",
            typeof(StyleEnum), typeof(TechUserControl), new PropertyMetadata(default(StyleEnum)));

        /// <summary>
        /// The handlers below change this object in place, so its holder sees carrier edits before
        /// any save.
        /// </summary>
        public static readonly DependencyProperty TechProperty = DependencyProperty.Register("Tech",
            typeof(QSEQTestRecordTestPlanTech), typeof(TechUserControl),
            new PropertyMetadata(new QSEQTestRecordTestPlanTech()));

        /// <summary>
        /// Created only in Basic style by LoadUserControl; every use checks for null, so in other
        /// styles the abstract config steps are skipped.
        /// </summary>
        private AbstractConfigUserControl abstractConfigUserControl;

        /// <summary>
        /// Receives the new sequence and its dialog when the add-sequence dialog's right button is
        /// pressed; the dialog stays open unless this action closes it.
        /// </summary>
        private Action<QSEQTestRecordTestPlanTechSequence, Form> sequenceAction;

        public TechUserControl()
        {
            InitializeComponent();
            // Runs once per control, so the default sequence lists hold the section group IDs as
            // they were at construction.
            PopulateComboBox();
        }

        public StyleEnum CurrentStyle
        {
            get { return (StyleEnum) GetValue(StyleDependencyProperty); }
            set { SetValue(StyleDependencyProperty, value); }
        }

        public QSEQTestRecordTestPlanTech Tech
        {
            get { return (QSEQTestRecordTestPlanTech) GetValue(TechProperty); }
            set { SetValue(TechProperty, value); }
        }

        public Action<QSEQTestRecordTestPlanTechSequence, Form> SequenceAction
        {
            get { return sequenceAction; }
            set { sequenceAction = value; }
        }

        /// <summary>
        /// Load handler that reads CurrentStyle and Tech, so both must be set before the control is
        /// shown.
        /// </summary>
        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            try
            {
                rightButton.Content =
                    (CurrentStyle.Equals(StyleEnum.Form)
                        ? Properties.Resources.ResourceManager.GetString("add")
                        : Properties.Resources.ResourceManager.GetString("save"));
                leftButton.Content =
                    (CurrentStyle.Equals(StyleEnum.Form)
                        ? Properties.Resources.ResourceManager.GetString("cancel")
                        : Properties.Resources.ResourceManager.GetString("delete"));
                dlCarriersLabel.Visibility = CurrentStyle.Equals(StyleEnum.Form)
                    ? Visibility.Collapsed : Visibility.Visible;
                ulCarriersLabel.Visibility = CurrentStyle.Equals(StyleEnum.Form)
                    ? Visibility.Collapsed : Visibility.Visible;
                // Each clear button shows only when its combo box already has a selection.
                clearDefaultSequenceStartButton.Visibility = defaultSequenceStartComboBox.SelectedIndex != -1
                    ? Visibility.Visible : Visibility.Collapsed;
                clearDefaultSequenceStopButton.Visibility = defaultSequenceStopComboBox.SelectedIndex != -1
                    ? Visibility.Visible : Visibility.Collapsed;
                attributesStackPanel.Visibility =
                    CurrentStyle.Equals(StyleEnum.Form) ? Visibility.Visible : Visibility.Collapsed;
                // Runs before the abstract config editor exists, so its null checks skip the
                // config steps here.
                SetEnableCarrierAggregationVisibility();
                // In Basic style the editor receives the result of CopyUtils.CopyAbstractConfig
                // into a fresh AbstractConfig, not Tech.AbstractConfig itself; Tech.AbstractConfig
                // is replaced only by ProcessAbstractConfig during a save.
                if (CurrentStyle.Equals(StyleEnum.Basic))
                {
                    abstractConfigUserControl = new AbstractConfigUserControl
                    {
                        Tech = Tech,
                        AbstractConfig =
                            Tech.AbstractConfig != null
                                ? CopyUtils.CopyAbstractConfig(Tech.AbstractConfig, new AbstractConfig())
                                : null,
                        HasPropertiesOverwrite = false
                    };
                    abstractConfigStackPanel.Children.Add(abstractConfigUserControl);
                }
            }
            catch (Exception)
            {
                // Any failure while loading shows one alert, and the settings applied before the
                // failure stay in place.
                ShowMessage("error", "loadTechError");
            }
        }

        /// <summary>
        /// Wraps a fresh SequenceUserControl in Form style inside a modal Form; ShowDialog blocks
        /// until the form closes through the left button or through SequenceAction.
        /// </summary>
        private void AddSequence(object sender, RoutedEventArgs e)
        {
            var sequenceUserControl = new SequenceUserControl
            {
                Sequence = new QSEQTestRecordTestPlanTechSequence(),
                CurrentStyle = StyleEnum.Form
            };
            var form = new Form(sequenceUserControl);
            sequenceUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                // When SequenceAction is null, the right button does nothing and the dialog stays
                // open.
                sequenceAction?.Invoke(sequenceUserControl.Sequence, form);
            });
            sequenceUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) => { form.Close(); });
            form.SetTitle("addSequence");
            form.ShowDialog();
        }

        /// <summary>
        /// The checks run in order and stop at the first failure: both carrier boxes must parse as
        /// integers, aggregation needs Tech.dlCarriers of at least 2 and Tech.ulCarriers of at
        /// least 1, and then the abstract config must validate. The parsed numbers are discarded;
        /// the counts checked and kept are the ones the lost-focus handlers already wrote into
        /// Tech.
        /// </summary>
        private void SaveTech(object sender, RoutedEventArgs e)
        {
            try
            {
                int ulCarriersNumberValue;
                int dlCarriersNumberValue;
                if (string.IsNullOrEmpty(ulCarriesTextBox.Text) || !int.TryParse(ulCarriesTextBox.Text, out ulCarriersNumberValue)
                    || string.IsNullOrEmpty(dlCarriesTextBox.Text) ||
                    !int.TryParse(dlCarriesTextBox.Text, out dlCarriersNumberValue))
                {
                    ShowMessage("warning", "techInvalidIntField");
                }
                else if ((enableCarrierAggregationCheckBox.IsChecked.Value && Tech.dlCarriers <= 1) ||
                         (enableCarrierAggregationCheckBox.IsChecked.Value && Tech.ulCarriers < 1))
                {
                    ShowMessage("warning", "techInvalidFields");
                }
                else if (ValidateAbstractConfig())
                {
                    // The Specified flags follow the checkbox, so with aggregation off the counts,
                    // zeroed by OnEnableCarrierChanged, are marked as not specified.
                    Tech.ulCarriersSpecified = enableCarrierAggregationCheckBox.IsChecked.Value;
                    Tech.dlCarriersSpecified = enableCarrierAggregationCheckBox.IsChecked.Value;
                    // A cleared combo box has a null SelectedItem, so the default sequence becomes
                    // null.
                    Tech.defaultSequenceStart = (string) defaultSequenceStartComboBox.SelectedItem;
                    Tech.defaultSequenceStop = (string) defaultSequenceStopComboBox.SelectedItem;
                    // The caller's handler receives the original click sender and event args.
                    rightRoutedEventHandler?.Invoke(sender, e);
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// Toggles the attributes panel; the arrow points right when the panel is collapsed and
        /// down when it is shown.
        /// </summary>
        private void ShowOrHideAttributes(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Visibility.Visible.Equals(attributesStackPanel.Visibility))
                {
                    attributesStackPanel.Visibility = Visibility.Collapsed;
                    arrowImage.Style = (Style) FindResource("ArrowRightImage");
                }
                else
                {
                    attributesStackPanel.Visibility = Visibility.Visible;
                    arrowImage.Style = (Style) FindResource("ArrowDownImage");
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// The button is hidden after the index is cleared, so a selection-changed handler that
        /// shows it cannot leave it visible.
        /// </summary>
        private void ClearDefaultSequenceStart(object sender, RoutedEventArgs e)
        {
            defaultSequenceStartComboBox.SelectedIndex = -1;
            clearDefaultSequenceStartButton.Visibility = Visibility.Collapsed;
        }

        private void ClearDefaultSequenceStop(object sender, RoutedEventArgs e)
        {
            defaultSequenceStopComboBox.SelectedIndex = -1;
            clearDefaultSequenceStopButton.Visibility = Visibility.Collapsed;
        }

        private void OnUlCarriesLostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // The old value is captured before any overwrite so the checks below can detect a
                // change.
                var ulCarriesValue = Tech.ulCarriers;
                var ulCarriesNumberValue = -1;

                var isNumeric = ulCarriesTextBox.Text != string.Empty &&
                                int.TryParse(ulCarriesTextBox.Text, out ulCarriesNumberValue);

                // Only positive integers are stored; anything else puts Tech's current value back
                // in the box.
                if (isNumeric && ulCarriesNumberValue > 0)
                    Tech.ulCarriers = int.Parse(ulCarriesTextBox.Text);
                else
                    ulCarriesTextBox.Text = Tech.ulCarriers.ToString();

                // Example with stored 2: typing 3 keeps both values above 1 and changed, so the
                // carrier elements are updated. Typing 1, or going from 1 to 3, takes the else
                // branch and deletes the abstract config. Typing 0 restores 2, so nothing changes.
                if (isNumeric && ulCarriesValue > 1 && Tech.ulCarriers > 1 && !ulCarriesValue.Equals(Tech.ulCarriers) &&
                    abstractConfigUserControl != null)
                {
                    abstractConfigUserControl.UpdateCarrierElements(Tech);
                }
                else if (isNumeric && Tech.ulCarriers > 0 && !ulCarriesValue.Equals(Tech.ulCarriers) &&
                         abstractConfigUserControl != null)
                {
                    abstractConfigUserControl.DeleteAbstractConfig();
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "updateValueError");
            }
        }

        private void OnDlCarriesLostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                var dlCarriesValue = Tech.dlCarriers;
                var dlCarriesNumberValue = -1;
                var isNumeric = dlCarriesTextBox.Text != string.Empty &&
                                int.TryParse(dlCarriesTextBox.Text, out dlCarriesNumberValue);
                // Downlink needs at least 2 carriers. Example: 2 typed over a stored 3 is kept and
                // the handover abstract is updated, while 1 typed puts the stored count back in
                // the box.
                if (isNumeric && dlCarriesNumberValue > 1)
                    Tech.dlCarriers = int.Parse(dlCarriesTextBox.Text);
                else
                    dlCarriesTextBox.Text = Tech.dlCarriers.ToString();

                if (isNumeric && Tech.dlCarriers > 1 && !dlCarriesValue.Equals(Tech.dlCarriers) &&
                    abstractConfigUserControl != null)
                {
                    abstractConfigUserControl.UpdateHandoverAbstract(Tech);
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "updateValueError");
            }
        }

        /// <summary>
        /// A new name recomputes the aggregation state and discards any hosted abstract config.
        /// </summary>
        private void OnNameSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                SetEnableCarrierAggregationVisibility();
                if (abstractConfigUserControl != null)
                {
                    abstractConfigUserControl.DeleteAbstractConfig();
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "updateValueError");
            }
        }

        /// <summary>
        /// Turning aggregation off zeroes both counts. Turning it on fills zero counts with the
        /// smallest values SaveTech accepts, 1 UL and 2 DL, so off and then on from 0 and 0 gives 1
        /// and 2.
        /// </summary>
        private void OnEnableCarrierChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                SetStackPanelVisibility();
                if (!enableCarrierAggregationCheckBox.IsChecked.Value)
                {
                    Tech.ulCarriers = 0;
                    Tech.dlCarriers = 0;
                }
                else
                {
                    Tech.ulCarriers = Tech.ulCarriers.Equals(0) ? 1 : Tech.ulCarriers;
                    Tech.dlCarriers = Tech.dlCarriers.Equals(0) ? 2 : Tech.dlCarriers;
                }

                // The boxes are rewritten so they match Tech, which the lost-focus handlers
                // compare against.
                dlCarriesTextBox.Text = Convert.ToString(Tech.dlCarriers);
                ulCarriesTextBox.Text = Convert.ToString(Tech.ulCarriers);
                if (abstractConfigUserControl != null) abstractConfigUserControl.DeleteAbstractConfig();
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// Shows the clear button once a start sequence is selected; ClearDefaultSequenceStart
        /// hides it again.
        /// </summary>
        private void OnDefaultSequenceStartChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!Visibility.Visible.Equals(clearDefaultSequenceStartButton.Visibility))
                clearDefaultSequenceStartButton.Visibility = Visibility.Visible;
        }

        private void OnDefaultSequenceStopChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!Visibility.Visible.Equals(clearDefaultSequenceStopButton.Visibility))
                clearDefaultSequenceStopButton.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Returns false only after warning about null handover values. With no hosted editor it
        /// returns true and leaves Tech.AbstractConfig untouched. Exceptions reach SaveTech's
        /// catch, which shows generalError.
        /// </summary>
        private bool ValidateAbstractConfig()
        {
            try
            {
                if (abstractConfigUserControl != null)
                {
                    if (HandoverAbstractConfigUtils.HasNullHandoverValues(abstractConfigUserControl.AbstractConfig?.HandoverAbstract))
                    {
                        ShowMessage("warning", "emptyHandoverValue");
                        return false;
                    }

                    ProcessAbstractConfig();
                }

                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Called only inside ValidateAbstractConfig's null check, so the editor is known to exist.
        /// The measure abstract is synced from the editor first, and then Tech.AbstractConfig is
        /// replaced by the validated config, or set to null when the editor has none.
        /// </summary>
        private void ProcessAbstractConfig()
        {
            try
            {
                if (abstractConfigUserControl.AbstractConfig != null &&
                    abstractConfigUserControl.AbstractConfig.MeasureAbstract != null)
                {
                    abstractConfigUserControl.UpdateMeasureAbstract();
                }

                Tech.AbstractConfig = abstractConfigUserControl.AbstractConfig != null
                    ? AbstractConfigUtils.ValidateAbstractConfig(abstractConfigUserControl.AbstractConfig)
                    : null;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The checkbox is checked only for LTE_5 with dlCarriers above 1, for example LTE_5 with
        /// 2; for other names the aggregation panel is hidden.
        /// </summary>
        private void SetEnableCarrierAggregationVisibility()
        {
            enableCarrierAggregationCheckBox.IsChecked =
                Tech.name.Equals(TechName.LTE_5) && Tech.dlCarriers > 1;
            enableCarrierAggregationStackPanel.Visibility =
                Tech.name.Equals(TechName.LTE_5) ? Visibility.Visible : Visibility.Collapsed;
            SetStackPanelVisibility();
        }

        private void SetStackPanelVisibility()
        {
            // Both carrier input panels are visible exactly when aggregation is checked.
            dlCarriersStackPanel.Visibility = enableCarrierAggregationCheckBox.IsChecked.Value
                ? Visibility.Visible
                : Visibility.Collapsed;
            ulCarriersStackPanel.Visibility = enableCarrierAggregationCheckBox.IsChecked.Value
                ? Visibility.Visible
                : Visibility.Collapsed;
        }

        private void PopulateComboBox()
        {
            // The name list offers every TechName value.
            nameComboBox.ItemsSource = Enum.GetValues(typeof(TechName));
            defaultSequenceStartComboBox.ItemsSource = MainUserControl.GetSectionGroupIDsList();
            defaultSequenceStopComboBox.ItemsSource = MainUserControl.GetSectionGroupIDsList();
        }

        /// <summary>
        /// ShowDialog blocks the calling handler until OK closes the alert.
        /// </summary>
        private void ShowMessage(string title, string message)
        {
            var genericAlert = new GenericAlert();
            genericAlert.SetTitle(title);
            genericAlert.SetDescription(message);
            genericAlert.SetRightButtonText("ok");
            genericAlert.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) =>
            {
                genericAlert.Close();
            });
            genericAlert.ShowDialog();
        }

        /// <summary>
        /// Replaces any earlier handler; SaveTech runs it only after validation, not on every
        /// right-button click.
        /// </summary>
        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        /// <summary>
        /// Unlike the right button, this handler is attached straight to Click, so each call adds
        /// another handler and each one runs without validation.
        /// </summary>
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            leftButton.Click += leftButtonRoutedEventHandler;
        }
    }
}
