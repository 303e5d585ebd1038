/*
 * Keeps one DataTransferUserControl per connection handler and decides which of them this panel
 * shows. Create, remove, select and clear calls may arrive from any thread, and each one re-runs
 * itself on the UI thread through Invoke before it touches the map or Controls. Packets that
 * arrive through NotifyObserver go to every stored control, whether it is shown or not. Writes to
 * the dictionary and the snapshot copy take a lock on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public class DataTransferUserControlSelector : UserControlBase, SELSATRO.Framework.IObserver<PacketBase>
    {
        /// <summary>
        /// Keyed by connection handler; an entry lives from CreateDataTransferControl until
        /// RemoveDataTransferControl.
        /// </summary>
        private Dictionary<int, DataTransferUserControl> linkAnDataTransferUserControls = new Dictionary<int, DataTransferUserControl>();
        private BTMainWorkerThread btMainWorkerThread;
        private Logger logger;

        System.ComponentModel.IContainer components;

        public DataTransferUserControlSelector(BTMainWorkerThread btMainWorkerThread, Logger logger): base("Data Transfer")
        {
            this.InitializeComponent();
            
            this.btMainWorkerThread = btMainWorkerThread;
            this.logger = logger;            
        }

        public bool IsConnectionAvailable(int connectionHandler)
        {
            return this.linkAnDataTransferUserControls.ContainsKey(connectionHandler);
        }

        public void CreateDataTransferControl(int connectionHandler, bool isBtConnection, string targetBdAddress)
        {
            if (this.InvokeRequired)
            {
                // Invoke blocks the caller until the UI thread has run this same call, which then
                // skips this branch.
                this.Invoke(new Action(() => this.CreateDataTransferControl(connectionHandler, isBtConnection, targetBdAddress)));
                return;
            }

            // A handler already present is left as it is, so a duplicate create keeps the first
            // control and its isBtConnection; targetBdAddress is not stored.
            if (!this.linkAnDataTransferUserControls.ContainsKey(connectionHandler))
            {
                lock (this.linkAnDataTransferUserControls)
                {
                    this.linkAnDataTransferUserControls[connectionHandler] = new DataTransferUserControl(this.btMainWorkerThread, this.logger);
                }
                this.linkAnDataTransferUserControls[connectionHandler].ConnectionHandler = connectionHandler;
                this.linkAnDataTransferUserControls[connectionHandler].IsBTConnection = isBtConnection;

                // The new control is added alongside whatever is already displayed;
                // SelectDataTransferControl is what narrows the panel to one control.
                this.Controls.Add(this.linkAnDataTransferUserControls[connectionHandler]);
            }
        }

        public void RemoveDataTransferControl(int connectionHandler)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => this.RemoveDataTransferControl(connectionHandler)));
                return;
            }

            if (this.linkAnDataTransferUserControls.ContainsKey(connectionHandler))
            {
                // Tx GUI updates are stopped before the control leaves both the panel and the map.
                this.linkAnDataTransferUserControls[connectionHandler].StopTxTransferGUIUpdates();
                this.Controls.Remove(this.linkAnDataTransferUserControls[connectionHandler]);
                lock (this.linkAnDataTransferUserControls)
                {
                    this.linkAnDataTransferUserControls.Remove(connectionHandler);
                }
            }
        }

        public void SelectDataTransferControl(int connectionHandler, bool isBtConnection)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => this.SelectDataTransferControl(connectionHandler, isBtConnection)));
                return;
            }

            // The panel is emptied first so that only the selected control is visible; the handler
            // must already exist, or the indexer throws KeyNotFoundException.
            this.Controls.Clear();
            this.linkAnDataTransferUserControls[connectionHandler].IsBTConnection = isBtConnection;
            this.Controls.Add(this.linkAnDataTransferUserControls[connectionHandler]);
        }

        public void ClearGui()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => this.ClearGui()));
                return;
            }

            // Controls are only detached from the panel; the map keeps them, so they still receive
            // packets and can be selected again.
            this.Controls.Clear();
        }

        public void NotifyObserver(PacketBase packetBase)
        {
            List<DataTransferUserControl> dataTransferUserControls;
            lock (this.linkAnDataTransferUserControls)
            {
                // The values are copied under the lock, so forwarding runs outside it and a create
                // or remove cannot change the collection during the loop.
                dataTransferUserControls = new List<DataTransferUserControl>(this.linkAnDataTransferUserControls.Values);
            }

            foreach (DataTransferUserControl dataTransferUserControl in dataTransferUserControls)
            {
                // Runs on the thread that delivered the packet; there is no Invoke here.
                dataTransferUserControl.NotifyObserver(packetBase);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
