/*
 * Loads RFFE script XML files from a folder into RFFEScript objects and writes a run's results
 * back out as XML. The folder comes from the ScriptInterface once, in the constructor. LoadScripts
 * deserializes each .xml file found there and hands the whole list back to that interface for
 * display. GenerateOutputXML serializes one result script into a Result subfolder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Xml;

namespace QRCT.GUI
{
    public class ScriptsLoader
    {
        /// <summary>
        /// Captured once at construction, so using a different folder needs a new loader.
        /// </summary>
        private string path;

        /// <summary>
        /// Grows on each LoadScripts call and is not cleared here.
        /// </summary>
        private List<RFFEScript> lst_RFFEScript;

        private ScriptInterface scrInterface;

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ScriptsLoader(ScriptInterface scriptInterface)
        {
            scrInterface = scriptInterface;
            //get path to scripts from ScriptInterface class
            path = scrInterface.GetPath();
            
            //create a list to store loaded scripts
            lst_RFFEScript = new List<RFFEScript>();
        }

        /// <summary>
        /// Method for loading scripts from the script folder
        /// </summary>
        public void LoadScripts()
        {
            XmlSerializer serializer;
            FileStream input;

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTDs are skipped and no resolver is set, so no DTD files or external entities are
            // fetched while a script is read.
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            
            //add loaded scripts to list
            foreach (string filelocation in Directory.GetFiles(path, "*.xml"))
            {   
                serializer = new XmlSerializer(typeof(RFFEScript));

                input = new FileStream(filelocation, FileMode.Open, FileAccess.Read);

                try
                {
                    // XmlSerializer reports content that does not fit RFFEScript as
                    // InvalidOperationException; that file is skipped with a message and the
                    // remaining files still load.
                    lst_RFFEScript.Add((RFFEScript)serializer.Deserialize(XmlReader.Create(input, readerSettings)));
                }
                catch(System.InvalidOperationException)
                {
                    MessageBox.Show( filelocation + " : script will not be loaded - Incorrect format", "QRCT - RFFEBatchReadWrite", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    input.Close();
                }
            }

            scrInterface.PopulateScriptsToUI(lst_RFFEScript);
        }

        internal void GenerateOutputXML(RFFEScript rffeScriptResult)
        {
            XmlSerializer ser = new XmlSerializer(typeof(RFFEScript));
                    
            // Writing xml file in Result folder
            System.IO.Directory.CreateDirectory(path + "\\Result");
            // Fixed file name, so each run overwrites the previous result; CreateDirectory above
            // does nothing if Result already exists.
            string location = path + "\\Result\\RFFEBatchReadWriteResult.xml";
            string pathResult = location;
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            XmlWriter xmlWriter = XmlWriter.Create(pathResult, settings);
            ser.Serialize(xmlWriter, rffeScriptResult);

            xmlWriter.Close();
        }
    }
}
