/*
 * Hosts a TestResultsLite element inside an ElementHost and forwards the plugin host's calls to
 * it. Message batches from OnMsg are queued under the queue's SyncRoot lock, then drained by
 * Dequeue. Dequeue takes a mutex, feeds one batch to the element message by message, releases the
 * mutex and repeats while batches remain. Settings changes raised by the hosted element are
 * relayed to the host as a special message. Configuration, menu and generic messages pass straight
 * through to the element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using RALNOZA.TestResultsLite;
using RALNOZA.QTMInterface;

namespace QSPRTestResultsPlugin
{
    public class QsprTestResultsWinFormUserControl: TestResultPlugin
    {
        #region Declarations

        /// <summary>
        /// Holds ArrayList batches of MsgData between OnMsg and Dequeue. OnMsg reaches it only
        /// through its SyncRoot lock.
        /// </summary>
        Queue messageQueue = new Queue();
        /// <summary>
        /// Wraps the processing step in Dequeue so that one batch is handed to testResultsLite1 at
        /// a time.
        /// </summary>
        private System.Threading.Mutex mutMessageQueue = new System.Threading.Mutex();

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private RALNOZA.TestResultsLite.TestResultsLite testResultsLite1;
        #endregion

        #region ConstructorsDestructors
        public QsprTestResultsWinFormUserControl()
        {
            InitializeComponent();
            // Subscribing after InitializeComponent matters because testResultsLite1 is only
            // created there; each settings change then reaches SettingsChanged.
            testResultsLite1.settingChanged += new EventHandler(this.SettingsChanged);
        }
        #endregion

        public void SettingsChanged(object sender, EventArgs e)
        {
            // Notifies the host through a SPECIAL_MESSAGE callback carrying the text "Tree
            // Changed".
            this.OnTestResultsPlugin(new TestResultsPluginEventArgs(CallbackCategory.SPECIAL_MESSAGE,
                                                             "Tree Changed"));
        }

        #region Properties
        public bool IsSafeToExit
        {
            get
            {
                return testResultsLite1.IsSafeToExit;
            }
            set
            {
                testResultsLite1.IsSafeToExit = value;
            }
        }
        public override string Caption
        {
            get
            {
                // Reading the caption also copies this control's Name onto the hosted element.
                testResultsLite1.Name = this.Name;
                return "QSPRTestResults";
            }
        }
        public override void OnMsg(ArrayList mList)
        {
            try
            {
                // Holding SyncRoot covers both the enqueue and the drain it starts, so each
                // caller's batch is added and processed as one step.
                lock (messageQueue.SyncRoot)
                {
                    Enqueue(mList);
                }
            }
            catch
            {
            }
        }
        void Enqueue(ArrayList mList)
        {
            messageQueue.Enqueue(mList);
            Dequeue();
        }

        /// <summary>
        /// Processes at most one batch per call, then calls itself again while batches remain. For
        /// example, three queued batches lead to three nested calls. An exception stops the rest of
        /// that batch, but the next batch still runs.
        /// </summary>
        void Dequeue()
        {
            mutMessageQueue.WaitOne();
            if (messageQueue.Count > 0)
            {
                try
                {
                    ArrayList mList = (ArrayList)messageQueue.Dequeue();
                    foreach (MsgData md in mList)
                    {
                        this.testResultsLite1.ProcessMessage(md);
                    }
                }
                catch
                {
                }
            }
            mutMessageQueue.ReleaseMutex();
            // The queue is checked after the mutex is released, and the recursive call then takes
            // the mutex again.
            if (messageQueue.Count > 0)
            {
                Dequeue();
            } 
        }

        public override bool MenuMessages(String MenuMessage)
        {
            testResultsLite1.MenuMessages(MenuMessage);
            // Always reports the menu message as handled, whatever testResultsLite1 does with it.
            return true;
        }

        public override void OnConfigInfo(WSpaceConfig wsc)
        {
            try
            {
                // Any exception from the base handling of the workspace config is discarded.
                base.OnConfigInfo(wsc);
            }
            catch
            {
            }

        }

        public override ConfigInfo PlugInConfigInfo
        {
            get
            {
                return testResultsLite1.PlugInConfigInfo;
            }
            set
            {
                testResultsLite1.PlugInConfigInfo = value;
            }
        }

        public override void OnGenericMessage(string messageType, GenericTestData data)
        {
            testResultsLite1.OnGenericMessage(messageType, data);
        }

        public override void OnGenericParamMessage(string messageType, string id, string name, string value, string units, string lowerLimit, string upperLimit)
        {
            testResultsLite1.OnGenericParamMessage(messageType, id, name, value, units, lowerLimit, upperLimit);
        }

        #endregion

        #region Finalizer
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's components only when called from Dispose, not from a
            // finalizer, then lets the base class clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.testResultsLite1 = new RALNOZA.TestResultsLite.TestResultsLite();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(150, 150);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = testResultsLite1;
            // 
            // QsprTestResultsWinFormUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHost1);
            this.Name = "QSPRTestResults";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
