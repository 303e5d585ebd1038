/*
 * Adds file-specific state and commands to a tree node that stands for a referenced file. It
 * exposes the file's broken-reference and modified flags for binding, and raises a change
 * notification for the modified flag when the file reports a status change. Re-referencing points
 * the node at a file the user picks and marks the platform configuration as modified.
 * Show-in-explorer opens the file's folder. The remove option is hidden for files that have no
 * parent node.
 */
using Microsoft.Win32;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes;
using RALNOZA.QRCT.PlatformConfigurationControl.Mvvm;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationServices.TreeNodeOperations;
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.BaseNode;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl.PlatformConfigurationTree.FileNode
{
    public class FileNodeVM : BaseNodeVM
    {
        #region Private Members

        private FileBase _fileBase;
        private RelayCommand reReference;
        private RelayCommand showInExporer;
        private Visibility removeVisibility;

        #endregion

        #region Constructor

        public FileNodeVM(FileBase fileBase, BaseNodeVM parent, TreeNodeOperationsService treeNodeOperationsService, NodeVMFactory nodeVMFactory)
            : base(fileBase, parent, treeNodeOperationsService, nodeVMFactory)
        {
            // The base constructor has already built the children and set Name and IsEnabled by
            // this point; the file-specific setup follows.
            _fileBase = fileBase;
            // Without this handler, the modified icon binding would never learn that the file's
            // status changed, because IsFileModifiedIconVisible is computed and has no setter.
            _fileBase.FileStatusModified += new EventHandler(fileBase_FileStatusModified);
            Initialize();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the visibility of the remove option. 
        /// </summary>
        public Visibility RemoveVisibility
        {
            get
            {
                return removeVisibility;
            }
            set
            {
                removeVisibility = value;
                OnPropertyChanged("RemoveVisibility");
            }
        }

        /// <summary>
        /// Gets the boolean value indicating whether the file reference is broken or not.
        /// </summary>
        public bool IsFileReferenceBroken
        {
            get
            {
                return _fileBase.IsFileReferenceBroken;
            }
        }

        /// <summary>
        /// Computed from IsFileReferenceBroken, so it needs its own notification whenever the
        /// reference changes, as OnReReference raises.
        /// </summary>
        public bool IsFileReferenced
        {
            get
            {
                return !IsFileReferenceBroken;
            }
        }

        public bool IsFileModifiedIconVisible
        {
            get
            {
                return _fileBase.IsFileModified;
            }
        }

        public override string ToolTip
        {
            get
            {
                return _fileBase.FilePath;
            }
        }

        /// <summary>
        /// Gets the command to re-reference the opened file.
        /// </summary>
        public ICommand ReReference
        {
            get
            {
                if (reReference == null)
                    reReference = new RelayCommand((object parameter) => OnReReference());
                return reReference;
            }
        }

        /// <summary>
        /// Gets the command to show in explorer location.
        /// </summary>
        public ICommand ShowInExplorer
        {
            get
            {
                if (showInExporer == null)
                    showInExporer = new RelayCommand((object parameter) => OnShowInExplorer());
                return showInExporer;
            }
        }

        #endregion

        #region Protected Methods

        protected virtual void OnReReference()
        {
            var _filePicker = new OpenFileDialog();
            _filePicker.Title = "Re-Reference existing file Node";
            _filePicker.DefaultExt = ".xml";
            // ShowDialog returns a nullable bool, and only an explicit true from confirming the
            // dialog applies the new file.
            if (_filePicker.ShowDialog() == true)
            {
                _fileBase.FilePath = _filePicker.FileName;
                // Keeps only the file-name part of the picked path; for example, "cfg\board.xml"
                // gives the node the name "board.xml". Name is set directly and not through the
                // rename service.
                _fileBase.Name = Path.GetFileName(_filePicker.FileName);
                Name = _fileBase.Name;
                // The two reference flags are computed from the file, so both are announced by
                // hand for the view to re-read them.
                OnPropertyChanged("IsFileReferenceBroken");
                OnPropertyChanged("IsFileReferenced");
                _treeNodeOperationsService.MarkPlatformConfigurationModified();
            }
        }

        protected virtual void OnShowInExplorer()
        {
            // Explorer's /select switch opens the containing folder with the file highlighted.
            Process.Start("explorer.exe", "/select, " + _fileBase.FilePath);
        }

        #endregion

        #region Private Methods

        private void fileBase_FileStatusModified(object sender, EventArgs e)
        {
            OnPropertyChanged("IsFileModifiedIconVisible");
        }

        private void Initialize()
        {
            // A file with no parent node gets its remove option collapsed; otherwise the field
            // keeps its default, Visibility.Visible.
            if (_fileBase?.Parent == null)
            {
                RemoveVisibility = Visibility.Collapsed;
            }
        }

        #endregion
    }
}
