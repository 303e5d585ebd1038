/*
 * Binds a product configuration held by a ProductConfigManager to a WPF form and writes edits back
 * to it. InitializePage stores the manager and root folder and subscribes updateUI to the
 * manager's OnLoad, so each load rebuilds the observable collections behind the two data grids and
 * refills the text boxes, radio buttons and timeout box. Edits stay in the form until
 * CheckAndSaveProductConfigurationFromUI copies them into the manager, and HasUIbeenModified
 * compares the form against the manager to detect unsaved changes. The product combo box lists a
 * "create new" entry plus the root folder's configuration files, and a user selection raises
 * OnNewProductConfiguration or OnChangeProductConfiguration.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ProductConfigurationController;
using System.Collections.ObjectModel;
using MultiLanguageManger;
using RALNOZA.OldConfig;

namespace ProductConfigurationController
{
    /// <summary>
    /// Interaction logic for ProductConfigControl.xaml
    /// </summary>
    public partial class ProductConfigControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Sentinel combo entry, literal quotes included; updateComboBoxDropDown always puts it
        /// first, and the selection handler recognises it by exact string equality.
        /// </summary>
        private const string newProdCfgString = "\"Create New Product Configuration From Current Setting\"";
        private global::ProductConfigManager productConfigManager;
        private ConfigRootFolder configfile_scanner;
        public delegate void NewProductConfiguration();
        /// <summary>
        /// Invoked directly from productnameComboBox_SelectionChanged, so a subscriber should be
        /// attached before the user can change the product selection.
        /// </summary>
        public event NewProductConfiguration OnNewProductConfiguration;
        public delegate void ChangeProductConfiguration();
        public event ChangeProductConfiguration OnChangeProductConfiguration;
        /// <summary>
        /// Set from outside; HasUIbeenModified reports it once and then clears it.
        /// </summary>
        private bool hasUIChanged;
        /// <summary>
        /// Raised by updateUI only while it writes the timeout text, so that
        /// timeoutComboBox_SelectionChanged leaves the XTT_TIMEOUT variable alone during a load.
        /// </summary>
        private bool disableTimeoutSelectionEventHandler;
        /// <summary>
        /// While true, HasUIbeenModified always returns true; nothing in this class resets it.
        /// </summary>
        private bool hasRootFolderChanged;
        /// <summary>
        /// Both collections are replaced by each updateUI call and are null until the first OnLoad,
        /// so the save, compare and browse methods depend on a load having happened.
        /// </summary>
        public ObservableCollection<RawprogramAndPatch> rawProgramPatchFileObserver;
        public ObservableCollection<GlobalVariableNameAndValue> globalVariablesObserver;
        


        public bool HasUIChanged
        {
            get { return hasUIChanged; }
            set { hasUIChanged = value; }
        }
        
        public bool DisableTimeoutSelectionEventHandler
        {
            get { return disableTimeoutSelectionEventHandler; }
            set { disableTimeoutSelectionEventHandler = value; }
        }

        public bool HasRootFolderChanged
        {
            get { return hasRootFolderChanged; }
            set { hasRootFolderChanged = value; }
        }

        public ComboBox combobox
        {
            get { return this.productnameComboBox; }
            set { this.productnameComboBox = value; }
        }

        public global::ProductConfigManager ProductConfigurationManager
        {
            get { return productConfigManager; }
            set { this.productConfigManager = value; }
        }

        public ConfigRootFolder ConfigurationRootFolder
        {
            get { return this.configfile_scanner; }
            set { this.configfile_scanner = value; }
        }

        public ProductConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Calling this twice adds updateUI to OnLoad twice, so each load would then refresh the
        /// form twice; any exception, such as a null manager, is only shown in a message box.
        /// </summary>
        public void InitializePage(ConfigRootFolder configfilescanner, global::ProductConfigManager productconfigmanager)
        {
            try
            {
                productConfigManager = productconfigmanager;
                configfile_scanner = configfilescanner;
                productConfigManager.OnLoad += updateUI;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Checking QSPR unchecks QFIL and swaps the visible group boxes, then makes sure the
        /// timeout list holds 100, 200, … 1000 (ten values); values already present are skipped, so
        /// repeated checks add no duplicates.
        /// </summary>
        private void qsprradioButton_Checked(object sender, RoutedEventArgs e)
        {
            this.qfilradioButton.IsChecked = false;
            qsprgroupBox.Visibility = Visibility.Visible;
            qfilgroupBox.Visibility = Visibility.Hidden;
            for (int i = 100; i <= 1000; i += 100)
            {
                if (!this.timeoutComboBox.Items.Contains(i))
                    this.timeoutComboBox.Items.Add(i);
            }
        }

        /// <summary>
        /// Unchecks QSPR and swaps the group boxes back; timeout items added earlier stay in the
        /// list.
        /// </summary>
        private void qfilradioButton_Checked(object sender, RoutedEventArgs e)
        {
            this.qsprradioButton.IsChecked = false;
            qsprgroupBox.Visibility = Visibility.Hidden;
            qfilgroupBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Cleared by updateComboBoxDropDown while it clears and refills the items, so those
        /// programmatic selection changes raise neither product event.
        /// </summary>
        private bool allowSelectionChange = true;

        /// <summary>
        /// Only user-driven selections get past the guard; the sentinel entry means "new
        /// configuration", any other entry means switching to that product.
        /// </summary>
        private void productnameComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                if ( allowSelectionChange)
                {
                    if (this.productnameComboBox.SelectedItem.ToString() == newProdCfgString )
                    {
                        
                       this.OnNewProductConfiguration();
                      
                    }
                    else
                    {
                        
                        this.OnChangeProductConfiguration();
                    }
                    
                }
            
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Copies the form into the manager and returns true, or shows the error and returns false.
        /// Both branches of each Count test allocate the same array, so an empty grid yields an
        /// empty array. Steps run in order with no rollback: if the timeout text is "abc" or empty,
        /// int.Parse throws after the arrays, image, programmer, engine, QSPR path and test tree
        /// path are already written, while ContentsFile keeps its old value.
        /// </summary>
        public bool CheckAndSaveProductConfigurationFromUI()
        {
            
            try
            {
                if (this.globalVariablesObserver.Count == 0)
                    productConfigManager.GlobalVariables = new GlobalVariableType[globalVariablesObserver.Count];
                else
                {
                    productConfigManager.GlobalVariables = new GlobalVariableType[globalVariablesObserver.Count];
                    for (int i = 0; i < globalVariablesObserver.Count; i++)
                    {
                        productConfigManager.GlobalVariables[i] = new GlobalVariableType();
                        productConfigManager.GlobalVariables[i].Name = this.globalVariablesObserver[i].Name;
                        productConfigManager.GlobalVariables[i].Value = this.globalVariablesObserver[i].Value;
                    }

                }

                if (this.rawProgramPatchFileObserver.Count == 0)
                    productConfigManager.Rawprogramfiles = new RawprogramAndPatchFileName[rawProgramPatchFileObserver.Count];
                else
                {
                    productConfigManager.Rawprogramfiles = new RawprogramAndPatchFileName[rawProgramPatchFileObserver.Count];
                    for (int i = 0; i < rawProgramPatchFileObserver.Count; i++)
                    {
                        productConfigManager.Rawprogramfiles[i] = new RawprogramAndPatchFileName();
                        productConfigManager.Rawprogramfiles[i].RawProgramFile = rawProgramPatchFileObserver[i].RawProgram;
                        productConfigManager.Rawprogramfiles[i].PatchFile =  rawProgramPatchFileObserver[i].Patch;
                    }
                    
                }

                productConfigManager.Image = this.imagetextBox.Text;
                productConfigManager.Programmer = this.programmerTextBox.Text;
                // If neither radio button is checked, DownloadEngine keeps its previous value.
                if (this.qsprradioButton.IsChecked == true && this.qsprradioButton.IsChecked != null)
                {
                    productConfigManager.DownloadEngine = "QSPR";
                }
                else if (qfilradioButton.IsChecked == true && this.qfilradioButton.IsChecked != null)
                {
                    productConfigManager.DownloadEngine = "QFIL";
                }
                productConfigManager.QSPRExecutablePath = this.QSPRTextbox.Text;
                productConfigManager.TestTreePath = this.XTTTextbox.Text;
                // The combo text is parsed as whole seconds, e.g. "300" gives 300.
                productConfigManager.TestTreeTimeoutSeconds = int.Parse(this.timeoutComboBox.Text);
                productConfigManager.ContentsFile = this.ContentTextbox.Text;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Handler for the manager's OnLoad. It builds fresh collections and rebinds both grids, so
        /// references taken from the old collections go stale. Raw program entries are copied one
        /// for one, while null global variable entries are skipped; a manager array with a null
        /// entry therefore yields a shorter observer list, which HasUIbeenModified then reports as
        /// a change.
        /// </summary>
        private void updateUI()
        {
            try
            {
                rawProgramPatchFileObserver = new ObservableCollection<RawprogramAndPatch>();
                globalVariablesObserver = new ObservableCollection<GlobalVariableNameAndValue>();
                this.GlobalVariableDataGrid.DataContext = this.globalVariablesObserver;
                

                for (int i = 0; i < productConfigManager.Rawprogramfiles.Length; i++)
                {
                    {
                        rawProgramPatchFileObserver.Add(new RawprogramAndPatch() { RawProgram = this.productConfigManager.Rawprogramfiles[i].RawProgramFile, Patch = this.productConfigManager.Rawprogramfiles[i].PatchFile });
                    }
                }

                RawProgramsDataGrid.DataContext = this.rawProgramPatchFileObserver;
               
                for (int i = 0; i < productConfigManager.GlobalVariables.Length; i++)
                {
                    if (productConfigManager.GlobalVariables[i] != null)
                    {
                        this.globalVariablesObserver.Add(new GlobalVariableNameAndValue() { Name = this.productConfigManager.GlobalVariables[i].Name, Value=this.productConfigManager.GlobalVariables[i].Value });
                    }
                }

                // Contains is used, so an engine string holding both names checks QSPR and then
                // QFIL; the QFIL handler unchecks QSPR, so QFIL wins. Checking QSPR also fills the
                // timeout list before the timeout text is set below.
                if (productConfigManager.DownloadEngine.Contains("QSPR"))
                {
                    this.qsprradioButton.IsChecked = true;
                }
                if (productConfigManager.DownloadEngine.Contains("QFIL"))
                {
                    this.qfilradioButton.IsChecked = true;
                }

                this.QSPRTextbox.Text = productConfigManager.QSPRExecutablePath;
                // The guard stops the timeout write from copying its value into XTT_TIMEOUT while
                // the form is being loaded.
                this.disableTimeoutSelectionEventHandler = true;
                this.timeoutComboBox.Text = productConfigManager.TestTreeTimeoutSeconds.ToString();
                this.disableTimeoutSelectionEventHandler = false;
                this.imagetextBox.Text = productConfigManager.Image;
                this.programmerTextBox.Text = productConfigManager.Programmer;
                this.XTTTextbox.Text = productConfigManager.TestTreePath;
                this.ContentTextbox.Text = productConfigManager.ContentsFile;
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            } 

        }

        /// <summary>
        /// Returns true at the first difference, in this order: raw program pairs compared by
        /// position, global variables compared by position (the same variables in a different order
        /// count as modified), the root folder flag, the one-shot hasUIChanged flag, then each
        /// field. For example, two grid rows against three manager entries return true at once.
        /// Because hasUIChanged is cleared here, a second call with nothing else changed returns
        /// false.
        /// </summary>
        public bool HasUIbeenModified()
        {

            if (this.rawProgramPatchFileObserver.Count == productConfigManager.Rawprogramfiles.Length)
            {
                for (int i = 0; i < productConfigManager.Rawprogramfiles.Length; i++)
                {
                    if (this.rawProgramPatchFileObserver[i].RawProgram != productConfigManager.Rawprogramfiles[i].RawProgramFile ||
                        this.rawProgramPatchFileObserver[i].Patch != productConfigManager.Rawprogramfiles[i].PatchFile)
                        return true;
                }
            }
            else
                return true;

            if (this.globalVariablesObserver.Count == productConfigManager.GlobalVariables.Length)
            {
                for (int i = 0; i < productConfigManager.GlobalVariables.Length; i++)
                {
                    if (this.globalVariablesObserver[i].Name != productConfigManager.GlobalVariables[i].Name ||
                        this.globalVariablesObserver[i].Value != productConfigManager.GlobalVariables[i].Value)
                        return true;
                }
            }
            else
                return true;


            if (hasRootFolderChanged)
                return true;

            if (this.hasUIChanged)
            {
                this.hasUIChanged = false;
                return true;
            }

            // The contents file and the download engine are part of this comparison.
            if (this.XTTTextbox.Text.Equals(productConfigManager.TestTreePath) &&
                this.ContentTextbox.Text.Equals(productConfigManager.ContentsFile) &&
                (this.qsprradioButton.IsChecked != true || productConfigManager.DownloadEngine == "QSPR") &&
                (this.qsprradioButton.IsChecked == true || this.qfilradioButton.IsChecked != true || productConfigManager.DownloadEngine == "QFIL") &&
                this.QSPRTextbox.Text.Equals(productConfigManager.QSPRExecutablePath) &&
                this.timeoutComboBox.Text.Equals(productConfigManager.TestTreeTimeoutSeconds.ToString()) &&
                this.imagetextBox.Text.Equals(productConfigManager.Image) &&
                this.programmerTextBox.Text.Equals(productConfigManager.Programmer))
                return false;

            // Reached when any field differs. For the engine, a checked QSPR requires exactly
            // "QSPR", QFIL checked alone requires exactly "QFIL", and neither checked adds no
            // condition; since updateUI uses Contains, an engine such as "QSPR2" loads as QSPR yet
            // compares as changed.
            return true;
        }

        /// <summary>
        /// Case-insensitive name search over the grid. While a row is being modified (newGVStuff
        /// false), the selected row is skipped so keeping its own name is allowed: with rows "A"
        /// and "b" and row 1 selected, modifying it to "B" gives false, but adding "B" gives true.
        /// </summary>
        public bool AreThereDuplicateGlobalVariables(string gvname)
        {
            if (this.globalVariablesObserver.Count == 0)
                return false;

            for (int i = 0; i < globalVariablesObserver.Count; i++)
            {
                if (!(newGVStuff) && (i == this.GlobalVariableDataGrid.SelectedIndex))
                    continue;
                if (this.globalVariablesObserver[i].Name.Equals(gvname, StringComparison.OrdinalIgnoreCase))
                    return true;
            }

            return false;


        }

        /// <summary>
        /// Validation callback for the name prompt in ModifyGV. Empty names and the two names the
        /// form maintains itself (XTT_TIMEOUT and BINARY_IMAGE_FOLDER_PATH, compared
        /// case-insensitively) are rejected, as are duplicates; each rejection shows its message
        /// before returning false.
        /// </summary>
        private bool IsValidGVName(string gvname)
        {
            if (gvname == "" || gvname.Equals("XTT_TIMEOUT", StringComparison.OrdinalIgnoreCase) || 
                gvname.Equals("BINARY_IMAGE_FOLDER_PATH", StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(CommonResource.BoxMsgGVNameInvalid);
                return false;
            }
            else if (AreThereDuplicateGlobalVariables(gvname))
            {
                MessageBox.Show(CommonResource.BoxMsgDuplicateGV);
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Besides filling the image text box, it copies the chosen folder into any variable named
        /// exactly BINARY_IMAGE_FOLDER_PATH; this match is case-sensitive, unlike the
        /// case-insensitive check in IsValidGVName.
        /// </summary>
        private void imagebrowsebutton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderDialog.ShowNewFolderButton = true;
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.imagetextBox.Text = folderDialog.SelectedPath;

                for (int i = 0; i < globalVariablesObserver.Count; i++)
                {
                    if (this.globalVariablesObserver[i].Name == "BINARY_IMAGE_FOLDER_PATH")
                        globalVariablesObserver[i].Value = folderDialog.SelectedPath;
                }

            }
        }

        /// <summary>
        /// The .mbn and .bin filters both start in the configuration root folder through
        /// FileBrowser; a cancelled dialog leaves the text box unchanged.
        /// </summary>
        private void programmerbrowsebutton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".mbn";
            string filter = "programmer files (*.mbn)|*.mbn|binary files (*.bin)|*.bin";
            bool output = FileBrowser(dlg, filter);

            if (output == true)
            {
                this.programmerTextBox.Text = dlg.FileName;
            }
        }

        private void xttbrowsebutton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".xtt";
            string filter = "XTT files (*.xtt)|*.xtt";
            bool output = FileBrowser(dlg, filter);

            if (output == true)
            {
                this.XTTTextbox.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Passes isExe so the dialog opens in the fixed tools folder instead of the configuration
        /// root.
        /// </summary>
        private void qsprbrowsebutton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".exe";
            string filter = "Executable files (*.exe)|*.exe";
            bool output = FileBrowser(dlg, filter, true);

            if (output == true)
            {
                this.QSPRTextbox.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// Chooses the start folder and shows the dialog. Executables start in a fixed folder under
        /// the 32-bit Program Files directory (ProgramFilesX86 on a 64-bit OS), and other files
        /// start in the root folder's RootDirectory. Returns true only when the user confirms a
        /// file.
        /// </summary>
        private bool FileBrowser(Microsoft.Win32.OpenFileDialog dialog, string filter, bool isExe = false)
        {
            string path = "";

            if (isExe == true)
            {
                if (System.Environment.Is64BitOperatingSystem)
                    path = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + @"\Qualcomm\ELBERIA\bin";
                else
                    path = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\Qualcomm\ELBERIA\bin";
            
                dialog.InitialDirectory = path;

            }
            else
                dialog.InitialDirectory = configfile_scanner.RootDirectory;

            dialog.Filter = filter;
            return dialog.ShowDialog().Value;
        }

        /// <summary>
        /// Save counterpart of FileBrowser: it always starts in the root directory and returns
        /// whether the user confirmed.
        /// </summary>
        private bool FileSaver(Microsoft.Win32.SaveFileDialog dialog, string filter)
        {
            dialog.InitialDirectory = configfile_scanner.RootDirectory;
            dialog.Filter = filter;
            return (bool)dialog.ShowDialog();
        }

       
        private void contentbrowsebutton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".xml";
            string filter = "XML files (*.xml)|*.xml";
            bool output = FileBrowser(dlg, filter);

            if (output == true)
            {
                this.ContentTextbox.Text = dlg.FileName;
            }

        }

        /// <summary>
        /// Multi-select, but a row is added only when at least two files are chosen: the first name
        /// in FileNames becomes the raw program and the second the patch, and any further names are
        /// ignored.
        /// </summary>
        private void rawprogrambrowsebutton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.DefaultExt = ".xml";
            dlg.Multiselect = true;
            string filter = "XML files (*.xml)|*.xml";
            bool output = FileBrowser(dlg, filter);

            if (output == true)
            {
                string[] filenames = dlg.FileNames;
                if (filenames.Length >= 2)
                    this.rawProgramPatchFileObserver.Add( new RawprogramAndPatch(){ RawProgram = filenames[0], Patch = filenames[1] });
            }

        }

        /// <summary>
        /// Selects the entry whose text equals the manager's ProductName, ignoring case; if none
        /// matches, the selection is left as it was, which is none right after a rebuild.
        /// </summary>
        public void SelectItem()
        {
            foreach (String i in this.productnameComboBox.Items)
            {
                if ( i.Equals( productConfigManager.ProductName, StringComparison.OrdinalIgnoreCase) )
                {
                    this.productnameComboBox.SelectedItem = i;
                    break;
                }
            }
        }


        /// <summary>
        /// Rebuilds the list as the sentinel followed by the root folder's files, then reselects
        /// the current product. allowSelectionChange is false throughout, so none of these changes
        /// raise the product events.
        /// </summary>
        public void updateComboBoxDropDown()
        {
            allowSelectionChange = false;
            this.productnameComboBox.Items.Clear();
            this.productnameComboBox.Items.Add(newProdCfgString);
            foreach (string prods in configfile_scanner.ProductConfigFiles)
            {
                this.productnameComboBox.Items.Add(prods);
            }
            SelectItem();
            allowSelectionChange = true;
        }

        /// <summary>
        /// A timeout chosen by the user is written as text into any variable named exactly
        /// XTT_TIMEOUT, keeping that variable in step with the combo box.
        /// </summary>
        private void timeoutComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.disableTimeoutSelectionEventHandler)
            {
                for (int i = 0; i < globalVariablesObserver.Count; i++)
                {
                    if (this.globalVariablesObserver[i].Name == "XTT_TIMEOUT")
                        globalVariablesObserver[i].Value = this.timeoutComboBox.SelectedItem.ToString();
                }
            }
        }

        /// <summary>
        /// Refreshes six captions from the current language resources; the other controls keep
        /// their text.
        /// </summary>
        public void UpdateLanguage()
        {
            this.productnamelabel.Content = CommonResource.lblProduct;
            this.imagelabel.Content = CommonResource.LblImageFolder;
            this.timeoutlabel.Content = CommonResource.Label_XttTimeout;
            this.globalvariablelabel.Content = CommonResource.lblGlobalVariable;
            this.imagebrowsebutton.Content = CommonResource.Button_Browse;
            this.xttbrowsebutton.Content = CommonResource.Button_Browse;

        }

      

       

        /// <summary>
        /// SelectedIndex is -1 when no row is selected, and Remove and Modify are enabled only when
        /// a row is selected, so their handlers always get a valid index.
        /// </summary>
        private void GlobalVariableDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.GlobalVariableDataGrid.SelectedIndex < 0)
            {
                this.btnRemove.IsEnabled = false;
                this.btnModify.IsEnabled = false;
                return;
            }
            
            this.btnRemove.IsEnabled = true;
            this.btnModify.IsEnabled = true;
        }

        /// <summary>
        /// Runs two modal prompts, name then value, pre-filled from org_gv when given. Only the
        /// name prompt is validated; ValidFunction is cleared before the value prompt, so any
        /// value, even empty, is accepted. Cancelling either prompt returns null. On success a new
        /// object is returned, and org_gv itself is never changed.
        /// </summary>
        private GlobalVariableNameAndValue ModifyGV( GlobalVariableNameAndValue org_gv = null)
        {
            string gv_name = "";
            string gv_value = "";
            RALNOZA.QUATETRA.InputForm input_form = new RALNOZA.QUATETRA.InputForm();
            input_form.ValidFunction = new RALNOZA.QUATETRA.InputForm.IsValidInput(IsValidGVName);
            if (org_gv != null)
                input_form.InputText = org_gv.Name;
            else
                input_form.InputText = "";
            if (input_form.ShowUserInput(MultiLanguageManger.CommonResource.lblInputGVName) == System.Windows.Forms.DialogResult.OK)
            {
                gv_name = input_form.InputText;
                input_form.ValidFunction = null;
                if (org_gv != null)
                    input_form.InputText = org_gv.Value;
                else
                    input_form.InputText = "";
                if (input_form.ShowUserInput(MultiLanguageManger.CommonResource.lblInputGVValue) == System.Windows.Forms.DialogResult.OK)
                {
                    gv_value = input_form.InputText;
                    return new GlobalVariableNameAndValue() { Name = gv_name, Value = gv_value };
                }
            }
            return null;
        }
        /// <summary>
        /// Tells AreThereDuplicateGlobalVariables whether an add (true) or a modify (false) is in
        /// progress, and so whether to skip the selected row.
        /// </summary>
        private bool newGVStuff = true;

        /// <summary>
        /// Marks the operation as an add so the duplicate check covers every row, then appends the
        /// new variable at the end.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            newGVStuff = true;
            GlobalVariableNameAndValue gv = ModifyGV();
            if (gv != null)
                this.globalVariablesObserver.Add(gv);
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            
            // Relies on the selection handler, which disables the button when SelectedIndex is -1.
            this.globalVariablesObserver.RemoveAt(this.GlobalVariableDataGrid.SelectedIndex);
            
        }

        /// <summary>
        /// Marks the operation as a modify so the selected row is left out of the duplicate check.
        /// The edited variable replaces the selected row by index, and replacing an
        /// ObservableCollection item makes the grid update.
        /// </summary>
        private void btnModify_Click(object sender, RoutedEventArgs e)
        {
            newGVStuff = false;
            GlobalVariableNameAndValue gv = ModifyGV(globalVariablesObserver[this.GlobalVariableDataGrid.SelectedIndex]);
            if (gv != null)
                this.globalVariablesObserver[this.GlobalVariableDataGrid.SelectedIndex] = gv;
        }
    }
}
