/*
 * Lets a user set up a report run and edit its format descriptor in an embedded editor (FdEditor),
 * side by side. The control's DataContext is a DataMinerCommandLineConfiguration, and the limit,
 * format descriptor and output dialogs write the chosen paths straight into it. The PowerPoint and
 * Excel dialogs fill text boxes instead. Two expanders share one grid: opening either side widens
 * its column and collapses the other, and IsFDEditorInFocus records which side is active. A run
 * request from the editor is passed on through OnRunSelectedFormatDescriptor, and the editor's
 * "use current" request copies its file path into the configuration after offering to save unsaved
 * edits.
 */
using Microsoft.Win32;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.PritaLio.Dialogs;
using RALNOZA.PritaLio.Plugins.ResultPlugins.UserControls;
using RALNOZA.PritaLio.PritaLioInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins
{
    // Run data miner Event arguments
    public class RunDataMinerEventArgs: EventArgs
    {
        /// <summary>
        /// Backing field for the command line of a data miner run; the property around it is a
        /// plain get/set that raises no change notification.
        /// </summary>
        DataMinerCommandLine dataMinerCommand;
        public DataMinerCommandLine DataMinerCommand
        {
            get { return dataMinerCommand; }
            set { dataMinerCommand = value; }
        }

    }


    /// <summary>
    /// Interaction logic for UserInterface.xaml
    /// </summary>
    public partial class RunReportPluginUserInterface : UserControl, INotifyPropertyChanged
    {
        // User interface event handler
        public event RunSelectedFormatDescriptorHandler OnRunSelectedFormatDescriptor;

        // The result views bind the editor's commands under these names.
        public static System.Windows.Input.RoutedCommand EditFormatDescriptorCommand = CustomCommands.EditFormatDescriptorCommand;
        public static System.Windows.Input.RoutedCommand EditDisplayPropertiesCommand = CustomCommands.EditDisplayProperties;

        /// <summary>
        /// The constructor replaces this initial instance through the property setter, so the
        /// equality check and PropertyChanged also apply to the first assignment.
        /// </summary>
        DataMinerCommandLineConfiguration commandLineConfiguration = new DataMinerCommandLineConfiguration() ;

        public DataMinerCommandLineConfiguration CommandLineConfiguration
        {
            set
            {
                // Assigning the same instance again returns early, so listeners are notified only
                // when the configuration is actually replaced.
                if (commandLineConfiguration == value)
                {
                    return;
                }

                commandLineConfiguration = value;
                // DataContext is not updated here; after a later replacement, SetDataContext must
                // be called again or bound controls keep editing the old instance.
                OnPropertyChanged("CommandLineConfiguration");
            }
            get
            {
                return commandLineConfiguration;
            }
        }

        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Copying the delegate to a local means a handler that unsubscribes between the null
            // check and the call cannot cause a NullReferenceException.
            PropertyChangedEventHandler onPropertyChangedEvent = PropertyChanged;

            if (onPropertyChangedEvent != null)
            {
                var args = new PropertyChangedEventArgs(propertyName);
                onPropertyChangedEvent.Invoke(this, args);
            }
        }

        /// <summary>
        /// Chains to the main constructor with a fresh default configuration; XAML markup needs a
        /// public parameterless constructor to create the control.
        /// </summary>
        public RunReportPluginUserInterface()
            : this(new DataMinerCommandLineConfiguration())
        {
        }

        /// <summary>
        /// GetDefaultGroup finds the default group by exact, case-sensitive comparison with this
        /// text.
        /// </summary>
        readonly string defaultGroupName =  "<Default group>";
        // Constructors
        public RunReportPluginUserInterface(DataMinerCommandLineConfiguration commandLineConfiguration)
        {
            InitializeComponent();

            // The setter replaces the field initializer's instance whenever the argument differs.
            // With the parameterless constructor this is a new default configuration.
            CommandLineConfiguration = commandLineConfiguration;
            // Runs after the configuration is assigned so the bindings attach to the final
            // instance and not to the field initializer's object.
            SetDataContext();
            // Both editor events are handled here: one forwards run requests to this control's
            // subscribers, the other points the configuration at the editor's file.
            FdEditor.OnRunSelectedFormatDescriptor += new FormatDescriptorEditor.RunSelectedFormatDescriptorEventHandler(FdEditor_OnRunSelectedFormatDescriptor);
            FdEditor.OnUseCurrentlyEditedFormatDescriptor += new FormatDescriptorEditor.UserCurrentlyEditedFormatDescriptorEventHandler(FdEditor_OnUseCurrentlyEditedFormatDescriptor);

            // Only the button's caption changes in this mode; its click handler is still
            // EditSelectedFormatDescriptor_Click.
            if (!Constants.EnableFullPritalio)
            {
                this.btnEditFd.Content = "View selected format descriptor";
            }
        }

        //Currently edited FormatDescriptorFile Use handler
        private void FdEditor_OnUseCurrentlyEditedFormatDescriptor()
        {
            UseFdEditorFormatDescriptor();
        }
       
        bool IsValidFormatDescriptorFile(string fileName)
        {
            // The blank check short-circuits, so CommonFunctions.IsFormatDescriptorFile never
            // receives a null, empty or whitespace-only name.
            return !string.IsNullOrWhiteSpace(fileName) && CommonFunctions.IsFormatDescriptorFile(fileName);
        }

        /// <summary>
        /// Invalid or blank names are ignored without a message, unlike
        /// EditSelectedFormatDescriptor_Click, which warns the user.
        /// </summary>
        void OpenFormatDescriptor(string fileName)
        {
            if (IsValidFormatDescriptorFile(fileName))
            {
                FdEditor.OpenFormatDescriptor(fileName);
            }
        }

        void FdEditor_OnRunSelectedFormatDescriptor(string formatDescriptorFilePath)
        {
            // Bubble up the run event.
            // No logic here
            if (OnRunSelectedFormatDescriptor != null)
            {
                // The sender is always null, so subscribers must take everything they need from
                // the file path argument.
                OnRunSelectedFormatDescriptor(null, formatDescriptorFilePath);
            }
        }
        
        // Open the limit file selection dialog
        private void buttonLimitFile_Click(object sender, RoutedEventArgs e)
        {
            // The chosen path is stored without validation; ShowDialog returns a nullable bool and
            // only true counts as a choice, so cancelling leaves LimitFile unchanged.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".xml";
            openFileDialog.Filter = "Limit Files (*.xml)|*.xml";
            openFileDialog.AddExtension = true;
            openFileDialog.Multiselect = false;
            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                CommandLineConfiguration.LimitFile = openFileDialog.FileName;
            }
        }
        
        // Open the  format descriptor file selection dialog
        private void SelectFormatDescriptorFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.AddExtension = true;
            openFileDialog.DefaultExt = ".xml";
            openFileDialog.Filter = "Format Descriptor files (*.xml)|*.xml";
            openFileDialog.Multiselect = false;
            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                // The content is checked only after the dialog closes; a rejected file leaves the
                // previous FormatDescriptorFilePath in place and shows a message.
                if (IsValidFormatDescriptorFile(openFileDialog.FileName))
                {
                    CommandLineConfiguration.FormatDescriptorFilePath = openFileDialog.FileName;
                }
                else
                {
                    MessageBox.Show("File " + openFileDialog.FileName + " is not a valid format descriptor file");
                }
            }
        }

        // Open the output file selection dialog
        private void buttonOutputFile_Click(object sender, RoutedEventArgs e)
        {
            // Only the path is recorded here; the dialog itself creates or writes no file.
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = ".xlsx";
            saveFileDialog.Filter = "Excel File (*.xlsx)|*.xlsx";

            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                CommandLineConfiguration.OutputFile = saveFileDialog.FileName;
            }
        }

        // Use the in-memory format descriptor object
        // If the in-memory format descriptor has been edited, prompt the user to save the edit changes
        private void UseCurrentlyEditedFormatDescriptor_Click(object sender, RoutedEventArgs e)
        {
            UseFdEditorFormatDescriptor();
        }

        // Use FdEditor's currently edited FormatDescriptor
        private void UseFdEditorFormatDescriptor()
        {
            // When the editor has no file path, nothing happens: there is no prompt and the
            // configuration is not changed.
            if (!string.IsNullOrWhiteSpace(FdEditor.CurrentFormatDescriptorFilePath))
            {
                // A new file always triggers the prompt, even if untouched; for an existing file,
                // the cast to BindableObject exposes the HasObjectChanged flag.
                if (FdEditor.IsNewFile || ((RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure.BindableObject)FdEditor.FormatDescriptorObj).HasObjectChanged)
                {
                    MessageBoxResult result = MessageBox.Show("Currently edited format descriptor is unsaved. Do you want to save the format descriptor for report genreration?", "Run report",
                        MessageBoxButton.YesNo);

                    // The path below is assigned whether the answer is Yes or No; after No, the
                    // run reads whatever is on disk and ignores the unsaved in-memory edits.
                    if (result == MessageBoxResult.Yes)
                    {
                        SaveCurrentlyEditedFormatDescriptor();
                    }
                }
                CommandLineConfiguration.FormatDescriptorFilePath = FdEditor.CurrentFormatDescriptorFilePath;
            }
        }

        // Save the in-memory FormatDescriptor file
        public void SaveCurrentlyEditedFormatDescriptor()
        {
            // Writes to the object's own FilePath, while UseFdEditorFormatDescriptor stores the
            // editor's CurrentFormatDescriptorFilePath in the configuration.
            FormatDescriptor.WriteFromatDescriptor(FdEditor.FormatDescriptorObj, FdEditor.FormatDescriptorObj.FilePath);
        }

        // Edit the selected format descriptor file
        private void EditSelectedFormatDescriptor_Click(object sender, RoutedEventArgs e)
        {
            // Validates before opening so the editor only loads a real format descriptor; the
            // layout then switches so the editor side is visible.
            if (IsValidFormatDescriptorFile(CommandLineConfiguration.FormatDescriptorFilePath))
            {
                FdEditor.OpenFormatDescriptor(CommandLineConfiguration.FormatDescriptorFilePath);
                ExpandFormatDescriptorEditor();
            }
            else
            {
                MessageBox.Show("Format descriptor file is not valid");
            }
        }

        // Rest switches to default values
        private void ResetSwitches_Click(object sender, RoutedEventArgs e)
        {
            // Only the switches are reset; selected files and groups are left as they are.
            CommandLineConfiguration.ResetSwitches();
        }

        FileSystemItemsGroup GetDefaultGroup()
        {
            FileSystemItemsGroup defaultGroup = null;
            // The query is deferred, so Count() and First() each enumerate the group list; if
            // several groups share the default name, the first one is returned, and null if there
            // are none.
            var defaultGroups = from fileSystemItemsGroup
                                  in CommandLineConfiguration.GroupingCollection.FileSystemItemsGroupList
                                where fileSystemItemsGroup.GroupName == defaultGroupName
                                select fileSystemItemsGroup;

            if (defaultGroups.Count() > 0)
            {
                defaultGroup = defaultGroups.First();
            }
            return defaultGroup;
        }

        /// <summary>
        /// Returns true only when OK is pressed, and newGroupName then holds the box text
        /// unchanged, possibly empty; otherwise it stays string.Empty.
        /// </summary>
        bool GetGroupName(string currentGroupName, out string newGroupName)
        {
            InputDialog inputDialog = new InputDialog();
            inputDialog.Owner = Constants.MainWindow;
            inputDialog.Title = "Enter a group Name";
            inputDialog.txtBlockFieldName.Text = "Group Name";
            newGroupName = string.Empty;
            inputDialog.ShowEditButton = false;
            if (!string.IsNullOrEmpty(currentGroupName))
            {
                inputDialog.txtFieldValue.Text = currentGroupName;
            }
            inputDialog.ShowDialog();
            if (inputDialog.IsOkPressed)
            {
                newGroupName = inputDialog.txtFieldValue.Text;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false only when the user cancels; a true result means the caller may go on
        /// adding custom groups.
        /// </summary>
        bool ProcessDefaultFolderGrouping()
        {
            MessageBoxResult result = MessageBoxResult.Cancel;
            FileSystemItemsGroup defaultGroup =  GetDefaultGroup();
            // The prompt appears only when a default group sits beside at least one other group.
            // Example: groups "<Default group>" and "A" give a count of 2, so the user is asked; a
            // list holding only the default group returns true with no prompt.
            if (CommandLineConfiguration.GroupingCollection.FileSystemItemsGroupList != null && defaultGroup != null && CommandLineConfiguration.GroupingCollection.FileSystemItemsGroupList.Count > 1)
            {
                result = MessageBox.Show("Custom group cannot exist with default groups. Do you want to rename the default group?" + Environment.NewLine + " If you press NO the files present in default group will be lost and default group will be deleted." + Environment.NewLine + "If you press YES the files present in the default group will be added to new group and default group will be deleted." , "Add new Group", MessageBoxButton.YesNoCancel);

                if (result == MessageBoxResult.Cancel)
                {
                    return false;
                }

                if (result == MessageBoxResult.Yes
                    && defaultGroup != null)
                {
                    string newGroupName = string.Empty;
                    // If the name dialog is cancelled, the default group keeps its name and its
                    // files, yet the method still returns true.
                    if (GetGroupName(string.Empty,out newGroupName))
                    {
                        defaultGroup.GroupName = newGroupName;
                    }

                }

                if (result == MessageBoxResult.No  && defaultGroup != null)
                {
                    // The group's files are cleared before the group is removed, so they are gone
                    // from the grouping altogether.
                    defaultGroup.FileSystemItemsList.Clear();
                   CommandLineConfiguration.GroupingCollection.FileSystemItemsGroupList.Remove(defaultGroup);
                }

            }

            return true;
        }
      
        // Data member of change names window
        static UpdateNamesView updateNamesWindow = null;
        /// <summary>
        /// Static and created on first access, so every instance of this control shares one window,
        /// owned by the main window from the moment it is created.
        /// </summary>
        public static UpdateNamesView UpdateNamesWindows
        {
            get
            {
                if (updateNamesWindow == null)
                {
                    updateNamesWindow = new UpdateNamesView();
                    updateNamesWindow.Owner = Constants.MainWindow;
                }
                return updateNamesWindow;
            }
        }

        // Data member of Discriminator window
        static DiscriminatorView discriminatorView = null;
        /// <summary>
        /// Same lazy shared pattern as UpdateNamesWindows: one discriminator window for all
        /// instances.
        /// </summary>
        public static DiscriminatorView DiscriminatorWindow
        {
            get
            {
                if (discriminatorView == null)
                {
                    discriminatorView = new DiscriminatorView();
                    discriminatorView.Owner = Constants.MainWindow;
                }
                return discriminatorView;
            }
        }
        static ChartDisplayPropertiesView displayPropertiesView = null;
        /// <summary>
        /// Same lazy shared pattern as UpdateNamesWindows, for chart display properties.
        /// </summary>
        public static ChartDisplayPropertiesView DisplayPropertiesView
        {
            get
            {
                if (displayPropertiesView == null)
                {
                    displayPropertiesView = new ChartDisplayPropertiesView();
                    displayPropertiesView.Owner = Constants.MainWindow;
                }
                return displayPropertiesView;
            }
        }


        static SeriesDisplayPropertiesView seriesDisplayPropertiesView = null;
        /// <summary>
        /// Same lazy shared pattern as UpdateNamesWindows, for series display properties.
        /// </summary>
        public static SeriesDisplayPropertiesView SeriesDisplayPropertiesView
        {
            get
            {
                if (seriesDisplayPropertiesView == null)
                {
                    seriesDisplayPropertiesView = new SeriesDisplayPropertiesView();
                    seriesDisplayPropertiesView.Owner = Constants.MainWindow;
                }
                return seriesDisplayPropertiesView;
            }
        }


        /// <summary>
        /// Static, so assigning Configuration replaces the editor configuration for every instance
        /// of this control at once.
        /// </summary>
        static FormatDescriptorEditorConfiguration configuration = new FormatDescriptorEditorConfiguration();
        public static FormatDescriptorEditorConfiguration Configuration
        {
            get
            {
                return configuration;
            }
            set
            {
                configuration = value;
            }
        }

        void ExpandReportSettings()
        {
            // The star width gives all the remaining space to the settings column, while Auto
            // shrinks the editor column to its collapsed expander.
            ReportSettingsColumnDefinition.Width = new GridLength(1, GridUnitType.Star);
            FdEditorExpanderColumnDefinition.Width = GridLength.Auto;
            ReportGenerationSettingsExpander.IsExpanded = true;
            if (FormatDescriptorEditorExpander != null)
            {
                FormatDescriptorEditorExpander.IsExpanded = false;
            }
            IsFDEditorInFocus = false;
        }


        void ExpandFormatDescriptorEditor()
        {
            ReportSettingsColumnDefinition.Width = GridLength.Auto;
            FdEditorExpanderColumnDefinition.Width = new GridLength(1, GridUnitType.Star);
            ReportGenerationSettingsExpander.IsExpanded = false;
            FormatDescriptorEditorExpander.IsExpanded = true;

            // The editor loads something only when it holds no object. A blank path creates a new
            // descriptor; a valid path opens that file; a non-blank invalid path does neither and
            // leaves the editor empty.
            if (FdEditor.FormatDescriptorObj == null)
            {
                if (string.IsNullOrWhiteSpace(CommandLineConfiguration.FormatDescriptorFilePath))
                {
                    FdEditor.CreateNewFormatDescriptor();
                }

                if (IsValidFormatDescriptorFile(CommandLineConfiguration.FormatDescriptorFilePath))
                {
                    FdEditor.OpenFormatDescriptor(CommandLineConfiguration.FormatDescriptorFilePath);
                }
            }

            // Set last, after any create or open call has completed.
            IsFDEditorInFocus = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        internal void SetDataContext()
        {
            // The configuration instance becomes the binding source for all controls that inherit
            // this DataContext.
            this.DataContext = CommandLineConfiguration;

        }

        private void FDEditorExpander_Expanded(object sender, RoutedEventArgs e)
        {
            // Marking the event handled stops this routed event from reaching handlers on
            // enclosing elements.
            ExpandFormatDescriptorEditor();
            e.Handled = true;
        }

        private void GenerateReportSettingsExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            // Collapsing the settings side opens the editor side, so one of the two panes is
            // always expanded.
            ExpandFormatDescriptorEditor();
            e.Handled = true;
        }

        private void FDEditorExpander_Collpased(object sender, RoutedEventArgs e)
        {
            // Collapsing the editor side opens the settings side, the mirror of
            // GenerateReportSettingsExpander_Collapsed.
            ExpandReportSettings();
            e.Handled = true;
        }

        private void GenerateReportSettingsExpander_Expanded(object sender, RoutedEventArgs e)
        {
            ExpandReportSettings();
            e.Handled = true;
        }

        private void AdvancedOptions_Expanded(object sender, RoutedEventArgs e)
        {
            // These handlers only mark the event handled, so the inner expander's events do not
            // reach handlers on enclosing elements.
            e.Handled = true;
        }

        private void AdvancedOptions_Collapsed(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void PowerPointOptionsExpander_Expanded(object sender, RoutedEventArgs e)
        {
            // Same as the advanced options handlers: the event stops here and causes no layout
            // change.
            e.Handled = true;
        }

        private void PowerPointOptionsExpander_Collapsed(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        // Open the powerpoint template file selection dialog
        private void buttonPowerPointTemplateFile_Click(object sender, RoutedEventArgs e)
        {
            // The path goes into the text box, not into the configuration; whether the
            // configuration sees it depends on that box's binding. DefaultExt applies only when
            // the typed name has no extension.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.AddExtension = true;
            openFileDialog.DefaultExt = ".pptx";
            openFileDialog.Filter = "PowerPoint Presentation (*.pptx)|*.pptx|PowerPoint Macro-Enabled Presentation (*.pptm)|*.pptm";
            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                textBoxSelectPowerPointTemplateFile.Text = openFileDialog.FileName;
            }
        }

        // Open the powerpoint output file selection dialog
        private void buttonPowerPointOutputFile_Click(object sender, RoutedEventArgs e)
        {
            // Like the template dialog, this fills textBoxSelectPowerPointOutputFile rather than
            // setting a configuration property directly.
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.AddExtension = true;
            saveFileDialog.DefaultExt = ".pptx";
            saveFileDialog.Filter = "PowerPoint Presentation (*.pptx)|*.pptx|PowerPoint Macro-Enabled Presentation (*.pptm)|*.pptm";

            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                textBoxSelectPowerPointOutputFile.Text = saveFileDialog.FileName;
            }
        }

        // Open the Excel template file selection dialog
        private void buttonExcelInputFile_Click(object sender, RoutedEventArgs e)
        {
            // Fills textBoxSelectExcelInputFile directly; both .xlsx and .xlsm files can be
            // chosen.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.AddExtension = true;
            openFileDialog.DefaultExt = ".xlsx";
            openFileDialog.Filter = "Excel File (*.xlsx)|*.xlsx|Excel Macro-Enabled File (*.xlsm)|*.xlsm";
            bool? result = openFileDialog.ShowDialog();

            if (result == true)
            {
                textBoxSelectExcelInputFile.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// A plain auto-property with no PropertyChanged notification; ExpandReportSettings and
        /// ExpandFormatDescriptorEditor set it.
        /// </summary>
        public bool IsFDEditorInFocus { get; set; }
    }
}
