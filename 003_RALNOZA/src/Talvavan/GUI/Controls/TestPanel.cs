/*
 * Shows one test station: a top strip with the panel number and a serial-number or info entry box,
 * a status button with a stop button and stats box, a log box, and a bottom progress and status
 * bar. Host code drives it through UpdateStatus, WriteLine, UpdateStats and the banner calls. User
 * input comes back through events that carry PanelNumber so the host can tell panels apart.
 * WriteLine and ResumeOutput share a lock and a queue, so lines written while output is paused are
 * held and replayed in order. UpdateAnimations is meant to be called repeatedly with a rising
 * counter; it flashes the number label and grows or shrinks the top strip while an entry box has
 * focus.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RALNOZA.QMSCT;
using RALNOZA.QUATETRA;
using System.Drawing;
using MultiLanguageManger;

namespace Talvavan.GUI.Controls
{
    public partial class TestPanel : UserControl
    {
        #region events

        /// <summary>
        /// Raised when Enter is pressed in the serial number box, with the box's current text.
        /// </summary>
        public event SerialNumberEntered OnSerialNumberEntered;
        /// <summary>
        /// Raised by btnStop_Click; the stop button is enabled only in the Running status.
        /// </summary>
        public event StopButtonPressed OnStopButtonPressed;
        /// <summary>
        /// Raised when Enter is pressed in the info box, passing back the tag stored by
        /// StartGetInfo.
        /// </summary>
        public event InfoEntered OnInfoEntered;
        /// <summary>
        /// Raised by SetSerialNumberAndInfoSize only when the top strip changes size, not on every
        /// call.
        /// </summary>
        public event ZoomSelect OnZoomSelect;
        /// <summary>
        /// Raised by btnPrompt3_Click, and only for the AbortRetryIgnore and YesNoCancel button
        /// configurations.
        /// </summary>
        public event UserResponse OnUserResponse; 

        #endregion

        #region private data

        /// <summary>
        /// When true and a banner has been started, each new output line stops the banner through
        /// AutoStopBanner.
        /// </summary>
        private bool _AutoClearBanner = true;
        /// <summary>
        /// Set by StartBanner and cleared only by StopBanner; AutoStopBanner leaves it set.
        /// </summary>
        private bool _BannerRunning;
        private bool _ZoomSelect = true;
        private bool _FlashingSelect = true;
        /// <summary>
        /// These two cached flags let each Enable setter keep the bottom panel visible while the
        /// other bar is still enabled.
        /// </summary>
        private bool _ProgressBarEnabled;
        private bool _StatusBarEnabled;

 
        /// <summary>
        /// Holds lines written while output is paused; ResumeOutput drains it in first-in,
        /// first-out order.
        /// </summary>
        Queue<string> textOutputQueue = new Queue<string>();
        /// <summary>
        /// Guards textOutputPaused and textOutputQueue, and is held while txtOutput is appended to.
        /// </summary>
        object textOutputLock = new object();
       
        #endregion

        /// <summary>
        /// InitializeComponent must run first because the cached flags read the designer's
        /// visibility. UpdateStatus runs before progressBarManager is created, so its null checks
        /// skip the progress bar on this first call.
        /// </summary>
        public TestPanel()
        {
            InitializeComponent();
            _ProgressBarEnabled = progressBar.Visible;
            _StatusBarEnabled = lblStatus.Visible;
            this.UpdateLanguage();
            UpdateStatus(PanelStatus.ConnectAUnit);
            progressBarManager = new ProgressBarManager(progressBar, 25);
        }

        #region Message dialog shim

        /// <summary>
        /// Empties the log and the status label text; UpdateStatus calls this for ConnectAUnit and
        /// EnterSerialNumber.
        /// </summary>
        public void ClearPanel()
        {
            txtOutput.Clear();
            TextStatus = "";
        }

        /// <summary>
        /// The null checks here and below guard calls made before the constructor has created the
        /// manager.
        /// </summary>
        public void TestCompleted()
        {
            if (progressBarManager != null)
            {
                progressBarManager.TestCompleted();
            }
        }

        public void SetEstimatedNumberOfTests(int estimated)
        {
            if (progressBarManager != null)
            {
                progressBarManager.SetApproximateNumberOfTests(estimated);
            }
        }

        /// <summary>
        /// The setter forwards the value to the log box's own SetScrollBar property.
        /// </summary>
        public bool SetScrollBar
        {
            get
            {
                return setScrollbar;
            }
            set
            {
                txtOutput.SetScrollBar = value;
            }
        }
        bool setScrollbar;
        #endregion

        /// <summary>
        /// Makes both entry boxes read-only together. Setting true also detaches the click handler
        /// that forces editing; setting false does not re-attach it. Unlike ReadOnly, this property
        /// does not resize the top strip.
        /// </summary>
        public bool ReadOnly_TextSerialNumber
        {
            get { return this.txtSerialNumber.ReadOnly; }
            set
            {
                this.txtSerialNumber.ReadOnly = value;
                this.txtInfo.ReadOnly = value;
                if (value)
                {
                    this.txtSerialNumber.Click -= new System.EventHandler(this.txtSerialNumber_Click);
                }
            }
        }

        /// <summary>
        /// Prepends "\r\n" to the format, and the text overload adds another, so WriteLine("x={0}",
        /// 5) appends "\r\n\r\nx=5".
        /// </summary>
        public void WriteLine(string format, params object[] args)
        {
            WriteLine(string.Format("\r\n" + format, args));
        }

        /// <summary>
        /// While paused the line is only queued. Otherwise the banner may be stopped, the line is
        /// appended, and the view scrolls to the end.
        /// </summary>
        public void WriteLine(string text)
        {
            lock (textOutputLock)
            {
                if (textOutputPaused)
                    textOutputQueue.Enqueue(text);
                else
                {
                    AutoStopBanner();
                    txtOutput.Text += "\r\n" + text;
                    // TextBox clamps SelectionStart to the text length, so int.MaxValue puts the
                    // caret at the end and ScrollToCaret brings the newest line into view.
                    this.txtOutput.SelectionStart = int.MaxValue;
                    this.txtOutput.ScrollToCaret();
                }
            }
        }
        #region UpdateStatus
        ProgressBarManager progressBarManager;

        public enum PanelStatus
        {
            Passed,
            Failed,
            Running,
            Aborted,
            ConnectAUnit,
            EnterSerialNumber,
            Queued
        }

        /// <summary>
        /// Each case sets the progress bar mode, the status button text and color, and whether Stop
        /// is enabled; only Running enables Stop. ConnectAUnit and EnterSerialNumber also clear the
        /// log and status label.
        /// </summary>
        public void UpdateStatus(PanelStatus status, string text = null)
        {
            switch (status)
            {
                case PanelStatus.Queued:
                    if (progressBarManager != null) progressBarManager.Wait();
                    // A non-null text overrides the localized default caption; the same rule
                    // applies in every case.
                    btnStatus.Text = text == null ? CommonResource.BtnStatusQueued : text;
                    btnStatus.BackColor = Color.LightSeaGreen;
                    btnStop.Enabled = false;
                    break;

                case PanelStatus.Passed:
                    if (progressBarManager != null) progressBarManager.Success();
                    btnStatus.Text = text == null ? CommonResource.BtnStatusPass : text;
                    btnStatus.BackColor = Color.YellowGreen;
                    btnStop.Enabled = false;
                    break;

                case PanelStatus.Failed:
                    if (progressBarManager != null) progressBarManager.Fail();
                    btnStatus.Text = text == null ? CommonResource.BtnStatusFail : text;
                    btnStatus.BackColor = Color.Red;
                    btnStop.Enabled = false;
                    break;

                case PanelStatus.Running:
                    if (progressBarManager != null) progressBarManager.StartRunning();
                    btnStatus.Text = text == null ? CommonResource.BtnStatusRunning : text;
                    btnStatus.BackColor = Color.Lavender;
                    btnStop.Enabled = true;
                    break;

                case PanelStatus.Aborted:
                    if (progressBarManager != null) progressBarManager.Fail();
                    btnStatus.Text = text == null ? CommonResource.BtnStatusAborted : text;
                    btnStatus.BackColor = Color.Red;
                    btnStop.Enabled = false;
                    break;

                case PanelStatus.ConnectAUnit:
                    if (progressBarManager != null) progressBarManager.Wait();
                    btnStatus.Text = text == null ? CommonResource.BtnStatusConnectAUnit : text;
                    btnStatus.BackColor = Color.LightYellow;
                    btnStop.Enabled = false;
                    ClearPanel();
                    break;

                case PanelStatus.EnterSerialNumber:
                    if (progressBarManager != null) progressBarManager.Wait();
                    btnStatus.Text = text == null ? CommonResource.BtnStatusEnterSn : text;
                    btnStatus.BackColor = Color.LightYellow;
                    btnStop.Enabled = false;
                    ClearPanel();
                    break;
            }
        } 
        #endregion

        /// <summary>
        /// Read and written only under textOutputLock.
        /// </summary>
        private bool textOutputPaused;

        
        public void PauseOutput()
        {
            lock (textOutputLock)
            {
                textOutputPaused = true;
            }
        }

        /// <summary>
        /// Clears the flag and drains the queue under the same lock, so a WriteLine from another
        /// thread waits until the backlog is written and line order is kept.
        /// </summary>
        public void ResumeOutput()
        {
            lock (textOutputLock)
            {
                textOutputPaused = false;
                while (textOutputQueue.Count > 0)
                {
                    // Runs for each queued line, as WriteLine does for a live one.
                    AutoStopBanner();
                    txtOutput.Text += "\r\n" + textOutputQueue.Dequeue();
                    this.txtOutput.SelectionStart = int.MaxValue;
                    this.txtOutput.ScrollToCaret();
                }
            }

        }



        #region Unused old code

        /// <summary>
        /// The value that btnPrompt3_Click switches on.
        /// </summary>
        MessageBoxButtons userButtonConfiguration;

        public void PromptUser(string prompt, MessageBoxButtons buttons)
        {
        }
        #endregion

        #region overridden properties

        /// <summary>
        /// BackColor of the control
        /// </summary>
        public override Color BackColor
        {
            // The getter reads the serial box's color. The setter colors only lblID and the serial
            // box, not the control's own background. The designer's DarkGray assignment at the end
            // of InitializeComponent goes through this override, replacing lblID's designer color.
            get
            {
                return this.txtSerialNumber.BackColor;
            }
            set
            {
                this.lblID.BackColor = value;
                this.txtSerialNumber.BackColor = value;
            }
        }

        /// <summary>
        /// The getter reads the log box's color; the setter applies to the log and both entry
        /// boxes. UpdateAnimations uses these two properties for the label's normal and swapped
        /// colors.
        /// </summary>
        public override Color ForeColor
        {
            get
            {
                return this.txtOutput.ForeColor;
            }
            set
            {
                this.txtOutput.ForeColor = value;
                this.txtSerialNumber.ForeColor = value;
                this.txtInfo.ForeColor = value;
            }
        }
        #endregion

        //triggers highlight code
        public void UpdateAnimations()
        {
            // Advances the banner only, with no flashing or zoom.
            txtOutput.UpdateBanner();
        }

        //triggers highlight code
        public void UpdateAnimations(uint Counter)
        {
            // Advances the banner by the caller's counter. The same counter drives the label
            // flash: one cycle is 50 counts, half normal and half swapped.
            txtOutput.UpdateBanner(Counter);

            // The flash runs only while an entry box has focus; the Leave handlers restore normal
            // colors.
            if (txtSerialNumber.Focused || txtInfo.Focused)
            {
                if (_FlashingSelect)
                {
                    // For example, counter 30 gives 30 % 50 = 30, which is not below 25, so colors
                    // are swapped; counter 60 gives 10, so colors are normal.
                    if ((Counter % 50) < 25)
                    {
                        lblID.BackColor = this.BackColor;
                        lblID.ForeColor = this.ForeColor;
                    }
                    else
                    {
                        lblID.BackColor = this.ForeColor;
                        lblID.ForeColor = this.BackColor;
                    }
                }
            }

            // Grows the strip only if zoom is on, an entry box has focus and the serial box is
            // editable. Every other case shrinks it, so each tick keeps the size in step with
            // focus. The info box is gated by the serial box's ReadOnly; both ReadOnly properties
            // set the two boxes together.
            if (_ZoomSelect)
            {
                if (txtSerialNumber.Focused == true || txtInfo.Focused == true)
                {
                    if (!txtSerialNumber.ReadOnly)
                    {
                        SetSerialNumberAndInfoSize(true);
                        return;
                    }
                }
            }
            SetSerialNumberAndInfoSize(false);

        }

        /// <summary>
        /// The textbox for the serial number
        /// </summary>
        public string TextSerialNumber
        {
            get
            {
                return txtSerialNumber.Text;
            }
            set
            {
                txtSerialNumber.Text = value;

            }
        }

        /// <summary>
        /// Prefers the info box when an info prompt is showing. EnterSerialNumber then clears the
        /// log and status label.
        /// </summary>
        public void FocusSerialNumber()
        {
            if (txtInfo.Visible)
            {
                txtInfo.Focus();
            }
            else
            {
                txtSerialNumber.Focus();
            }
            UpdateStatus(PanelStatus.EnterSerialNumber);
        }

        /// <summary>
        /// Both boxes dock Fill in the top strip and txtInfo is first in the Controls collection,
        /// so showing it covers the serial box. SelectAll makes the first keystroke replace the
        /// prompt message.
        /// </summary>
        public void StartGetInfo(string tag, string message)
        {
            additionalInfoTag = tag;
            txtInfo.Visible = true;
            txtInfo.Text = message;
            txtInfo.Focus();
            txtInfo.SelectAll();
        }

        /// <summary>
        /// Hides the info box so the serial box shows again; the stored tag is kept.
        /// </summary>
        public void EndGetInfo()
        {
            txtInfo.Visible = false;
        }

        /// <summary>
        /// The textbox for the ouput text
        /// </summary>
        public string TextOutput
        {
            get { return txtOutput.Text; }
            set { txtOutput.Text = value; }
        }

        /// <summary>
        /// Text in the status bar
        /// </summary>
        public string TextStatus
        {
            get { return lblStatus.Text; }
            set { lblStatus.Text = value; }
        }

        /// <summary>
        /// enable or disable clicking on serial number and info textboxes
        /// </summary>
        public bool ReadOnly
        {
            // Unlike ReadOnly_TextSerialNumber, this also resizes. Read-only shrinks the strip;
            // editable grows it only if zoom is on and the control itself reports focus. The click
            // handler is left as it is.
            get { return this.txtSerialNumber.ReadOnly; }
            set
            {
                this.txtSerialNumber.ReadOnly = value;
                this.txtInfo.ReadOnly = value;
                if (txtSerialNumber.ReadOnly)
                    SetSerialNumberAndInfoSize(false);
                else
                    if (_ZoomSelect && (this.Focused == true))
                        SetSerialNumberAndInfoSize(true);


            }
        }

        /// <summary>
        /// Determines number to be displayed int the top left coner
        /// </summary>
        public int PanelNumber
        {
            // Every outgoing event uses this as the panel's identifier. Convert.ToInt32 throws
            // FormatException on non-numeric label text; the setter only writes integers.
            get
            {
                return Convert.ToInt32(this.lblID.Text);
            }
            set
            {
                this.lblID.Text = value.ToString();
            }
        }

        /// <summary>
        /// Enables or disables the display of the panel number/index
        /// </summary>
        public bool EnablePanelNumber
        {
            get
            {
                return lblID.Visible;
            }
            // The label and its splitter are hidden and shown together, so no gap is left beside
            // the entry box.
            set
            {
                lblID.Visible = value;
                splitterTopH.Visible = value;
            }
        }

        /// <summary>
        /// Enables or disables the zoom select function.
        /// </summary>
        public bool EnableZoomSelect
        {
            get
            {
                return _ZoomSelect;
            }
            set
            {
                _ZoomSelect = value;
            }
        }

        /// <summary>
        /// Enables or disables the flashing select function.
        /// </summary>
        public bool EnableFlashingSelect
        {
            get
            {
                return _FlashingSelect;
            }
            // Disabling resets the label to normal colors so it is not left in the swapped state.
            set
            {
                _FlashingSelect = value;
                if (value == false)
                {
                    lblID.BackColor = this.BackColor;
                    lblID.ForeColor = this.ForeColor;
                }
            }
        }

        /// <summary>
        /// Enables or disables the display of the progress bar.
        /// </summary>
        public bool EnableProgressBar
        {
            get
            {
                return progressBar.Visible;
            }
            // The bottom panel stays visible while either bar is enabled. For example, with the
            // status bar off, setting this false hides the panel, and the splitter above it
            // follows.
            set
            {
                progressBar.Visible = value;
                _ProgressBarEnabled = value;
                this.panelBottom.Visible = (_StatusBarEnabled || value);
                this.splitterBottomV.Visible = panelBottom.Visible;
            }
        }

        /// <summary>
        /// Resets the range to 0–100 on every call. ProgressBar.Value throws
        /// ArgumentOutOfRangeException for values outside that range.
        /// </summary>
        public void SetProgress(int PercentDone)
        {
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = PercentDone;
        }


        /// <summary>
        /// Enables or disables the status bar.
        /// </summary>
        public bool EnableStatusBar
        {
            get
            {
                return lblStatus.Visible;
            }
            // Mirrors EnableProgressBar with the roles of the two flags swapped.
            set
            {
                lblStatus.Visible = value;
                _StatusBarEnabled = value;
                this.panelBottom.Visible = (_ProgressBarEnabled || value);
                this.splitterBottomV.Visible = panelBottom.Visible;
            }
        }

        /// <summary>
        /// Determines the width of the status bar.
        /// </summary>
        public int StatusBarWidth
        {
            get
            {
                return lblStatus.Width;
            }
            set
            {
                lblStatus.Width = value;
            }
        }

        /// <summary>
        /// turns software auto clearing of scrolling banner on or off.
        /// </summary>
        public bool AutoClearBanner
        {
            get
            {
                return _AutoClearBanner;
            }
            set
            {
                _AutoClearBanner = value;
            }
        }

        /// <summary>
        /// Records that a banner is running so AutoStopBanner can stop it on the next output line.
        /// </summary>
        public void StartBanner(string BannerText, Color BannerColor)
        {
            txtOutput.StartBanner(BannerText, BannerColor);
            _BannerRunning = true;
        }

        public void StopBanner()
        {
            txtOutput.StopBanner();
            _BannerRunning = false;
        }


        #region private GUI event functions


        /// <summary>
        /// Grows the strip on focus only if zoom is on and the box is editable.
        /// </summary>
        private void txtSerialNumber_Enter(object sender, EventArgs e)
        {
            if (this._ZoomSelect)
            {
                if (!txtSerialNumber.ReadOnly)
                {
                    SetSerialNumberAndInfoSize(true);
                }
            }
        }

        /// <summary>
        /// Shrinks the strip and restores normal label colors, undoing any flash state left by
        /// UpdateAnimations.
        /// </summary>
        private void txtSerialNumber_Leave(object sender, EventArgs e)
        {
            SetSerialNumberAndInfoSize(false);
            this.lblID.BackColor = this.BackColor;
            this.lblID.ForeColor = this.ForeColor;
        }

        /// <summary>
        /// Forces the box editable even after ReadOnly was set. FocusSerialNumber then sets the
        /// EnterSerialNumber status, which also clears the log.
        /// </summary>
        private void txtSerialNumber_Click(object sender, EventArgs e)
        {

            //force readonly off for manual data entry
            txtSerialNumber.ReadOnly = false;
            this.TextSerialNumber = this.txtSerialNumber.Text;
            FocusSerialNumber();
           
        }

        private void txtInfo_Enter(object sender, EventArgs e)
        {
            if (this._ZoomSelect)
            {
                if (!txtInfo.ReadOnly)
                {
                    SetSerialNumberAndInfoSize(true);
                }
            }
        }

        /// <summary>
        /// The designer also hooks this to the control's own Leave event, so leaving the whole
        /// panel shrinks the strip too.
        /// </summary>
        private void txtInfo_Leave(object sender, EventArgs e)
        {
            SetSerialNumberAndInfoSize(false);
            this.lblID.BackColor = this.BackColor;
            this.lblID.ForeColor = this.ForeColor;
        }
        #endregion

        /// <summary>
        /// A height of 42 marks the large state. Growing runs only when the height differs, so
        /// repeated ticks do not rebuild fonts or re-raise OnZoomSelect. Shrinking reassigns fonts
        /// on every call but raises the event only when the height was not 24. The designer's
        /// height is 27, so the first shrink raises OnZoomSelect(false). Exceptions, including a
        /// PanelNumber parse failure, are swallowed.
        /// </summary>
        private void SetSerialNumberAndInfoSize(bool SetLarge)
        {
            try
            {
                if (SetLarge)
                {
                    if (this.panelTop.Height != 42)
                    {
                        this.panelTop.Height = 42;
                        this.txtSerialNumber.Font = new Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold);
                        this.txtInfo.Font = new Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold);
                        this.lblID.Font = new Font("Comic Sans MS", 22F, System.Drawing.FontStyle.Bold);
                        this.lblID.Width = 60;
                        if (OnZoomSelect != null)
                            OnZoomSelect(true, this.PanelNumber);
                    }
                }
                else
                {
                    if (this.panelTop.Height != 24 && OnZoomSelect != null)
                        OnZoomSelect(false, this.PanelNumber);

                    this.panelTop.Height = 24;
                    this.txtSerialNumber.Font = new Font("Microsoft Sans Serif", 10F);
                    this.txtInfo.Font = new Font("Microsoft Sans Serif", 10F);
                    this.lblID.Font = new Font("Comic Sans MS", 14F, System.Drawing.FontStyle.Bold);
                    this.lblID.Width = 40;
                    // Clears any selection and puts the caret at the start, so the shrunk boxes
                    // show the beginning of their text.
                    this.txtSerialNumber.Select(0, 0);
                    this.txtInfo.Select(0, 0);
                }
            }
            catch { }
        }

        /// <summary>
        /// Leaves _BannerRunning set, so each later output line calls StopBanner on the log box
        /// again until StopBanner is called here.
        /// </summary>
        private void AutoStopBanner()
        {
            if ((_AutoClearBanner) && (_BannerRunning))
            {
                txtOutput.StopBanner();
            }
        }

        /// <summary>
        /// Stored by StartGetInfo and passed back unchanged in OnInfoEntered.
        /// </summary>
        private string additionalInfoTag = null;

        /// <summary>
        /// Enter arrives as '\r'; the box keeps its text after the event, and the host decides what
        /// to do next.
        /// </summary>
        private void txtSerialNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (OnSerialNumberEntered != null)
                { OnSerialNumberEntered(txtSerialNumber.Text, this.PanelNumber); }
            }
        }

        /// <summary>
        /// Reports whatever text is in the info box, including the prompt message if the user did
        /// not replace it.
        /// </summary>
        private void txtInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (OnInfoEntered != null)
                { OnInfoEntered(this.additionalInfoTag, txtInfo.Text, this.PanelNumber); }
            }
        }

        private void panelUserPrompt_Resize(object sender, EventArgs e)
        {
        }

        private void btnPrompt1_Click(object sender, EventArgs e)
        {

        }

        private void btnPrompt2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the log box, then maps the third button to Ignore for AbortRetryIgnore or Cancel
        /// for YesNoCancel; other configurations raise nothing.
        /// </summary>
        private void btnPrompt3_Click(object sender, EventArgs e)
        {
            txtOutput.Visible = true;

            switch (userButtonConfiguration)
            {
                case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                    if (this.OnUserResponse != null)
                        this.OnUserResponse(System.Windows.Forms.DialogResult.Ignore, this.PanelNumber);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    if (this.OnUserResponse != null)
                        this.OnUserResponse(System.Windows.Forms.DialogResult.Cancel, this.PanelNumber);
                    break;
            }
        }

        private void txtOutput_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (OnStopButtonPressed != null)
            { OnStopButtonPressed(this.PanelNumber); }
        }

        /// <summary>
        /// Each delegate carries panelNumber so one handler can serve several panels.
        /// </summary>
        public delegate void SerialNumberEntered(string serialNumber, int panelNumber);
        public delegate void StopButtonPressed(int panelNumber);
        public delegate void InfoEntered(string tag, string info, int panelNumber);
        public delegate void ZoomSelect(bool isSelected, int panelNumber);
        public delegate void UserResponse(System.Windows.Forms.DialogResult result, int panelNumber);

        /// <summary>
        /// Builds three tab-separated lines. Yield and times use 0.##, so 97.456 shows as 97.46.
        /// Counts use 00, so 7 shows as 07. Minutes and seconds are not padded: 3 and 5.5 show as
        /// 3:5.5.
        /// </summary>
        public void UpdateStats(double yield, int passed, int failed, double testTimeMin, double testTimeSecs, double testTimeAvgMin, double testTimeAvgSecs, double totalTestTimeHours, double totalTestTimeMins)
        {

            string line1 = string.Format("{0} {1:0.##}\t{2} {3:0.##}:{4:0.##}\r\n",
                           MultiLanguageManger.CommonResource.PanelStatYield, yield,
                           MultiLanguageManger.CommonResource.PanelStatTestTime, testTimeMin, testTimeSecs);

            string line2 = string.Format("{0} {1:00}\t{2} {3:0.##}:{4:0.##}\r\n",
                            MultiLanguageManger.CommonResource.PanelStatPassed, passed,
                            MultiLanguageManger.CommonResource.PanelStatAvgTestTime, testTimeAvgMin, testTimeAvgSecs);

            string line3 = string.Format("{0} {1:00}\t{2} {3:0.##}:{4:0.##}",
                            MultiLanguageManger.CommonResource.PanelStatFailed, failed,
                            MultiLanguageManger.CommonResource.PanelStatTotalUpTime, totalTestTimeHours, totalTestTimeMins);
            this.textBox_Stats.Text = (line1 + line2 + line3);
            // Update repaints at once, so the stats show even if the UI thread stays busy after
            // this call.
            this.textBox_Stats.Update();
        }
        public void ResetStats()
        {
            this.textBox_Stats.Clear();
        }

        /// <summary>
        /// Resets the status button caption to the ConnectAUnit text whatever the current status,
        /// without changing its color.
        /// </summary>
        public void UpdateLanguage()
        {
            this.btnStop.Text = MultiLanguageManger.CommonResource.BtnStop;
            this.btnStatus.Text = MultiLanguageManger.CommonResource.BtnStatusConnectAUnit;
        }
    }
}
