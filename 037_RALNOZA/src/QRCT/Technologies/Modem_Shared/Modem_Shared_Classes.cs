/*
 * Describes one RF path setting for XML serialization: a band and sub-band selection, a start/stop
 * range in kHz, and one D_S_A record each for the PRx, DRx, Rx2, Rx3 and Tx chains, each record
 * holding four strings.
 */
using System.Xml.Serialization;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    public class PathInfo2
    {
        [XmlElement]
        public int BandSelectionIndex;
        [XmlElement]
        public int SubBandSelectionIndex;
        [XmlElement]
        public int StartKhz;
        [XmlElement]
        public int StopKhz;
        [XmlElement]
        public D_S_A PRx;
        [XmlElement]
        public D_S_A DRx;
        [XmlElement]
        public D_S_A Rx2;
        [XmlElement]
        public D_S_A Rx3;
        [XmlElement]
        public D_S_A Tx;
    }

    public class D_S_A
    {
        [XmlElement]
        public string RFM_Device = "";

        [XmlElement]
        public string Signal_Path = "";

        [XmlElement]
        public string Ant_Path = "";

        [XmlElement]
        public string PLL_ID = "";

        // Constructor for empty D_S_A.
        public D_S_A()
        {
            // XmlSerializer needs this public parameterless constructor to create instances while
            // reading XML.
            RFM_Device = "";
            Signal_Path = "";
            Ant_Path = "";
            PLL_ID = "";
        }

        /// <summary>
        /// Stores the four arguments exactly as given, with no checks.
        /// </summary>
        public D_S_A(string rfm, string sig, string ant, string pll_id)
        {
            RFM_Device = rfm;
            Signal_Path = sig;
            Ant_Path = ant;
            PLL_ID = pll_id;
        }
    }
}
