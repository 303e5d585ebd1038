/*
 * Edits an AbstractConfig in a WPF user control made of three areas: handover rows, the measure
 * abstract tied to the selected handover row, and a single limit-per-band value. Apart from the
 * XAML measureAbstractDataGrid, the grids are built in code through DataGridUtils and placed in
 * the handoverDataGrid, carrierDataGrid and limitsPerBandDataGrid panels. Each grid's Name carries
 * its list and carrier positions, and the shared edit handlers parse those positions back out.
 * Selection lives in integer fields where -1 means none, and row highlighting is repainted by hand
 * across sibling grids. Measure rows are edited in measureAttributeList and written back by
 * UpdateMeasureAbstract before another measure abstract is shown. Most event handlers catch
 * exceptions and show a GenericAlert with a resource key, while helper methods let exceptions
 * propagate to them.
 */
using QSEQ_TestRecord_Schema;
using QSEQCtrl.Models;
using QSEQCtrl.Utils;
using QSEQTestRecordComponent.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Media;

namespace QSEQTestRecordComponent.UserControls
{
    public partial class AbstractConfigUserControl : UserControl
    {
        /// <summary>
        /// Maps each measure column key to whether it is shown. The keys "CarrierUlStartRB" and
        /// "CarrierUlNumRB" stand for the per-carrier grids in carrierDataGrid, not for columns of
        /// measureAbstractDataGrid, so many checks below exclude those two keys. The dictionary is
        /// rebuilt by ProcessMeasureAbstractList and replaced by the MeasureColumnsWindow callback.
        /// </summary>
        private Dictionary<String, Boolean> columnsVisibilityDictionary = new Dictionary<String, Boolean>();

        /// <summary>
        /// Registers AbstractConfig as a dependency property so it can be bound from XAML. Its
        /// default value is an AbstractConfig instance, so the control starts with a config unless
        /// one is assigned; null means "no config", and the add/delete button and panels follow
        /// that.
        /// </summary>
        public static readonly DependencyProperty AbstractConfigProperty = DependencyProperty.Register("AbstractConfig", typeof(AbstractConfig), typeof(AbstractConfigUserControl), new PropertyMetadata(new AbstractConfig()));
        /// <summary>
        /// Prefix of the carrier grid last selected, "carrierUlStartDataGrid" or
        /// "carrierUlNumDataGrid". It is cut from the grid Name in OnMeasureCellChanged and
        /// compared by RepeatCarrierValues; null when the selection is not in a carrier grid.
        /// </summary>
        private String selectedCarrierDataGridName;

        /// <summary>
        /// Index into AbstractConfig.MeasureAbstract of the measure abstract on screen, or -1.
        /// UpdateMeasureAbstract writes the grid rows back into this slot, so it must still point
        /// at the old slot when another measure abstract is loaded.
        /// </summary>
        private Int32 selectedMeasureAbstract = -1;
        /// <summary>
        /// Row index of the selected handover across all handover grids, or -1. It is shared by
        /// every handover column grid, so one value highlights the same row in each of them.
        /// </summary>
        private Int32 selectedHandoverAbstract = -1;
        /// <summary>
        /// Measure row that is currently painted as highlighted, or -1. SelectMeasureAttributeRow
        /// uses it to clear the old highlight before it stores the new index.
        /// </summary>
        private Int32 selectedMeasureAttribute = -1;
        /// <summary>
        /// Row last selected in the limit-per-band grids, or -1. There is only ever a row 0 here,
        /// so a value of 0 means that row has been selected.
        /// </summary>
        private Int32 selectedLimitsPerBandAbstract = -1;
        /// <summary>
        /// Measure row that delete and repeat act on, or -1. It is set from whichever measure,
        /// carrier or remotion grid changed selection last.
        /// </summary>
        private Int32 selectedMeasureRowIndex = -1;
        /// <summary>
        /// Receives the number after "M" in a carrier grid name, which is the measure abstract
        /// index, not a carrier position. For example, "carrierUlStartDataGridM2I1" sets this to 2.
        /// </summary>
        private Int32 selectedCarrierIndex = -1;
        /// <summary>
        /// Receives the number after "I" in a carrier grid name, which is the carrier position
        /// inside CarrierUlStartRBs or CarrierUlNumRBs. For example, "carrierUlStartDataGridM2I1"
        /// sets this to 1.
        /// </summary>
        private Int32 selectedCarrierColumn = -1;
        /// <summary>
        /// Row count given to the limit-per-band delete grid. It matches the single
        /// EstSenUpperLimit value that the limit grid shows.
        /// </summary>
        public static Int32 LIMIT_PER_BAND_LENGTH = 1;
        /// <summary>
        /// Model of the measure row last right-clicked in measureAbstractDataGrid, and the value
        /// source for RepeatValues. It is null when the click was in another grid.
        /// </summary>
        private MeasureAttributeModel selectedMeasureAttributeModel;
        /// <summary>
        /// SortMemberPath of the measure column last right-clicked, such as "UlPowerLevel".
        /// RepeatValues passes it so only that property is copied down the rows; it is empty for
        /// carrier grids.
        /// </summary>
        private String selectedMeasureColumn = String.Empty;
        /// <summary>
        /// The three remotion grids hold one delete button per row and sit beside their value
        /// grids. They start as empty DataGrids so that reading SelectedIndex or
        /// ItemContainerGenerator before the first rebuild does not meet null.
        /// </summary>
        private DataGrid handoverRemotionDataGrid = new DataGrid();
        private DataGrid measureRemotionDataGrid = new DataGrid();
        private DataGrid limitPerBandRemotionDataGrid = new DataGrid();
        /// <summary>
        /// Working copy of the selected measure abstract's rows, one MeasureAttributeModel per row.
        /// It is the ItemsSource of measureAbstractDataGrid and is converted back into the schema
        /// object by UpdateMeasureAbstract.
        /// </summary>
        private ObservableCollection<MeasureAttributeModel> measureAttributeList = new ObservableCollection<MeasureAttributeModel>();
        /// <summary>
        /// Running pixel widths. Each rebuild resets them to zero, adds the width of every grid it
        /// creates, and then applies the total to the matching ScrollViewer.
        /// </summary>
        private Double handoverWidth;
        private Double measureWidth;
        private Double limitPerBandWidth;
        /// <summary>
        /// Test plan technology. Its name picks the combo box options in PopulateComboBox and is
        /// passed to the utility calls that size carrier lists, so it has to be set before the
        /// control loads.
        /// </summary>
        private QSEQTestRecordTestPlanTech tech;
        /// <summary>
        /// When true, LoadUserControl shows warningStackPanel; otherwise that panel is collapsed.
        /// </summary>
        private Boolean hasPropertiesOverwrite;



        public AbstractConfigUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CLR wrapper over AbstractConfigProperty. Setting it does not rebuild any grid by itself,
        /// so callers that swap the config must also refresh the view, as AddOrDeleteAbstractConfig
        /// and DeleteAbstractConfig do.
        /// </summary>
        public AbstractConfig AbstractConfig
        {
            get { return (AbstractConfig)GetValue(AbstractConfigProperty); }
            set { SetValue(AbstractConfigProperty, value); }
        }

        /// <summary>
        /// Plain field wrapper with no change notification. Later changes are pushed in through
        /// UpdateHandoverAbstract and UpdateCarrierElements, which take the new tech as an
        /// argument.
        /// </summary>
        public QSEQTestRecordTestPlanTech Tech
        {
            get { return this.tech; }
            set { this.tech = value; }
        }

        public Boolean HasPropertiesOverwrite
        {
            get { return this.hasPropertiesOverwrite; }
            set { this.hasPropertiesOverwrite = value; }
        }

        /// <summary>
        /// Replacing the collection here does not rebind measureAbstractDataGrid. Only
        /// ProcessMeasureAbstractList and RepeatValues set the grid's ItemsSource.
        /// </summary>
        public ObservableCollection<MeasureAttributeModel> MeasureAttributeList
        {
            get { return this.measureAttributeList; }
            set { this.measureAttributeList = value; }
        }

        /// <summary>
        /// Attached as the key handler of every generated grid. Marking Return and Delete as
        /// handled keeps the DataGrid's built-in Enter navigation and row deletion from running, so
        /// rows are removed only through the delete buttons and context menus.
        /// </summary>
        public void ProcessKeyDown(Object sender, KeyEventArgs e)
        {
            if (Key.Return == e.Key || Key.Delete == e.Key)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the whole view on Loaded. It fills the combo boxes, sets the button text, shows
        /// the handover grids, selects handover row 0 with its measure abstract, and then adds the
        /// carrier, remotion and limit-per-band grids. Any failure reports
        /// "loadAbstractConfigError".
        /// </summary>
        private void LoadUserControl(Object sender, RoutedEventArgs e)
        {
            try
            {
                // Must run first: it reads tech.name to fill the modulation and LTE-only columns
                // before any measure row is bound to them.
                this.PopulateComboBox();
                this.SetAbstractButtonContent();
                this.warningStackPanel.Visibility = this.hasPropertiesOverwrite ? Visibility.Visible : Visibility.Collapsed;

                // With no config only the "add" state is shown; the handover, measure and limit
                // grids are left untouched.
                if (this.AbstractConfig != null)
                {
                    HandoverAbstractConfigUtils.PopulateHandoverLists(this.AbstractConfig.HandoverAbstract);
                    this.UpdateHandoverDataGrids();
                    // When handovers carry no explicit measure index list, ProccessMeasureAbstract
                    // is left to prepare MeasureAbstract for the positional handover-to-measure
                    // pairing that ShowSelectedMeasureAbstract then uses.
                    if (this.AbstractConfig.HandoverAbstract?.useMeasureAbstractIndex == null)
                    {
                        MeasureAbstractConfigUtils.ProccessMeasureAbstract(this.AbstractConfig);
                    }
                    // Set before ShowSelectedMeasureAbstract so that row 0 of every handover grid
                    // gets the highlight when its rows are generated.
                    this.selectedHandoverAbstract = 0;
                    this.ShowSelectedMeasureAbstract(0);
                    // Carrier UL lists are sized to the row count of measure abstract 0 that
                    // ShowSelectedMeasureAbstract just loaded into MeasureAttributeList. For
                    // example, 4 measure rows give UL start and UL num lists of 4 values.
                    if (AbstractConfig.MeasureAbstract?.Length > 0)
                    {
                        MeasureAbstractConfigUtils.PopulateUlStartAndUlNumLists(this.AbstractConfig, this.MeasureAttributeList.Count, 0);
                        this.UpdateCarrierDataGrids();
                        this.UpdateRemotionMeasureDataGrid();
                    }
                    else
                    {
                        // With no measure abstracts there is nothing to select, so the handover
                        // selection is cleared and the content area is hidden.
                        this.selectedHandoverAbstract = -1;
                        this.SetContentStackPanelVisibility(false);
                    }
                    // Runs on both branches, so the limit-per-band area is built even when no
                    // measure abstract exists.
                    this.UpdateLimtisPerBandDataGrids();
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "loadAbstractConfigError");
            }

        }

        /// <summary>
        /// Toggles between having a config and having none. A newly created config starts with its
        /// handover and measure areas hidden until a handover is added. In both directions the
        /// measure rows and every selection index are reset before the button text and panel
        /// visibility are refreshed.
        /// </summary>
        private void AddOrDeleteAbstractConfig(Object sender, RoutedEventArgs e)
        {
            try
            {
                // A null config becomes a new empty AbstractConfig; an existing one is dropped.
                // The delete direction here asks for no confirmation.
                this.AbstractConfig = this.AbstractConfig == null ? new AbstractConfig() : null;
                if (this.AbstractConfig != null)
                {
                    this.SetContentStackPanelVisibility(false);
                }
                this.MeasureAttributeList = new ObservableCollection<MeasureAttributeModel>();
                this.selectedHandoverAbstract = -1;
                this.selectedMeasureAbstract = -1;
                this.selectedMeasureRowIndex = -1;
                this.SetAbstractButtonContent();
            }
            catch (Exception)
            {
                this.ShowMessage("error", "generalError");
            }
        }

        /// <summary>
        /// Scrolls the sender ScrollViewer one line per wheel event in the wheel's direction.
        /// Setting Handled stops the nested DataGrids from also acting on the wheel, so the outer
        /// area scrolls even while the pointer is over a grid.
        /// </summary>
        private void OnPreviewMouseWheel(Object sender, MouseWheelEventArgs e)
        {
            ScrollViewer abstractScrollViewer = sender as ScrollViewer;
            if (e.Delta > 0)
            {
                abstractScrollViewer.LineUp();
            }
            else
            {
                abstractScrollViewer.LineDown();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Row-loading handler for the first handover grid, the one styled with a row header. It
        /// numbers rows from 1 and repaints the selected handover row, because rows created later
        /// by virtualization miss the highlight that SelectHandoverRow applied to the rows that
        /// already existed.
        /// </summary>
        private void LoadHandoverDataGrid(Object sender, DataGridRowEventArgs e)
        {
            if (e != null && e.Row != null)
            {
                // Header numbers are one-based. For example, the row at index 0 shows "1".
                e.Row.Header = (e.Row.GetIndex() + 1).ToString();
                if (this.selectedHandoverAbstract >= 0)
                {
                    if (e.Row.GetIndex().Equals(this.selectedHandoverAbstract))
                    {
                        e.Row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                    }
                }
            }
        }

        /// <summary>
        /// Row-loading handler for the other handover grids and the handover delete grid. These
        /// have no row header, so they only reapply the selected-row highlight.
        /// </summary>
        private void LoadSpecificHandoverDataGrid(Object sender, DataGridRowEventArgs e)
        {
            if (e != null && e.Row != null && this.selectedHandoverAbstract >= 0)
            {
                if (e.Row.GetIndex().Equals(this.selectedHandoverAbstract))
                {
                    e.Row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                }
            }
        }

        /// <summary>
        /// Appends a handover row. The first handover is created from the config and tech; later
        /// ones extend the existing HandoverAbstract. It then either points the new row at measure
        /// abstract 0 or adds a matching empty measure abstract, and rebuilds the handover grids.
        /// </summary>
        private void AddHandoverAbstract(Object sender, RoutedEventArgs e)
        {
            try
            {
                // Both a null HandoverAbstract and one that GeneralUtils.IsNullObject treats as
                // empty take the branch that builds a handover from the tech.
                if (this.AbstractConfig?.HandoverAbstract == null || GeneralUtils.IsNullObject(this.AbstractConfig?.HandoverAbstract))
                {
                    HandoverAbstractConfigUtils.AddHandover(this.AbstractConfig, this.Tech);
                }
                else
                {
                    HandoverAbstractConfigUtils.AddHandover(this.AbstractConfig.HandoverAbstract);
                }
                HandoverAbstractConfigUtils.PopulateHandoverLists(this.AbstractConfig.HandoverAbstract);
                // When handovers map to measure abstracts through useMeasureAbstractIndex, the new
                // row reuses measure abstract 0. For example, [1,0] becomes [1,0,0].
                if (this.AbstractConfig?.HandoverAbstract?.useMeasureAbstractIndex?.Length > 0)
                {
                    var handoverMeasureAbstract = this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex.ToList();
                    handoverMeasureAbstract.Add(0);
                    this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex = handoverMeasureAbstract.ToArray();
                }
                else
                {
                    // Without a mapping, handover row i pairs with MeasureAbstract[i] by position,
                    // so one empty measure abstract is appended to keep both counts equal.
                    this.AbstractConfig.MeasureAbstract = ArrayUtils<AbstractConfigMeasureAbstract>.Add(this.AbstractConfig.MeasureAbstract, new AbstractConfigMeasureAbstract());
                }
                this.UpdateHandoverDataGrids();
            }
            catch (Exception)
            {
                this.ShowMessage("error", "addHandoverError");
            }
        }

        /// <summary>
        /// Commits an edited DL channel cell. The carrier position comes from the digits after "I"
        /// in the grid name, and the row comes from the grid's SelectedIndex, so the edited row
        /// must be the selected one. Multi-carrier lists take priority over the single DlChannel
        /// list.
        /// </summary>
        private void OnEditingCarrierDlChannelsDataGrid(Object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                var editableTextBox = e.EditingElement as TextBox;
                var dataGrid = (DataGrid)sender;
                // Grid names are built as "dlChannelsDataGridI" plus the carrier position. For
                // example, "dlChannelsDataGridI2" gives carrierIndex 2.
                var firstSeparatorIndex = dataGrid.Name.IndexOf("I");
                var rowIndex = dataGrid.SelectedIndex;
                var carrierIndex = Convert.ToInt32(dataGrid.Name.Substring(firstSeparatorIndex + 1));
                if (this.AbstractConfig?.HandoverAbstract?.CarrierDlChannels != null)
                {
                    this.AbstractConfig.HandoverAbstract.CarrierDlChannels[carrierIndex].values[rowIndex] = editableTextBox.Text;
                    // Clearing and reassigning ItemsSource rebinds the grid to the array, so the
                    // cell shows the stored value.
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = this.AbstractConfig.HandoverAbstract.CarrierDlChannels[carrierIndex].values;
                }
                else if (this.AbstractConfig?.HandoverAbstract?.DlChannel != null)
                {
                    // In the single-channel layout the grid is named "dlChannelsDataGridI0", and
                    // its parsed carrier index is not used.
                    this.AbstractConfig.HandoverAbstract.DlChannel.values[rowIndex] = editableTextBox.Text;
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = this.AbstractConfig.HandoverAbstract.DlChannel.values;
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "updateDlChannelError");
            }
        }

        /// <summary>
        /// Commits an edited channel bandwidth cell. The combo box's selected position is stored as
        /// the ChBW value with that number, which matches the option list built from ChBW.GetValues
        /// only while the ChBW members are numbered 0, 1, 2 and so on in order.
        /// </summary>
        private void OnEditingCarrierChBandWidthDataGrid(Object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                var editableComboBox = e.EditingElement as ComboBox;
                var dataGrid = (DataGrid)sender;
                var firstSeparatorIndex = dataGrid.Name.IndexOf("I");
                var rowIndex = dataGrid.SelectedIndex;
                var carrierIndex = Convert.ToInt32(dataGrid.Name.Substring(firstSeparatorIndex + 1));

                if (this.AbstractConfig?.HandoverAbstract?.CarrierChBandwidths != null)
                {
                    // Enum.ToObject turns the position into the enum. For example, position 3
                    // becomes the ChBW member whose underlying value is 3.
                    this.AbstractConfig.HandoverAbstract.CarrierChBandwidths[carrierIndex].values[rowIndex] = (ChBW)Enum.ToObject(typeof(ChBW), editableComboBox.SelectedIndex);
                    dataGrid.ItemsSource = null;
                    // The grid shows the value list from EnumUtils, not the enum array, so it is
                    // rebuilt from the updated array after every edit.
                    dataGrid.ItemsSource = EnumUtils.ConvertEnumToValueList(this.AbstractConfig.HandoverAbstract.CarrierChBandwidths[carrierIndex].values.ToList());
                }
                else if (this.AbstractConfig?.HandoverAbstract?.ChBandwidth != null)
                {
                    this.AbstractConfig.HandoverAbstract.ChBandwidth.values[rowIndex] = (ChBW)Enum.ToObject(typeof(ChBW), editableComboBox.SelectedIndex);
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = EnumUtils.ConvertEnumToValueList(this.AbstractConfig.HandoverAbstract.ChBandwidth.values.ToList());
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "updateChBandWidthError");
            }
        }

        /// <summary>
        /// Commits an edited subcarrier spacing cell in the same way as the bandwidth handler. The
        /// selected combo box position becomes the SCS member with that underlying number, and the
        /// grid is rebound to a fresh value list.
        /// </summary>
        private void OnEditingSubCarrierSpacingDataGrid(Object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                var editableComboBox = e.EditingElement as ComboBox;
                var dataGrid = (DataGrid)sender;
                var firstSeparatorIndex = dataGrid.Name.IndexOf("I");
                var rowIndex = dataGrid.SelectedIndex;
                var carrierIndex = Convert.ToInt32(dataGrid.Name.Substring(firstSeparatorIndex + 1));

                if (this.AbstractConfig?.HandoverAbstract?.CarrierSubCarrierSpacings != null)
                {
                    this.AbstractConfig.HandoverAbstract.CarrierSubCarrierSpacings[carrierIndex].values[rowIndex] = (SCS)Enum.ToObject(typeof(SCS), editableComboBox.SelectedIndex);
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = EnumUtils.ConvertEnumToValueList(this.AbstractConfig.HandoverAbstract.CarrierSubCarrierSpacings[carrierIndex].values.ToList());
                }
                else if (this.AbstractConfig?.HandoverAbstract?.SubCarrierSpacing != null)
                {
                    this.AbstractConfig.HandoverAbstract.SubCarrierSpacing.values[rowIndex] = (SCS)Enum.ToObject(typeof(SCS), editableComboBox.SelectedIndex);
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = EnumUtils.ConvertEnumToValueList(this.AbstractConfig.HandoverAbstract.SubCarrierSpacing.values.ToList());
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "updateSubCarrierSpacingError");
            }
        }

        /// <summary>
        /// Commits a changed measure abstract index for the selected handover row and immediately
        /// shows the chosen measure abstract. The stored number is the combo box position, which
        /// matches the options "0" to n-1 produced by GetAllMeasureAbstractIndex.
        /// </summary>
        private void OnEditingCarrierMeasureAbstractIndexDataGrid(Object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                var editableComboBox = e.EditingElement as ComboBox;
                var dataGrid = (DataGrid)sender;
                var rowIndex = dataGrid.SelectedIndex;
                if (this.AbstractConfig?.HandoverAbstract?.useMeasureAbstractIndex != null)
                {
                    // For example, choosing the third option on handover row 1 sets
                    // useMeasureAbstractIndex[1] to 2.
                    this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex[rowIndex] = editableComboBox.SelectedIndex;
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex.ToList().ConvertAll(x => x.ToString());
                    // SetMeasureAbstract first saves the rows of the measure abstract on screen
                    // into its own slot, and then loads the chosen one.
                    this.SetMeasureAbstract(editableComboBox.SelectedIndex);
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "updateMeasureAbstractIndexError");
            }
        }

        /// <summary>
        /// Asks for confirmation before deleting the selected handover row. Nothing happens when no
        /// row is selected. On "yes" the alert closes before DeleteHandoverAbstract runs; on "no"
        /// only the alert closes.
        /// </summary>
        private void ValidateHandoverAbstractRemotion(Object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.selectedHandoverAbstract != -1)
                {
                    GenericAlert confimationGenericAlert = new GenericAlert();
                    confimationGenericAlert.SetTitle("deleteTitle");
                    confimationGenericAlert.SetDescription("deleteHandoverConfirmationMessage");
                    confimationGenericAlert.SetRightButtonText("yes");
                    confimationGenericAlert.SetLeftButtonText("no");

                    // Errors thrown by DeleteHandoverAbstract inside this lambda surface when the
                    // alert's button handler runs.
                    confimationGenericAlert.SetRightButtonRoutedEventHandler((confirmationAlertSenderRightButton, confirmationAllertERightButton) =>
                    {
                        confimationGenericAlert.Close();
                        this.DeleteHandoverAbstract();
                    });

                    confimationGenericAlert.SetLeftButtonRoutedEventHandler((alertSenderLeftButton, alertELeftButton) =>
                    {
                        confimationGenericAlert.Close();
                    });

                    confimationGenericAlert.ShowDialog();
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "deleteHandoverError");
            }
        }

        /// <summary>
        /// Reacts to a selection change in any handover grid. A new row resets the measure row
        /// selection, shows the measure abstract for that row and moves the highlight in every
        /// handover grid. Selecting the row that is already selected does nothing.
        /// </summary>
        private void OnHandoverCellChanged(Object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                var index = ((DataGrid)sender).SelectedIndex;
                var dataGridName = ((DataGrid)sender).Name;
                // Index -1 occurs when a grid loses its selection, for example after ItemsSource
                // is reset, and is ignored so that the current handover stays selected.
                if (index >= 0 && !index.Equals(this.selectedHandoverAbstract))
                {
                    var lastIndex = this.selectedHandoverAbstract;
                    this.selectedHandoverAbstract = index;
                    this.selectedMeasureAttribute = -1;
                    this.selectedMeasureRowIndex = -1;
                    this.ShowSelectedMeasureAbstract(index);
                    this.SelectHandoverRow(dataGridName, lastIndex, this.selectedHandoverAbstract);
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "showMeasureError");
            }
        }

        /// <summary>
        /// Multi-carrier layout is recognised solely by CarrierDlChannels being non-null; otherwise
        /// the single DlChannel layout is assumed.
        /// </summary>
        private Boolean IsCarrierChannel()
        {
            return this.AbstractConfig?.HandoverAbstract?.CarrierDlChannels != null;
        }

        /// <summary>
        /// Picks which measure abstract belongs to handover row index. Without an index list, rows
        /// pair with measure abstracts by position when the counts agree, and otherwise measure
        /// abstract 0 is shown. With an index list, the row's entry is used when it is in range.
        /// </summary>
        private void ShowSelectedMeasureAbstract(Int32 index)
        {
            try
            {
                // Example without a mapping: 3 measure abstracts and 3 DL channel rows show
                // measure abstract 2 for row 2, while 2 measure abstracts and 3 rows show measure
                // abstract 0 for every row.
                if (this.AbstractConfig?.HandoverAbstract?.useMeasureAbstractIndex == null)
                {
                    if (this.IsCarrierChannel())
                    {
                        // The row count is taken from the first carrier's DL channel list, so
                        // carrier 0 sets the number of handover rows.
                        if (this.AbstractConfig.MeasureAbstract.Length == this.AbstractConfig?.HandoverAbstract?.CarrierDlChannels[0]?.values?.Length)
                        {
                            this.SetMeasureAbstract(index);
                        }
                        else
                        {
                            this.SetMeasureAbstract(0);
                        }
                    }
                    else
                    {
                        if (this.AbstractConfig.MeasureAbstract?.Length == this.AbstractConfig?.HandoverAbstract?.DlChannel?.values?.Length)
                        {
                            this.SetMeasureAbstract(index);
                        }
                        else
                        {
                            this.SetMeasureAbstract(0);
                        }
                    }
                }
                else
                {
                    // Example with a mapping: [0,2,1] shows measure abstract 2 for row 1. A row
                    // beyond the list, or an entry beyond MeasureAbstract, leaves the current view
                    // unchanged.
                    if (index < this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex.Length)
                    {
                        var measureAbstractIndex = this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex[index];
                        if (measureAbstractIndex < this.AbstractConfig.MeasureAbstract.Length)
                        {
                            this.SetMeasureAbstract((Int32)measureAbstractIndex);
                        }
                    }
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "showMeasureError");
            }
        }

        /// <summary>
        /// Builds a one-item "delete" context menu for a handover grid. The old menu is hidden
        /// first, and a new menu is attached only when the right-click landed inside a
        /// DataGridCell, so clicks on headers or empty space show no menu.
        /// </summary>
        private void OpenHandoverContextMenu(Object sender, MouseButtonEventArgs e)
        {
            try
            {
                var dataGrid = sender as DataGrid;
                if (dataGrid.ContextMenu != null)
                {
                    dataGrid.ContextMenu.Visibility = Visibility.Collapsed;
                }

                // Walks up from the clicked element to the enclosing DataGridCell; null means the
                // click was not on a cell.
                DependencyObject dependencyObject = this.ParseDependencyObject(e);

                if (dependencyObject != null)
                {
                    // A fresh menu is built on every click, so earlier menus and their Click
                    // subscriptions are dropped with the old ContextMenu.
                    ContextMenu contextMenu = new ContextMenu();
                    MenuItem deleteMenuItem = new MenuItem();

                    deleteMenuItem.Click += this.ValidateHandoverAbstractRemotion;
                    deleteMenuItem.Header = Properties.Resources.ResourceManager.GetString("deleteTitle");
                    contextMenu.Items.Add(deleteMenuItem);

                    dataGrid.ContextMenu = contextMenu;

                    dataGrid.ContextMenu.Visibility = Visibility.Visible;
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "showContextMenuError");
            }
        }

        /// <summary>
        /// Click handler of the handover delete buttons. It first treats the delete grid's current
        /// row as the selected handover and then asks for confirmation. The null event args are
        /// fine because OnHandoverCellChanged does not read them.
        /// </summary>
        private void OnDeleteHandover(Object sender, RoutedEventArgs e)
        {
            try
            {
                this.OnHandoverCellChanged(this.handoverRemotionDataGrid, null);
                this.ValidateHandoverAbstractRemotion(sender, e);
            }
            catch (Exception)
            {
                this.ShowMessage("error", "deleteHandoverError");
            }
        }

        /// <summary>
        /// Row-loading handler for the measure grid that shows the row header. It numbers rows from
        /// 1 and repaints the highlighted measure row when a row container is generated.
        /// </summary>
        private void LoadMeasureDataGrid(Object sender, DataGridRowEventArgs e)
        {
            if (e != null && e.Row != null)
            {
                e.Row.Header = (e.Row.GetIndex() + 1).ToString();
                if (this.selectedMeasureAttribute >= 0)
                {
                    if (e.Row.GetIndex().Equals(this.selectedMeasureAttribute))
                    {
                        e.Row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                    }
                }
            }
        }

        /// <summary>
        /// Row-loading handler for the measure grids without a row header and the measure delete
        /// grid; it only restores the highlight.
        /// </summary>
        private void LoadSpecificMeasureDataGrid(Object sender, DataGridRowEventArgs e)
        {
            if (e != null && e.Row != null && this.selectedMeasureAttribute >= 0)
            {
                if (e.Row.GetIndex().Equals(this.selectedMeasureAttribute))
                {
                    e.Row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                }
            }
        }

        /// <summary>
        /// Opens MeasureColumnsWindow to choose the visible measure columns and applies the choice
        /// when the window calls back. The row count before the change is captured first so that
        /// newly enabled carrier lists can be sized to it.
        /// </summary>
        private void EditColumns(Object sender, RoutedEventArgs e)
        {
            // The row count comes from the measure rows, or from the longest carrier list when
            // there are no measure rows. This needs a selected measure abstract; with
            // selectedMeasureAbstract at -1 the indexer throws before the window opens.
            var oldLength = this.MeasureAttributeList.Count > 0 ? this.MeasureAttributeList.Count : MeasureAbstractConfigUtils.GetMaxLengthOfCarrierLists(this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract]);
            MeasureColumnsWindow measureColumnsWindow = new MeasureColumnsWindow();
            measureColumnsWindow.ColumnsVisibilityDictionary = this.columnsVisibilityDictionary;
            measureColumnsWindow.Tech = this.tech;

            // Runs when the window confirms. It stores the chosen visibility, validates the data
            // against it, resizes carrier lists when carrier columns are on, rebuilds the carrier
            // grids, updates the visibility, closes the window and, when it was opened from
            // AddMeasureAbstract, goes on to add the row.
            measureColumnsWindow.Action = (columnsVisibilityDictionary) =>
            {
                try
                {
                    var button = e.Source as Button;
                    this.columnsVisibilityDictionary = columnsVisibilityDictionary;
                    // A measure abstract with only carrier data has no attribute rows, so blank
                    // models are added up to the longest carrier list. For example, carrier lists
                    // of length 3 give 3 blank rows, keeping the measure grid aligned with the
                    // carrier grids.
                    if (0.Equals(this.measureAttributeList.Count))
                    {
                        var scale = MeasureAbstractConfigUtils.GetMaxLengthOfCarrierLists(this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract]);
                        for (int i = 0; i < scale; i++)
                        {
                            this.measureAttributeList.Add(new MeasureAttributeModel(null, null));
                        }
                    }
                    // Passes the shared measureAttributeList so that the validation works on the
                    // rows the grid shows.
                    MeasureAbstractConfigUtils.ValidateMeasureData(columnsVisibilityDictionary, this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract], this.Tech, this.measureAttributeList);
                    // Carrier lists are resized only when at least one carrier column is enabled
                    // and rows existed before; with oldLength 0 there is nothing to size them to.
                    if (columnsVisibilityDictionary["CarrierUlStartRB"] || columnsVisibilityDictionary["CarrierUlNumRB"])
                    {
                        // PopulateUlStartAndUlNumLists is given the pre-change row count, so a new
                        // carrier list gets as many values as there were rows.
                        if (oldLength > 0)
                        {
                            MeasureAbstractConfigUtils.UpdateCarrierElements(this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract], columnsVisibilityDictionary["CarrierUlStartRB"], columnsVisibilityDictionary["CarrierUlNumRB"], tech);
                            MeasureAbstractConfigUtils.PopulateUlStartAndUlNumLists(this.AbstractConfig, oldLength, this.selectedMeasureAbstract);
                        }
                    }
                    this.UpdateCarrierDataGrids(this.selectedMeasureAbstract);
                    this.SetMeasureAbstractVisibility(true);
                    measureColumnsWindow.Close();
                    // The string "EditColumnsAndCreateNew" is placed in the button's DataContext
                    // by AddMeasureAbstract when no column was visible. It marks that the user
                    // pressed add, so a row is created once the columns are chosen.
                    if (button.DataContext != null && button.DataContext.GetType().Equals(typeof(String)) && "EditColumnsAndCreateNew".Equals(button.DataContext))
                    {
                        this.AddMeasureAbstract(sender, e);
                    }
                }
                catch (Exception)
                {
                    this.ShowMessage("error", "editColumnsError");
                }
            };

            measureColumnsWindow.ShowDialog();
        }

        /// <summary>
        /// Adds one measure row to the selected measure abstract. Visible carrier columns get a new
        /// value in each UL list, and visible non-carrier columns get a new MeasureAttributeModel.
        /// With no visible column at all, the column picker opens instead, and this method runs
        /// again from its callback.
        /// </summary>
        private void AddMeasureAbstract(Object sender, RoutedEventArgs e)
        {
            try
            {
                // Requires at least one column set to true; an empty dictionary or one with every
                // value false goes to the column picker.
                if (this.columnsVisibilityDictionary.Values.Any(value => value))
                {
                    if (this.columnsVisibilityDictionary["CarrierUlStartRB"])
                    {
                        MeasureAbstractConfigUtils.AddCarrierUlStartValues(this.AbstractConfig?.MeasureAbstract[this.selectedMeasureAbstract], this.tech);
                    }

                    if (this.columnsVisibilityDictionary["CarrierUlNumRB"])
                    {
                        MeasureAbstractConfigUtils.AddCarrierUlNumValues(this.AbstractConfig?.MeasureAbstract[this.selectedMeasureAbstract], this.tech);
                    }

                    // The attribute row is added only when a non-carrier column is visible. A
                    // measure abstract with just carrier columns grows only through its UL lists.
                    if (this.columnsVisibilityDictionary.Keys.Any(key => key != "CarrierUlStartRB" && key != "CarrierUlNumRB" && this.columnsVisibilityDictionary[key]))
                    {
                        this.measureAttributeList.Add(new MeasureAttributeModel(this.columnsVisibilityDictionary, this.Tech));
                    }

                    this.UpdateCarrierDataGrids(this.selectedMeasureAbstract);
                    this.UpdateRemotionMeasureDataGrid();
                    // Column visibility is recomputed only when the list now has exactly one row,
                    // which is the case right after the first row is added.
                    this.SetMeasureAbstractVisibility(this.measureAttributeList != null && this.measureAttributeList.Count.Equals(1));
                }
                else
                {
                    (e.Source as Button).DataContext = "EditColumnsAndCreateNew";
                    // Reuses the button click's sender and event args, so EditColumns sees the
                    // same button and finds the tag placed on it on the line above.
                    this.EditColumns(sender, e);
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "addMeasureError");
            }
        }

        /// <summary>
        /// Saves the DL BER sensitivity level when its text box loses focus. Text is parsed with
        /// the invariant culture, so "1.5" is accepted and "1,5" is not. Unparseable text is
        /// replaced by the stored value.
        /// </summary>
        private void OnDlBerSensLevelLostFocus(Object sender, RoutedEventArgs e)
        {
            try
            {
                AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract].DlBerSensLevel.value = Convert.ToDecimal(this.dlBerSensLevelTextBox.Text, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                // FormatException is caught before the general handler, so bad input restores the
                // text quietly instead of showing an alert.
                this.dlBerSensLevelTextBox.Text = AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract].DlBerSensLevel.value.ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                this.ShowMessage("error", "updateDlBerSensLevelError");
            }
        }

        /// <summary>
        /// Asks for confirmation and, on "yes", removes DlBerSensLevel from the selected measure
        /// abstract through the parameterless overload. This handler has no error catch of its own.
        /// </summary>
        private void DeleteDlBerSensLevel(Object sender, RoutedEventArgs e)
        {
            GenericAlert confimationGenericAlert = new GenericAlert();
            confimationGenericAlert.SetTitle("deleteTitle");
            confimationGenericAlert.SetDescription("deleteDlBerSensLevelConfirmationMessage");
            confimationGenericAlert.SetRightButtonText("yes");
            confimationGenericAlert.SetLeftButtonText("no");

            confimationGenericAlert.SetRightButtonRoutedEventHandler((confirmationAlertSenderRightButton, confirmationAllertERightButton) =>
            {
                confimationGenericAlert.Close();
                this.DeleteDlBerSensLevel();
            });

            confimationGenericAlert.SetLeftButtonRoutedEventHandler((alertSenderLeftButton, alertELeftButton) =>
            {
                confimationGenericAlert.Close();
            });

            confimationGenericAlert.ShowDialog();
        }

        /// <summary>
        /// Commits an edited UL start or UL num RB cell. The measure abstract index is the number
        /// between "M" and "I" in the grid name, the carrier position is the number after "I", and
        /// the row is the grid's SelectedIndex. Text that fails GeneralUtils.RegexMatch is not
        /// stored, and the rebind shows the old value again.
        /// </summary>
        private void OnEditingCarrierDataGrid(Object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                var editableTextBox = e.EditingElement as TextBox;
                DataGrid dataGrid = (DataGrid)sender;
                var rowIndex = dataGrid.SelectedIndex;
                // Worked example: in "carrierUlNumDataGridM2I1" the "M" is at position 20 and the
                // "I" at 22, so count is 1, measureIndex is 2 and carrierIndex is 1. The prefixes
                // contain no other capital M or I, which keeps this parsing correct.
                var firstSeparatorIndex = dataGrid.Name.IndexOf("M");
                var secondSeparatorIndex = dataGrid.Name.IndexOf("I");
                var count = secondSeparatorIndex - firstSeparatorIndex - 1;
                var measureIndex = Convert.ToInt32(dataGrid.Name.Substring(firstSeparatorIndex + 1, count));
                var carrierIndex = Convert.ToInt32(dataGrid.Name.Substring(secondSeparatorIndex + 1));
                var dataGridName = string.Empty;
                // The grid name prefix decides which list is written, and a list whose values are
                // null leaves dataGridName empty.
                if (dataGrid.Name.Contains("carrierUlStartDataGrid"))
                {
                    if (this.AbstractConfig?.MeasureAbstract[measureIndex]?.CarrierUlStartRBs[carrierIndex].values != null)
                    {
                        dataGridName = "carrierUlStartDataGrid";
                    }
                }
                else if (dataGrid.Name.Contains("carrierUlNumDataGrid"))
                {
                    if (this.AbstractConfig?.MeasureAbstract[measureIndex]?.CarrierUlNumRBs[carrierIndex].values != null)
                    {
                        dataGridName = "carrierUlNumDataGrid";
                    }
                }

                if (dataGridName != null)
                {
                    // Accepted text is converted with Convert.ToDecimal, which uses the current
                    // culture.
                    if (GeneralUtils.RegexMatch(editableTextBox.Text))
                    {
                        if (dataGridName == "carrierUlNumDataGrid")
                        {
                            this.AbstractConfig.MeasureAbstract[measureIndex].CarrierUlNumRBs[carrierIndex].values[rowIndex] = Convert.ToDecimal(editableTextBox.Text);
                        }
                        else if (dataGridName == "carrierUlStartDataGrid")
                        {
                            this.AbstractConfig.MeasureAbstract[measureIndex].CarrierUlStartRBs[carrierIndex].values[rowIndex] = Convert.ToDecimal(editableTextBox.Text);
                        }
                    }

                    // After the rebind the grid shows the UL num list when the prefix was
                    // "carrierUlNumDataGrid", and the UL start list otherwise.
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = dataGridName == "carrierUlNumDataGrid" ? this.AbstractConfig.MeasureAbstract[measureIndex].CarrierUlNumRBs[carrierIndex].values : this.AbstractConfig.MeasureAbstract[measureIndex].CarrierUlStartRBs[carrierIndex].values;
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "updateValueError");
            }
        }

        /// <summary>
        /// At the end of a text cell edit, puts the model's current value for that column back into
        /// the editor, formatted with the invariant culture, for example 1.5 rather than 1,5. A
        /// null model value, a column not listed, or a non-text editor leaves the text as typed.
        /// </summary>
        private void OnEditingMeasureAbstractDataGrid(Object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                if (e != null && e.EditingElement is TextBox)
                {
                    if (e.Row?.GetIndex() != -1)
                    {
                        TextBox editableTextBox = e.EditingElement as TextBox;
                        Int32 index = e.Row.GetIndex();
                        // Columns are matched by SortMemberPath, so a new numeric column needs its
                        // own case here or it keeps the typed text.
                        switch (e.Column.SortMemberPath)
                        {
                            case "UlPowerLevel":
                                if (this.measureAttributeList[index].UlPowerLevel != null) editableTextBox.Text = this.measureAttributeList[index].UlPowerLevel.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "UlStartRB":
                                if (this.measureAttributeList[index].UlStartRB != null) editableTextBox.Text = this.measureAttributeList[index].UlStartRB.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "UlNumRB":
                                if (this.measureAttributeList[index].UlNumRB != null) editableTextBox.Text = this.measureAttributeList[index].UlNumRB.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "NetSigValue":
                                if (this.measureAttributeList[index].NetSigValue != null) editableTextBox.Text = this.measureAttributeList[index].NetSigValue.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "Pcl":
                                if (this.measureAttributeList[index].Pcl != null) editableTextBox.Text = this.measureAttributeList[index].Pcl.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "UlPowerDelta":
                                if (this.measureAttributeList[index].UlPowerDelta != null) editableTextBox.Text = this.measureAttributeList[index].UlPowerDelta.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "DlPowerLevel":
                                if (this.measureAttributeList[index].DlPowerLevel != null) editableTextBox.Text = this.measureAttributeList[index].DlPowerLevel.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "RxLevelDelta":
                                if (this.measureAttributeList[index].RxLevelDelta != null) editableTextBox.Text = this.measureAttributeList[index].RxLevelDelta.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "EstSenUpperLimit":
                                if (this.measureAttributeList[index].EstSenUpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].EstSenUpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "EvmUpperLimit":
                                if (this.measureAttributeList[index].EvmUpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].EvmUpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "OrgOffUpperLimit":
                                if (this.measureAttributeList[index].OrgOffUpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].OrgOffUpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "IbeLeakPwrUpperLimit":
                                if (this.measureAttributeList[index].IbeLeakPwrUpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].IbeLeakPwrUpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "FreErrDelta":
                                if (this.measureAttributeList[index].FreErrDelta != null) editableTextBox.Text = this.measureAttributeList[index].FreErrDelta.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "RHOLowerLimit":
                                if (this.measureAttributeList[index].RHOLowerLimit != null) editableTextBox.Text = this.measureAttributeList[index].RHOLowerLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "SpecFlatR1UpperLimit":
                                if (this.measureAttributeList[index].SpecFlatR1UpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].SpecFlatR1UpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "SpecFlatR2UpperLimit":
                                if (this.measureAttributeList[index].SpecFlatR2UpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].SpecFlatR2UpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "SpecFlatR12UpperLimit":
                                if (this.measureAttributeList[index].SpecFlatR12UpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].SpecFlatR12UpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "SpecFlatR21UpperLimit":
                                if (this.measureAttributeList[index].SpecFlatR21UpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].SpecFlatR21UpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "AclrLowerLimit":
                                if (this.measureAttributeList[index].AclrLowerLimit != null) editableTextBox.Text = this.measureAttributeList[index].AclrLowerLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                            case "SemOOBUpperLimit":
                                if (this.measureAttributeList[index].SemOOBUpperLimit != null) editableTextBox.Text = this.measureAttributeList[index].SemOOBUpperLimit.Value.ToString(CultureInfo.InvariantCulture);
                                break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "updateValueError");
            }
        }

        /// <summary>
        /// Context menu action that copies the right-clicked row's value of the right-clicked
        /// column down the measure grid, through MeasureAbstractConfigUtils.RepeatValue, and then
        /// rebinds the grid.
        /// </summary>
        private void RepeatValues(Object sender, RoutedEventArgs e)
        {
            try
            {
                // Commits the row being edited first, so that the model holds what was just typed
                // before it is copied.
                this.measureAbstractDataGrid.CommitEdit(DataGridEditingUnit.Row, true);
                MeasureAbstractConfigUtils.RepeatValue(this.selectedMeasureColumn, this.measureAttributeList, this.selectedMeasureAttributeModel);
                this.measureAbstractDataGrid.ItemsSource = null;
                this.measureAbstractDataGrid.ItemsSource = this.measureAttributeList;
            }
            catch (Exception)
            {
                this.ShowMessage("error", "repeatValueError");
            }
        }

        /// <summary>
        /// Context menu action for carrier grids. It replaces every value in the selected UL list
        /// with the value at the selected row. For example, [1,5,7] with row 1 selected becomes
        /// [5,5,5]. It needs a row, a measure abstract index, a carrier position and a grid prefix,
        /// all set by OnMeasureCellChanged.
        /// </summary>
        private void RepeatCarrierValues(Object sender, RoutedEventArgs e)
        {
            try
            {
                // selectedCarrierIndex holds the measure abstract index and selectedCarrierColumn
                // the carrier position, as parsed from the grid name.
                if (this.selectedMeasureRowIndex != -1 && this.selectedCarrierIndex != -1 && this.selectedCarrierColumn != -1 && this.selectedCarrierDataGridName != null)
                {
                    // A new array of the same length is built and assigned, instead of writing
                    // into the old array.
                    var value = new List<Decimal>();
                    if ("carrierUlStartDataGrid".Equals(this.selectedCarrierDataGridName))
                    {
                        for (int i = 0; i < this.AbstractConfig.MeasureAbstract[this.selectedCarrierIndex].CarrierUlStartRBs[this.selectedCarrierColumn].values.Length; i++)
                        {
                            value.Add(this.AbstractConfig.MeasureAbstract[this.selectedCarrierIndex].CarrierUlStartRBs[this.selectedCarrierColumn].values[this.selectedMeasureRowIndex]);
                        }
                        this.AbstractConfig.MeasureAbstract[this.selectedCarrierIndex].CarrierUlStartRBs[this.selectedCarrierColumn].values = value.ToArray();
                    }
                    else if ("carrierUlNumDataGrid".Equals(this.selectedCarrierDataGridName))
                    {
                        for (int i = 0; i < this.AbstractConfig.MeasureAbstract[this.selectedCarrierIndex].CarrierUlNumRBs[this.selectedCarrierColumn].values.Length; i++)
                        {
                            value.Add(this.AbstractConfig.MeasureAbstract[this.selectedCarrierIndex].CarrierUlNumRBs[this.selectedCarrierColumn].values[this.selectedMeasureRowIndex]);
                        }
                        this.AbstractConfig.MeasureAbstract[this.selectedCarrierIndex].CarrierUlNumRBs[this.selectedCarrierColumn].values = value.ToArray();
                    }
                    this.UpdateCarrierDataGrids(this.selectedCarrierIndex);
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "repeatValueError");
            }
        }

        /// <summary>
        /// Removes the selected measure row, from the carrier lists and, when non-carrier columns
        /// are visible, from measureAttributeList. It then rebuilds the carrier and delete grids
        /// and clears the row selection. Nothing happens when no measure abstract is selected.
        /// </summary>
        private void DeleteMeasureAttribute(Object sender, RoutedEventArgs e)
        {
            try
            {
                if (this.selectedMeasureAbstract >= 0)
                {
                    // Called even when selectedMeasureRowIndex is -1; what that means depends on
                    // MeasureAbstractConfigUtils.DeleteCarrierElements.
                    MeasureAbstractConfigUtils.DeleteCarrierElements(this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract], this.selectedMeasureRowIndex);
                    // An edit in progress is committed before RemoveAt so that the grid does not
                    // keep editing a row that no longer exists.
                    if (this.columnsVisibilityDictionary.Keys.Any(key => key != "CarrierUlStartRB" && key != "CarrierUlNumRB" && this.columnsVisibilityDictionary[key]))
                    {
                        this.measureAbstractDataGrid.CommitEdit(DataGridEditingUnit.Row, true);
                        this.measureAttributeList.RemoveAt(this.selectedMeasureRowIndex);
                        this.measureAbstractDataGrid.Items.Refresh();
                    }

                    this.UpdateCarrierDataGrids(this.selectedMeasureAbstract);
                    this.UpdateRemotionMeasureDataGrid();
                    // As in AddMeasureAbstract, column visibility is recomputed only when exactly
                    // one row remains.
                    this.SetMeasureAbstractVisibility(this.measureAttributeList != null && this.measureAttributeList.Count.Equals(1));
                    this.selectedMeasureAttribute = -1;
                    this.selectedMeasureRowIndex = -1;
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "deleteMeasureError");
            }
        }

        /// <summary>
        /// Builds the repeat/delete context menu for the measure grid and the carrier grids. The
        /// repeat item targets RepeatValues in measureAbstractDataGrid and RepeatCarrierValues in
        /// any other grid. The clicked row is also selected, so both actions work on the row under
        /// the pointer.
        /// </summary>
        private void OpenMeasureContextMenu(Object sender, MouseButtonEventArgs e)
        {
            try
            {
                DataGrid dataGrid = sender as DataGrid;
                if (dataGrid.ContextMenu != null)
                {
                    dataGrid.ContextMenu.Visibility = Visibility.Collapsed;
                }

                DependencyObject dependencyObject = this.ParseDependencyObject(e);

                if (dependencyObject != null)
                {
                    ContextMenu contextMenu = new ContextMenu();

                    MenuItem repeatMenuItem = new MenuItem();
                    // The name test only separates the XAML measure grid from the generated
                    // carrier grids, whose names start with "carrierUl".
                    if ("measureAbstractDataGrid".Equals(dataGrid.Name))
                    {
                        repeatMenuItem.Click += this.RepeatValues;
                    }
                    else
                    {
                        repeatMenuItem.Click += this.RepeatCarrierValues;
                    }
                    repeatMenuItem.Header = Properties.Resources.ResourceManager.GetString("repeatTitle");
                    contextMenu.Items.Add(repeatMenuItem);

                    MenuItem deleteMenuItem = new MenuItem();
                    deleteMenuItem.Click += this.DeleteMeasureAttribute;
                    deleteMenuItem.Header = Properties.Resources.ResourceManager.GetString("deleteTitle");
                    contextMenu.Items.Add(deleteMenuItem);

                    dataGrid.ContextMenu = contextMenu;
                    dataGrid.ContextMenu.Visibility = Visibility.Visible;
                    // Sets selectedMeasureColumn and selectedMeasureAttributeModel and selects the
                    // row, which raises OnMeasureCellChanged and updates the row and carrier
                    // indexes.
                    this.SelectRow(sender, dependencyObject);
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "showContextMenuError");
            }
        }

        /// <summary>
        /// Tracks the selected measure row from any measure, carrier or delete grid. A changed row
        /// moves the highlight in every measure grid. For named grids other than
        /// measureAbstractDataGrid, the measure abstract index, carrier position and prefix are
        /// parsed from the name for RepeatCarrierValues.
        /// </summary>
        private void OnMeasureCellChanged(Object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                if (sender is DataGrid)
                {
                    var dataGrid = (DataGrid)sender;
                    if (dataGrid.SelectedIndex >= 0)
                    {
                        // The highlight is repainted only when the row changes, so clicking
                        // another column in the same row keeps it.
                        if (dataGrid.SelectedIndex != this.selectedMeasureRowIndex)
                        {
                            this.selectedMeasureRowIndex = dataGrid.SelectedIndex;
                            this.SelectMeasureAttributeRow(this.selectedMeasureRowIndex);
                        }
                        // The delete grid is also named by DataGridUtils, so it reaches this
                        // parsing whenever its Name is non-empty.
                        if (!string.IsNullOrEmpty(dataGrid.Name) && !"measureAbstractDataGrid".Equals(dataGrid.Name))
                        {
                            var firstSeparatorIndex = dataGrid.Name.IndexOf("M");
                            var secondSeparatorIndex = dataGrid.Name.IndexOf("I");
                            var count = secondSeparatorIndex - firstSeparatorIndex - 1;
                            this.selectedCarrierIndex = Convert.ToInt32(dataGrid.Name.Substring(firstSeparatorIndex + 1, count));
                            this.selectedCarrierColumn = Convert.ToInt32(dataGrid.Name.Substring(secondSeparatorIndex + 1));
                            // Keeps the text before "M". For example, "carrierUlStartDataGridM0I1"
                            // gives "carrierUlStartDataGrid", the exact string that
                            // RepeatCarrierValues compares with.
                            this.selectedCarrierDataGridName = dataGrid.Name.Substring(0, firstSeparatorIndex);
                        }
                        else
                        {
                            // Selecting in measureAbstractDataGrid clears the carrier context, so
                            // RepeatCarrierValues does nothing afterwards.
                            this.selectedCarrierIndex = -1;
                            this.selectedCarrierColumn = -1;
                            this.selectedCarrierDataGridName = null;
                        }
                    }
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "showMeasureError");
            }
        }

        /// <summary>
        /// Click handler of the measure delete buttons. It takes the delete grid's selected row as
        /// the measure row, then deletes it without a confirmation dialog.
        /// </summary>
        private void OnDeleteMeasure(Object sender, RoutedEventArgs e)
        {
            try
            {
                this.OnMeasureCellChanged(this.measureRemotionDataGrid, null);
                this.DeleteMeasureAttribute(sender, e);
            }
            catch (Exception)
            {
                this.ShowMessage("error", "deleteMeasureError");
            }
        }

        /// <summary>
        /// Row-loading handler for the EstSenUpperLimit grid. It numbers rows from 1 and restores
        /// the highlight on the selected limit row.
        /// </summary>
        private void LoadLimitPerBandDataGrid(Object sender, DataGridRowEventArgs e)
        {
            if (e != null && e.Row != null)
            {
                e.Row.Header = (e.Row.GetIndex() + 1).ToString();
                if (this.selectedLimitsPerBandAbstract >= 0)
                {
                    if (e.Row.GetIndex().Equals(this.selectedLimitsPerBandAbstract))
                    {
                        e.Row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                    }
                }
            }
        }

        /// <summary>
        /// Row-loading handler for the limit-per-band delete grid; it only restores the highlight.
        /// </summary>
        private void LoadSpecificLimitPerBandDataGrid(Object sender, DataGridRowEventArgs e)
        {
            if (e != null && e.Row != null && this.selectedLimitsPerBandAbstract >= 0)
            {
                if (e.Row.GetIndex().Equals(this.selectedLimitsPerBandAbstract))
                {
                    e.Row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                }
            }
        }

        /// <summary>
        /// Commits the EstSenUpperLimit value. Text must pass GeneralUtils.RegexMatch and is parsed
        /// with the invariant culture; rejected text leaves the stored value, which the rebind
        /// shows again.
        /// </summary>
        private void OnEditingLimitPerBandDataGrid(Object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                var editableTextBox = e.EditingElement as TextBox;
                var dataGrid = (DataGrid)sender;
                if (this.AbstractConfig?.LimitPerBand?.EstSenUpperLimit != null)
                {
                    if (GeneralUtils.RegexMatch(editableTextBox.Text))
                    {
                        this.AbstractConfig.LimitPerBand.EstSenUpperLimit.value = Convert.ToDecimal(editableTextBox.Text, CultureInfo.InvariantCulture);
                        // The valueSpecified flag is set together with the value so that the
                        // schema object reports the value as present.
                        this.AbstractConfig.LimitPerBand.EstSenUpperLimit.valueSpecified = true;
                    }
                    // The grid is bound to a new one-item list, because a decimal property cannot
                    // be bound to a grid directly.
                    dataGrid.ItemsSource = null;
                    dataGrid.ItemsSource = new List<Decimal> { this.AbstractConfig.LimitPerBand.EstSenUpperLimit.value };
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "updateLimitPerBandError");
            }
        }

        /// <summary>
        /// Creates LimitPerBand with an empty EstSenUpperLimit, replacing any existing one, and
        /// rebuilds the grids. While a limit exists the rebuild disables the add button, so this
        /// normally runs only when none exists.
        /// </summary>
        private void AddLimitsPerBandAbstract(Object sender, RoutedEventArgs e)
        {
            try
            {
                this.AbstractConfig.LimitPerBand = (new AbstractConfigLimitPerBand());
                this.AbstractConfig.LimitPerBand.EstSenUpperLimit = (new AbstractConfigLimitPerBandEstSenUpperLimit());
                this.UpdateLimtisPerBandDataGrids();
            }
            catch (Exception)
            {
                this.ShowMessage("error", "addLimitsPerBandError");
            }
        }

        /// <summary>
        /// Builds a one-item "delete" context menu for the limit-per-band grid. As with the other
        /// menus, it is shown only when the right-click hit a DataGridCell.
        /// </summary>
        private void OpenLimitsPerBandContextMenu(Object sender, MouseButtonEventArgs e)
        {
            try
            {
                var dataGrid = sender as DataGrid;
                if (dataGrid.ContextMenu != null)
                {
                    dataGrid.ContextMenu.Visibility = Visibility.Collapsed;
                }

                DependencyObject dependencyObject = this.ParseDependencyObject(e);

                if (dependencyObject != null)
                {
                    var contextMenu = new ContextMenu();
                    var deleteMenuItem = new MenuItem();

                    deleteMenuItem.Click += this.OnDeleteLimitsPerBand;
                    deleteMenuItem.Header = Properties.Resources.ResourceManager.GetString("deleteTitle");
                    contextMenu.Items.Add(deleteMenuItem);

                    dataGrid.ContextMenu = contextMenu;

                    dataGrid.ContextMenu.Visibility = Visibility.Visible;
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "showContextMenuError");
            }
        }

        /// <summary>
        /// Fills the option lists of the modulation and LTE-specific columns from tech.name. A tech
        /// other than WCDMA, LTE or GSM leaves the modulation options as they were, and only LTE
        /// sets the OFDM, RMC and RB allocation options.
        /// </summary>
        private void PopulateComboBox()
        {
            // WCDMA and LTE share the QPSK/QAM/Auto list, while GSM gets MCS1 to MCS9.
            if (this.tech.name.Equals(TechName.WCDMA) || this.tech.name.Equals(TechName.LTE))
            {
                modulationColumn.ItemsSource = EnumUtils.ConvertEnumToValueList(new List<Mod> { Mod.QPSK, Mod.QAM_16, Mod.QAM_64, Mod.Auto });
            }
            else if (this.tech.name.Equals(TechName.GSM))
            {
                modulationColumn.ItemsSource = EnumUtils.ConvertEnumToValueList(new List<Mod> { Mod.MCS1, Mod.MCS2, Mod.MCS3, Mod.MCS4, Mod.MCS5, Mod.MCS6, Mod.MCS7, Mod.MCS8, Mod.MCS9 });
            }

            // Checked separately from the modulation branch because LTE also belongs to the first
            // branch above.
            if (this.tech.name.Equals(TechName.LTE))
            {
                ofdmTypeColumn.ItemsSource = EnumUtils.ConvertEnumToValueList(new List<OFDM> { OFDM.CP, OFDM.EP });
                rmcTypeColumn.ItemsSource = EnumUtils.ConvertEnumToValueList(new List<RmcType> { RmcType.Fixed_Reference_Channel_FRC, RmcType.Measurement_Channel_A_1_1, RmcType.Measurement_Channel_A_1_5, RmcType.Measurement_Channel_A_2_3 });
                ulRBAllocationColumn.ItemsSource = EnumUtils.ConvertEnumToValueList(new List<RBAlloc> { RBAlloc.bot1RB, RBAlloc.bot3RB, RBAlloc.bot5RB, RBAlloc.bot10RB, RBAlloc.bot15RB, RBAlloc.bot20RB, RBAlloc.bot25RB, RBAlloc.bot30RB, RBAlloc.bot50RB, RBAlloc.bot75RB, RBAlloc.bot80RB, RBAlloc.bot90RB, RBAlloc.bot100RB });
            }
        }

        /// <summary>
        /// Shows or hides the handover area and the measure area together. It also rebuilds the
        /// limit-per-band grids, which makes the limit area visible whatever isVisible is.
        /// </summary>
        private void SetContentStackPanelVisibility(Boolean isVisible)
        {
            this.handoverScrollViewer.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            this.SetMeasureStackPanelVisibility(isVisible);
            this.UpdateLimtisPerBandDataGrids();
        }

        private void SetMeasureStackPanelVisibility(Boolean isVisible)
        {
            this.measureStackPanel.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Drives both the limit-per-band panel and its ScrollViewer from one flag.
        /// </summary>
        private void SetLimitPerBandStackPanelVisibility(Boolean isVisible)
        {
            this.limitsPerBandAbstractStackPanel.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
            this.limitsPerBandScrollViewer.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Shows a modal alert with a single "ok" button. The title and message are passed as keys
        /// such as "error" and "generalError", which GenericAlert resolves; this is the common
        /// error path of the event handlers.
        /// </summary>
        private void ShowMessage(String title, String message)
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

        /// <summary>
        /// Labels the button "delete" while a config exists and "add" when it is null, using
        /// resource strings, and shows the config panel only when a config exists.
        /// </summary>
        private void SetAbstractButtonContent()
        {
            this.addOrDeleteButton.Content = this.AbstractConfig != null ? Properties.Resources.ResourceManager.GetString("delete") : Properties.Resources.ResourceManager.GetString("add");
            this.abstractConfigStackPanel.Visibility = this.AbstractConfig != null ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Moves the highlight in every handover grid from row lastIndex to row index. The named
        /// grid also gets focus and is scrolled. Rows without a generated container are skipped,
        /// and LoadHandoverDataGrid or LoadSpecificHandoverDataGrid highlight them when they
        /// appear.
        /// </summary>
        private void SelectHandoverRow(String name, Int32 lastIndex = 0, Int32 index = 0)
        {
            try
            {
                for (var i = 0; i < this.handoverDataGrid.Children.Count; i++)
                {
                    var dataGrid = (DataGrid)this.handoverDataGrid.Children[i];
                    // The new row is painted before the old one is cleared, so lastIndex equal to
                    // index would leave the row white. OnHandoverCellChanged only calls this when
                    // the indexes differ.
                    if (index >= 0)
                    {
                        var row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
                        if (row != null)
                        {
                            row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                            if (name != null && name.Equals(dataGrid.Name)) row.Focus();
                        }
                    }
                    // Index -1 in either argument skips that step, for example when nothing was
                    // selected before.
                    if (lastIndex >= 0)
                    {
                        var row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(lastIndex);
                        if (row != null)
                        {
                            row.Background = (Brush)(new BrushConverter()).ConvertFrom("#FFFFFF");
                        }
                    }
                    // Scrolls the named grid to its last item and refreshes the layout before the
                    // second ScrollIntoView call.
                    if (name != null && name.Equals(dataGrid.Name))
                    {
                        dataGrid.ScrollIntoView(dataGrid.Items[dataGrid.Items.Count - 1]);
                        dataGrid.UpdateLayout();
                        dataGrid.ScrollIntoView(index);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Rebuilds every handover grid from HandoverAbstract, choosing the multi-carrier layout
        /// when CarrierDlChannels exists and the single-channel layout when only DlChannel exists.
        /// The delete grid is added last with one row per handover, and the ScrollViewer gets the
        /// summed width.
        /// </summary>
        private void UpdateHandoverDataGrids()
        {
            try
            {
                Int32 numberOfRows = 0;
                this.handoverDataGrid.Children.Clear();
                this.handoverWidth = 0;
                if (this.AbstractConfig?.HandoverAbstract?.CarrierDlChannels != null)
                {
                    // The row count comes from the first carrier's DL channel list. For example,
                    // CarrierDlChannels[0] with 4 values gives 4 delete buttons.
                    numberOfRows = this.AbstractConfig.HandoverAbstract.CarrierDlChannels[0].values.Length;
                    this.UpdateHandoverCarrierDlChannels();
                }
                else if (this.AbstractConfig?.HandoverAbstract?.DlChannel != null)
                {
                    numberOfRows = this.AbstractConfig.HandoverAbstract.DlChannel.values.Length;
                    this.UpdateHandoverDlChannel();
                }

                // An empty handover hides the whole content area; a handover with rows gets the
                // delete grid, and zero rows add neither.
                if (GeneralUtils.IsNullObject(this.AbstractConfig?.HandoverAbstract))
                {
                    this.SetContentStackPanelVisibility(false);
                }
                else if (numberOfRows > 0)
                {
                    // OnDeleteHandover is wired as the button handler and
                    // LoadSpecificHandoverDataGrid as the row loader, so the delete grid shares
                    // the row highlight.
                    this.handoverRemotionDataGrid = DataGridUtils.CreateRemotionDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("CustomRowHeader"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("DeleteDataGridCell"), (Style)this.FindResource("CustomDeleteRowButton"), numberOfRows, this.OnDeleteHandover, this.LoadSpecificHandoverDataGrid);
                    // Adds the delete grid's width plus 12 to the width summed by the value grids.
                    // For example, grids of 150 and 100 with a 40-wide delete grid give 302.
                    this.handoverWidth += this.handoverRemotionDataGrid.Width + 12;
                    this.handoverDataGrid.Children.Add(this.handoverRemotionDataGrid);
                    this.handoverScrollViewer.Width = this.handoverWidth;
                    this.handoverScrollViewer.Visibility = Visibility.Visible;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds the single-channel handover layout. DL channels come first, then bandwidth,
        /// subcarrier spacing and measure index grids when their lists have values. Nothing is
        /// built when DlChannel has no values.
        /// </summary>
        private void UpdateHandoverDlChannel()
        {
            try
            {
                if (AbstractConfig?.HandoverAbstract?.DlChannel?.values?.Length > 0)
                {
                    // Only the DL channel grid uses the row-header style and LoadHandoverDataGrid,
                    // so it alone numbers the rows. Its name ends in "I0" so that the edit
                    // handler's parsing finds carrier 0.
                    DataGrid dlChannelsDataGrid = DataGridUtils.CreateTextDataGrid((Style)this.FindResource("AbstractConfigGridWithRowHeaderAndWidth"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("CustomRowHeader"), (Style)this.FindResource("AbstractDataGridCell"), "dlChannelsDataGridI" + 0, "PCC DL Channels", new Binding
                    {
                        Path = new PropertyPath("."),
                        Mode = BindingMode.TwoWay
                    }, this.AbstractConfig.HandoverAbstract.DlChannel.values.ToList(), this.LoadHandoverDataGrid, this.OnEditingCarrierDlChannelsDataGrid, this.OnHandoverCellChanged, this.OpenHandoverContextMenu, this.ProcessKeyDown);
                    this.handoverWidth += dlChannelsDataGrid.Width;
                    this.handoverDataGrid.Children.Add(dlChannelsDataGrid);

                    // Each combo box grid gets two lists: the current values and every member of
                    // the enum as options, in GetValues order.
                    if (AbstractConfig?.HandoverAbstract?.ChBandwidth?.values?.Length > 0)
                    {
                        DataGrid chBandWidthsDataGrid = DataGridUtils.CreateComboBoxDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("AbstractDataGridCell"), "chBandWidthsDataGridI" + 0, "PCC Ch Bandwidths", new Binding
                        {
                            Path = new PropertyPath("."),
                            Mode = BindingMode.TwoWay
                        }, EnumUtils.ConvertEnumToValueList(this.AbstractConfig.HandoverAbstract.ChBandwidth.values.ToList()), EnumUtils.ConvertEnumToValueList(((ChBW[])ChBW.GetValues(typeof(ChBW))).ToList()), this.LoadSpecificHandoverDataGrid, this.OnEditingCarrierChBandWidthDataGrid, this.OnHandoverCellChanged, this.OpenHandoverContextMenu, this.ProcessKeyDown);
                        this.handoverWidth += chBandWidthsDataGrid.Width;
                        this.handoverDataGrid.Children.Add(chBandWidthsDataGrid);
                    }

                    if (AbstractConfig?.HandoverAbstract?.SubCarrierSpacing?.values?.Length > 0)
                    {
                        DataGrid subCarrierSpacingDataGrid = DataGridUtils.CreateComboBoxDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("AbstractDataGridCell"), "subCarrierSpacingI" + 0, "PCC SubCarrierSpacing", new Binding
                        {
                            Path = new PropertyPath("."),
                            Mode = BindingMode.TwoWay
                        }, EnumUtils.ConvertEnumToValueList(this.AbstractConfig.HandoverAbstract.SubCarrierSpacing.values.ToList()), EnumUtils.ConvertEnumToValueList(((SCS[])SCS.GetValues(typeof(SCS))).ToList()), this.LoadSpecificHandoverDataGrid, this.OnEditingSubCarrierSpacingDataGrid, this.OnHandoverCellChanged, this.OpenHandoverContextMenu, this.ProcessKeyDown);
                        this.handoverWidth += subCarrierSpacingDataGrid.Width;
                        this.handoverDataGrid.Children.Add(subCarrierSpacingDataGrid);
                    }

                    // The measure index options are "0" to n-1 from GetAllMeasureAbstractIndex, so
                    // the position selected in the combo box equals the index stored.
                    if (AbstractConfig?.HandoverAbstract?.useMeasureAbstractIndex?.Length > 0)
                    {
                        DataGrid measureAbstractIndexDataGrid = DataGridUtils.CreateComboBoxDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("AbstractDataGridCell"), "chBandWidthsDataGridI" + 1, "useMeasureAbstractIndex", new Binding
                        {
                            Path = new PropertyPath("."),
                            Mode = BindingMode.TwoWay
                        }, this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex.ToList().ConvertAll(x => x.ToString()), this.GetAllMeasureAbstractIndex(), this.LoadSpecificHandoverDataGrid, this.OnEditingCarrierMeasureAbstractIndexDataGrid, this.OnHandoverCellChanged, this.OpenHandoverContextMenu, this.ProcessKeyDown);
                        this.handoverWidth += measureAbstractIndexDataGrid.Width;
                        this.handoverDataGrid.Children.Add(measureAbstractIndexDataGrid);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Builds the multi-carrier handover layout: one DL channel grid per carrier, then one
        /// bandwidth grid and one subcarrier spacing grid per carrier, then the measure index grid.
        /// Carriers whose list is empty get no grid, and each grid name ends in "I" plus the
        /// carrier position for the edit handlers.
        /// </summary>
        private void UpdateHandoverCarrierDlChannels()
        {
            try
            {
                for (var i = 0; i < this.AbstractConfig.HandoverAbstract.CarrierDlChannels.Length; i++)
                {
                    if (this.AbstractConfig.HandoverAbstract.CarrierDlChannels[i].values.Length > 0)
                    {
                        // Carrier 0 numbers the rows with LoadHandoverDataGrid; later carriers
                        // only restore the highlight.
                        EventHandler<DataGridRowEventArgs> loadingRow = this.LoadSpecificHandoverDataGrid;
                        if (0.Equals(i))
                        {
                            loadingRow = this.LoadHandoverDataGrid;
                        }

                        // Carrier 0 also gets the style with the row header and width, so row
                        // numbers appear once at the left edge.
                        var amperstore = (Style)this.FindResource("AbstractConfigDataGrid");
                        if (0.Equals(i))
                        {
                            amperstore = (Style)this.FindResource("AbstractConfigGridWithRowHeaderAndWidth");
                        }

                        // Headers read "PCC ..." for carrier 0 and "SCC" plus the position for the
                        // others. For example, carrier 2 gives "SCC2 DL Channels".
                        DataGrid dlChannelsDataGrid = DataGridUtils.CreateTextDataGrid(amperstore, (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("CustomRowHeader"), (Style)this.FindResource("AbstractDataGridCell"), "dlChannelsDataGridI" + i, i.Equals(0) ? "PCC DL Channels" : "SCC" + i + " DL Channels", new Binding
                        {
                            Path = new PropertyPath("."),
                            Mode = BindingMode.TwoWay
                        }, this.AbstractConfig.HandoverAbstract.CarrierDlChannels[i].values.ToList(), loadingRow, this.OnEditingCarrierDlChannelsDataGrid, this.OnHandoverCellChanged, this.OpenHandoverContextMenu, this.ProcessKeyDown);
                        this.handoverWidth += dlChannelsDataGrid.Width;
                        this.handoverDataGrid.Children.Add(dlChannelsDataGrid);
                    }
                }
                // Bandwidth and spacing lists are optional, and each null check skips its whole
                // group of grids.
                if (this.AbstractConfig?.HandoverAbstract?.CarrierChBandwidths != null)
                {
                    for (var i = 0; i < this.AbstractConfig.HandoverAbstract.CarrierChBandwidths.Length; i++)
                    {
                        if (this.AbstractConfig.HandoverAbstract.CarrierChBandwidths[i].values.Length > 0)
                        {
                            DataGrid chBandWidthsDataGrid = DataGridUtils.CreateComboBoxDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("AbstractDataGridCell"), "chBandWidthsDataGridI" + i, i.Equals(0) ? "PCC Ch Bandwidths" : "SCC" + i + " Ch Bandwidths", new Binding
                            {
                                Path = new PropertyPath("."),
                                Mode = BindingMode.TwoWay
                            }, EnumUtils.ConvertEnumToValueList(this.AbstractConfig.HandoverAbstract.CarrierChBandwidths[i].values.ToList()), EnumUtils.ConvertEnumToValueList(((ChBW[])ChBW.GetValues(typeof(ChBW))).ToList()), this.LoadSpecificHandoverDataGrid, this.OnEditingCarrierChBandWidthDataGrid, this.OnHandoverCellChanged, this.OpenHandoverContextMenu, this.ProcessKeyDown);
                            this.handoverWidth += chBandWidthsDataGrid.Width;
                            this.handoverDataGrid.Children.Add(chBandWidthsDataGrid);
                        }
                    }
                }
                if (this.AbstractConfig?.HandoverAbstract?.CarrierSubCarrierSpacings != null)
                {
                    for (var i = 0; i < this.AbstractConfig.HandoverAbstract.CarrierSubCarrierSpacings.Length; i++)
                    {
                        if (this.AbstractConfig.HandoverAbstract.CarrierSubCarrierSpacings[i].values.Length > 0)
                        {
                            DataGrid subCarrierSpacingDataGrid = DataGridUtils.CreateComboBoxDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("AbstractDataGridCell"), "subCarrierSpacingI" + i, i.Equals(0) ? "PCC SubCarrierSpacing" : "SCC" + i + " SubCarrierSpacing", new Binding
                            {
                                Path = new PropertyPath("."),
                                Mode = BindingMode.TwoWay
                            }, EnumUtils.ConvertEnumToValueList(this.AbstractConfig.HandoverAbstract.CarrierSubCarrierSpacings[i].values.ToList()), EnumUtils.ConvertEnumToValueList(((SCS[])SCS.GetValues(typeof(SCS))).ToList()), this.LoadSpecificHandoverDataGrid, this.OnEditingSubCarrierSpacingDataGrid, this.OnHandoverCellChanged, this.OpenHandoverContextMenu, this.ProcessKeyDown);
                            this.handoverWidth += subCarrierSpacingDataGrid.Width;
                            this.handoverDataGrid.Children.Add(subCarrierSpacingDataGrid);
                        }
                    }
                }

                // The measure index grid is added after all carrier grids, so it is the right-most
                // value column before the delete grid.
                if (this.AbstractConfig?.HandoverAbstract?.useMeasureAbstractIndex?.Length > 0)
                {
                    DataGrid measureAbstractIndexDataGrid = DataGridUtils.CreateComboBoxDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("AbstractDataGridCell"), "chBandWidthsDataGridI" + 1, "useMeasureAbstractIndex", new Binding
                    {
                        Path = new PropertyPath("."),
                        Mode = BindingMode.TwoWay
                    }, this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex.ToList().ConvertAll(x => x.ToString()), this.GetAllMeasureAbstractIndex(), this.LoadSpecificHandoverDataGrid, this.OnEditingCarrierMeasureAbstractIndexDataGrid, this.OnHandoverCellChanged, this.OpenHandoverContextMenu, this.ProcessKeyDown);
                    this.handoverWidth += measureAbstractIndexDataGrid.Width;
                    this.handoverDataGrid.Children.Add(measureAbstractIndexDataGrid);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the measure abstract positions as strings, used as the options of the measure
        /// index combo boxes. For example, 3 measure abstracts give "0", "1", "2"; none give an
        /// empty list.
        /// </summary>
        private List<String> GetAllMeasureAbstractIndex()
        {
            List<String> indexList = new List<String>();
            var scale = this.AbstractConfig.MeasureAbstract.Count();
            if (scale > 0)
            {
                var index = 0;
                // Counts down scale while index counts up from 0, producing one entry per measure
                // abstract.
                while (scale-- > 0)
                {
                    indexList.Add(index.ToString());
                    index++;
                }
            }
            return indexList;
        }

        /// <summary>
        /// Deletes the selected handover row and what belongs to it, then rebuilds the handover
        /// grids, hides the measure area and clears both selections. With a measure index list the
        /// row's entry is removed; otherwise the measure abstract at the same position is removed,
        /// keeping the positional pairing.
        /// </summary>
        private void DeleteHandoverAbstract()
        {
            try
            {
                // Uses selectedHandoverAbstract, which OnDeleteHandover or a grid selection must
                // have set before confirmation.
                HandoverAbstractConfigUtils.RemoveHandoverByIndex(this.AbstractConfig.HandoverAbstract, this.selectedHandoverAbstract);
                HandoverAbstractConfigUtils.PopulateHandoverLists(this.AbstractConfig.HandoverAbstract);

                // Example with a mapping: deleting row 1 of [0,2,1] leaves [0,1], and the measure
                // abstracts themselves stay because other rows may share them.
                if (this.AbstractConfig?.HandoverAbstract?.useMeasureAbstractIndex?.Length > 0)
                {
                    var handoverMeasureAbstract = this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex.ToList();
                    handoverMeasureAbstract.RemoveAt(this.selectedHandoverAbstract);
                    this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex = handoverMeasureAbstract.ToArray();
                    // Once the last mapped row is gone, the mapping and all measure abstracts are
                    // cleared together.
                    if (this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex.Length == 0)
                    {
                        this.AbstractConfig.HandoverAbstract.useMeasureAbstractIndex = null;
                        this.AbstractConfig.MeasureAbstract = null;
                    }
                }
                else
                {
                    // Example without a mapping: deleting handover row 1 of 3 removes
                    // MeasureAbstract[1], so the remaining rows still pair by position.
                    this.AbstractConfig.MeasureAbstract = ArrayUtils<AbstractConfigMeasureAbstract>.RemoveAtIndex(this.AbstractConfig.MeasureAbstract, this.selectedHandoverAbstract);
                }

                this.UpdateHandoverDataGrids();
                // The measure area is hidden because the measure abstract it showed may be the one
                // just removed.
                this.SetMeasureStackPanelVisibility(false);
                this.selectedMeasureAbstract = -1;
                this.selectedHandoverAbstract = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Drops DlBerSensLevel from the selected measure abstract and hides its editor. It runs
        /// after the user confirms in DeleteDlBerSensLevel(Object, RoutedEventArgs).
        /// </summary>
        private void DeleteDlBerSensLevel()
        {
            AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract].DlBerSensLevel = null;
            this.dlBerSensLevelStackPanel.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Updates which parts of the measure area are visible. Column visibility is recomputed
        /// only when asked. The measure grid shows when rows exist, the carrier grids show when the
        /// measure abstract has carrier elements, and the delete panel shows unless there are
        /// neither.
        /// </summary>
        private void SetMeasureAbstractVisibility(Boolean hasToUpdateColumnsVisibility)
        {
            try
            {
                Boolean hasCarrierElements = MeasureAbstractConfigUtils.VerifyCarrierElements(AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract]);
                if (hasToUpdateColumnsVisibility)
                {
                    this.SetMeasureColumnsVisibility();
                }
                // Applied after SetMeasureColumnsVisibility, so it wins over the value set there
                // and in ProcessMeasureAbstractList.
                this.measureAbstractDataGrid.Visibility = this.measureAttributeList != null && this.measureAttributeList.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                this.carrierDataGrid.Visibility = hasCarrierElements ? Visibility.Visible : Visibility.Collapsed;
                // The delete panel is hidden only for an empty row list with no carrier data; a
                // null list leaves it visible.
                this.measureRemotionStackPanel.Visibility = this.measureAttributeList != null && (this.measureAttributeList.Count.Equals(0) && !hasCarrierElements) ? Visibility.Collapsed : Visibility.Visible;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Walks up the visual tree from the element under the mouse until a DataGridCell is found.
        /// It returns that cell, or null when the top of the tree is reached without one.
        /// </summary>
        private DependencyObject ParseDependencyObject(MouseButtonEventArgs e)
        {
            try
            {
                DependencyObject dependencyObject = (DependencyObject)e.OriginalSource;
                // The walk starts at OriginalSource, the innermost element that was hit, such as
                // the TextBlock inside a cell.
                while (dependencyObject != null && !(dependencyObject is DataGridCell))
                {
                    dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                }
                return dependencyObject;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Selects the row under a right-click and records, for the measure grid only, the clicked
        /// column and row model that RepeatValues needs. In carrier grids both are cleared, which
        /// RepeatValues does not use.
        /// </summary>
        private void SelectRow(Object sender, DependencyObject dependencyObject)
        {
            try
            {
                DataGrid dataGrid = sender as DataGrid;
                if (dependencyObject is DataGridCell)
                {
                    var cell = dependencyObject as DataGridCell;
                    // SortMemberPath names the model property of the column. For example, a click
                    // in the UL power level column gives "UlPowerLevel".
                    this.selectedMeasureColumn = "measureAbstractDataGrid".Equals(dataGrid.Name) && cell.Column != null ? cell.Column.SortMemberPath : String.Empty;
                    while (dependencyObject != null && !(dependencyObject is DataGridRow))
                    {
                        dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
                    }
                }
                if (dependencyObject is DataGridRow)
                {
                    var row = dependencyObject as DataGridRow;
                    dataGrid.SelectedItem = row.DataContext;
                    // The type check keeps the new-item placeholder row, whose DataContext is not
                    // a MeasureAttributeModel, out of this field.
                    this.selectedMeasureAttributeModel = "measureAbstractDataGrid".Equals(dataGrid.Name) && row != null && typeof(MeasureAttributeModel).Equals(row.DataContext.GetType()) ? (MeasureAttributeModel)row.DataContext : null;
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Switches the measure area to MeasureAbstract[index]. It saves the rows of the measure
        /// abstract on screen, loads the new one into the grids, rebuilds the carrier and delete
        /// grids, and shows or hides the DL BER sensitivity editor. An index outside the array, or
        /// a null array, changes nothing.
        /// </summary>
        private void SetMeasureAbstract(Int32 index = 0)
        {
            try
            {
                // Comparing with a null Length yields false, so a config without measure abstracts
                // skips the whole body.
                if (index < this.AbstractConfig.MeasureAbstract?.Length)
                {
                    // Must run before selectedMeasureAbstract changes below, so the rows being
                    // replaced are written into their own slot and not into the new one.
                    this.UpdateMeasureAbstract();

                    this.ProcessMeasureAbstractList(this.AbstractConfig.MeasureAbstract[index]);
                    // Set before UpdateCarrierDataGrids and UpdateRemotionMeasureDataGrid, which
                    // read it through their index argument and selectedMeasureAbstract.
                    this.selectedMeasureAbstract = index;
                    this.UpdateCarrierDataGrids(this.selectedMeasureAbstract);
                    this.UpdateRemotionMeasureDataGrid();
                    this.SetMeasureAbstractVisibility(this.measureAttributeList != null && this.measureAttributeList.Count.Equals(1));
                    if (this.AbstractConfig.MeasureAbstract[index]?.DlBerSensLevel != null)
                    {
                        this.dlBerSensLevelStackPanel.Visibility = Visibility.Visible;
                        this.dlBerSensLevelTextBox.Text = AbstractConfig.MeasureAbstract[index].DlBerSensLevel.value.ToString(CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        this.dlBerSensLevelStackPanel.Visibility = Visibility.Collapsed;
                    }
                    this.SetMeasureStackPanelVisibility(true);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Loads one measure abstract into the grid: it fills the schema lists, converts them into
        /// MeasureAttributeModel rows, derives which columns to show from the data, and rebinds
        /// measureAbstractDataGrid. The grid is shown only when some non-carrier column is visible.
        /// </summary>
        private void ProcessMeasureAbstractList(AbstractConfigMeasureAbstract measureAbstract)
        {
            MeasureAbstractConfigUtils.PopulateMeasureLists(measureAbstract);
            this.measureAttributeList = MeasureAbstractConfigUtils.ProcessMeasureAttributes(measureAbstract);
            // The visibility dictionary is derived from the data, so a column turns on when the
            // measure abstract holds values for it.
            this.columnsVisibilityDictionary = MeasureAbstractConfigUtils.ProcessColumnsVisibility(measureAbstract, this.measureAttributeList);
            this.measureAbstractDataGrid.ItemsSource = null;
            this.measureAbstractDataGrid.ItemsSource = this.measureAttributeList;
            // A measure abstract with only carrier lists hides the main grid and leaves
            // carrierDataGrid to show its rows.
            this.measureAbstractDataGrid.Visibility = this.columnsVisibilityDictionary.Keys.Any(key => key != "CarrierUlStartRB" && key != "CarrierUlNumRB" && this.columnsVisibilityDictionary[key]) ? Visibility.Visible : Visibility.Collapsed;
            this.SetMeasureColumnsVisibility();
        }

        private void UpdateCarrierDataGrids(Int32 index = 0)
        {
            try
            {
                this.carrierDataGrid.Children.Clear();
                this.measureWidth = 0;
                // Guarded with null-conditional access, so a missing measure abstract or missing
                // UL start list builds no start grids and only updates the width.
                if (this.AbstractConfig?.MeasureAbstract?.Length > 0 && this.AbstractConfig?.MeasureAbstract[index]?.CarrierUlStartRBs?.Length > 0)
                {
                    for (int i = 0; i < this.AbstractConfig.MeasureAbstract[index].CarrierUlStartRBs.Length; i++)
                    {
                        var amperstore = this.FindResource("AbstractConfigDataGrid");
                        EventHandler<DataGridRowEventArgs> loadingRow = this.LoadSpecificMeasureDataGrid;
                        // The first start grid carries the row numbers only when the main measure
                        // grid is hidden, which happens when no non-carrier column is visible;
                        // otherwise the main grid shows them.
                        if (0.Equals(i) && !this.columnsVisibilityDictionary.Keys.Any(key => key != "CarrierUlStartRB" && key != "CarrierUlNumRB" && this.columnsVisibilityDictionary[key]))
                        {
                            amperstore = this.FindResource("AbstractConfigGridWithRowHeaderAndWidth");
                            loadingRow = this.LoadMeasureDataGrid;
                        }
                        DataGrid carrierUlStartDataGrid = DataGridUtils.CreateTextDataGrid((Style)amperstore, (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("CustomRowHeader"), (Style)this.FindResource("AbstractDataGridCell"), "carrierUlStartDataGridM" + index + "I" + i, i.Equals(0) ? "PCC UL Start RB" : "SCC" + i + " UL Start RB", new Binding
                        {
                            Path = new PropertyPath("."),
                            Mode = BindingMode.TwoWay
                        }, this.AbstractConfig.MeasureAbstract[index].CarrierUlStartRBs[i].values.ToList(), loadingRow, this.OnEditingCarrierDataGrid, this.OnMeasureCellChanged, this.OpenMeasureContextMenu, this.ProcessKeyDown);

                        this.measureWidth += carrierUlStartDataGrid.Width;
                        this.carrierDataGrid.Children.Add(carrierUlStartDataGrid);
                    }
                }

                if (this.AbstractConfig?.MeasureAbstract?.Length > 0 && this.AbstractConfig?.MeasureAbstract[index]?.CarrierUlNumRBs?.Length > 0)
                {
                    for (int i = 0; i < this.AbstractConfig.MeasureAbstract[index].CarrierUlNumRBs.Length; i++)
                    {
                        var amperstore = this.FindResource("AbstractConfigDataGrid");
                        EventHandler<DataGridRowEventArgs> loadingRow = this.LoadSpecificMeasureDataGrid;
                        // A UL num grid numbers the rows only when it is the first one, no UL
                        // start grids exist and no non-carrier column is visible.
                        if (0.Equals(i)
                            && AbstractConfig?.MeasureAbstract[index].CarrierUlStartRBs == null
                            && !this.columnsVisibilityDictionary.Keys.Any(key => key != "CarrierUlStartRB" && key != "CarrierUlNumRB" && this.columnsVisibilityDictionary[key])
                            )
                        {
                            amperstore = this.FindResource("AbstractConfigGridWithRowHeaderAndWidth");
                            loadingRow = this.LoadMeasureDataGrid;
                        }
                        DataGrid carrierUlNumDataGrid = DataGridUtils.CreateTextDataGrid((Style)amperstore, (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("CustomRowHeader"), (Style)this.FindResource("AbstractDataGridCell"), "carrierUlNumDataGridM" + index + "I" + i, i.Equals(0) ? "PCC UL Num RB" : "SCC" + i + " UL Num RB", new Binding
                        {
                            Path = new PropertyPath("."),
                            Mode = BindingMode.TwoWay
                        }, this.AbstractConfig.MeasureAbstract[index].CarrierUlNumRBs[i].values.ToList(), loadingRow, this.OnEditingCarrierDataGrid, this.OnMeasureCellChanged, this.OpenMeasureContextMenu, this.ProcessKeyDown);

                        this.measureWidth += carrierUlNumDataGrid.Width;
                        this.carrierDataGrid.Children.Add(carrierUlNumDataGrid);
                    }
                }
                // Counts the visible non-carrier columns of measureAbstractDataGrid.
                var scale = this.columnsVisibilityDictionary.Keys.Where(key => key != "CarrierUlStartRB" && key != "CarrierUlNumRB" && this.columnsVisibilityDictionary[key]).ToList().Count;

                // Worked example: 3 visible columns add 3 × 150 + 30 = 480, then 23 + 12, so 515
                // is added to the carrier widths. With no visible columns only 35 is added.
                this.measureWidth += ((scale > 0 ? (scale * 150) + 30 : 0) + 23 + 12);
                this.measureScrollViewer.Width = this.measureWidth;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Rebuilds the measure delete grid with one button per row. The count is the measure row
        /// count, or the longest carrier list when there are no rows; zero rows leave the panel
        /// empty.
        /// </summary>
        private void UpdateRemotionMeasureDataGrid()
        {
            try
            {
                // For example, a measure abstract with no attribute rows and carrier lists of 5
                // values gets 5 delete buttons.
                var measureLength = this.MeasureAttributeList.Count > 0 ? this.MeasureAttributeList.Count : MeasureAbstractConfigUtils.GetMaxLengthOfCarrierLists(this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract]);
                this.measureRemotionStackPanel.Children.Clear();
                if (measureLength > 0)
                {
                    this.measureRemotionDataGrid = DataGridUtils.CreateRemotionDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("CustomRowHeader"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("DeleteDataGridCell"), (Style)this.FindResource("CustomDeleteRowButton"), measureLength, this.OnDeleteMeasure, this.LoadSpecificMeasureDataGrid);
                    this.measureRemotionStackPanel.Children.Add(this.measureRemotionDataGrid);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Moves the measure row highlight from selectedMeasureAttribute to index in the measure
        /// grid, the delete grid and, when carrier columns are on, the carrier grids, then stores
        /// index. Rows without a container are skipped and repainted by the row loaders later.
        /// </summary>
        private void SelectMeasureAttributeRow(Int32 index)
        {
            try
            {
                if (index >= 0)
                {
                    var measureRow = (DataGridRow)this.measureAbstractDataGrid.ItemContainerGenerator.ContainerFromIndex(index);
                    if (measureRow != null)
                    {
                        measureRow.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                    }
                    var measureRemotionRow = (DataGridRow)this.measureRemotionDataGrid.ItemContainerGenerator.ContainerFromIndex(index);
                    if (measureRemotionRow != null)
                    {
                        measureRemotionRow.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                    }
                }

                // The old row is cleared after the new one is painted; OnMeasureCellChanged calls
                // this only when the selected row differs from selectedMeasureRowIndex.
                if (this.selectedMeasureAttribute >= 0)
                {
                    var measureRow = (DataGridRow)this.measureAbstractDataGrid.ItemContainerGenerator.ContainerFromIndex(this.selectedMeasureAttribute);
                    if (measureRow != null)
                    {
                        measureRow.Background = (Brush)(new BrushConverter()).ConvertFrom("#FFFFFF");
                    }
                    var measureRemotionRow = (DataGridRow)this.measureRemotionDataGrid.ItemContainerGenerator.ContainerFromIndex(this.selectedMeasureAttribute);
                    if (measureRemotionRow != null)
                    {
                        measureRemotionRow.Background = (Brush)(new BrushConverter()).ConvertFrom("#FFFFFF");
                    }
                }

                // Reading the two carrier keys needs them in columnsVisibilityDictionary; a
                // missing key throws KeyNotFoundException.
                if (columnsVisibilityDictionary["CarrierUlStartRB"] || columnsVisibilityDictionary["CarrierUlNumRB"])
                {
                    this.SelectCarrierAttributeRow(index);
                }
                // Stored last, because the steps above still need the previous value to clear its
                // highlight.
                this.selectedMeasureAttribute = index;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Applies the same move of the highlight to every grid in carrierDataGrid: the new row is
        /// painted and the row in selectedMeasureAttribute is cleared, with index -1 skipping the
        /// painting.
        /// </summary>
        private void SelectCarrierAttributeRow(Int32 index)
        {
            try
            {
                for (var i = 0; i < this.carrierDataGrid.Children.Count; i++)
                {
                    var dataGrid = (DataGrid)this.carrierDataGrid.Children[i];
                    if (index >= 0)
                    {
                        var row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
                        if (row != null)
                        {
                            row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                        }
                    }
                    if (this.selectedMeasureAttribute >= 0)
                    {
                        var row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(this.selectedMeasureAttribute);
                        if (row != null)
                        {
                            row.Background = (Brush)(new BrushConverter()).ConvertFrom("#FFFFFF");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Shows or hides each XAML column of measureAbstractDataGrid from
        /// columnsVisibilityDictionary, and carrierDataGrid from the two carrier keys. Every key
        /// read here must be present, or KeyNotFoundException is thrown.
        /// </summary>
        private void SetMeasureColumnsVisibility()
        {
            this.modulationColumn.Visibility = this.columnsVisibilityDictionary[GeneralUtils.MODULATION] ? Visibility.Visible : Visibility.Collapsed;
            this.ulPowerLevelColumn.Visibility = this.columnsVisibilityDictionary["UlPowerLevel"] ? Visibility.Visible : Visibility.Collapsed;
            this.ulStartRBColumn.Visibility = this.columnsVisibilityDictionary["UlStartRB"] ? Visibility.Visible : Visibility.Collapsed;
            this.ulNumRBColumn.Visibility = this.columnsVisibilityDictionary["UlNumRB"] ? Visibility.Visible : Visibility.Collapsed;
            this.netSigValueColumn.Visibility = this.columnsVisibilityDictionary["NetSigValue"] ? Visibility.Visible : Visibility.Collapsed;
            this.pclColumn.Visibility = this.columnsVisibilityDictionary["Pcl"] ? Visibility.Visible : Visibility.Collapsed;
            this.ulPowerDeltaColumn.Visibility = this.columnsVisibilityDictionary["UlPowerDelta"] ? Visibility.Visible : Visibility.Collapsed;
            this.dlPowerLevelColumn.Visibility = this.columnsVisibilityDictionary["DlPowerLevel"] ? Visibility.Visible : Visibility.Collapsed;
            this.rxLevelDeltaColumn.Visibility = this.columnsVisibilityDictionary["RxLevelDelta"] ? Visibility.Visible : Visibility.Collapsed;
            this.estSenUpperLimitColumn.Visibility = this.columnsVisibilityDictionary["EstSenUpperLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.evmUpperLimitColumn.Visibility = this.columnsVisibilityDictionary["EvmUpperLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.orgOffUpperLimitColumn.Visibility = this.columnsVisibilityDictionary["OrgOffUpperLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.ibeLeakPwrUpperLimitColumn.Visibility = this.columnsVisibilityDictionary["IbeLeakPwrUpperLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.freErrDeltaColumn.Visibility = this.columnsVisibilityDictionary["FreErrDelta"] ? Visibility.Visible : Visibility.Collapsed;
            this.rHOLowerLimitColumn.Visibility = this.columnsVisibilityDictionary["RHOLowerLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.specFlatR1UpperLimitColumn.Visibility = this.columnsVisibilityDictionary["SpecFlatR1UpperLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.specFlatR2UpperLimitColumn.Visibility = this.columnsVisibilityDictionary["SpecFlatR2UpperLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.specFlatR12UpperLimitColumn.Visibility = this.columnsVisibilityDictionary["SpecFlatR12UpperLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.specFlatR21UpperLimitColumn.Visibility = this.columnsVisibilityDictionary["SpecFlatR21UpperLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.aclrLowerLimitColumn.Visibility = this.columnsVisibilityDictionary["AclrLowerLimit"] ? Visibility.Visible : Visibility.Collapsed;
            this.semOOBUpperLimitColumn.Visibility = this.columnsVisibilityDictionary["SemOOBUpperLimit"] ? Visibility.Visible : Visibility.Collapsed;

            this.measureUlPowerColumn.Visibility = this.columnsVisibilityDictionary["MeasureUlPower"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureEvmColumn.Visibility = this.columnsVisibilityDictionary["MeasureEvm"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureFreqErrColumn.Visibility = this.columnsVisibilityDictionary["MeasureFreqErr"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureModColumn.Visibility = this.columnsVisibilityDictionary["MeasureMod"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureSemColumn.Visibility = this.columnsVisibilityDictionary["MeasureSem"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureAclrColumn.Visibility = this.columnsVisibilityDictionary["MeasureAclr"] ? Visibility.Visible : Visibility.Collapsed;
            this.measurePvtColumn.Visibility = this.columnsVisibilityDictionary["MeasurePvt"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureSpectFlatColumn.Visibility = this.columnsVisibilityDictionary["MeasureSpectFlat"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureOrigOffsetColumn.Visibility = this.columnsVisibilityDictionary["MeasureOrigOffset"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureIbeColumn.Visibility = this.columnsVisibilityDictionary["MeasureIbe"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureOrfsColumn.Visibility = this.columnsVisibilityDictionary["MeasureOrfs"] ? Visibility.Visible : Visibility.Collapsed;
            this.measurePcdeColumn.Visibility = this.columnsVisibilityDictionary["MeasurePcde"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureRxLevelColumn.Visibility = this.columnsVisibilityDictionary["MeasureRxLevel"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureSensitivityColumn.Visibility = this.columnsVisibilityDictionary["MeasureSensitivity"] ? Visibility.Visible : Visibility.Collapsed;
            this.measureObwColumn.Visibility = this.columnsVisibilityDictionary["MeasureObw"] ? Visibility.Visible : Visibility.Collapsed;
            this.ofdmTypeColumn.Visibility = this.columnsVisibilityDictionary["OfdmType"] ? Visibility.Visible : Visibility.Collapsed;
            this.rmcTypeColumn.Visibility = this.columnsVisibilityDictionary["RmcType"] ? Visibility.Visible : Visibility.Collapsed;
            this.ulRBAllocationColumn.Visibility = this.columnsVisibilityDictionary["UlRBAllocation"] ? Visibility.Visible : Visibility.Collapsed;

            // SetMeasureAbstractVisibility sets carrierDataGrid again after calling this method,
            // so there the measure abstract's carrier data decides.
            this.carrierDataGrid.Visibility = this.columnsVisibilityDictionary["CarrierUlStartRB"] || this.columnsVisibilityDictionary["CarrierUlNumRB"] ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Rebuilds the limit-per-band area. With an EstSenUpperLimit present it adds the one-row
        /// value grid and a one-row delete grid and disables the add button; without one it only
        /// enables the button. The limit area is made visible in both cases.
        /// </summary>
        private void UpdateLimtisPerBandDataGrids()
        {
            try
            {
                this.limitsPerBandDataGrid.Children.Clear();
                this.limitPerBandWidth = 0;
                if (this.AbstractConfig?.LimitPerBand?.EstSenUpperLimit != null)
                {
                    this.UpdateLimitsPerBandEstSenUpperLimit();
                    // Disabling add while a limit exists keeps AddLimitsPerBandAbstract from
                    // replacing the current value.
                    this.AddLimitPerBand.IsEnabled = false;

                    // The delete grid has LIMIT_PER_BAND_LENGTH rows, matching the one value shown
                    // beside it.
                    this.limitPerBandRemotionDataGrid = DataGridUtils.CreateRemotionDataGrid((Style)this.FindResource("AbstractConfigDataGrid"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("CustomRowHeader"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("DeleteDataGridCell"), (Style)this.FindResource("CustomDeleteRowButton"), LIMIT_PER_BAND_LENGTH, this.OnDeleteLimitsPerBand, this.LoadSpecificLimitPerBandDataGrid);
                    this.limitPerBandWidth += this.limitPerBandRemotionDataGrid.Width + 12;
                    this.limitsPerBandDataGrid.Children.Add(this.limitPerBandRemotionDataGrid);
                    this.limitsPerBandScrollViewer.Width = this.limitPerBandWidth;
                    this.limitsPerBandScrollViewer.Visibility = Visibility.Visible;
                }
                else
                {
                    this.AddLimitPerBand.IsEnabled = true;
                }
                // Even with no limit the panel stays visible, so the add button remains reachable.
                this.SetLimitPerBandStackPanelVisibility(true);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Adds the EstSenUpperLimit grid, named "limitPerBandDataGrid", with a one-item list
        /// holding the current value. Its style and row loader give it the row number header, and
        /// its width is added to limitPerBandWidth.
        /// </summary>
        private void UpdateLimitsPerBandEstSenUpperLimit()
        {
            try
            {
                DataGrid estSenUpperLimitRxLevelDataGrid = DataGridUtils.CreateTextDataGrid((Style)this.FindResource("AbstractConfigGridWithRowHeaderAndWidth"), (Style)this.FindResource("CustomDataGridRow"), (Style)this.FindResource("GeneralDataGridColumnHeader"), (Style)this.FindResource("CustomRowHeader"), (Style)this.FindResource("AbstractDataGridCell"), "limitPerBandDataGrid", "EstSenUpperLimit", new Binding
                {
                    Path = new PropertyPath("."),
                    Mode = BindingMode.TwoWay
                }, new List<Decimal> { this.AbstractConfig.LimitPerBand.EstSenUpperLimit.value }, this.LoadLimitPerBandDataGrid, this.OnEditingLimitPerBandDataGrid, this.OnLimitsPerBandChanged, this.OpenLimitsPerBandContextMenu, this.ProcessKeyDown);

                this.limitPerBandWidth += estSenUpperLimitRxLevelDataGrid.Width;
                this.limitsPerBandDataGrid.Children.Add(estSenUpperLimitRxLevelDataGrid);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Asks for confirmation before deleting the limit per band. It goes ahead when the delete
        /// grid has a selected row or a limit row was selected before.
        /// </summary>
        private void OnDeleteLimitsPerBand(Object sender, RoutedEventArgs e)
        {
            try
            {
                // The delete button's own grid selection counts, so clicking the button on row 0
                // is enough even if the value grid was never selected.
                if (this.limitPerBandRemotionDataGrid.SelectedIndex != -1 || this.selectedLimitsPerBandAbstract != -1)
                {
                    GenericAlert confimationGenericAlert = new GenericAlert();
                    confimationGenericAlert.SetTitle("deleteTitle");
                    confimationGenericAlert.SetDescription("deleteLimitPerBandConfirmationMessage");
                    confimationGenericAlert.SetRightButtonText("yes");
                    confimationGenericAlert.SetLeftButtonText("no");

                    confimationGenericAlert.SetRightButtonRoutedEventHandler((confirmationAlertSenderRightButton, confirmationAllertERightButton) =>
                    {
                        confimationGenericAlert.Close();
                        this.DeleteLimitsPerBand();
                    });

                    confimationGenericAlert.SetLeftButtonRoutedEventHandler((alertSenderLeftButton, alertELeftButton) =>
                    {
                        confimationGenericAlert.Close();
                    });

                    confimationGenericAlert.ShowDialog();
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "deleteLimitPerBandError");
            }
        }

        /// <summary>
        /// Removes LimitPerBand from the config and rebuilds the area, which re-enables the add
        /// button.
        /// </summary>
        private void DeleteLimitsPerBand()
        {
            try
            {
                if (this.AbstractConfig?.LimitPerBand != null)
                {
                    this.AbstractConfig.LimitPerBand = null;
                }
                this.UpdateLimtisPerBandDataGrids();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Tracks the selected limit row and moves its highlight. Index -1 and reselecting the
        /// current row are ignored.
        /// </summary>
        private void OnLimitsPerBandChanged(Object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                var index = ((DataGrid)sender).SelectedIndex;
                if (index >= 0 && !index.Equals(this.selectedLimitsPerBandAbstract))
                {
                    var lastIndex = this.selectedLimitsPerBandAbstract;
                    this.selectedLimitsPerBandAbstract = index;
                    this.SelectLimitsPerBandRow(lastIndex, this.selectedLimitsPerBandAbstract);
                }
            }
            catch (Exception)
            {
                this.ShowMessage("error", "showLimitPerBandError");
            }
        }

        /// <summary>
        /// Paints the row at index and clears the row at lastIndex in each limit-per-band grid,
        /// focusing the newly painted row. Rows without a container are skipped.
        /// </summary>
        private void SelectLimitsPerBandRow(Int32 lastIndex = 0, Int32 index = 0)
        {
            try
            {
                for (var i = 0; i < this.limitsPerBandDataGrid.Children.Count; i++)
                {
                    var dataGrid = (DataGrid)this.limitsPerBandDataGrid.Children[i];
                    if (index >= 0)
                    {
                        var row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(index);
                        if (row != null)
                        {
                            row.Background = (Brush)(new BrushConverter()).ConvertFrom("#DDDDDD");
                            row.Focus();
                        }
                    }
                    if (lastIndex >= 0)
                    {
                        var row = (DataGridRow)dataGrid.ItemContainerGenerator.ContainerFromIndex(lastIndex);
                        if (row != null)
                        {
                            row.Background = (Brush)(new BrushConverter()).ConvertFrom("#FFFFFF");
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes the rows edited in measureAttributeList back into the selected measure abstract.
        /// A null slot in range is first filled with a new AbstractConfigMeasureAbstract. With no
        /// selection it does nothing; outside callers should call it before reading AbstractConfig
        /// so that grid edits are included.
        /// </summary>
        public void UpdateMeasureAbstract()
        {
            if (this.selectedMeasureAbstract != -1)
            {
                // The range check covers only the null-slot replacement; the conversion below
                // still indexes with selectedMeasureAbstract.
                if (this.selectedMeasureAbstract < AbstractConfig.MeasureAbstract.Length && this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract] == null)
                {
                    this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract] = new AbstractConfigMeasureAbstract();
                }
                // The conversion reads measureAttributeList, so it has to run while the list still
                // belongs to the selected measure abstract.
                MeasureAbstractConfigUtils.ConvertMeasureAbstractList(this.AbstractConfig.MeasureAbstract[this.selectedMeasureAbstract], this.measureAttributeList);
            }
        }

        /// <summary>
        /// Public reset that drops the config, clears every selection and the measure rows, shows
        /// the "add" state and refills the combo boxes from the current tech.
        /// </summary>
        public void DeleteAbstractConfig()
        {
            try
            {
                this.AbstractConfig = null;
                this.selectedHandoverAbstract = -1;
                this.selectedMeasureAbstract = -1;
                this.selectedMeasureRowIndex = -1;
                this.MeasureAttributeList = new ObservableCollection<MeasureAttributeModel>();
                this.SetAbstractButtonContent();
                this.PopulateComboBox();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Adapts the handovers to a new tech and rebuilds the handover grids. It does nothing when
        /// there is no handover. The tech passed in is used here; the Tech property is not updated.
        /// </summary>
        public void UpdateHandoverAbstract(QSEQTestRecordTestPlanTech tech)
        {
            try
            {
                if (this.AbstractConfig?.HandoverAbstract != null)
                {
                    HandoverAbstractConfigUtils.UpdateHandoverAbstract(this.AbstractConfig.HandoverAbstract, tech);
                    HandoverAbstractConfigUtils.PopulateHandoverLists(this.AbstractConfig.HandoverAbstract);
                    this.UpdateHandoverDataGrids();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Adapts the carrier lists of every measure abstract to a new tech. It saves pending grid
        /// edits first, resizes each measure abstract's UL lists to its measure list length, and
        /// redraws the carrier grids of the one on screen.
        /// </summary>
        public void UpdateCarrierElements(QSEQTestRecordTestPlanTech tech)
        {
            try
            {
                // Flushes grid edits before the loop so that the selected measure abstract is
                // resized from its current rows.
                this.UpdateMeasureAbstract();
                for (var i = 0; i < this.AbstractConfig?.MeasureAbstract?.Length; i++)
                {
                    // Each measure abstract keeps the carrier list kinds it already has, and a
                    // null UL start or UL num list stays null. The lists are then filled to the
                    // length given by GetMaxLengthOfMeasureLists for that measure abstract.
                    MeasureAbstractConfigUtils.UpdateCarrierElements(this.AbstractConfig.MeasureAbstract[i], this.AbstractConfig.MeasureAbstract[i].CarrierUlStartRBs != null, this.AbstractConfig.MeasureAbstract[i].CarrierUlNumRBs != null, tech);
                    MeasureAbstractConfigUtils.PopulateUlStartAndUlNumLists(this.AbstractConfig, MeasureAbstractConfigUtils.GetMaxLengthOfMeasureLists(this.AbstractConfig.MeasureAbstract[i]), i);
                }
                if (this.selectedMeasureAbstract != -1)
                {
                    if (this.AbstractConfig?.MeasureAbstract[this.selectedMeasureAbstract] != null)
                    {
                        this.UpdateCarrierDataGrids(this.selectedMeasureAbstract);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
