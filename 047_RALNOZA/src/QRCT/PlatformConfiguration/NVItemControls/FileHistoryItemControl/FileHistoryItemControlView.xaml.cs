/*
 * WPF view that lists an NV file's version history in a data grid and marks the file modified when
 * a committed cell edit changes a value. The constructor stores the FileHistoryItem and makes it
 * the DataContext before InitializeComponent, so bindings resolve against it as the view loads.
 * New entries go to the head of the history's VersionEntries, which matches a new-item placeholder
 * moved to the top of the grid. The other members meet the host's control and communication
 * interfaces with fixed or item-derived values, and incoming messages are never handled.
 */
using RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationDomain.Nodes.NV.FileHistory;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig;
using System.Windows.Controls;
using System.Windows;
using static RALNOZA.QRCT.ModuleLib.Interfaces.NVFileVersionHistory;
using RALNOZA.WPF.Controls.CustomControls;

namespace RALNOZA.QRCT.PlatformConfiguration.NVItemControls.FileHistoryItemControl
{
    public partial class FileHistoryItemControlView : QUserControl, IRFConfigControl, ICommunication
    {
        private FileHistoryItem _fileHistoryItem;

        public FileHistoryItemControlView(FileHistoryItem fileHistoryItem)
        {
            _fileHistoryItem = fileHistoryItem;
            DataContext = _fileHistoryItem;
            InitializeComponent();
        }

        private void SetDataGridNewItemTop()
        {
            // The placeholder is moved only when the grid's items view supports editing; otherwise
            // the grid is left as it is.
            if (dataGridFileVersionHistory.Items is System.ComponentModel.IEditableCollectionView items)
            {
                items.NewItemPlaceholderPosition = System.ComponentModel.NewItemPlaceholderPosition.AtBeginning;
            }
        }

        private void DataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Commit)
            {
                // Assumes every editable column uses a TextBox editor, because the cast throws for
                // any other editing element.
                string contentString = ((TextBox)e.EditingElement).Text;
                string headerString = e.Column.Header.ToString();
                NVFileHistoryItem nvFileHistoryItem = (NVFileHistoryItem)e.Row.Item;
                // The column header text must match a property name on NVFileHistoryItem, because
                // the current value is read by reflection and compared as text.
                string value = nvFileHistoryItem.GetType().GetProperty(headerString).GetValue(nvFileHistoryItem).ToString();

                // The handler runs before the edit is committed, so value still holds the old
                // text; retyping the same text leaves the file unmarked.
                if (contentString != value)
                {
                    _fileHistoryItem.NVFile.MarkFileModified();
                }
            }
        }

        private void ButtonAdd_Click(object sender, RoutedEventArgs e)
        {
            NVFileHistoryItem nvFileHistoryItem = new NVFileHistoryItem();
            // Index 0 puts the new entry first, next to the top placeholder row.
            _fileHistoryItem.NvFileVersionHistory.VersionEntries.Insert(0, nvFileHistoryItem);
        }

        public string DisplayName
        {
            get
            {
                return _fileHistoryItem.ItemType;
            }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get
            {
                return ApplicationConstants.ControlType.NVItem;
            }
        }

        public InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        public object Identifier
        {
            get
            {
                return _fileHistoryItem;
            }
        }

        /// <summary>
        /// Returning false reports that no message type is handled by this control.
        /// </summary>
        public bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        public UserControl TabIcon
        {
            get
            {
                // Each read creates a new icon instance.
                return new ImageLibrary.Icons.FileText();
            }
        }

        public string ControlToolTip
        {
            get
            {
                return _fileHistoryItem.ItemType;
            }
        }

        public bool DoNotCloseByDefault
        {
            get
            {
                return false;
            }
        }
    }
}
