/*
 * Edits the ordered list of NV definition files held in the configuration. NVDefinitionSettingsVM
 * works on a copy of that list, and each command changes the copy and then calls Initialize.
 * Initialize rebuilds the bound collection so that every NVDefinitionFileVM carries its current
 * position. Each item shares that same list and writes a new path straight into its own slot.
 * WindowClose stores the list on save, or reloads it from the configuration on cancel.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.UI.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace RALNOZA.QRCT.UI.Windows
{
    public class NVDefinitionFileVM : ViewModelBase
    {
        /// <summary>
        /// This is the settings view model's own list rather than a copy, so path edits made here
        /// change the list that gets saved.
        /// </summary>
        private readonly List<string> m_secondaryNVDefinitionFiles;
        int index;
        string nvDefinitionFilePath;

        public NVDefinitionFileVM(int index, string filePath, List<string> secondaryNVDefinitionFiles)
        {
            this.index = index;
            this.nvDefinitionFilePath = filePath;
            this.m_secondaryNVDefinitionFiles = secondaryNVDefinitionFiles;
        }

        public int Index
        {
            get { return index; }
        }

        public string NvDefinitionFilePath
        {
            get { return nvDefinitionFilePath; }
            set 
            {
                if (m_secondaryNVDefinitionFiles.Any(_file => _file == value))
                {
                    System.Windows.MessageBox.Show("This NV Definition files is already added.");
                }
                else
                {
                    // Inserting and then removing the next element replaces the entry in place.
                    // With [a, b, c], index 1 and value x, the insert gives [a, x, b, c] and
                    // RemoveAt(2) leaves [a, x, c]. A value already anywhere in the list,
                    // including this row's own path, is rejected with a message.
                    m_secondaryNVDefinitionFiles.Insert(index, value);
                    m_secondaryNVDefinitionFiles.RemoveAt(index + 1);

                    nvDefinitionFilePath = value;
                    this.OnPropertyChanged("NvDefinitionFilePath");
                }
            }
        }

        public Visibility EditControlsVisibility
        {
            get
            {
                // The first entry shows no edit controls. OnMoveUp likewise refuses indexes 0 and
                // 1, so no entry moves up into position 0.
                if (Index == 0)
                    return Visibility.Hidden;
                else
                    return Visibility.Visible;
            }
        }

    }

    public class NVDefinitionSettingsVM : ViewModelBase
    {
        private List<string> m_secondaryNVDefinitionFiles;

        private ObservableCollection<NVDefinitionFileVM> secondaryNvDefinitionFiles;
        
        RelayCommand browse;
        RelayCommand delete;
        RelayCommand moveUp;
        RelayCommand moveDown;
        RelayCommand add;

        public NVDefinitionSettingsVM() 
        {
            this.secondaryNvDefinitionFiles = new ObservableCollection<NVDefinitionFileVM>();

            // This copy of the configured list keeps edits away from the configuration until
            // WindowClose saves them.
            this.m_secondaryNVDefinitionFiles = new List<string>(ConfigFactory.ConfigManager.Config.AppSettings.NvDefinitionFiles);
            this.Initialize();
        }

        public ObservableCollection<NVDefinitionFileVM> SecondaryNvDefinitionFiles 
        {
            get { return secondaryNvDefinitionFiles; }
            set
            {
                secondaryNvDefinitionFiles = value;
                OnPropertyChanged("SecondaryNvDefinitionFiles");
            }
        }

        public System.Windows.Input.ICommand Browse
        {
            // Convert.ToInt32 turns the command parameter into a list index, and a null parameter
            // gives 0.
            get { return browse ?? (browse = new RelayCommand(parameter => OnBrowse(Convert.ToInt32(parameter)))); }
        }

        public System.Windows.Input.ICommand Delete
        {
            get { return delete ?? (delete = new RelayCommand(parameter => OnDelete(Convert.ToInt32(parameter)))); }
        }

        public System.Windows.Input.ICommand MoveUp
        {
            get { return moveUp ?? (moveUp = new RelayCommand(parameter => OnMoveUp(Convert.ToInt32(parameter)))); }
        }

        public System.Windows.Input.ICommand MoveDown
        {
            get { return moveDown ?? (moveDown = new RelayCommand(parameter => OnMoveDown(Convert.ToInt32(parameter)))); }
        }

        public System.Windows.Input.ICommand Add
        {
            get { return add ?? (add = new RelayCommand(parameter => OnAdd())); }
        }

        public void OnBrowse(int index)
        {
            OpenFileDialog fileOpenDialog = new OpenFileDialog();
            fileOpenDialog.DefaultExt = ".xml";
            fileOpenDialog.Filter = "xml Files (*.xml)|*.xml";

            if (System.IO.Directory.Exists(@"C:\Program Files (x86)\Qualcomm\ELBERIA\Databases\NVFiles"))
                fileOpenDialog.InitialDirectory = @"C:\Program Files (x86)\Qualcomm\ELBERIA\Databases\NVFiles";

            if (fileOpenDialog.ShowDialog() == DialogResult.OK)
            {
                // Removing the old entry first stops it from counting as a duplicate of itself. If
                // the chosen file is already elsewhere in the list, the slot is not refilled, so
                // that row drops out of the list.
                m_secondaryNVDefinitionFiles.RemoveAt(index);
                if (m_secondaryNVDefinitionFiles.Any(_file => _file == fileOpenDialog.FileName))
                    System.Windows.Forms.MessageBox.Show("This NV Definition files is already added.");
                else
                    m_secondaryNVDefinitionFiles.Insert(index, fileOpenDialog.FileName);
                
                this.Initialize();
            }
        }

        public void OnDelete(int index)
        {
            m_secondaryNVDefinitionFiles.RemoveAt(index);
            this.Initialize();
        }

        public void OnMoveUp(int index)
        {
            // Index 1 is refused as well, so the entry at position 0 keeps its place.
            if (index == 0 || index == 1)
                return;
            
            // Swap Item List Items
            string tempItem = m_secondaryNVDefinitionFiles[index];
            m_secondaryNVDefinitionFiles.RemoveAt(index);
            m_secondaryNVDefinitionFiles.Insert(index - 1, tempItem);
            this.Initialize();
        }

        public void OnMoveDown(int index)
        {
            // The last entry cannot move further down; for a list of three, index 2 returns at
            // once.
            if (index == m_secondaryNVDefinitionFiles.Count - 1)
                return;
            
            // Swap Item List Items
            string tempItem = m_secondaryNVDefinitionFiles[index];
            m_secondaryNVDefinitionFiles.RemoveAt(index);
            m_secondaryNVDefinitionFiles.Insert(index + 1, tempItem);
            this.Initialize();
        }

        public void OnAdd()
        {
            // Only one blank entry may exist at a time, and the blank row is then filled through
            // Browse or by setting its path.
            if (m_secondaryNVDefinitionFiles.Any(_file => _file == string.Empty))
                return;
            m_secondaryNVDefinitionFiles.Add(string.Empty);
            this.Initialize();
        }

        /// <summary>
        /// Every item is rebuilt because each NVDefinitionFileVM caches its index, which goes stale
        /// after an insert, delete or move. The new indexes run from 0 to Count - 1 in list order.
        /// </summary>
        private void Initialize()
        {
            this.SecondaryNvDefinitionFiles.Clear();
            int index = 0;
            foreach (string s in m_secondaryNVDefinitionFiles)
                this.SecondaryNvDefinitionFiles.Add(new NVDefinitionFileVM(index++, s, m_secondaryNVDefinitionFiles));
        }

        public void WindowClose(bool canSave)
        {
            if (canSave)
            {
                // The paths come from the items, which follow the working list as of the last
                // Initialize.
                ConfigFactory.ConfigManager.Config.AppSettings.NvDefinitionFiles = new List<string>
                    (this.SecondaryNvDefinitionFiles.Select(a => a.NvDefinitionFilePath));
            }
            else
            {
                // Cancel drops every change by reloading from the configuration, and the new list
                // also replaces the one the old items shared.
                this.m_secondaryNVDefinitionFiles = new List<string>(ConfigFactory.ConfigManager.Config.AppSettings.NvDefinitionFiles);
                this.Initialize();
            }
        }

    }
}
