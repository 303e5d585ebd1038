/*
 * Saves and loads screen-capture panel sets as XML. PanelCollection is the serialized root, and
 * UIData stores name/value pairs as XML attributes. The static helpers show a save or open file
 * dialog and pass the chosen path to SaveToFile or ReadFromFile. Collections can be merged with +
 * and grown one panel at a time with Add_Panel.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Xml;
using System.IO;
using System.Linq;
using System.Collections.Generic;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    #region NV Screen Capture
    ///------------
    /// <summary>
    /// Definitions of Screen Capture. 
    /// </summary>
    [XmlRoot(ElementName = "PanelCollection", Namespace = "qrct4", IsNullable = false)]
    public class PanelCollection
    {
        /// <summary>
        /// XmlElement on an array writes each panel as its own Panel element directly under the
        /// root, with no wrapping element.
        /// </summary>
        [XmlElement]
        public panel[] Panel;

        public static String FILTER = "QRCT 4 Screen Capture (*.xml)|*.xml|All files (*.*)|*.*";

        /// <summary>
        /// Write this configuration into an XML file
        /// </summary>
        /// <param name="filePath">File name</param>
        /// <returns></returns>
        public bool SaveToFile(string filePath)
        {
            XmlSerializer s = new XmlSerializer(this.GetType());
            try
            {
                XmlWriter w = XmlWriter.Create(filePath, new XmlWriterSettings { Indent = true });
                s.Serialize(w, this);
                w.Close();
            }
            catch
            {
                // Any failure while creating the writer or serializing reports false, and the
                // exception detail is dropped.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the config from XML file
        /// </summary>
        /// <param name="filePath">File name</param>
        /// <param name="exceptMsg">Exception message</param>
        /// <returns></returns>
        public static PanelCollection ReadFromFile(string filePath, ref string exceptMsg)
        {
            PanelCollection cfg = null;
            // Cleared first, so an empty message after the call means the read succeeded. On
            // failure it holds the full exception text and the method returns null.
            exceptMsg = "";
            XmlSerializer s = new XmlSerializer(typeof(PanelCollection));

            try
            {
                FileStream f = new FileStream(filePath, FileMode.Open);
                XmlReader r = XmlReader.Create(f);
                cfg = (PanelCollection)s.Deserialize(r);
                f.Close();
            }
            catch (Exception ex)
            {
                exceptMsg = ex.ToString();
            }
            return cfg;
        }

        public static PanelCollection operator +(PanelCollection pc1, PanelCollection pc2)
        {
            PanelCollection pc = null;
            // The result is null when both sides are null, or when neither has any panel.
            // Otherwise it is a new collection holding the same panel objects, pc1's first and
            // then pc2's. For example, pc1 with two panels plus a null pc2 gives a new collection
            // of those two.
            if (pc1 == null && pc2 == null)
                return pc;
            if (pc1 != null && pc1.Panel != null && pc1.Panel.Length > 0)
            {
                pc = new PanelCollection();
                for (int i = 0; i < pc1.Panel.Length; i++)
                    pc.Add_Panel(pc1.Panel[i]);
            }

            if (pc2 != null && pc2.Panel != null && pc2.Panel.Length > 0)
            {
                if (pc == null)  // PC2 has something, pc1 doesn't
                    pc = new PanelCollection();

                for (int i = 0; i < pc2.Panel.Length; i++)
                    pc.Add_Panel(pc2.Panel[i]);
            }
            return pc;
        }

        public static bool SavePanelCollectionToFile(string defaultName, PanelCollection pc)
        {
            // Save File
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.Filter = FILTER;
            dlg.FileName = defaultName;
            try
            {
                // ShowDialog returns a nullable bool, so only an explicit true proceeds;
                // cancelling falls through to false.
                if (dlg.ShowDialog() == true)
                {
                    // A null or empty collection is never written, and the method returns false
                    // even though a file was chosen.
                    if (pc != null && pc.Panel != null && pc.Panel.Length > 0)
                    {
                        return pc.SaveToFile(dlg.FileName);
                    }
                    else
                    { return false; }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        public static PanelCollection LoadPanelCollectinFromFile()
        {
            // Open File
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = FILTER;
            if (dlg.ShowDialog() == true)
            {
                string exceptionMsg = "";
                // The error text is discarded, so a failed read and a cancelled dialog both return
                // null.
                PanelCollection pc = PanelCollection.ReadFromFile(dlg.FileName, ref exceptionMsg);
                return pc;
            }
            return null;
        }

        /// <summary>
        /// Returns the first panel whose name equals the given one, or null when Panel is null or
        /// nothing matches.
        /// </summary>
        public panel GetPanel(String name)
        {
            panel result = null;
            if (this.Panel == null)
                return null;

            foreach (panel p in Panel)
                if (p.name == name)
                    return (result = p);
            return result;
        }

        /// <summary>
        /// Each call replaces Panel with a new array one element longer. Any reference to the old
        /// array does not see the added panel, and a null panel is added as is.
        /// </summary>
        public void Add_Panel(panel pan)
        {
            if (this.Panel == null)
            {
                this.Panel = new panel[1];
                this.Panel[0] = pan;
            }
            else
            {
                List<panel> panList = this.Panel.ToList();
                panList.Add(pan);
                this.Panel = panList.ToArray();
            }
        }
    }
    public class UIData
    {
        [XmlAttribute]
        public string name;
        [XmlAttribute]
        public string value;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create UIData while reading.
        /// </summary>
        public UIData() { }
        public UIData(string _name, string _value)
        {
            name = _name;
            value = _value;
        }
    }
    #endregion
}
