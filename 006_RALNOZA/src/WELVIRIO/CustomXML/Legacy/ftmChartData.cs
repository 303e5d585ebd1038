/*
 * Holds one value to be plotted, with its title, chart kind and step style, and exposes it both as
 * raw data and as a double for charting. Unlike control-bound entries, its data is a plain stored
 * object.
 */
using System;
using System.Windows.Controls;
using RALNOZA.WPF.Controls;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    public class ftmChartData : ftmData
    {
        protected object myData;
        protected string myTitle;
        protected FTM_LOG_FIELD_CHART_CHOICE myChart;
        protected bool myLineStyle;

        public bool myDataActive;

        /// <summary>
        /// Leaves data, title and chart choice unset, so data starts null.
        /// </summary>
        public ftmChartData()
        {
            // Starts true in each constructor.
            this.myDataActive = true;
        }

        public ftmChartData(FTMDATASIZE inSize, string inTitle, FTM_LOG_FIELD_CHART_CHOICE chartSel, bool asStairs)
        {
            this.size = inSize;
            myTitle = inTitle;
            myChart = chartSel;
            myLineStyle = asStairs;
            myData = null;
            this.myDataActive = true;
        }

        public ftmChartData(object inData, FTMDATASIZE inSize, string inTitle, FTM_LOG_FIELD_CHART_CHOICE chartSel, bool asStairs)
        {
            this.size = inSize;
            myData = inData;
            myTitle = inTitle;
            myChart = chartSel;
            myLineStyle = asStairs;
            this.myDataActive = true;
        }

        /// <summary>
        /// Chart data as double
        /// </summary>
        public double chartData
        {
            get { return Convert.ToDouble(myData); }
        }

        public override object data
        {
            get { return this.myData; }
            set
            {
                this.myData = value;
            }
        }

        /// <summary>
        /// Chart title
        /// </summary>
        public string title
        {
            get { return myTitle; }
            set { myTitle = value; }
        }

        /// <summary>
        /// For a step line chart: True: chart horizontal lines; False: vertical + horizontal
        /// </summary>
        public bool asStairs
        {
            get { return myLineStyle; }
            set { myLineStyle = value; }
        }

        /// <summary>
        /// Data can be both ploted in 'time' or in a 'xy' chart
        /// </summary>
        public FTM_LOG_FIELD_CHART_CHOICE chartChoice
        {
            get { return myChart; }
            set { myChart = value; }
        }

        //return string representation of the object class...
        public override string ToString()
        {
            // Hex sizes show the value in uppercase hex after parsing its text as a decimal 32-bit
            // number, so data 255 gives "FF". FTM_UINT64_HEX is not in the list, so such data
            // prints as stored, as do all other sizes.
            if (( size == FTMDATASIZE.FTM_UCHAR_HEX ) || 
                ( size == FTMDATASIZE.FTM_UINT_HEX ) || 
                ( size == FTMDATASIZE.FTM_ULONG_HEX ) ||
                ( size == FTMDATASIZE.FTM_USHORT_HEX ) )
            {
                UInt64 temp; temp = Convert.ToUInt32(myData.ToString());
                return temp.ToString("X");
            }
            else 
            { 
                return this.myData.ToString(); 
            }
        }
    }
}
