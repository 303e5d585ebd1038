/*
 * Holds one report tab's page, its layout table and the charts placed in it, keyed by output name
 * with case-sensitive matching so that updates can find an existing chart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace RALNOZA.QsprWebReportViewer
{
    internal class DMTab
    {
        private TabPage tabCtrlPage;
        private TableLayoutPanel tablePanel;

        private Dictionary<string, Chart> chartList = new Dictionary<string, Chart>(StringComparer.Ordinal);

        public Dictionary<string, Chart> ChartList
        {
            get { return chartList; }            
        }

        public TabPage TabCtrlPage
        {
            get { return tabCtrlPage; }
            set { tabCtrlPage = value; }
        }

        public TableLayoutPanel TablePanel
        {
            get { return tablePanel; }
            set { tablePanel = value; }
        }
    }
}
