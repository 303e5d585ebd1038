namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Drawing;
    using System.Drawing.Design;

    public class Utility
    {
        //Gets color from an Object
        public static Color GetColor(Object value, Color defaultColor)
        {
            try
            {
                return (Color)value;
            }
            catch
            {
                return defaultColor;
            }
        }

        public static DataGridViewCellStyle GetCellStyle(object value, DataGridViewCellStyle defaultStyle)
        {
            try
            {
                return (DataGridViewCellStyle)value;
            }
            catch
            {
                return defaultStyle;
            }
        }

        /// <summary>
        /// Gets a Guid from given value, returns empty Guid if unable to obtain a valid Guid from given value
        /// </summary>
        /// <param name="value">input value</param>
        /// <returns>Guid from given input</returns>
        public static Guid GetGuid(Object value)
        {
            try
            {
                return new Guid(value.ToString());
            }
            catch
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Gets a valid DateTime object from a given object, if none can be determined returns Now
        /// </summary>
        /// <param name="value">input value to convert</param>
        /// <returns>DateTime object</returns>
        public static DateTime GetDateTime(Object value)
        {
            try
            {
                return Convert.ToDateTime(value); 
            }
            catch
            {
                return DateTime.Now;
            }
        }

        public static TimeSpan GetTimeSpan(object value)
        {
            try
            {
                return (TimeSpan)value;
            }
            catch
            {
                return new TimeSpan();
            }
        }
        public static String GetFormattedTimeSpan(object time)
        {
            string timestamp;
            try
            {
                TimeSpan time1 = (TimeSpan)time;
                DateTime dtime = new DateTime(time1.Ticks);
                timestamp = dtime.Minute.ToString("00") + ":" +
                            dtime.Second.ToString("00") + ":" +
                            dtime.Millisecond.ToString("000");
            }
            catch
            {
                timestamp = String.Empty;
            }
            return timestamp;
        }
        public static String GetFormattedDateTime(object time)
        {
            string timestamp;
            try
            {
                DateTime dtime = Convert.ToDateTime(time);
                timestamp = dtime.Minute.ToString("00") + ":" +
                            dtime.Second.ToString("00") + ":" +
                            dtime.Millisecond.ToString("000");
            }
            catch
            {
                timestamp = String.Empty;
            }
            return timestamp;
        }

        /// <summary>
        /// Makes sure file end with the specified extension
        /// </summary>
        /// <param name="fileName">filename without the extension</param>
        /// <param name="fileExtension">required extension</param>
        /// <returns>filename with extension attached</returns>
        public static String ValidateFileName(String fileName, String fileExtension)
        {
            if (fileName.EndsWith(fileExtension, true, null))
            {
                return fileName;
            }

            if (fileExtension.StartsWith("."))
            {
                return (fileName + fileExtension);
            }

            return (fileName + "." + fileExtension);
        }

        /// <summary>
        /// Displays a save file dialog to find a file to save OR
        /// to check if the user has already selected a file
        /// </summary>
        /// <param name="filter">filter in .NET file dialog format e.g XML filez (*.xml)|*.xml</param>
        /// <param name="defaultExt">default extension e.g. xml</param>
        /// <returns>filename selected or EMPTY string if user closes the dialog box</returns>
        public static String GetSaveFileName(String filter, String defaultExt, String initialDir)
        {
            using (SaveFileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.DefaultExt = defaultExt;
                fileDialog.Filter = filter;
                fileDialog.AddExtension = true;
                fileDialog.RestoreDirectory = true;
                fileDialog.Title = "Save As";
                fileDialog.InitialDirectory = initialDir;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    return fileDialog.FileName;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Displays an opne file dialog to find a file to open OR
        /// to check if the user has already selected a file
        /// </summary>
        /// <param name="filter">filter in .NET file dialog format e.g XML files (*.xml)|*.xml</param>
        /// <param name="defaultExt">default extension e.g. xml</param>
        /// <returns>filename selected or EMPTY string if user closes the dialog box</returns>
        public static String GetOpenFileName(String filter, String defaultExt, String initialDir)
        {
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.DefaultExt = defaultExt;
                fileDialog.Filter = filter;
                fileDialog.AddExtension = true;
                fileDialog.RestoreDirectory = true;
                fileDialog.Title = "Open";
                fileDialog.InitialDirectory = initialDir;

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    return fileDialog.FileName;
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// This function is used to build a valid file path name for a given file. 
        /// A timestamp is appended to the file name and the output string always
        /// ends in .tpl3 extension.
        /// </summary>
        /// <param name="filePath">Directory where the file should be created</param>
        /// <param name="fileName">file name with out the extension</param>
        /// <returns>Valid file path for the given file</returns>
        public static String GetFileFullPath(String filePath, String fileName)
        {
            if (!Directory.Exists(filePath))
            {
                Directory.CreateDirectory(filePath);
            }
            
            return ValidateFileName(Path.Combine(filePath, fileName + DateTime.Now.ToString("_MM_dd_yyyy_hh_mm_ss_ffff")), ".tpl3");
        }

        public static String[] SortFilesByCreationTimes(String[] listOfFiles)
        {
            //get files creation times
            DateTime[] fileCreationTimeArray = new DateTime[listOfFiles.Length];
            for (int i = 0; i < listOfFiles.Length; i++)
            {
                fileCreationTimeArray[i] = new FileInfo(listOfFiles[i]).CreationTime;
            }
            //sort both arrays together
            Array.Sort(fileCreationTimeArray, listOfFiles);

            return listOfFiles;
        }

        // XML serialization function
        public static void SerializeObject(object obj, String fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = false;
            settings.NewLineHandling = NewLineHandling.None;
            settings.OmitXmlDeclaration = true;

            XmlSerializer xser = new XmlSerializer(obj.GetType());
            using (XmlWriter writer = XmlWriter.Create(fileName, settings))
            {
                String styleSheetPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
                    Path.Combine(RALNOZA.QTMInterface.GlobalInformation.RunTimeConfig.styleSheetsDirectory, "QTMData.xsl")));
                writer.WriteProcessingInstruction("xml-stylesheet", "type=\"text/xsl\" href=\" " + styleSheetPath + "\"");
                xser.Serialize(writer, obj);
            }
        }

        // XML deserialization function
        public static Object DeserializeObject(Object obj, String fileName)
        {
            XmlSerializer xser = new XmlSerializer(obj.GetType());
            using (TextReader reader = new StreamReader(fileName))
            {
                Object obj1 = xser.Deserialize(reader);
                reader.Close();
                return obj1;
            }
        }

        // Binary serialization function
        public static void SerializeBinObject(object obj, String fileName)
        {
            using (System.IO.Stream myFile = new FileStream(fileName, FileMode.Create))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(myFile, obj);
            }
        }

        // Binary deserialization function
        public static Object DeserializeBinObject(Object obj, String fileName)
        {
            using (System.IO.Stream myFile = new FileStream(fileName, FileMode.Open))
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Binder = new PluginTypesBinder();
                return formatter.Deserialize(myFile);
            }
        }

        // Admits only what SerializeBinObject writes of this plug-in: its own types, and lists of them or of strings
        private sealed class PluginTypesBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>))
                {
                    Type item = type.GetGenericArguments()[0];
                    if (item == typeof(string) || item.Assembly == typeof(Utility).Assembly)
                    {
                        return type;
                    }
                }
                else if (type != null && type.Assembly == typeof(Utility).Assembly)
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in binary file: " + typeName);
            }
        }

        //timespring convert to datetime
        public static DateTime ConvertToDateTime(string time)
        {
            try
            {
                string[] timeParts = time.Split(new char[] { ':' });
                int Minute = GetInt(timeParts[0]) == -9999 ? DateTime.Now.Minute : GetInt(timeParts[0]);
                int Second = GetInt(timeParts[1]) == -9999 ? DateTime.Now.Second : GetInt(timeParts[1]);
                int Millisecond = GetInt(timeParts[2]) == -9999 ? DateTime.Now.Millisecond : GetInt(timeParts[2]);


                return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, Minute, Second, Millisecond);
            }
            catch
            {
                return DateTime.Now;
            }
        }

        public static int GetInt(Object intValue)
        {
            try
            {
                return Convert.ToInt16(intValue);
            }
            catch
            {
                return -9999;
            }
        }
    }
}
