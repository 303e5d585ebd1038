/*
 * Test properties for LabVIEW-run tests: two settings in the property grid's Settings category
 * decide whether the VI front panel is displayed (default true) and whether the VI is closed after
 * each call (default false).
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Data.OleDb;

using RALNOZA.QTMInterface;


namespace RALNOZA.QTMApplication
{
    [Serializable]
    public class LabVIEWTestProperties : TestProperties
    {
        public LabVIEWTestProperties() : base() { }

        /// <summary>
        /// The two LabVIEW fields are copied by hand into a fresh instance, then Copy(properties)
        /// fills in the shared TestProperties state; a field added to this class must also be
        /// copied here, or clones lose it.
        /// </summary>
        public override TestProperties Clone()
        {
            LabVIEWTestProperties properties = new LabVIEWTestProperties();
            properties.displayFrontPanel = this.displayFrontPanel;
            properties.closeVIAfterCall = this.closeVIAfterCall;
            Copy(properties);
            return properties;
        }
        private bool displayFrontPanel = true;

        [Description("Display the VI FP or not")]
        [Category("Settings")]
        public bool DisplayFrontPanel
        {
			get
			{
				return displayFrontPanel;
			}
			set
			{
				displayFrontPanel = value;
			}
		}

        private bool closeVIAfterCall = false;

        [Category("Settings")]
        [Description("Closes VI after each VI call")]
        public bool CloseVIAfterCall
        {
            get
            {
                return closeVIAfterCall;
            }
            set
            {
                closeVIAfterCall = value;
            }
        }

    }
}
