/*
 * Keeps page layout strings for the GUI in two XML-serialized stores in one folder. The first is a
 * QRCTLayout holding the reserved last-view and multi-pane records, loaded in the constructor. The
 * second is a QRCTCustomLayout of named records, loaded the first time any custom-record method
 * finds it null. Lookups walk a record's LayoutItems for a matching PageName and return its
 * LayoutString, or an empty string on a miss. Adds, replacements and deletions change only the
 * in-memory lists until SaveLayoutFile writes them, which ImportCustomLayout does itself;
 * unreadable files are logged and replaced by fresh empty objects.
 */
using System;

using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Microsoft.Win32;

namespace QRCT.GUI
{
    // QRCT Layout Manager
    public class LayoutManager
    {
        #region File Define
        /// <summary>
        /// Folder for both layout files; it ends in a backslash because the file names are appended
        /// by plain string concatenation.
        /// </summary>
        private string xmlFilePath = @"c:\Talvavan\ELBERIA\QRCT\";
        private const string LayoutFileName = "QRCTLayoutRecord.xml";
        private const string CustomLayoutFileName = "QRCTCustomLayoutRecord.xml";
        #endregion
        #region layout configure
        /// <summary>
        /// Assigned on every path through the constructor, either from the file or as a new default
        /// object.
        /// </summary>
        private QRCTLayout layout = null;
        /// <summary>
        /// Stays null until the first custom-record call; SaveLayoutFile checks this and skips
        /// writing the custom file when it was never loaded.
        /// </summary>
        private QRCTCustomLayout customLayout = null;
        #endregion

        public LayoutManager()
        {
            // The handlers registered here throw on unknown elements or attributes, so a file with
            // any unexpected content ends in the catch below and is replaced by defaults rather
            // than partly read.
            XmlSerializer deserializerQRCT = new XmlSerializer(typeof(QRCTLayout));
            deserializerQRCT.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            deserializerQRCT.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);

            string xmlFileName = xmlFilePath + LayoutFileName;
            if (System.IO.File.Exists(xmlFileName))
            {
                try
                {
                    FileStream fstreamQRCT = new FileStream(xmlFileName, FileMode.Open);
                    this.layout = (QRCTLayout)deserializerQRCT.Deserialize(fstreamQRCT);
                    fstreamQRCT.Close();
                    fstreamQRCT = null;

                    // The reserved names are forced after loading so that GetPageLayout can
                    // recognise these two records by name whatever the file stored.
                    this.layout.LastView.LayoutName = "QRCT_LASTVIEW_LAYOUT_RECORD";
                    this.layout.MultiPaneView.LayoutName = "QRCT_MULTIPANE_VIEW_RECORD";
                }
                catch (Exception excep)
                {
                    frameMain.ftmDebugMsg.GUIError("Fail to parse QRCTLayoutRecord.xml:" + excep.Message);
                    this.layout = null;
                    this.layout = new QRCTLayout();
                }
            }
            else
            {
                // A missing file is not an error here: defaults are used, and the file is created
                // on the next SaveLayoutFile.
                this.layout = new QRCTLayout();
            }
        }

        /// <summary>
        /// Same load-or-default pattern as the constructor, for the custom store; once it returns,
        /// customLayout is non-null, which the callers rely on before reading Records.
        /// </summary>
        private void loadCustomLayoutFile(string fileName)
        {
            string xmlFileName;

            XmlSerializer deserializerLayout = new XmlSerializer(typeof(QRCTCustomLayout));
            deserializerLayout.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            deserializerLayout.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);

            xmlFileName = xmlFilePath + fileName;
            if (System.IO.File.Exists(xmlFileName))
            {
                try
                {
                    FileStream fstreamLayout = new FileStream(xmlFileName, FileMode.Open);
                    this.customLayout = (QRCTCustomLayout)deserializerLayout.Deserialize(fstreamLayout);
                    fstreamLayout.Close();
                    fstreamLayout = null;
                }
                catch (Exception excep)
                {
                    frameMain.ftmDebugMsg.GUIError("Fail to parse QRCTCustomLayoutRecord.xml:" + excep.Message);
                    this.customLayout = null;
                    this.customLayout = new QRCTCustomLayout();
                }
            }
            else
            {
                this.customLayout = new QRCTCustomLayout();
            }
        }

        /// <summary>
        /// Merges every record from an external file into the custom store by name, replacing
        /// same-named records and appending new ones, then writes both files. Deserialization
        /// completes before the loop, so a parse failure only logs and leaves the store unchanged.
        /// </summary>
        public void ImportCustomLayout(string fullFileName)
        {
            XmlSerializer deserializerCustomLayout = new XmlSerializer(typeof(QRCTCustomLayout));
            deserializerCustomLayout.UnknownNode += new XmlNodeEventHandler(serializer_UnknownNode);
            deserializerCustomLayout.UnknownAttribute += new XmlAttributeEventHandler(serializer_UnknownAttribute);

            if (System.IO.File.Exists(fullFileName))
            {
                try
                {
                    FileStream fstreamLayout = new FileStream(fullFileName, FileMode.Open);
                    QRCTCustomLayout loadedCustomLayout = (QRCTCustomLayout)deserializerCustomLayout.Deserialize(fstreamLayout);
                    fstreamLayout.Close();
                    fstreamLayout = null;

                    foreach (LayoutRecord record in loadedCustomLayout.Records)
                    {
                        this.SaveLayoutRecord(record);
                    }
                    this.SaveLayoutFile();
                
                }
                catch (Exception excep)
                {
                    frameMain.ftmDebugMsg.GUIError("Fail to parse " + fullFileName + ":" + excep.Message);
                }
            }
            else
            {
                frameMain.ftmDebugMsg.GUIError("Cannot find file:" + fullFileName);
            }
        }

        /// <summary>
        /// Wraps the single record in a new QRCTCustomLayout so the written file has the same shape
        /// ImportCustomLayout reads back.
        /// </summary>
        public void ExportToFile(string fullFileName, LayoutRecord record)
        {
            QRCTCustomLayout tmp = new QRCTCustomLayout();
            tmp.Records.Add(record);

            try
            {
                XmlSerializer Serializer = new XmlSerializer(typeof(QRCTCustomLayout));
                TextWriter WriteFileStream = new StreamWriter(fullFileName);
                Serializer.Serialize(WriteFileStream, tmp);

                WriteFileStream.Close();
            }
            catch (System.Exception excep)
            {
                System.Windows.Forms.MessageBox.Show("Fail to export to" + fullFileName + ":" + excep.Message);
            }
        }
        /// <summary>
        /// Writes the main layout every time and the custom layout only when it has been loaded;
        /// each write has its own catch, so a failure on the first file does not stop the second.
        /// </summary>
        public void SaveLayoutFile()
        {
            if (!System.IO.Directory.Exists(this.xmlFilePath))
            {
                //path doesn't exist, then create it
                System.IO.Directory.CreateDirectory(this.xmlFilePath);
            }
            string xmlFileName = xmlFilePath + LayoutFileName;

            try
            {
                XmlSerializer Serializer = new XmlSerializer(typeof(QRCTLayout));
                TextWriter WriteFileStream = new StreamWriter(xmlFileName);
                Serializer.Serialize(WriteFileStream, layout);

                WriteFileStream.Close();
            }
            catch (System.Exception excep)
            {
                System.Windows.Forms.MessageBox.Show("Fail to save QRCTLayoutRecord.xml:" + excep.Message);
            }

            if (this.customLayout != null)
            {
                xmlFileName = xmlFilePath + CustomLayoutFileName;
                try
                {
                    XmlSerializer Serializer = new XmlSerializer(typeof(QRCTCustomLayout));
                    TextWriter WriteFileStream = new StreamWriter(xmlFileName);
                    Serializer.Serialize(WriteFileStream, customLayout);

                    WriteFileStream.Close();
                }
                catch (System.Exception excep)
                {
                    System.Windows.Forms.MessageBox.Show("Fail to save QRCTCustomLayoutRecord.xml:" + excep.Message);
                }
            }
            
        }

        /// <summary>
        /// Loads the custom store if needed, then copies record names in list order; it always
        /// returns true, and an empty store yields a zero-length array.
        /// </summary>
        public bool GetLayoutNameList(out string[] names)
        {
            if (this.customLayout == null)
            {
                this.loadCustomLayoutFile(CustomLayoutFileName);
            }

            System.Collections.ArrayList layoutList = this.customLayout.Records;
            names = new string[layoutList.Count];
            for (int i = 0; i < layoutList.Count; i++)
            {
                names[i] = ((LayoutRecord)layoutList[i]).LayoutName;
            }
            return true;
        }

        /// <summary>
        /// On a miss the out value is a new empty LayoutRecord and the result is false; when names
        /// repeat, the first record with the name wins.
        /// </summary>
        public bool GetLayoutRecord(string layoutName, out LayoutRecord record)
        {
            if (this.customLayout == null)
            {
                this.loadCustomLayoutFile(CustomLayoutFileName);
            }

            System.Collections.ArrayList layoutList = this.customLayout.Records;
            record = new LayoutRecord();
            for (int i = 0; i < layoutList.Count; i++)
            {
                if (((LayoutRecord)layoutList[i]).LayoutName == layoutName)
                {
                    record = (LayoutRecord)layoutList[i];
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reserved names are checked first, so a custom record sharing a name with LastView or
        /// MultiPaneView is never reached here. For page "P" in custom layout "L", record L is
        /// found, then the LayoutString of its first item named "P" is returned, or an empty string
        /// if either lookup fails.
        /// </summary>
        public string GetPageLayout(string pageName, string layoutName)
        {
            if (layoutName == this.layout.LastView.LayoutName)
            {
                return this.GetPageLast(pageName);
            }
            if (layoutName == this.layout.MultiPaneView.LayoutName)
            {
                return this.GetPageMultiPane(pageName);
            }
            LayoutRecord targetRecord;
            if (!this.GetLayoutRecord(layoutName, out targetRecord))
            {
                return "";
            }
            System.Collections.ArrayList pages = targetRecord.LayoutItems;
            for (int i = 0; i < pages.Count; i++)
            {
                if (((LayoutItem)pages[i]).PageName == pageName)
                {
                    return ((LayoutItem)pages[i]).LayoutString;
                }
            }
            return "";
        }

        /// <summary>
        /// Searches only the last-view record, returning the first matching item's string or an
        /// empty string.
        /// </summary>
        public string GetPageLast(string pageName)
        {
            System.Collections.ArrayList pages = this.layout.LastView.LayoutItems;
            for (int i = 0; i < pages.Count; i++)
            {
                if (((LayoutItem)pages[i]).PageName == pageName)
                {
                    return ((LayoutItem)pages[i]).LayoutString;
                }
            }
            return "";
        }

        public string GetPageMultiPane(string pageName)
        {
            System.Collections.ArrayList pages = this.layout.MultiPaneView.LayoutItems;
            for (int i = 0; i < pages.Count; i++)
            {
                if (((LayoutItem)pages[i]).PageName == pageName)
                {
                    return ((LayoutItem)pages[i]).LayoutString;
                }
            }
            return "";
        }

        /// <summary>
        /// Removes only the first record with the name, and only in memory; SaveLayoutFile must run
        /// to persist the deletion.
        /// </summary>
        public bool DeleteLayoutRecord(string layoutName)
        {
            if (this.customLayout == null)
            {
                this.loadCustomLayoutFile(CustomLayoutFileName);
            }

            System.Collections.ArrayList layoutList = this.customLayout.Records;
            for (int i = 0; i < layoutList.Count; i++)
            {
                if (((LayoutRecord)layoutList[i]).LayoutName == layoutName)
                {
                    layoutList.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Upserts by LayoutName: with records A and B, saving a new B replaces index 1 in place,
        /// while saving C appends it at index 2, so existing names keep their position.
        /// </summary>
        public void SaveLayoutRecord(LayoutRecord layoutRecord)
        {
            if (this.customLayout == null)
            {
                this.loadCustomLayoutFile(CustomLayoutFileName);
            }

            System.Collections.ArrayList layoutList = this.customLayout.Records;
            string targetLayoutName = layoutRecord.LayoutName;
            bool bFind = false;
            for (int i = 0; i < layoutList.Count; i++)
            {
                if (((LayoutRecord)layoutList[i]).LayoutName == targetLayoutName)
                {
                    layoutList[i] = layoutRecord;
                    bFind = true;
                    break;
                }
            }
            if (!bFind)
            {
                layoutList.Add(layoutRecord);
            }
        }

        /// <summary>
        /// The setters replace the whole record, so GetPageLayout then routes by whatever
        /// LayoutName the new record carries rather than the name forced at load.
        /// </summary>
        public LayoutRecord LastView
        {
            get { return this.layout.LastView; }
            set { this.layout.LastView = value; }
        }
        public LayoutRecord MultiPaneView
        {
            get { return this.layout.MultiPaneView; }
            set { this.layout.MultiPaneView = value; }
        }

        #region xml serializer help functions
        /// <summary>
        /// Throwing here aborts deserialization, so the callers fall into their catch blocks
        /// instead of ignoring extra XML.
        /// </summary>
        protected void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            throw (new Exception("Unknown Node" + e.Name + "\t" + e.Text));
        }

        protected void serializer_UnknownAttribute(object sender, XmlAttributeEventArgs e)
        {
            System.Xml.XmlAttribute attr = e.Attr;
            throw (new Exception("Unknown attribute " + attr.Name + "='" + attr.Value + "'"));
        }
        #endregion


    }
}
