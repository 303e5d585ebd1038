/*
 * Builds the helper view: Designer-created group boxes for the channel, MediaFlo, AGC and GPS
 * helpers, plus a tab control holding six band-class configuration pages. The constructor first
 * runs InitializeComponent, which creates those pages, then fills them by calling
 * AddBandConfigToRFConfig, AddLTEBandToRFConfig and AddTDSCDMABandToRFConfig in turn. Each of
 * these builds ordered lists of band names and hands them, with a numeric id, to AddAction on one
 * or more pageBCConfigHelper instances. Several pages are given the very same list objects.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QRCT.GUI
{
    public partial class basicViewHelper : genericTestApi
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private pageBandHelper pageBandHelper1;
        private pageMFBandHelper pageMFBandHelper1;
        private pageAGCHelper pageAGCHelper1;

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRxFreq;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Each of these six pageBCConfigHelper fields sits on its own tab of tabControl1:
        /// pageBCConfigHelper1 on Primary, pageDivBCConfig on Diversity, pageLTEBCConfig on LTE,
        /// pageTDSCDMABCConfig on TDSCDMA, pageC2BCConfigHelper on C2 Primary and
        /// pageTDSCDMADivBCConfigHelper on TDSCDMA Div.
        /// </summary>
        private pageBCConfigHelper pageBCConfigHelper1;
        private pageBCConfigHelper pageDivBCConfig;
        private pageBCConfigHelper pageLTEBCConfig;
        private pageBCConfigHelper pageTDSCDMABCConfig;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabRFBCConfig;
        private System.Windows.Forms.TabPage tabRFDivBCConfig;
        private System.Windows.Forms.TabPage tabRFLTEBCConfig;
        private System.Windows.Forms.TabPage tabTDSCDMABCConfig;
        private System.Windows.Forms.TabPage tabC2RFBCConfig;
        private System.Windows.Forms.TabPage tabTDSCDMADivBCConfig;
        private System.Windows.Forms.GroupBox groupBox5;
        private pageBCConfigHelper pageC2BCConfigHelper;
        private pageBCConfigHelper pageTDSCDMADivBCConfigHelper;
        
        public basicViewHelper()
        {
            // Must run first, because it assigns every page field the Add methods below use;
            // calling them earlier would hit null references.
            InitializeComponent();
            testApiTitle = "Helper Functions";
            // Logic for adding default Primary Band Class configuration items
            this.AddBandConfigToRFConfig();
            this.AddLTEBandToRFConfig();
            this.AddTDSCDMABandToRFConfig();
         }

        public void AddBandConfigToRFConfig()
        {
            // Entries are positional: each name's place in the list is its index, so the Reserved
            // placeholders keep later names where they are, and adding or removing an entry shifts
            // every name after it. This low list holds 32 names, from "BC0 A" at index 0 to "BC15"
            // at index 31.
            List<string> band1877LowBand = new List<string>();
            band1877LowBand.Add("BC0 A");
            band1877LowBand.Add("BC0 B");
            band1877LowBand.Add("BC1");
            band1877LowBand.Add("BC2");
            band1877LowBand.Add("BC3");
            band1877LowBand.Add("BC4");
            band1877LowBand.Add("BC5");
            band1877LowBand.Add("DCS 1800");
            band1877LowBand.Add("EGSM 900");
            band1877LowBand.Add("PGSM 900");
            band1877LowBand.Add("BC6");
            band1877LowBand.Add("BC7");
            band1877LowBand.Add("BC8");
            band1877LowBand.Add("BC9");
            band1877LowBand.Add("BC10");
            band1877LowBand.Add("BC11");
            band1877LowBand.Add("G 450");
            band1877LowBand.Add("G 480");
            band1877LowBand.Add("G 750");
            band1877LowBand.Add("G 850");
            band1877LowBand.Add("G RGSM 900");
            band1877LowBand.Add("G PCS 1900");
            band1877LowBand.Add("W I IMT 2000");
            band1877LowBand.Add("W II PCS 1900");
            band1877LowBand.Add("W III 1700");
            band1877LowBand.Add("W IV 1700");
            band1877LowBand.Add("W V 850");
            band1877LowBand.Add("W VI 800");
            band1877LowBand.Add("BC12");
            band1877LowBand.Add("BC14");
            band1877LowBand.Add("RESERVED");
            band1877LowBand.Add("BC15");

            // The high list holds 30 names; its Reserved runs at indexes 10 to 15 and 19 to 23
            // fill the gaps between named bands, which puts "W VII 2600" at 16 and "BC16" at 24.
            List<string> band1877HighBand = new List<string>();

            band1877HighBand.Add("WL US 2400");
            band1877HighBand.Add("WL EUR 2400");
            band1877HighBand.Add("WL FRA 2400");
            band1877HighBand.Add("WL SPN 2400");
            band1877HighBand.Add("WL JAP 2400");

            band1877HighBand.Add("WL US  5000");
            band1877HighBand.Add("WL EUR 5000");
            band1877HighBand.Add("WL FRA 5000");
            band1877HighBand.Add("WL SPN 5000");
            band1877HighBand.Add("WL JAP 5000");

            band1877HighBand.Add("Reserved ");
            band1877HighBand.Add("Reserved ");
            band1877HighBand.Add("Reserved ");
            band1877HighBand.Add("Reserved ");
            band1877HighBand.Add("Reserved ");
            band1877HighBand.Add("Reserved ");

            band1877HighBand.Add("W VII 2600");
            band1877HighBand.Add("W VIII 900");
            band1877HighBand.Add("W IX 1700");
            band1877HighBand.Add("Reserved");
            band1877HighBand.Add("Reserved");
            band1877HighBand.Add("Reserved");
            band1877HighBand.Add("Reserved");
            band1877HighBand.Add("Reserved");
            band1877HighBand.Add("BC16");
            band1877HighBand.Add("BC17");
            band1877HighBand.Add("BC18");
            band1877HighBand.Add("BC19");
            band1877HighBand.Add("W XIX 850");
            band1877HighBand.Add("W XI 1500");
            // The same two list objects go to all three pages, under the ids also shown in the
            // Primary, Diversity and C2 Primary tab captions, so editing either list here changes
            // the names on all three pages.
            pageBCConfigHelper1.AddAction(1877, null, band1877LowBand, band1877HighBand);
            pageDivBCConfig.AddAction(4548, null, band1877LowBand, band1877HighBand);
            pageC2BCConfigHelper.AddAction(22131, null, band1877LowBand, band1877HighBand);

        }

        public void AddLTEBandToRFConfig()
        {
            // LTE low list of 26 names at indexes 0 to 25; the two Reserved entries at 14 and 15
            // keep B17 at index 16.
            List<string> lte6828LowBand = new List<string>();
            lte6828LowBand.Add("B1");
            lte6828LowBand.Add("B2");
            lte6828LowBand.Add("B3");
            lte6828LowBand.Add("B4");
            lte6828LowBand.Add("B5");
            lte6828LowBand.Add("B6");
            lte6828LowBand.Add("B7");
            lte6828LowBand.Add("B8");
            lte6828LowBand.Add("B9");
            lte6828LowBand.Add("B10");
            lte6828LowBand.Add("B11");
            lte6828LowBand.Add("B12");
            lte6828LowBand.Add("B13");
            lte6828LowBand.Add("B14");
            lte6828LowBand.Add("Reserved");
            lte6828LowBand.Add("Reserved");
            lte6828LowBand.Add("B17");
            lte6828LowBand.Add("B18");
            lte6828LowBand.Add("B19");
            lte6828LowBand.Add("B20");
            lte6828LowBand.Add("B21");
            lte6828LowBand.Add("B22");
            lte6828LowBand.Add("B23");
            lte6828LowBand.Add("B24");
            lte6828LowBand.Add("B25");
            lte6828LowBand.Add("B26");


            // High list of 9 names: B34 sits at index 1 and B38 to B41 at indexes 5 to 8, with
            // Reserved filling the rest.
            List<string> lte6828HighBand = new List<string>();
            lte6828HighBand.Add("Reserved");
            lte6828HighBand.Add("B34");
            lte6828HighBand.Add("Reserved");
            lte6828HighBand.Add("Reserved");
            lte6828HighBand.Add("Reserved");
            lte6828HighBand.Add("B38");
            lte6828HighBand.Add("B39");
            lte6828HighBand.Add("B40");
            lte6828HighBand.Add("B41");
            
            // Only pageLTEBCConfig receives these lists, under the id 6828 that its tab caption
            // also shows.
            pageLTEBCConfig.AddAction(6828, null, lte6828LowBand, lte6828HighBand);
        }

        public void AddTDSCDMABandToRFConfig()
        {
            // Six names, placed by position rather than band number: B40 is at index 4 and B39 at
            // index 5.
            List<string> tdsBand22605LowBand = new List<string>();
            tdsBand22605LowBand.Add("B34");
            tdsBand22605LowBand.Add("Reserved");
            tdsBand22605LowBand.Add("Reserved");
            tdsBand22605LowBand.Add("Reserved");
            tdsBand22605LowBand.Add("B40");
            tdsBand22605LowBand.Add("B39");

            // Null is passed for the high list, and this one low list object goes to both the
            // TDSCDMA page (22605) and the TDSCDMA Div page (24203).
            pageTDSCDMABCConfig.AddAction(22605, null, tdsBand22605LowBand, null);
            
            
            pageTDSCDMADivBCConfigHelper.AddAction(24203, null, tdsBand22605LowBand, null);

        }

        private void basicViewHelper_Load(object sender, EventArgs e)
        {

        }
    }
}
