/*
 * Builds a custom page panel from one XML file. The constructor creates a CustomXMLPanel and
 * immediately calls processAPIFile. That method takes the panel's technology from the file's
 * folder and looks for a schema file near the application base directory. If it finds one, it
 * validates the file against it, then deserializes the file into a QRCTCustomAPIPage and passes
 * that page to the panel's generateTestAPIs. The CustomApiValidationSuccess flag is shared between
 * ValidateCustomApiXml and the validation callback, so it is set before each validating read. A
 * missing file, a failed validation and a failed deserialization are reported through the logger.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using RALNOZA.QRCT.ModuleLib.Logs;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    /// <summary>
    /// Each instance owns one panel, and Panel only reads it, so callers such as the list loader
    /// take the built control after the constructor returns.
    /// </summary>
    public class CustomXMLPageManager
    {
        private CustomXMLPanel panel;

        public CustomXMLPanel Panel
        {
            get
            {
                return panel;
            }
        }

        /// <summary>
        /// The callback clears this flag on any schema error during a validating read, and
        /// ValidateCustomApiXml reads it once the document has been consumed.
        /// </summary>
        private bool CustomApiValidationSuccess = true;

        /// <summary>
        /// Builds a panel with placeholder names and reads no file, so generateTestAPIs is not
        /// called and the panel holds no API controls.
        /// </summary>
        public CustomXMLPageManager()
        {
            panel = new CustomXMLPanel();
            panel.displayName = "InitialName";
            panel.technology = "InitialTech";
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="apiFileName">
        /// File path
        /// </param>
        public CustomXMLPageManager(string apiFileName)
        {
            // The panel must exist before processAPIFile runs, because processAPIFile writes
            // technology onto it and generateTestAPIs fills it.
            panel = new CustomXMLPanel(apiFileName);
            this.processAPIFile(apiFileName);
        }

        /// <summary>
        /// Read the file path and convert it to object controls
        /// </summary>
        /// <param name="apiFileName">
        /// File path
        /// </param>
        public void processAPIFile(string apiFileName)
        {
            QRCTCustomAPIPage pageStruct;
            // Technology comes from the parent folder name, e.g. "C:\\Pages\\LTE\\a.xml" gives
            // "LTE". The full path is split on either slash, so a bare file name takes its
            // folder from the current directory.
            string[] pathArray = Path.GetFullPath(apiFileName).Split('\\', '/');
            // Length - 2 is the segment just before the file name. A file directly in a drive root
            // gives the drive itself, so "C:\\a.xml" yields "C:".
            panel.technology = pathArray[pathArray.Length - 2];
            XmlSerializer deserializer = new XmlSerializer(typeof(QRCTCustomAPIPage));
            if (File.Exists(apiFileName))
            {
                // An empty schema path means no schema file was found, so the short-circuit skips
                // validation and the file is loaded unchecked. When a schema exists and validation
                // fails, nothing is deserialized and the panel keeps its constructor names with no
                // APIs.
                if (string.IsNullOrEmpty(FindSchemaFilePath()) || ValidateCustomApiXml(apiFileName, FindSchemaFilePath()))
                {
                    // FileShare.ReadWrite lets the file be read while another process still has it
                    // open for writing.
                    using (FileStream fileStream = new FileStream(apiFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {

                        // This starts as an empty page rather than null; generateTestAPIs on an
                        // empty page sets the display name to "CustomAPI" and adds no controls.
                        pageStruct = new QRCTCustomAPIPage();
                        try
                        {
                            pageStruct = (QRCTCustomAPIPage)deserializer.Deserialize(fileStream);
                        }
                        catch (Exception ex)
                        {

                            LoggerFactory.Logger.LogMessage("Fail to parse file " + apiFileName + ":" + ex.Message + ex.InnerException.Message, LogCategory.Error);
                        }

                        this.panel.generateTestAPIs(pageStruct);
                    }
                }
            }
            else
            {
                LoggerFactory.Logger.LogMessage("Cannot find API file: " + apiFileName, LogCategory.Error);
                pageStruct = null;
            }

        }

        /// <summary>
        /// Finds xml schema file path 
        /// </summary>
        /// <returns>
        /// Returns file path
        /// </returns>
        private static string FindSchemaFilePath()
        {
            // Checks the Databases\\Schema folder one level above the base directory first, then
            // the base directory itself. The first file found wins, and an empty string means
            // neither path exists.
            if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "..\\Databases\\Schema\\CustomXMLSchema.xsd"))
            {
                return AppDomain.CurrentDomain.BaseDirectory + "..\\Databases\\Schema\\CustomXMLSchema.xsd";
            }
            else if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\CustomXMLSchema.xsd"))
            {
                return AppDomain.CurrentDomain.BaseDirectory + "\\CustomXMLSchema.xsd";
            }

            return string.Empty;
        }

        /// <summary>
        /// Validates custom xml and custom schema
        /// </summary>
        /// <param name="customApiXmlFile">
        /// Custom xml file path
        /// </param>
        /// <param name="customApiXmlSchema">
        /// Custom xml schema file path
        /// </param>
        /// <returns>
        /// Returns true if validation is successfull, otherwise false
        /// </returns>
        public bool ValidateCustomApiXml(string customApiXmlFile, string customApiXmlSchema)
        {
            bool validationSuccess = false;

            // If the schema path is empty or missing, this returns false before the XML file is
            // opened.
            validationSuccess = this.FoundCustomApiSchema(customApiXmlSchema);
            if (validationSuccess)
            {
                XmlSchemaSet schemas = new XmlSchemaSet();
                // The empty target namespace binds the schema to elements in no namespace.
                schemas.Add("", customApiXmlSchema);

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ValidationType = ValidationType.Schema;
                settings.Schemas = schemas;
                // With a handler attached, schema violations go to the callback instead of being
                // thrown, so the read continues and every violation is logged.
                settings.ValidationEventHandler += new ValidationEventHandler(this.customApiValidationCallBack);

                var customApi = XmlReader.Create(customApiXmlFile, settings);
                // The flag is an instance field, so it is set here; otherwise a failure left over
                // from an earlier call on the same instance would fail this file.
                this.CustomApiValidationSuccess = true; // Reset the flag

                try
                {
                    // Reading every node to the end is what drives validation; the content itself
                    // is discarded.
                    while (customApi.Read()) { }
                }
                catch (XmlException xmlEx)
                {
                    // An XmlException means the file is not well-formed, and that stops the read
                    // at the first error, whereas schema errors let it continue.
                    LoggerFactory.Logger.LogMessage(xmlEx.Message, LogCategory.Error);
                    LoggerFactory.Logger.LogMessage(customApiXmlFile + " Validation Failed (Xml Syntax error".ToString() + "); At Line : " + xmlEx.LineNumber, LogCategory.Error);
                    customApi.Close();
                    return validationSuccess = false;
                }

                // A well-formed file with schema errors reaches this point with the flag already
                // cleared by the callback.
                if (this.CustomApiValidationSuccess)
                    validationSuccess = true;
                else
                {
                    LoggerFactory.Logger.LogMessage(customApiXmlFile + " Validation Failed (Schema check failure)" + "\n", LogCategory.Error);
                    validationSuccess = false;
                }

                customApi.Close();
            }

            return validationSuccess;
        }

        /// <summary>
        /// Logs and returns false when the path is null, empty or names no existing file; otherwise
        /// returns true.
        /// </summary>
        private bool FoundCustomApiSchema(string customApiSchema)
        {
            bool foundSchema = true;
            if (string.IsNullOrEmpty(customApiSchema) || !File.Exists(customApiSchema))
            {
                LoggerFactory.Logger.LogMessage("Validation Failed: Failed to find " + customApiSchema + "\n", LogCategory.Error);
                foundSchema = false;
            }
            return foundSchema;
        }

        /// <summary>
        /// Runs once per schema error during the read. It only records the failure and logs it, so
        /// the reader keeps going.
        /// </summary>
        private void customApiValidationCallBack(object sender, ValidationEventArgs e)
        {
            this.CustomApiValidationSuccess = false;
            RALNOZA.QRCT.ModuleLib.Logs.LoggerFactory.Logger.LogMessage("Validation Error: " + e.Message + " At Line : " + e.Exception.LineNumber, RALNOZA.QRCT.ModuleLib.Logs.LogCategory.Error);
        }
    }
}
