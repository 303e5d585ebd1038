using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;

namespace RALNOZA.CalManager
{
    /// <summary>
    /// This class has functions to read and write CalData
    /// </summary>
    public class CalData
    {
        public enum CalDataType { none, CalDB_NET, QTACalData }
        private const string defaultCalConfigName = "QTA";
        private CommentPreserver cp = new CommentPreserver();     // for editing the cal data to add comments

        #region MemberVariables
            private CalDataType type;   // loadCalData sets this by looking at the contents of the data file
            private CalibrationData calData;
            List<string> warningMessages;

            public CalDataType Type { get { return type; }  set { type = value; } }     // has get and set so a new type can be set

        #endregion

        #region Public Methods

            #region Load Write CalData

            /// <summary>
            /// function to load cal data from file
            /// </summary>
            /// <param name="filename"></param>
            /// <param name="calConfigName"></param>
            /// <returns></returns>
            public PathList loadCalData(string filename, string calConfigName = defaultCalConfigName)
        {
            XmlSerializer serializer;
            StreamReader freader;
            PathList pl = new PathList();

            if (!File.Exists(filename))
            {
                throw new Exception(filename + " does not exist");
            }

            try
            {
                freader = new StreamReader(filename);
                try
                {
                    // first try it as a CalDB_NET file then a QTA format
                    serializer = new XmlSerializer(typeof(CalibrationData));
                    calData = (CalibrationData)serializer.Deserialize(freader);
                    freader.Close();
                    cp.BuildCommentListFromXml(filename);

                    type = CalDataType.CalDB_NET;
                    pl = convertCalDB_Net2QTA(calData, calConfigName);
                    
                }
                catch (Exception)
                {
                    serializer = new XmlSerializer(typeof(PathList));
                    try
                    {
                        // try the old format
                        freader.Close();
                        freader = new StreamReader(filename);
                        pl = (PathList)serializer.Deserialize(freader);
                        freader.Close();

                        type = CalDataType.QTACalData;
                    }
                    catch (Exception ex)
                    {
                        type = CalDataType.none;
                        throw new SystemException("Failed to Initialize Cal Data File, Wrong file format in file: " + ex.Message);
                    }
                }
            }
            catch (Exception)
            {
                throw new Exception("Error opening file: " + filename);
            }
            return pl;
        }
            /// <summary>
            /// Function to save caldata into xml file
            /// </summary>
            /// <param name="filename"></param>
            /// <param name="pl"></param>
            /// <param name="calConfigName"></param>
        public void saveCalData(string filename, PathList pl, string calConfigName = defaultCalConfigName)
        {
            List<String> warnings = new List<string>();

            try
            {

                switch (type)
                {
                    case CalDataType.CalDB_NET:
                        // save it in CalDB_NET format
                        if (File.Exists(filename))
                        { 
                            // the loaded calibration data could have paths that this application doesn't know about
                            CalibrationDataCalConfig calConfig = convertPathList2CalDB_NET(pl, calConfigName);
                            insertCalConfigIntoCalData(calConfig, calData);

                            // write the new file
                            XmlSerializer serializer = new XmlSerializer(typeof(CalibrationData));
                            string outfileName = filename;
                            TextWriter file = new StreamWriter(outfileName);
                            serializer.Serialize(file, calData);
                            file.Close();

                            //  now insert user comments back into the file
                            cp.InsertComments(outfileName);
                        }
                        else
                        {
                            CreateCalDB_NETCalDataFile(filename, pl, calConfigName, false);
                        }
                        
                        break;
                    case CalDataType.QTACalData:
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(PathList));
                            StreamWriter sw;
                            if (File.Exists(filename))
                            {
                                sw = new StreamWriter(filename, false);
                            }
                            else
                            {
                                sw = new StreamWriter(filename, true);
                            }
                            serializer.Serialize(sw, pl);
                            sw.Close();
                        }
                        break;
                    case CalDataType.none:
                    default:
                        throw new SystemException("Failed to Save Cal Data File, no cal data");
                }
               
            }
            catch (Exception ex)
            {
                throw new Exception("Error saving Cal Data File: " + ex.Message);

            }
        }
            #endregion
        # region User Functions

            /// <summary>
            /// this function takes a qualitymetric QTA style cal file and converts it to a CalDB_NET version 2.0 file. 
            /// The output file is written next to the input file with "(converted)" added to its name.
            /// If the destination file already exists - it will be overwritten
            /// </summary>
            /// <param name="infileName">name of the input cal file </param>
            /// <param name="calConfigName">name of the calibration configuration to put into the CalDB_net file</param>
            public void ConvertQtaCalFile2CalDB_NETv2p0(string infileName, string calConfigName = defaultCalConfigName)
            {
                PathList pl = new PathList();

                if (!File.Exists(infileName))
                {
                    throw new Exception("Input file: " + infileName + " does not exist");
                }

                try
                {
                    pl = pl.InitializeLossFile(infileName);


                    CreateCalDB_NETCalDataFile(infileName, pl, calConfigName, true);
                 

                }
                catch (Exception ex)
                {
                    throw new Exception("Error converting file: " + infileName + " to QTADB_NET format: " + ex.Message);
                }
            }

            /// <summary>
            /// This function saves a list of XML Comments that were saved when the cal data was loaded.
            /// This function would typically be called after Cal data was loaded.
            /// </summary>
            /// <param name="filename"></param>
            public void SaveXmlCommentInfoTextFile(string filename)
            {
                using (System.IO.StreamWriter sw = new StreamWriter(filename, true))
                {
                    foreach (CommentPreserver.CommentInfo info in cp.commentList)
                    {
                        sw.WriteLine(info.ToString());
                    }
                    sw.Close();
                }
            }
        #endregion
        # endregion

        #region Private Helper Methods
        /// <summary>
        /// this function takes a qualitymetric QTA style cal data structure and writes it to a CalDB_NET file. 
        /// If the destination file exists - it will be overwritten
        /// </summary>
        /// <param name="infileName">name of the output cal file </param>
        /// <param name="pl">PathList data structure with cal data</param>
        /// <param name="calConfigName">name of the calibration configuration to put into the CalDB_net file</param>
        /// <param name="fromQTA">if true, "(converted)" is added to the output file name</param>
        private void CreateCalDB_NETCalDataFile(string infileName, PathList pl, string calConfigName = defaultCalConfigName, bool fromQTA = false)
        {
            try
            {
                // create the calibration data structure 
                CalibrationData cd = new CalibrationData();
                cd.version = "2.0";
                cd.CalConfigArray = new CalibrationDataCalConfig[1];
                cd.CalConfigArray[0] = convertPathList2CalDB_NET(pl, calConfigName);
                
                string directory = System.IO.Path.GetDirectoryName(infileName);
                string name = System.IO.Path.GetFileNameWithoutExtension(infileName);
                string ext = System.IO.Path.GetExtension(infileName);

                if (fromQTA)
                {
                    name += "(converted)";
                }

                // create a new caldata file and serialize the structure
                XmlSerializer serializer = new XmlSerializer(typeof(CalibrationData));
                string outfileName = directory + "\\" + name + ext;
                TextWriter file = new StreamWriter(outfileName);
                serializer.Serialize(file, cd);
                file.Close();
            }
            catch (Exception ex)
            {
                throw new Exception("Error creating CalDB_NET cal data file: " + ex.Message);
            }
        }

        /// <summary>
        /// This function Takes a CalDB_Net calConfig and add it to an existing CalDB_Net calData structure
        /// Overwrites existing calConfig in CalData if there is one with the same name already
        /// </summary>
        /// <param name="cc">calConfig to insert</param>
        /// <param name="cd"></param>
        private void insertCalConfigIntoCalData(CalibrationDataCalConfig cc, CalibrationData cd)
        {
            bool found = false;

            // search to see if caldata already has config file   
            for (int i = 0; i < cd.CalConfigArray.Length; i++)
            {
                if (cd.CalConfigArray[i].name == cc.name)
                {
                    // found the config file so save it in the place of the old one
                    cd.CalConfigArray[i] = cc;
                    found = true;
                    break;

                }
            }

            // if we didn't find the config then insert it at the beginning
            if (!found)
            {
                CalibrationDataCalConfig[] newCdcc = new CalibrationDataCalConfig[cd.CalConfigArray.Length+1];
                newCdcc[0] = cc;
                for (int i = 1; i < newCdcc.Length; i++)
                {
                    newCdcc[i] = cd.CalConfigArray[i-1];
                }
                cd.CalConfigArray = newCdcc;
            }

        }
        /// <summary>
        /// this function takes a CalDB_NET data structure and converts it to a QTA data structure
        /// </summary>
        /// <param name="cd">CalDB_NET CalibrationData structure</param>
        /// <returns>QTA PathList structure</returns>
        private PathList convertCalDB_Net2QTA(CalibrationData cd, string calConfigName)
        {
            PathList PList = new PathList();

            for (int i = 0; i < cd.CalConfigArray.Length; i++)
            {
                if (cd.CalConfigArray[i].name == calConfigName)
                {
                    // found the right config, let's convert it
                    foreach (CalibrationDataCalConfigCalPath calPath in cd.CalConfigArray[i].CalPath)
                    {
                        // create and fill in the QTA Path Data
                        Path p = new Path();
                        p.NAME = calPath.name;
                        p.ID =  Convert.ToInt32(calPath.number);
                        p.TesterID = calPath.testerId;
                        p.UseCalCable = calPath.useCalCable == "true" ? true : false;
                        p.AdditionalLoss = Convert.ToDouble(calPath.additionalLoss, CultureInfo.InvariantCulture);
                        p.CalCablePathName = calPath.calCablePathName;
                        p.CalDate = calPath.date;

                        p.DList = new DataList();
                        p.DList.Data = new List<Data>();
                        
                        // fill the QTA Data List
                        foreach (CalibrationDataCalConfigCalPathCalPoint calPoint in calPath.CalPoint)
                        {
                            Data d = new Data();
                            d.Frequency = Convert.ToDouble(calPoint.freq, CultureInfo.InvariantCulture);
                            d.LossValue = Convert.ToDouble(calPoint.loss, CultureInfo.InvariantCulture);
                            d.DeltaValue = Convert.ToDouble(calPoint.delta, CultureInfo.InvariantCulture);
                            p.DList.Data.Add(d);
                        }

                        // add the path to the path list
                        PList.XmlPath.Add(p);
                    } // end foreach path

                    // done, so break out of the search
                    break;
                }
            }
            return PList;
        }

        /// <summary>
        /// this function takes a QTA pathlist structure and returns a CalDB_NET data structure 
        /// </summary>
        /// <param name="pl">QTA pathList structure</param>
        /// <returns>CalDB_NET CalibrationData structure</returns>
        private CalibrationDataCalConfig convertPathList2CalDB_NET(PathList pl, string calConfigName)
        {
            // create a CalDB_NET cal data structure
            CalibrationDataCalConfig calConfig = new CalibrationDataCalConfig();

            // allocate memory for all the paths that are in the caldata file
            calConfig.CalPath = new CalibrationDataCalConfigCalPath[pl.XmlPath.Count];

            // give it the calConfig name
            calConfig.name = calConfigName;

            // convert the QTA path data into the CalDB_NET caldata structure
            int pathCount = 0;
            foreach (Path curPath in pl.XmlPath)
            {
                calConfig.CalPath[pathCount] = new CalibrationDataCalConfigCalPath();
                calConfig.CalPath[pathCount].name = curPath.NAME;
                calConfig.CalPath[pathCount].number = curPath.ID.ToString();
                calConfig.CalPath[pathCount].useCalCable = (curPath.UseCalCable) ? "true" : "false";
                calConfig.CalPath[pathCount].date = curPath.CalDate;
                calConfig.CalPath[pathCount].dayLimit = "999";
                calConfig.CalPath[pathCount].additionalLoss = curPath.AdditionalLoss.ToString(CultureInfo.InvariantCulture);
                calConfig.CalPath[pathCount].calCablePathName = curPath.CalCablePathName;
                calConfig.CalPath[pathCount].testerId = curPath.TesterID;

                // allocate memory for all the cal points in the QTA dataList
                calConfig.CalPath[pathCount].CalPoint = new CalibrationDataCalConfigCalPathCalPoint[curPath.DList.Data.Count];

                // now convert the cal points from a QTA data list to an array of CalDB_NET data points
                int pointCount = 0;
                foreach (Data curCalPoint in curPath.DList.Data)
                {
                    calConfig.CalPath[pathCount].CalPoint[pointCount] = new CalibrationDataCalConfigCalPathCalPoint();
                    calConfig.CalPath[pathCount].CalPoint[pointCount].freq = curCalPoint.Frequency.ToString(CultureInfo.InvariantCulture);
                    calConfig.CalPath[pathCount].CalPoint[pointCount].loss = curCalPoint.LossValue.ToString(CultureInfo.InvariantCulture);
                    calConfig.CalPath[pathCount].CalPoint[pointCount].delta = curCalPoint.DeltaValue.ToString(CultureInfo.InvariantCulture);
                    pointCount++;
                }

                pathCount++;
            }
            return calConfig;
        }
        #endregion
    }

    /*************************** CalibrationData Structures ***************************/
    /// <summary>
    /// this is the main structure for the calibration data file
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CalibrationData
    {

        private CalibrationDataCalConfig[] calConfigArrayField;

        private string versionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CalConfig", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CalibrationDataCalConfig[] CalConfigArray
        {
            get
            {
                return this.calConfigArrayField;
            }
            set
            {
                this.calConfigArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }

    /// <summary>
    /// this structure corresponds to a calibration configuration. 
    /// For QTA calibration PathLinks are not used
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CalibrationDataCalConfig
    {

        private CalibrationDataCalConfigCalPath[] calPathField;

        private CalibrationDataCalConfigCalPathLink[] calPathLinkField;

        private string nameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CalPath", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CalibrationDataCalConfigCalPath[] CalPath
        {
            get
            {
                return this.calPathField;
            }
            set
            {
                this.calPathField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CalPathLink", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CalibrationDataCalConfigCalPathLink[] CalPathLink
        {
            get
            {
                return this.calPathLinkField;
            }
            set
            {
                this.calPathLinkField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    /// <summary>
    /// this structure corresponds to a calpath in a calibration configuration. 
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CalibrationDataCalConfigCalPath
    {

        private CalibrationDataCalConfigCalPathCalPoint[] calPointField;

        private string numberField;

        private string nameField;

        private string dateField;

        private string dayLimitField;

        private string additionalLossField;

        private string useCalCableField;

        private string testerIdField;

        private string calCablePathNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CalPoint", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CalibrationDataCalConfigCalPathCalPoint[] CalPoint
        {
            get
            {
                return this.calPointField;
            }
            set
            {
                this.calPointField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dayLimit
        {
            get
            {
                return this.dayLimitField;
            }
            set
            {
                this.dayLimitField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string additionalLoss
        {
            get
            {
                return this.additionalLossField;
            }
            set
            {
                this.additionalLossField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string useCalCable
        {
            get
            {
                return this.useCalCableField;
            }
            set
            {
                this.useCalCableField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string testerId
        {
            get
            {
                return this.testerIdField;
            }
            set
            {
                this.testerIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string calCablePathName
        {
            get
            {
                return this.calCablePathNameField;
            }
            set
            {
                this.calCablePathNameField = value;
            }
        }
    }

    /// <summary>
    /// this structure corresponds to a cal point (frequency, loss and delta) in a calpath
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CalibrationDataCalConfigCalPathCalPoint
    {

        private string freqField;

        private string lossField;

        private string deltaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string freq
        {
            get
            {
                return this.freqField;
            }
            set
            {
                this.freqField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string loss
        {
            get
            {
                return this.lossField;
            }
            set
            {
                this.lossField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string delta
        {
            get
            {
                return this.deltaField;
            }
            set
            {
                this.deltaField = value;
            }
        }
    }

    /// <summary>
    /// calibration path link is the link between calibration data that is shared between stations 
    /// i.e. calibration with RF windows is done on the PM sensor calibration station and the Cal
    /// file is shared with all the testers
    /// QTA does not use this structure
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class CalibrationDataCalConfigCalPathLink
    {

        private string srcCalConfigField;

        private string srcPathNumberField;

        private string destPathNumberField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srcCalConfig
        {
            get
            {
                return this.srcCalConfigField;
            }
            set
            {
                this.srcCalConfigField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string srcPathNumber
        {
            get
            {
                return this.srcPathNumberField;
            }
            set
            {
                this.srcPathNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string destPathNumber
        {
            get
            {
                return this.destPathNumberField;
            }
            set
            {
                this.destPathNumberField = value;
            }
        }
    }


    /*************************** Cal Instrument Structures ***************************/
    /// <summary>
    /// Data structure for an instrument list, This data structure supports serialization
    ///     functionality for input data files. Please note that the property names for public
    ///     variables must match the node names in the input files.
    /// </summary>
    public class CalInstrument
    {

        string _type;
        string resourceID;

        /// <summary>
        /// Sets and gets the type of the intralist.
        /// </summary>
        [XmlElement(ElementName = "Type")]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Sets and gets the resource ID of the intralist.
        /// </summary>
        [XmlElement(ElementName = "ResourceID")]
        public string ResourceID
        {
            get { return resourceID; }
            set { resourceID = value; }
        }
    } // end instrument class

    /// <summary>
    /// Root element for the  Instrument List.
    /// </summary>
    [XmlRootAttribute(ElementName = "root")]
    public class CalInstrumentFile
    {
        CalInstrumentList calInsList = new CalInstrumentList();

        internal CalInstrumentFile()
        {
        }

        /// <summary>
        /// Instrument List
        /// </summary>
        [XmlElement(ElementName = "CalInstrumentList")]
        public CalInstrumentList CalInsList
        {
            get
            {
                return calInsList;
            }
            set
            {
                calInsList = value;
            }
        }

        /// <summary>
        /// This function Initializes the CalInstrumentList in this structure from 
        /// the specified file
        /// </summary>
        /// <param name="instrumentConfigFile">Name of the instrument file.</param>
        public CalInstrumentFile InitializeCalInstrumentFile(string instrumentConfigFile)
        {
            CalInstrumentFile calInst = new CalInstrumentFile();
            XmlSerializer serializer = new XmlSerializer(typeof(CalInstrumentFile));

            try
            {
                StreamReader freader = new StreamReader(instrumentConfigFile);
                calInst = (CalInstrumentFile)serializer.Deserialize(freader);
                freader.Close();
            }
            catch (Exception)
            {
                throw new SystemException("Failed to Initialize Instrument Config File");
            }

            return calInst;
        }
    }// end CalInstrumentFile class

    /// <summary>
    /// Instrument list class.
    /// </summary>
    [Serializable()]
    public class CalInstrumentList
    {
        List<CalInstrument> instrumentList = new List<CalInstrument>();
        /// <summary>
        /// Instrument List.
        /// </summary>
        [XmlElement(ElementName = "Instrument")]
        public List<CalInstrument> InstrumentList
        {
            get { return instrumentList; }
            set { instrumentList = value; }
        }
    } // end CalInstrumentList class
}
