/*
 * A dialog for viewing and editing which packet types are enabled for a connection. The caller
 * sets the boolean properties and isSCO before showing the form. On Load the check boxes are
 * filled from the backing fields. Only the OK click copies the check box states back, so closing
 * with Cancel leaves every property as it was. isSCO picks the group: when true, only HV1 to HV3
 * are loaded and saved; when false, only the twelve ACL flags are.
 */
using System;
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT
{
    public partial class ConnectionPacketType : Form
    {
        /// <summary>
        /// Each flag below is a plain backing field behind a property with no checks. Setting one
        /// after the form has loaded does not update its check box, because the boxes are filled
        /// only in the Load handler.
        /// </summary>
        private bool DM1enable;
        public bool dm1enable
        {
            get { return DM1enable; }
            set { DM1enable = value; }
        }

        private bool DM3enable;
        public bool dm3enable
        {
            get { return DM3enable; }
            set { DM3enable = value; }
        }

        private bool DM5enable;
        public bool dm5enable
        {
            get { return DM5enable; }
            set { DM5enable = value; }
        }

        private bool DH1enable;
        public bool dh1enable
        {
            get { return DH1enable; }
            set { DH1enable = value; }
        }

        private bool DH3enable;
        public bool dh3enable
        {
            get { return DH3enable; }
            set { DH3enable = value; }
        }

        private bool DH5enable;
        public bool dh5enable
        {
            get { return DH5enable; }
            set { DH5enable = value; }
        }

        private bool TwoDH1enable;
        public bool twoDH1enable
        {
            get { return TwoDH1enable; }
            set { TwoDH1enable = value; }
        }

        private bool TwoDH3enable;
        public bool twoDH3enable
        {
            get { return TwoDH3enable; }
            set { TwoDH3enable = value; }
        }

        private bool TwoDH5enable;
        public bool twoDH5enable
        {
            get { return TwoDH5enable; }
            set { TwoDH5enable = value; }
        }

        private bool ThreeDH1enable;
        public bool threeDH1enable
        {
            get { return ThreeDH1enable; }
            set { ThreeDH1enable = value; }
        }

        private bool ThreeDH3enable;
        public bool threeDH3enable
        {
            get { return ThreeDH3enable; }
            set { ThreeDH3enable = value; }
        }

        private bool ThreeDH5enable;
        public bool threeDH5enable
        {
            get { return ThreeDH5enable; }
            set { ThreeDH5enable = value; }
        }

        /// <summary>
        /// The HV flags are read and written only when isSCO is true.
        /// </summary>
        private bool HV1enable;
        public bool hv1enable
        {
            get { return HV1enable; }
            set { HV1enable = value; }
        }

        private bool HV2enable;
        public bool hv2enable
        {
            get { return HV2enable; }
            set { HV2enable = value; }
        }

        private bool HV3enable;
        public bool hv3enable
        {
            get { return HV3enable; }
            set { HV3enable = value; }
        }

        /// <summary>
        /// Both the Load handler and okButton_Click branch on this flag, so changing it while the
        /// dialog is open would make them handle different groups.
        /// </summary>
        private bool IsSCO;
        public bool isSCO
        {
            get { return IsSCO; }
            set { IsSCO = value; }
        }


        /// <summary>
        /// All flags default to false, so every box starts unchecked unless the caller sets it
        /// first.
        /// </summary>
        public ConnectionPacketType()
        {
            InitializeComponent();
        }

        private void ConnectionPacketType_Load(object sender, EventArgs e)
        {
            if(IsSCO)
            {
                // The ACL boxes are enabled in the designer, so SCO mode must disable them here.
                dm1CheckBox.Enabled = dm3CheckBox.Enabled = dm5CheckBox.Enabled = false;
                dh1CheckBox.Enabled = dh3CheckBox.Enabled = dh5CheckBox.Enabled = false;
                twoDH1CheckBox.Enabled = twoDH3CheckBox.Enabled = twoDH5CheckBox.Enabled = false;
                threeDH1CheckBox.Enabled = threeDH3CheckBox.Enabled = threeDH5CheckBox.Enabled = false;
                // The HV boxes are created disabled in the designer, and this is the only place
                // that enables them.
                hv1CheckBox.Enabled = hv2CheckBox.Enabled = hv3CheckBox.Enabled = true;

                hv1CheckBox.Checked = HV1enable;
                hv2CheckBox.Checked = HV2enable;
                hv3CheckBox.Checked = HV3enable;
            }
            else
            {
                // In ACL mode the HV boxes stay disabled and unchecked.
                dm1CheckBox.Checked = DM1enable;
                dm3CheckBox.Checked = DM3enable;
                dm5CheckBox.Checked = DM5enable;
                dh1CheckBox.Checked = DH1enable;
                dh3CheckBox.Checked = DH3enable;
                dh5CheckBox.Checked = DH5enable;
                twoDH1CheckBox.Checked = TwoDH1enable;
                twoDH3CheckBox.Checked = TwoDH3enable;
                twoDH5CheckBox.Checked = TwoDH5enable;
                threeDH1CheckBox.Checked = ThreeDH1enable;
                threeDH3CheckBox.Checked = ThreeDH3enable;
                threeDH5CheckBox.Checked = ThreeDH5enable;
            }
        }

        /// <summary>
        /// okButton's DialogResult is OK, so the form closes after this handler runs and the caller
        /// can read the updated properties.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Only the active group is written back. For example, with isSCO true, the DM1 flag
            // keeps whatever value the caller set, even though its box was disabled.
            if(IsSCO)
            {
                HV1enable = hv1CheckBox.Checked;
                HV2enable = hv2CheckBox.Checked;
                HV3enable = hv3CheckBox.Checked;
            }
            else
            {
                DM1enable = dm1CheckBox.Checked;
                DM3enable = dm3CheckBox.Checked;
                DM5enable = dm5CheckBox.Checked;
                DH1enable = dh1CheckBox.Checked;
                DH3enable = dh3CheckBox.Checked;
                DH5enable = dh5CheckBox.Checked;
                TwoDH1enable = twoDH1CheckBox.Checked;
                TwoDH3enable = twoDH3CheckBox.Checked;
                TwoDH5enable = twoDH5CheckBox.Checked;
                ThreeDH1enable = threeDH1CheckBox.Checked;
                ThreeDH3enable = threeDH3CheckBox.Checked;
                ThreeDH5enable = threeDH5CheckBox.Checked;
            }
        }
    }
}
