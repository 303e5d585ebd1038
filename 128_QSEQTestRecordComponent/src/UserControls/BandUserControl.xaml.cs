using QSEQ_TestRecord_Schema;
using QSEQCtrl.Enums;
using QSEQCtrl.Models;
using QSEQCtrl.Utils;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Interaction logic for BandUserControl.xaml
    /// </summary>
    public partial class BandUserControl : UserControl
    {
        public static readonly DependencyProperty StyleDependencyProperty = DependencyProperty.Register(
            "CurrentStyle", typeof(StyleEnum), typeof(BandUserControl),
            new PropertyMetadata(StyleEnum.UPDATE)
        );
        public static readonly DependencyProperty BandProperty = DependencyProperty.Register(
          "Band", typeof(QSEQ_TestRecord_Schema.QSEQTestRecordTestPlanTechSequenceBand), typeof(BandUserControl),
          new PropertyMetadata(new QSEQ_TestRecord_Schema.QSEQTestRecordTestPlanTechSequenceBand())
        );

        private RoutedEventHandler rightRoutedEventHandler;
        private AbstractConfigUserControl abstractConfigUserControl;
        private ObservableCollection<BandAttributeModel> bandAttributeList = new ObservableCollection<BandAttributeModel>();
        private bool hasPropertiesOverwrite;
        private Action<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID, Form> sectionGroupIdAction;
        private QSEQTestRecordTestPlanTech tech;

        /// <summary>
        /// Instantiate the Band Control
        /// </summary>
        public BandUserControl()
        {
            InitializeComponent();
            // Combo sources are filled in the constructor, so they exist before Loaded sets column
            // visibility.
            PopulateComboBox();
        }
        public ObservableCollection<BandAttributeModel> BandAttributeList { get => bandAttributeList; set => bandAttributeList = value; }
        public StyleEnum CurrentStyle { get => (StyleEnum)GetValue(StyleDependencyProperty); set => SetValue(StyleDependencyProperty, value); }
        public QSEQTestRecordTestPlanTechSequenceBand Band { get => (QSEQTestRecordTestPlanTechSequenceBand)GetValue(BandProperty); set => SetValue(BandProperty, value); }
        public Action<QSEQTestRecordTestPlanTechSequenceBandSectionGroupID, Form> SectionGroupIdAction { get => sectionGroupIdAction; set => sectionGroupIdAction = value; }
        public QSEQTestRecordTestPlanTech Tech { get => tech; set => tech = value; }

        /// <summary>
        /// Method that handles the event the Band Control is loaded
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void LoadUserControl(object sender, RoutedEventArgs e)
        {
            try
            {
                //Translate the buttons to the 2 options
                this.rightButton.Content = StyleEnum.ADD.Equals(CurrentStyle) ? Properties.Resources.add : Properties.Resources.save;
                this.leftButton.Content = StyleEnum.ADD.Equals(CurrentStyle) ? Properties.Resources.cancel : Properties.Resources.delete;

                // The sub-band column exists only for LTE. The DL and UL bandwidth class columns
                // also need more than one downlink carrier; both are keyed on dlCarriers.
                subBandEditingComboBox.Visibility = tech.name.Equals(TechName.LTE) ? Visibility.Visible : Visibility.Collapsed;
                dlBWClassEditingComboBox.Visibility = tech.name.Equals(TechName.LTE)
                    && tech.dlCarriers > 1 ? Visibility.Visible : Visibility.Collapsed;
                ulBWClassEditingComboBox.Visibility = tech.name.Equals(TechName.LTE)
                    && tech.dlCarriers > 1 ? Visibility.Visible : Visibility.Collapsed;
                attributesStackPanel.Visibility = StyleEnum.ADD.Equals(CurrentStyle) ? Visibility.Visible : Visibility.Collapsed;

                // Item2 says whether the band's config overrides properties of the tech's config.
                // It decides later whether saving asks for confirmation.
                Tuple<AbstractConfig, bool> validateBand = AbstractConfigUtils.ValidateBandAbstract(Tech.AbstractConfig, Band.AbstractConfig);
                hasPropertiesOverwrite = validateBand.Item2;

                // If the style is update, the abstract config will be displayed
                if (StyleEnum.UPDATE.Equals(CurrentStyle))
                {
                    // The control edits a fresh AbstractConfig filled by CopyUtils, not
                    // validateBand.Item1. Band only receives the edits through
                    // ProcessAbstractConfig on save.
                    abstractConfigUserControl = new AbstractConfigUserControl
                    {
                        Tech = this.tech,
                        AbstractConfig = validateBand.Item1 != null ? CopyUtils.CopyAbstractConfig(validateBand.Item1, new AbstractConfig()) : null,
                        HasPropertiesOverwrite = hasPropertiesOverwrite
                    };
                    abstractConfigStackPanel.Children.Add(abstractConfigUserControl);
                }
                // This runs last. It replaces bandAttributeList with the list built from Band, so
                // any list assigned through BandAttributeList before loading is dropped.
                ProcessBandAttributes();
            }
            catch (Exception exception)
            {
                // Any failure while loading leaves the control in whatever partial state it
                // reached, with only this message shown.
                ShowMessage(Properties.Resources.error, Properties.Resources.loadBandError);
            }
        }

        /// <summary>
        /// Show band attribute number
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void LoadBandDataGrid(object sender, DataGridRowEventArgs e)
        {
            if (e != null && e.Row != null)
            {
                // Row headers are 1-based, e.g. index 0 shows "1".
                e.Row.Header = (e.Row.GetIndex() + 1).ToString();
            }
        }

        /// <summary>
        /// Method that handles the event a band attribute is added
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void AddBandAttribute(object sender, RoutedEventArgs e)
        {
            // Only a tech with more than one downlink carrier may hold several attribute rows.
            // Otherwise a second Add is refused with a warning once one row exists.
            if (ArrayUtils<BandAttributeModel>.IsArrayNullOrEmpty(bandAttributeList.ToArray()) || tech.dlCarriers > 1)
            {
                BandAttributesUserControl bandAttributesUserControl = new BandAttributesUserControl { Tech = this.tech, BandAttributeModel = new BandAttributeModel() };
                Form bandAttributeForm = new Form(bandAttributesUserControl);
                bandAttributesUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                {
                    try
                    {
                        bandAttributeList.Add(bandAttributesUserControl.BandAttributeModel);
                        // After the Add this is always true. It shows the grid, which stays
                        // collapsed while the list is empty.
                        if (bandAttributeList.Count > 0)
                        {
                            bandDataGrid.Visibility = Visibility.Visible;
                        }
                        bandAttributeForm.Close();
                    }
                    catch (Exception exception)
                    {
                        ShowMessage(Properties.Resources.error, Properties.Resources.addBandAttributeError);
                    }
                });
                bandAttributesUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eRightButton) =>
                {
                    bandAttributeForm.Close();
                });
                bandAttributeForm.SetTitle(Properties.Resources.addBandAttribute);
                bandAttributeForm.ShowDialog();
            }
            else
            {
                ShowMessage(Properties.Resources.warning, Properties.Resources.notAllowedBandWarning);
            }
        }

        /// <summary>
        /// Method that handles the event the dataGrid is edited
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void OnEditingBandDataGrid(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                if (e != null && e.EditingElement is TextBox numberTextBox)
                {
                    // When editing ends, the cell text is rewritten from the model's Number in
                    // invariant culture, so the separator is always '.', e.g. 3.5. A SelectedIndex
                    // of -1 throws and ends in the error message.
                    if (bandAttributeList[bandDataGrid.SelectedIndex].Number.HasValue)
                    {
                        numberTextBox.Text = bandAttributeList[bandDataGrid.SelectedIndex].Number.Value.ToString(CultureInfo.InvariantCulture);//update the number
                    }
                }
            }
            catch (Exception exception)
            {
                ShowMessage(Properties.Resources.error, Properties.Resources.updateValueError);
            }
        }

        /// <summary>
        /// Method that handles the event a band attribute is deleted
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void DeleteBandAttribute(object sender, RoutedEventArgs e)
        {
            try
            {
                // The row removed is the grid's selected row, not necessarily the row whose button
                // raised the event. A SelectedIndex of -1 throws and shows the delete error.
                bandAttributeList.RemoveAt(bandDataGrid.SelectedIndex);
                // With the last row gone the grid is hidden again, mirroring AddBandAttribute.
                if (bandAttributeList.Count.Equals(0))
                {
                    bandDataGrid.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception exception)
            {
                ShowMessage(Properties.Resources.error, Properties.Resources.deleteBandAttributeError);
            }
        }

        /// <summary>
        /// Method that handles the event a section groupid is added
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void AddSectionGroup(object sender, RoutedEventArgs e)
        {
            SectionGroupIdUserControl sectionGroupIdUserControl = new SectionGroupIdUserControl { SectionGroupId = new QSEQTestRecordTestPlanTechSequenceBandSectionGroupID(), CurrentStyle = StyleEnum.ADD };
            Form sectionGroupIdForm = new Form(sectionGroupIdUserControl);
            // The right button does not close the form itself. The SectionGroupIdAction receives
            // the form and decides when to close it. With no action set, the button does nothing.
            sectionGroupIdUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) => { sectionGroupIdAction?.Invoke(sectionGroupIdUserControl.SectionGroupId, sectionGroupIdForm); });
            sectionGroupIdUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) => { sectionGroupIdForm.Close(); });
            sectionGroupIdForm.SetTitle(Properties.Resources.addSectionGroupId); // We add the title bar
            sectionGroupIdForm.ShowDialog();
        }

        /// <summary>
        /// Method that handles the save band
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void SaveBand(object sender, RoutedEventArgs e)
        {
            try
            {
                // The attribute columns are gathered into separate arrays, and rows missing a
                // value are skipped. So the arrays can differ in length from each other and from
                // the row count. These writes reach Band before validation, so they stay on Band
                // even when validation then fails.
                Band.number = ArrayUtils<decimal>.ToArrayOrNull(bandAttributeList.Where(band => band.Number.HasValue).Select(band => band.Number.Value).ToArray());
                Band.subBand = ArrayUtils<SubBand>.ToArrayOrNull(bandAttributeList.Where(band => band.SubBand.HasValue).Select(band => band.SubBand.Value).ToArray());
                Band.dlBWClass = ArrayUtils<DLBWClass>.ToArrayOrNull(bandAttributeList.Where(band => band.DlBwClass.HasValue).Select(band => band.DlBwClass.Value).ToArray());
                Band.ulBWClass = ArrayUtils<ULBWClass>.ToArrayOrNull(bandAttributeList.Where(band => band.UlBwClass.HasValue).Select(band => band.UlBwClass.Value).ToArray());
                // RxChains rows hold value-list items, matching the items the combo box gets from
                // ConvertEnumToValueList. They are turned back into enum values here.
                Band.rxChains = ArrayUtils<RxChains>.ToArrayOrNull(EnumUtils.ConvertValueListToArray<RxChains>(bandAttributeList.Where(band => band.RxChains != null).Select(band => band.RxChains).ToList()).ToArray());

                // A null number or rxChains array stops the save with a warning. Nothing is handed
                // back to the caller in that case.
                if (ValidateBandAttributes())
                {
                    //the band has abstract config?
                    if (abstractConfigUserControl != null && abstractConfigUserControl.AbstractConfig != null)
                    {
                        // the abstract config should be edited?
                        ProcessMeasureAbstract();

                        // Overwritten properties first need the user's confirmation in
                        // ProcessOverwriteProperties. Otherwise the handover values are checked
                        // directly.
                        if (hasPropertiesOverwrite)
                        {
                            ProcessOverwriteProperties(sender, e);
                        }
                        else
                        {
                            ValidateAbstractConfig(sender, e);
                        }
                    }
                    else
                    {
                        // In ADD style no abstract config control is ever created. That path ends
                        // with Band.AbstractConfig set to null.
                        ProcessAbstractConfig(sender, e);
                    }
                }
            }
            catch (Exception exception)
            {
                ShowMessage(Properties.Resources.error, Properties.Resources.processBandAttributesError);
            }
        }

        /// <summary>
        /// Method that shows or hides band attributes
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void ShowOrHideAttributes(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Visibility.Visible.Equals(attributesStackPanel.Visibility))
                {
                    attributesStackPanel.Visibility = Visibility.Collapsed;
                    // FindResource throws when the style is missing. That case ends in the general
                    // error message.
                    arrowImage.Style = (Style)FindResource("ArrowRightImage");
                }
                else
                {
                    attributesStackPanel.Visibility = Visibility.Visible;
                    arrowImage.Style = (Style)FindResource("ArrowDownImage");
                }
            }
            catch (Exception exception)
            {
                ShowMessage(Properties.Resources.error, Properties.Resources.generalError);
            }
        }

        /// <summary>
        /// Method that validates the band attributes
        /// </summary>
        private bool ValidateBandAttributes()
        {
            try
            {
                if (Band.number == null)
                {
                    ShowMessage(Properties.Resources.warning, Properties.Resources.emptyNumberError);
                    return false;
                }
                else if (Band.rxChains == null)
                {
                    ShowMessage(Properties.Resources.warning, Properties.Resources.emptyRxChainError);
                    return false;
                }
                return true;
            }
            catch (Exception exception)
            {
                // Exceptions from the save helpers propagate up to SaveBand, which shows one error
                // message for all of them.
                throw exception;
            }
        }

        /// <summary>
        /// Method that validates the abstract of the band
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void ValidateAbstractConfig(object sender, RoutedEventArgs e)
        {
            try
            {
                if (abstractConfigUserControl != null)
                {
                    // A band with any missing handover value is not handed back. The user stays in
                    // the dialog after the warning.
                    if (HandoverAbstractConfigUtils.HasNullHandoverValues(abstractConfigUserControl.AbstractConfig.HandoverAbstract))
                    {
                        ShowMessage(Properties.Resources.warning, Properties.Resources.emptyHandoverValue);
                    }
                    else
                    {
                        ProcessAbstractConfig(sender, e);
                    }
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Method that processes the abstract
        /// </summary>
        /// <param name="sender"> The Sender</param>
        /// <param name="e"> The event Arguments</param>
        private void ProcessAbstractConfig(object sender, RoutedEventArgs e)
        {
            try
            {
                // We validate the Abstract Config
                Band.AbstractConfig = abstractConfigUserControl?.AbstractConfig != null
                    ? AbstractConfigUtils.ValidateAbstractConfig(abstractConfigUserControl.AbstractConfig) : null;

                // After the abstract configured, the event is handled by the test plan page to add the band in the respective section
                rightRoutedEventHandler?.Invoke(sender, e);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Method that processes the measure abstract
        /// </summary>
        private void ProcessMeasureAbstract()
        {
            try
            {
                // UpdateMeasureAbstract writes the measurement fields being edited into the
                // control's AbstractConfig. It must run before the config is validated and copied
                // to Band.
                if (abstractConfigUserControl.AbstractConfig != null)
                {
                    abstractConfigUserControl.UpdateMeasureAbstract();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Method that processes the bands attributes
        /// </summary>
        private void ProcessBandAttributes()
        {
            try
            {
                // GeneralUtils builds the rows from Band's attribute arrays. The grid is then
                // rebound to the new collection.
                bandAttributeList = GeneralUtils.ProcessBandAttributes(Band);
                bandDataGrid.ItemsSource = bandAttributeList;
                bandDataGrid.Visibility = bandAttributeList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
            catch (Exception exception)
            {
                ShowMessage(Properties.Resources.error, Properties.Resources.processBandAttributesError);
            }
        }

        /// <summary>
        /// Method that processes the overwrite properties
        /// </summary>
        /// <param name="sender"> The Sender</param>
        ///  <param name="e"> The event Arguments</param>
        private void ProcessOverwriteProperties(object sender, RoutedEventArgs e)
        {
            try
            {
                GenericAlert confimationGenericAlert = new GenericAlert();
                confimationGenericAlert.SetTitle(Properties.Resources.warning);
                confimationGenericAlert.SetDescription(Properties.Resources.saveAbstractConfigConfirmation);
                confimationGenericAlert.SetRightButtonText(Properties.Resources.yes);
                confimationGenericAlert.SetLeftButtonText(Properties.Resources.no);
                // Choosing yes still runs the handover check before the band is stored.
                confimationGenericAlert.SetRightButtonRoutedEventHandler((confirmationAlertSenderRightButton, confirmationAllertERightButton) =>
                {
                    confimationGenericAlert.Close();
                    ValidateAbstractConfig(sender, e);
                });
                // Choosing no hands the band back without writing the edited abstract config into
                // Band. Band.AbstractConfig keeps its previous value.
                confimationGenericAlert.SetLeftButtonRoutedEventHandler((alertSenderLeftButton, alertELeftButton) =>
                {
                    confimationGenericAlert.Close();
                    rightRoutedEventHandler?.Invoke(sender, e);

                });
                confimationGenericAlert.ShowDialog();
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Method that Set the RouterEventHandler of the Right Button
        /// </summary>
        /// <param name="rightButtonRoutedEventHandler"> The Router Event to Handler when the event is fired</param>
        public void SetRightButtonRoutedEventHandler(RoutedEventHandler rightButtonRoutedEventHandler)
        {
            // Only one right-button handler is kept; a later call replaces the earlier one. It is
            // invoked from the save path, not wired to Click.
            this.rightRoutedEventHandler = rightButtonRoutedEventHandler;
        }

        /// <summary>
        /// Method that Set the RouterEventHandler of the Left Button
        /// </summary>
        /// <param name="leftButtonRoutedEventHandler"> The Router Event to Handler when the event is fired</param>
        public void SetLeftButtonRoutedEventHandler(RoutedEventHandler leftButtonRoutedEventHandler)
        {
            // Each call adds another Click handler to the left button. Repeated calls make every
            // registered handler run.
            this.leftButton.Click += leftButtonRoutedEventHandler;
        }

        /// <summary>
        /// Method that process enter button or delete button
        /// </summary>
        /// <param name="sender"> The sender</param>
        /// <param name="e"> The event arguments</param>
        private void ProcessKeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Delete are swallowed so the grid neither moves to another row on Enter nor
            // deletes the selected row on Delete. Rows are removed only through the delete button.
            if ((e.Key == Key.Return || e.Key == Key.Delete)) // we handle the enter and delete button
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Populate the combo Box
        /// </summary>
        private void PopulateComboBox()
        {
            this.subBandEditingComboBox.ItemsSource = Enum.GetValues(typeof(SubBand));
            this.dlBWClassEditingComboBox.ItemsSource = Enum.GetValues(typeof(DLBWClass));
            this.ulBWClassEditingComboBox.ItemsSource = Enum.GetValues(typeof(ULBWClass));
            // RxChains items are a value list rather than raw enum values. The column shows and
            // binds these items.
            this.rxChainsEditingComboBox.ItemsSource = EnumUtils.ConvertEnumToValueList<RxChains>(Enum.GetValues(typeof(RxChains)).Cast<RxChains>().ToList());
        }

        /// <summary>
        /// Method that show the message
        /// </summary>
        /// <param name="title"> The title</param>
        /// <param name="message"> The message</param>
        private void ShowMessage(string title, string message)
        {
            GenericAlert genericAlert = new GenericAlert();
            genericAlert.SetTitle(title);
            genericAlert.SetDescription(message);
            genericAlert.SetRightButtonText(Properties.Resources.ok);
            // The OK button only closes the alert. ShowDialog blocks the calling handler until
            // then.
            genericAlert.SetRightButtonRoutedEventHandler((alertSenderRightButton, alertERightButton) => { genericAlert.Close(); });
            genericAlert.ShowDialog();
        }
    }
}
