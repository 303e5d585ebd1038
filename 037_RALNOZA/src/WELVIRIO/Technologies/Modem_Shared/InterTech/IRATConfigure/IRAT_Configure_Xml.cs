/*
 * Reads and writes beam pair data as XML rooted at a beam_pair_data element. The static class
 * turns a file into a BeamPairData tree and back, reports success as a bool, and keeps the last
 * failure's exception text in a shared static string. The data classes map each list item to a
 * repeated element. A possible_beam_group and an in_gap_group each hold any number of beam_pair
 * elements, and each pair holds repeated beam_id values.
 */
using System;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Controls;
using RALNOZA.WPF.Controls;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.IRATConfigure
{
    public static class IRATConfigureXml
    {
        /// <summary>
        /// Both methods share this field and never reset it on success, so after a true return it
        /// may still hold an earlier failure's text.
        /// </summary>
        public static string ErrorString = "< No Error >";

        public static bool Deserialize(string xmlFilename, out BeamPairData beamPairData)
        {
            bool retVal = false;
            beamPairData = null;
            try
            {
                XmlRootAttribute xroot = new XmlRootAttribute();
                xroot.ElementName = "beam_pair_data";
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(BeamPairData), xroot);
                // FileMode.Open throws if the file does not exist; the catch then returns false
                // with beamPairData still null.
                System.IO.FileStream fs = new System.IO.FileStream(xmlFilename, System.IO.FileMode.Open);
                XmlReader xmlReader = XmlReader.Create(fs);
                beamPairData = (BeamPairData)xmlSerializer.Deserialize(xmlReader);
                fs.Close();
                retVal = true;
            }
            catch (System.Exception ex)
            {
                ErrorString = ex.ToString();
            }


            return retVal;
        }

        public static bool Serialize(string xmlFilename, BeamPairData beamPairData)
        {
            bool retVal = false;
            try
            {
                XmlRootAttribute xroot = new XmlRootAttribute();
                xroot.ElementName = "beam_pair_data";
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(BeamPairData), xroot);
                // FileMode.Create creates the file or truncates an existing one, so any previous
                // contents are replaced.
                System.IO.FileStream fs = new System.IO.FileStream(xmlFilename, System.IO.FileMode.Create);
                XmlWriter xmlWriter = XmlWriter.Create(fs);
                xmlSerializer.Serialize(xmlWriter, beamPairData);
                fs.Close();
                retVal = true;
            }
            catch (System.Exception ex)
            {
                ErrorString = ex.ToString();
            }


            return retVal;
        }
    }

    public class BeamPairData
    {
        [XmlElement("possible_beam_group", typeof(PossibleBeamGroup))]
        public PossibleBeamGroup possibleBeamGroup;

        [XmlElement("in_gap_group", typeof(InGapGroup))]
        public InGapGroup inGapGroup;

        public BeamPairData()
        {
            // Both groups start empty, so a new object serializes with both group elements present
            // before any pairs are added.
            this.possibleBeamGroup = new PossibleBeamGroup();
            this.inGapGroup = new InGapGroup();
        }
    }

    public class PossibleBeamGroup
    {
        [XmlElement("beam_pair", typeof(BeamPair))]
        public List<BeamPair> beamPairs { get; set; }

        public PossibleBeamGroup()
        {
            this.beamPairs = new List<BeamPair>();
        }
    }

    public class InGapGroup
    {
        [XmlElement("beam_pair", typeof(BeamPair))]
        public List<BeamPair> beamPairs { get; set; }

        public InGapGroup()
        {
            this.beamPairs = new List<BeamPair>();
        }
    }

    public class BeamPair
    {
        /// <summary>
        /// A pair with ids 5 and 9 is written as two sibling beam_id elements inside its beam_pair,
        /// with no wrapper element around the list.
        /// </summary>
        [XmlElement("beam_id")]
        public List<long> beamIds { get; set; }

        public BeamPair()
        {
            this.beamIds = new List<long>();
        }
    }
}
