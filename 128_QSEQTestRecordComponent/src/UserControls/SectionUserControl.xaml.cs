/*
 * Edits one test-record section: it shows and edits the section's repeat-for-each setting, opens a
 * modal dialog for adding a segment group ID, and passes new abstract loops and IDs to callbacks
 * set by the host. The button captions and the add-abstract-loop button depend on CurrentStyle and
 * the two flags, so set those before the load handler runs. On save, the checkbox state is written
 * into Section first, and only then does the host's right-button handler run. The left-button
 * handler is attached directly to the button's Click event.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using QSEQCtrl.Enums;

namespace QSEQTestRecordComponent.UserControls
{
    /// <summary>
    /// Interaction logic for SectionUserControl.xaml
    /// </summary>
    public partial class SectionUserControl : UserControl
    {
        #region Atrributes
        /// <summary>
        /// Registered under the name CurrentStyle. The default, Edit, gives the save and delete
        /// captions, and New gives add and cancel.
        /// </summary>
        public static readonly DependencyProperty StyleDependencyProperty = DependencyProperty.Register("CurrentStyle", typeof(StyleEnum), typeof(SectionUserControl), new PropertyMetadata(StyleEnum.Edit));
        public static readonly DependencyProperty SectionProperty = DependencyProperty.Register("Section", typeof(QSEQ_TestRecord_Schema.SectionsSection), typeof(SectionUserControl), new PropertyMetadata(new QSEQ_TestRecord_Schema.SectionsSection()));

        /// <summary>
        /// Kept in a field instead of being attached to the button. SaveSection calls it only after
        /// writing repeatForEachSpecified, so the host sees the updated flag.
        /// </summary>
        private RoutedEventHandler rightRoutedEventHandler;

        /// <summary>
        /// If either flag is true, the add-abstract-loop button is hidden. Both flags are read only
        /// in LoadUserControl, so changing them after load has no effect on the button.
        /// </summary>
        private bool hasOnlySegmentGroup;
        private bool hasAbstractLoop;

        /// <summary>
        /// Receives a new, empty abstract loop on each click of the add-abstract-loop button. If it
        /// is null, the click does nothing.
        /// </summary>
        private Action<QSEQ_TestRecord_Schema.SectionsSectionAbstractLoop> abstractLoopAction;
        /// <summary>
        /// Receives the ID edited in the add dialog together with that dialog's Form. This control
        /// closes the form only on cancel, so after an add the callback must close it.
        /// </summary>
        private Action<QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID, Form> segmentGroupIdAction;
        #endregion

        #region Properties
        public bool HasOnlySegmentGroup { get { return hasOnlySegmentGroup; } set { hasOnlySegmentGroup = value; } }

        public bool HasAbstractLoop { get { return hasAbstractLoop; } set { hasAbstractLoop = value; } }

        public StyleEnum CurrentStyle
        {
            get { return (StyleEnum)this.GetValue(StyleDependencyProperty); }
            set { this.SetValue(StyleDependencyProperty, value); }
        }

        public QSEQ_TestRecord_Schema.SectionsSection Section
        {
            get { return (QSEQ_TestRecord_Schema.SectionsSection)this.GetValue(SectionProperty); }
            set { this.SetValue(SectionProperty, value); }
        }

        public Action<QSEQ_TestRecord_Schema.SectionsSectionAbstractLoop> AbstractLoopAction
        {
            get { return abstractLoopAction; }
            set { abstractLoopAction = value; }
        }

        public Action<QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID, Form> SegmentGroupIdAction
        {
            get { return segmentGroupIdAction; }
            set { segmentGroupIdAction = value; }
        }
        #endregion

        public SectionUserControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent has created the combo box, so the RepeatForEach
            // values are in place before any section is shown.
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

                // Example: Edit style with both flags false shows the button. New style, or either
                // flag true, collapses it.
                if (!hasOnlySegmentGroup && !hasAbstractLoop && CurrentStyle == StyleEnum.Edit)
                {
                    addAbstractLoopButton.Visibility = Visibility.Visible;
                }
                else
                {
                    addAbstractLoopButton.Visibility = Visibility.Collapsed;
                }

                // Syncs the checkbox and panel from the Section bound at this moment. A Section
                // assigned later is not reflected until this handler runs again.
                SetRepeatForEachVisibility();
            }
            catch (Exception)
            {
                // Any exception above ends here in one alert and is not rethrown.
                ShowMessage("error", "loadSectionError");
            }
        }

        private void AddAbstractLoop(object sender, RoutedEventArgs e)
        {
            abstractLoopAction?.Invoke(new QSEQ_TestRecord_Schema.SectionsSectionAbstractLoop());
        }

        /// <summary>
        /// Wraps a new control in New style, with its own empty ID, in a modal Form. The section's
        /// existing IDs are not touched while the user edits.
        /// </summary>
        private void AddSegmentGroupId(object sender, RoutedEventArgs e)
        {
            SegmentGroupIdUserControl segmentGroupIdUserControl = new SegmentGroupIdUserControl();
            segmentGroupIdUserControl.SegmentGroupId = new QSEQ_TestRecord_Schema.SectionsSectionSegmentGroupID();
            segmentGroupIdUserControl.CurrentStyle = StyleEnum.New;

            Form form = new Form(segmentGroupIdUserControl);

            // The child calls this only from SaveSegmentGroupId, which first requires a selected
            // segment group ID.
            segmentGroupIdUserControl.SetRightButtonRoutedEventHandler((senderRightButton, eRightButton) =>
            {
                SegmentGroupIdAction?.Invoke(segmentGroupIdUserControl.SegmentGroupId, form);
            });

            segmentGroupIdUserControl.SetLeftButtonRoutedEventHandler((senderRightButton, eLeftButton) =>
            {
                form.Close();
            });

            form.SetTitle("addSegmentGroupId");

            // Blocks until the form closes.
            form.ShowDialog();
        }

        private void OnEnableRepeatForEachChanged(object sender, RoutedEventArgs e)
        {
            try
            {
                SetStackPanelVisibility();

                // Unchecking resets the choice to the first RepeatForEach value. If IsChecked is
                // null, .Value throws and the catch below shows an alert.
                if (!enableRepeatForEachCheckBox.IsChecked.Value)
                {
                    repeatForEachComboBox.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }
        
        private void SaveSection(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only the flag is copied here. This method does not write the combo box's choice.
                Section.repeatForEachSpecified = enableRepeatForEachCheckBox.IsChecked.Value;

                // If no handler is set, saving only updates the flag.
                rightRoutedEventHandler?.Invoke(sender, e);
            }
            catch (Exception)
            {
                ShowMessage("error", "generalError");
            }
        }
        #endregion

        private void SetRepeatForEachVisibility()
        {
            enableRepeatForEachCheckBox.IsChecked = Section.repeatForEachSpecified;

            SetStackPanelVisibility();
        }

        /// <summary>
        /// Throws if IsChecked is null. Every caller wraps this call in a catch that shows an
        /// alert.
        /// </summary>
        private void SetStackPanelVisibility() => repeatForEachStackPanel.Visibility = enableRepeatForEachCheckBox.IsChecked.Value ? Visibility.Visible : Visibility.Collapsed;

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

        private void PopulateComboBox()
        {
            repeatForEachComboBox.ItemsSource = Enum.GetValues(typeof(QSEQ_TestRecord_Schema.RepeatForEach));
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
