/*
 * Starts and stops an external Bluetooth diagnostic bridge executable from a WinForms settings
 * page. On load it picks the install folder by operating-system bitness and checks that the
 * executable exists. The settings group is enabled only when the executable is found. Start builds
 * a key=value argument string from the page's fields, and sendCommand launches the bridge and
 * keeps it in the static proc field. Stop, Dispose and the finalizer each send Ctrl+C to the
 * bridge window through KillBridgeProcess, then release the Process handle. Because proc and psi
 * are static, every instance of this page shares one bridge process.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;

namespace QRCT.GUI
{
    public class pageBluetoothStandalone : genericTestApi
    {

        public pageBluetoothStandalone()
        {
            InitializeComponent();

            this.testApiTitle = "Bluetooth Standalone";
        }

        ~pageBluetoothStandalone()
        {
            if (proc != null)
            {
                KillBridgeProcess();
                proc.Close();
                proc = null;
            }
        }

        /// <summary>
        /// The designer components are released only when disposing, but the bridge shutdown runs
        /// on both paths, so disposing the page also asks the bridge to stop.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            if (proc != null)
            {
                KillBridgeProcess();
                proc.Close();
                proc = null;
            }

            base.Dispose(disposing);

        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.openPatchFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openNVMFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxDiagBridge = new System.Windows.Forms.GroupBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.textBoxResource = new System.Windows.Forms.TextBox();
            this.lblResourceID = new System.Windows.Forms.Label();
            this.buttonStopDiagBridge = new System.Windows.Forms.Button();
            this.buttonLoadDiagBridge = new System.Windows.Forms.Button();
            this.txtPortNum = new System.Windows.Forms.TextBox();
            this.lblPortNum = new System.Windows.Forms.Label();
            this.buttonNVM = new System.Windows.Forms.Button();
            this.buttonPatch = new System.Windows.Forms.Button();
            this.textBoxNVMLocation = new System.Windows.Forms.TextBox();
            this.textBoxPatchLocation = new System.Windows.Forms.TextBox();
            this.lblNVMLocation = new System.Windows.Forms.Label();
            this.lblPatchLocation = new System.Windows.Forms.Label();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.txtLocalIP = new System.Windows.Forms.TextBox();
            this.groupBoxDiagBridge.SuspendLayout();
            this.SuspendLayout();
            // 
            // openPatchFileDialog
            // 
            this.openPatchFileDialog.FileName = "openPatchFileDialog";
            // 
            // openNVMFileDialog
            // 
            this.openNVMFileDialog.FileName = "openNVMFileDialog";
            // 
            // groupBoxDiagBridge
            // 
            this.groupBoxDiagBridge.Controls.Add(this.labelInfo);
            this.groupBoxDiagBridge.Controls.Add(this.textBoxResource);
            this.groupBoxDiagBridge.Controls.Add(this.lblResourceID);
            this.groupBoxDiagBridge.Controls.Add(this.buttonStopDiagBridge);
            this.groupBoxDiagBridge.Controls.Add(this.buttonLoadDiagBridge);
            this.groupBoxDiagBridge.Controls.Add(this.txtPortNum);
            this.groupBoxDiagBridge.Controls.Add(this.lblPortNum);
            this.groupBoxDiagBridge.Controls.Add(this.buttonNVM);
            this.groupBoxDiagBridge.Controls.Add(this.buttonPatch);
            this.groupBoxDiagBridge.Controls.Add(this.textBoxNVMLocation);
            this.groupBoxDiagBridge.Controls.Add(this.textBoxPatchLocation);
            this.groupBoxDiagBridge.Controls.Add(this.lblNVMLocation);
            this.groupBoxDiagBridge.Controls.Add(this.lblPatchLocation);
            this.groupBoxDiagBridge.Controls.Add(this.lblIPAddress);
            this.groupBoxDiagBridge.Controls.Add(this.txtLocalIP);
            this.groupBoxDiagBridge.Enabled = false;
            this.groupBoxDiagBridge.Location = new System.Drawing.Point(29, 16);
            this.groupBoxDiagBridge.Name = "groupBoxDiagBridge";
            this.groupBoxDiagBridge.Size = new System.Drawing.Size(366, 429);
            this.groupBoxDiagBridge.TabIndex = 0;
            this.groupBoxDiagBridge.TabStop = false;
            this.groupBoxDiagBridge.Text = "Setting";
            // 
            // labelInfo
            // 
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(11, 16);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(326, 49);
            this.labelInfo.TabIndex = 50;
            // 
            // textBoxResource
            // 
            this.textBoxResource.Location = new System.Drawing.Point(98, 78);
            this.textBoxResource.Name = "textBoxResource";
            this.textBoxResource.Size = new System.Drawing.Size(100, 20);
            this.textBoxResource.TabIndex = 49;
            this.textBoxResource.Text = "COM1";
            this.textBoxResource.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblResourceID
            // 
            this.lblResourceID.Location = new System.Drawing.Point(6, 78);
            this.lblResourceID.Name = "lblResourceID";
            this.lblResourceID.Size = new System.Drawing.Size(86, 20);
            this.lblResourceID.TabIndex = 48;
            this.lblResourceID.Text = "Resource ID";
            // 
            // buttonStopDiagBridge
            // 
            this.buttonStopDiagBridge.Location = new System.Drawing.Point(195, 263);
            this.buttonStopDiagBridge.Name = "buttonStopDiagBridge";
            this.buttonStopDiagBridge.Size = new System.Drawing.Size(119, 46);
            this.buttonStopDiagBridge.TabIndex = 46;
            this.buttonStopDiagBridge.Text = "Stop";
            this.buttonStopDiagBridge.UseVisualStyleBackColor = true;
            this.buttonStopDiagBridge.Click += new System.EventHandler(this.buttonStopDiagBridge_Click);
            // 
            // buttonLoadDiagBridge
            // 
            this.buttonLoadDiagBridge.Location = new System.Drawing.Point(26, 263);
            this.buttonLoadDiagBridge.Name = "buttonLoadDiagBridge";
            this.buttonLoadDiagBridge.Size = new System.Drawing.Size(119, 46);
            this.buttonLoadDiagBridge.TabIndex = 45;
            this.buttonLoadDiagBridge.Text = "Start BT DIAG Bridge";
            this.buttonLoadDiagBridge.UseVisualStyleBackColor = true;
            this.buttonLoadDiagBridge.Click += new System.EventHandler(this.buttonLoadDiagBridge_Click);
            // 
            // txtPortNum
            // 
            this.txtPortNum.Location = new System.Drawing.Point(98, 144);
            this.txtPortNum.Name = "txtPortNum";
            this.txtPortNum.Size = new System.Drawing.Size(100, 20);
            this.txtPortNum.TabIndex = 42;
            this.txtPortNum.Text = "2500";
            this.txtPortNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPortNum
            // 
            this.lblPortNum.Location = new System.Drawing.Point(8, 147);
            this.lblPortNum.Name = "lblPortNum";
            this.lblPortNum.Size = new System.Drawing.Size(55, 20);
            this.lblPortNum.TabIndex = 41;
            this.lblPortNum.Text = "Port";
            // 
            // buttonNVM
            // 
            this.buttonNVM.Location = new System.Drawing.Point(262, 210);
            this.buttonNVM.Name = "buttonNVM";
            this.buttonNVM.Size = new System.Drawing.Size(75, 23);
            this.buttonNVM.TabIndex = 40;
            this.buttonNVM.Text = "Open NVM";
            this.buttonNVM.UseVisualStyleBackColor = true;
            this.buttonNVM.Click += new System.EventHandler(this.buttonNVM_Click);
            // 
            // buttonPatch
            // 
            this.buttonPatch.Location = new System.Drawing.Point(262, 174);
            this.buttonPatch.Name = "buttonPatch";
            this.buttonPatch.Size = new System.Drawing.Size(75, 23);
            this.buttonPatch.TabIndex = 39;
            this.buttonPatch.Text = "Open Patch";
            this.buttonPatch.UseVisualStyleBackColor = true;
            this.buttonPatch.Click += new System.EventHandler(this.buttonPatch_Click);
            // 
            // textBoxNVMLocation
            // 
            this.textBoxNVMLocation.Location = new System.Drawing.Point(98, 213);
            this.textBoxNVMLocation.Name = "textBoxNVMLocation";
            this.textBoxNVMLocation.Size = new System.Drawing.Size(149, 20);
            this.textBoxNVMLocation.TabIndex = 38;
            // 
            // textBoxPatchLocation
            // 
            this.textBoxPatchLocation.Location = new System.Drawing.Point(98, 176);
            this.textBoxPatchLocation.Name = "textBoxPatchLocation";
            this.textBoxPatchLocation.Size = new System.Drawing.Size(149, 20);
            this.textBoxPatchLocation.TabIndex = 37;
            // 
            // lblNVMLocation
            // 
            this.lblNVMLocation.Location = new System.Drawing.Point(8, 216);
            this.lblNVMLocation.Name = "lblNVMLocation";
            this.lblNVMLocation.Size = new System.Drawing.Size(81, 20);
            this.lblNVMLocation.TabIndex = 36;
            this.lblNVMLocation.Text = "NVM Location";
            // 
            // lblPatchLocation
            // 
            this.lblPatchLocation.Location = new System.Drawing.Point(8, 179);
            this.lblPatchLocation.Name = "lblPatchLocation";
            this.lblPatchLocation.Size = new System.Drawing.Size(81, 20);
            this.lblPatchLocation.TabIndex = 35;
            this.lblPatchLocation.Text = "Patch Location";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Location = new System.Drawing.Point(8, 114);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(61, 18);
            this.lblIPAddress.TabIndex = 33;
            this.lblIPAddress.Text = "IP Address";
            // 
            // txtLocalIP
            // 
            this.txtLocalIP.Location = new System.Drawing.Point(98, 111);
            this.txtLocalIP.Name = "txtLocalIP";
            this.txtLocalIP.ReadOnly = true;
            this.txtLocalIP.Size = new System.Drawing.Size(100, 20);
            this.txtLocalIP.TabIndex = 32;
            this.txtLocalIP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // pageBluetoothStandalone
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxDiagBridge);
            this.Name = "pageBluetoothStandalone";
            this.Size = new System.Drawing.Size(411, 462);
            this.Load += new System.EventHandler(this.pageBluetoothStandalone_Load);
            this.groupBoxDiagBridge.ResumeLayout(false);
            this.groupBoxDiagBridge.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Form Event Handlers
        private void pageBluetoothStandalone_Load(object sender, System.EventArgs e)
        {
            // A 64-bit OS selects the Program Files (x86) folder. Otherwise the plain Program
            // Files path is used.
            if (Is64Bit() == true)
            {
                DiagBridgeLocation = @"C:\Program Files (x86)\Qualcomm\ELBERIA\bin";                
            }
            else
            {
                DiagBridgeLocation = @"C:\Program Files\Talvavan\ELBERIA\bin";
            }

            DiagBridgeFile = DiagBridgeLocation + @"\QC.BT.DIAG.BRIDGE.exe";

            // groupBoxDiagBridge starts disabled in InitializeComponent, so when the file is
            // missing the user cannot reach Start at all.
            if (File.Exists(DiagBridgeFile) == false)
            {
                frameMain.ftmDebugMsg.GUIError("QC.BT.DIAG.BRIDGE.EXE doesn't exist.");
            }
            else
            {
                groupBoxDiagBridge.Enabled = true;
                frameMain.ftmDebugMsg.GUILog("QC.BT.DIAG.BRIDGE.EXE exists. Configure your settings and press Start.");
            }

            // txtLocalIP is read-only, so every launch passes IPAddress=localhost.
            txtLocalIP.Text = "localhost";

            labelInfo.Text = "Please put COM port number such as COM1 for serial connection or USB port such as \\\\.\\ATH0 for USB connection in the resource ID";
        }

        [DllImport("USER32.DLL")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// This reports the bitness of the operating system, not of the running process.
        /// </summary>
        private bool Is64Bit()
        {
            if (Environment.Is64BitOperatingSystem == true)
            {
                return true;
            }
            return false;
        }

        private void buttonLoadDiagBridge_Click(object sender, System.EventArgs e)
        {
            // Any bridge from an earlier Start is asked to stop before a new one is launched with
            // the current settings.
            if (proc != null)
            {
                KillBridgeProcess();

                // Gives the previous instance a short time to exit on its own, then ends it, before
                // a new one starts with the same settings.
                if (!proc.WaitForExit(200))
                {
                    // Kill throws InvalidOperationException if the process has already exited and
                    // Win32Exception if it cannot be ended. Both are ignored so the restart
                    // continues either way.
                    try
                    {
                        proc.Kill();
                        proc.WaitForExit();
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                }
                proc.Close();
                proc = null;
            }

            // Appending to a null string treats it as empty, so the result begins with a space,
            // for example " IPAddress=localhost Port=\"2500\"".
            string strCommand = null;

            strCommand += " IPAddress=";
            strCommand += txtLocalIP.Text.ToString();

            // Any non-blank port text is passed through quoted. Blank text stops the launch before
            // anything is started.
            if (!string.IsNullOrEmpty(txtPortNum.Text.ToString()) && !string.IsNullOrWhiteSpace(txtPortNum.Text.ToString()))
            {
                strCommand += " Port=";
                strCommand += QuoteArgument(txtPortNum.Text.ToString());
            }
            else
            {
                frameMain.ftmDebugMsg.GUIError("Port number can't be empty.");
                return;
            }

            // This is a case-sensitive substring match checked before the USB form. For example
            // "COM3" yields " IOType=SERIAL ConnectionDetails=\"COM3\" Handshake=none
            // Baudrate=115200". Patch and NVM are appended only on this serial path.
            if (textBoxResource.Text.Contains("COM"))
            {
                strCommand += " IOType=SERIAL";

                strCommand += " ConnectionDetails=";
                strCommand += QuoteArgument(textBoxResource.Text);

                strCommand += " Handshake=none Baudrate=115200";

                if (!string.IsNullOrEmpty(textBoxPatchLocation.Text.ToString()) && !string.IsNullOrWhiteSpace(textBoxPatchLocation.Text.ToString()))
                {
                    strCommand += " Patch=";
                    strCommand += QuoteArgument(textBoxPatchLocation.Text.ToString());
                }

                if (!string.IsNullOrEmpty(textBoxNVMLocation.Text.ToString()) && !string.IsNullOrWhiteSpace(textBoxNVMLocation.Text.ToString()))
                {
                    strCommand += " NVM=";
                    strCommand += QuoteArgument(textBoxNVMLocation.Text.ToString());
                }
            }
            else if (textBoxResource.Text.Contains(@"\\.\ATH"))
            {
                // The USB form matches \\.\ATH anywhere in the text, for example \\.\ATH0 gives
                // IOType=USB ConnectionDetails="\\.\ATH0". The patch and NVM boxes are ignored
                // here.
                strCommand += " IOType=USB";

                strCommand += " ConnectionDetails=";
                strCommand += QuoteArgument(textBoxResource.Text);
            }
            else
            {
                // Returning here leaves no bridge running, since any earlier one was already
                // stopped above.
                frameMain.ftmDebugMsg.GUIError("Resource type is not recognized.");
                return;
            }

            sendCommand(strCommand);
        }

        /// <summary>
        /// Embedded double quotes are removed. Trailing backslashes are then doubled so the closing
        /// quote is not read as escaped by Windows argument parsing. For example C:\dir\ becomes
        /// "C:\dir\\", and a"b becomes "ab".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            string text = value.Replace("\"", string.Empty);
            int trailingBackslashes = text.Length - text.TrimEnd('\\').Length;
            return "\"" + text + new string('\\', trailingBackslashes) + "\"";
        }

        private void buttonPatch_Click(object sender, System.EventArgs e)
        {
            // Set filter and options of dialog:
            openPatchFileDialog.Filter = "Patch Files (.tlv)|*.tlv|All Files (*.*)|*.*";
            // FilterIndex is 1-based, so the .tlv filter is shown first.
            openPatchFileDialog.FilterIndex = 1;
            openPatchFileDialog.Multiselect = false;

            // Get user input:
            DialogResult result = openPatchFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                // The path is copied only on OK, so cancelling keeps whatever was typed before.
                textBoxPatchLocation.Text = openPatchFileDialog.FileName;
            }
        }

        private void buttonNVM_Click(object sender, System.EventArgs e)
        {
            // Set filter and options of dialog:
            openNVMFileDialog.Filter = "Patch Files (.nvm)|*.nvm|All Files (*.*)|*.*";
            // Index 1 selects the .nvm filter.
            openNVMFileDialog.FilterIndex = 1;
            openNVMFileDialog.Multiselect = false;

            // Get user input:
            DialogResult result = openNVMFileDialog.ShowDialog();

            if (result == DialogResult.OK)
            {
                textBoxNVMLocation.Text = openNVMFileDialog.FileName;
            }
        }

        /// <summary>
        /// UseShellExecute is false, so the executable is started directly with psi.Arguments. The
        /// bridge is still given its own minimized window, which KillBridgeProcess later brings to
        /// the front to deliver Ctrl+C.
        /// </summary>
        private void sendCommand(string cmdInput)
        {
            // Prepare the process to run
            psi = new ProcessStartInfo(DiagBridgeFile);
            psi.UseShellExecute = false;    
            // Don't Redirect the standard output of the process.
            psi.RedirectStandardInput = false;
            psi.RedirectStandardOutput = false;
            psi.CreateNoWindow = false;
            // Now we create a process, assign its ProcessStartInfo and start it
            psi.WindowStyle = ProcessWindowStyle.Minimized;
            psi.Arguments = cmdInput;            
            // proc is overwritten with the new process, and all later stop paths act on it.
            proc = Process.Start(psi);
        }

        private void buttonStopDiagBridge_Click(object sender, EventArgs e)
        {
            if (proc != null)
            {
                KillBridgeProcess();
                proc.Close();
                proc = null;
            }

            // This message is logged even when no bridge was running.
            frameMain.ftmDebugMsg.GUILog("DIAG Bridge stopped.");

            return;
        }
        #endregion

        /// <summary>
        /// Requires proc to be non-null. The method asks the bridge to end by focusing its main
        /// window and typing Ctrl+C with SendWait, and it does not wait for exit. Callers that then
        /// call Close only free the handle and do not end the process.
        /// </summary>
        private void KillBridgeProcess()
        {
            if (proc.HasExited == false)
            {
                SetForegroundWindow(proc.MainWindowHandle);
                SendKeys.SendWait("^C");
            }
        }

        #region Controls

        private System.Windows.Forms.OpenFileDialog openPatchFileDialog;
        private System.Windows.Forms.OpenFileDialog openNVMFileDialog;
        private System.Windows.Forms.GroupBox groupBoxDiagBridge;
        private System.Windows.Forms.Button buttonLoadDiagBridge;
        private System.Windows.Forms.TextBox txtPortNum;
        private System.Windows.Forms.Label lblPortNum;
        private System.Windows.Forms.Button buttonNVM;
        private System.Windows.Forms.Button buttonPatch;
        private System.Windows.Forms.TextBox textBoxNVMLocation;
        private System.Windows.Forms.TextBox textBoxPatchLocation;
        private System.Windows.Forms.Label lblNVMLocation;
        private System.Windows.Forms.Label lblPatchLocation;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox txtLocalIP;
        private System.Windows.Forms.Label lblResourceID;
        private System.Windows.Forms.Button buttonStopDiagBridge;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxResource;
        private System.Windows.Forms.Label labelInfo;

        #endregion Controls

        #region Private Data

        /// <summary>
        /// These are static, so they are shared by every page instance. A null proc means no bridge
        /// has been started or it has already been released.
        /// </summary>
        private static Process proc;
        private static ProcessStartInfo psi;

        /// <summary>
        /// Both are set in the Load handler, and sendCommand launches DiagBridgeFile.
        /// </summary>
        private string DiagBridgeLocation;
        private string DiagBridgeFile;

        #endregion Private Data
    }
}
