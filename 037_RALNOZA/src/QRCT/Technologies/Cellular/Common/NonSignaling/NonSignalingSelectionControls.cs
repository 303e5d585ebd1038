using System;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Controls;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>
    /// The option pickers the non-signaling panels embed: each holds the combo boxes of one
    /// setting, filled from its Constants enum; the panel reads the selections into its own
    /// command (TpcIn, TestCallModeIn, UlTfcsConfigIn/DlTfcsConfigIn, TxAgcPowerOverrideIn).
    /// </summary>
    public partial class TPCUserControl : UserControl
    {
        public QComboBoxViewModel TpcOverride { get; set; }
        public QComboBoxViewModel TpcUpDown { get; set; }
        public Delegate MessageSendDelegate { get; set; }

        public TPCUserControl()
        {
            InitializeComponent();
            TpcOverride = new QComboBoxViewModel();
            TpcOverride.SetComboBoxDataContext<Constants.TpcOverride>();
            cmbTpcOverride.DataContext = TpcOverride;
            TpcUpDown = new QComboBoxViewModel();
            TpcUpDown.SetComboBoxDataContext<Constants.TpcUpDown>();
            cmbTpcUpDown.DataContext = TpcUpDown;
        }
    }

    public partial class TestCallModeUserControl : UserControl
    {
        public QComboBoxViewModel TestCallMode { get; set; }
        public Delegate MessageSendDelegate { get; set; }

        public TestCallModeUserControl()
        {
            InitializeComponent();
            TestCallMode = new QComboBoxViewModel();
            TestCallMode.SetComboBoxDataContext<Constants.TestCallMode>();
            cmbTestCallMode.DataContext = TestCallMode;
        }
    }

    public partial class TfcsConfigUserControl : UserControl
    {
        public QComboBoxViewModel ULTfcsConfig { get; set; }
        public QComboBoxViewModel DLTfcsConfig { get; set; }
        public Delegate MessageSendDelegate { get; set; }

        public TfcsConfigUserControl()
        {
            InitializeComponent();
            ULTfcsConfig = new QComboBoxViewModel();
            ULTfcsConfig.SetComboBoxDataContext<Constants.FtmBerRmcUlTfcsConfig>();
            cmbUlTfcs.DataContext = ULTfcsConfig;
            DLTfcsConfig = new QComboBoxViewModel();
            DLTfcsConfig.SetComboBoxDataContext<Constants.FtmBerRmcDlTfcsConfig>();
            cmbDlTfcs.DataContext = DLTfcsConfig;
        }
    }

    public partial class TxAgcPowerOverrideUserControl : UserControl
    {
        public Delegate MessageSendDelegate { get; set; }

        public TxAgcPowerOverrideUserControl()
        {
            InitializeComponent();
        }

        /// <summary>Starts with the override off at 0 (the panel reads the boxes when it sends).</summary>
        public void ApplyTechnologySpecificSettings()
        {
            chkTxAgcOverride.IsChecked = false;
            txbUlPower.Text = "0";
        }
    }
}
