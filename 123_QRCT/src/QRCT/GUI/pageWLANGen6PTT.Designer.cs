namespace QRCT.GUI
{
    partial class pageWLANGen6PTT
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
#if false // repeats the fields of pageWLANGen6PTT.cs (the built copy)
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txtNoOfFrames;
        private System.Windows.Forms.TextBox txtSpacing;
        private System.Windows.Forms.CheckBox chkFCSCalculated;
        private System.Windows.Forms.ComboBox cboRate;
        private System.Windows.Forms.ComboBox cboPreamble;
        private System.Windows.Forms.ComboBox cboChainSelect;
        private System.Windows.Forms.Button bnGetPktCounts;
        private System.Windows.Forms.TextBox txtPktCounts;
        private System.Windows.Forms.TextBox txtPayloadSize;
        private System.Windows.Forms.TextBox txtMACPktCounts;
        private System.Windows.Forms.TextBox txtMACErrPktCounts;
        private System.Windows.Forms.Label LblTxPayloadRange;
        private System.Windows.Forms.ComboBox cboPayloadType;
        private System.Windows.Forms.ComboBox cboChannelBonding;
        private System.Windows.Forms.CheckBox cbLdpcRateEnable;
        private System.Windows.Forms.ComboBox cboTxMode;
#endif

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
