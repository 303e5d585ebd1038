using System;
using System.Windows.Forms;
using ELBERIA.QMSL_CommandCenter;

namespace QRCT.GUI
{
    /// <summary>
    /// The main form of the QRCT Windows Forms pages: each technology page (a genericPage) on its own
    /// tab, and the FTM debug log that the pages' commands write to.
    /// </summary>
    public class frameMain : Form
    {
        /// <summary>The log every page and command writes its results and failures to.</summary>
        public static logRecordHandler ftmDebugMsg = new logRecordHandler("FTM Debug Message");

        private readonly TabControl tabPages = new TabControl();

        public frameMain()
        {
            Text = "QRCT";
            Size = new System.Drawing.Size(1000, 700);
            tabPages.Dock = DockStyle.Fill;
            Controls.Add(tabPages);
            AddPage(ftmDebugMsg);
            ConnectPhone();
        }

        /// <summary>The COM port of the phone the pages talk to (0: none).</summary>
        public static int GetCurrentPort()
        {
            return currentPort;
        }

        private static int currentPort;

        /// <summary>The QMSL library mode the phone is reached through: QMSL's own (QPHONEMS), as ConnectPhone leaves it.</summary>
        public static QMSL_LIBRARY_MODE GetQmslLibraryMode()
        {
            return QMSL_LIBRARY_MODE.QMSL_INTERNAL;
        }

        /// <summary>
        /// How this QRCT was installed; pages keep internal-only commands for INTERNAL_RELEASE. No
        /// installer sets it here, so it stays the customer level.
        /// </summary>
        public static QRCT_INSTALL_LEVEL InstallLevel { get; private set; } = QRCT_INSTALL_LEVEL.EXTERNAL_LICENSE;

        /// <summary>Whether a special feature key is registered (gates LTE IQ capture); none is.</summary>
        public static bool SpecialFeatureKeyRegistered { get; private set; }

        /// <summary>The user-defined transport (resource and transport DLL) of this session.</summary>
        public static QRCTUserDefinedTransportSetting m_currentUserDefinedTransport = new QRCTUserDefinedTransportSetting();

        /// <summary>Keeps the user-defined transport in the user's QRCT registry key for the next start.</summary>
        public static void SaveUserDefinedTrasnportSettingToRegistry(QRCTUserDefinedTransportSetting setting)
        {
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Talvavan\QRCT\UserDefinedTransport"))
            {
                key.SetValue("ResourceID", setting.ResourceID ?? "");
                key.SetValue("UserDefinedTransport", setting.UserDefinedTransport ?? "");
            }
        }

        /// <summary>
        /// Connects QMSL to the first phone it finds; the pages' commands then go to that phone.
        /// </summary>
        public static bool ConnectPhone()
        {
            QMSL_CommandCenter qmsl = new QMSL_CommandCenter();
            if (qmsl.APICall("QLIB_GetAvailablePhonesPortList") == 0 || qmsl.GetParamUnsignedShort() == 0)
            {
                ftmDebugMsg.GUIError("No phone found.\n");
                return false;
            }
            ushort port = qmsl.GetParamUnsignedShort();
            qmsl.Reset();
            qmsl.AddParamUnsignedInt(port);
            if (qmsl.APICall("QLIB_ConnectServer") == 0)
            {
                ftmDebugMsg.GUIError("QLIB_ConnectServer(" + port + ") Failed.\n");
                return false;
            }
            currentPort = port;
            ftmDebugMsg.GUILogWithTime("Phone connected on COM" + port + "\n");
            return true;
        }

        /// <summary>Shows a page on a new tab, titled with the page's title.</summary>
        public TabPage AddPage(genericPage page)
        {
            var tab = new TabPage(page.Title);
            page.Dock = DockStyle.Fill;
            tab.Controls.Add(page);
            tabPages.TabPages.Add(tab);
            return tab;
        }

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frameMain());
        }
    }
}
