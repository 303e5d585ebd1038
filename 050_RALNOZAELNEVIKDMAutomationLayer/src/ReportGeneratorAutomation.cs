/*
 * Exposes a report generator to COM clients through the IReportGenerator interface, forwarding
 * every property and method to one ReportGenerator instance held in a field. Each call reaches
 * that instance through CreateTempInstance, which creates a new one if the field is null.
 * Settings, loggers and loaded data therefore all live in the wrapped object and persist between
 * calls on the same wrapper. String arrays from COM are turned into lists before forwarding, and
 * the logger collection is cast to a typed list when set.
 */
using RALNOZA.ELNEVIK.DM.ApplicationsManager;
using RALNOZA.ELNEVIK.DM.DataStructures;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace RALNOZA.ELNEVIK.DM.AutomationLayer
{
    /// <summary>
    /// COM clients bind to this interface by its fixed GUID, so changing the GUID or the member
    /// order breaks existing callers.
    /// </summary>
    [ComVisibleAttribute(true)]
    [Guid("519FD02F-1EFB-469C-A708-01C228D16802")]
    public interface IReportGenerator
    {
        string ReportEnviornment { get; set; }
        string ServicePluginVersion { get; set; }
        ReportSettings ReportSettingsInfo { get; set; }
        ICollection LoggerList { get; set; }
        void LoadSourceData(string[] filePathsList);
        void LoadDescriptor(string filePath);
        void LoadDescriptor(string[] filePath);
        void LoadAutoSourceData();
        void LoadLimitDescriptor(string limitFilePath);
        void GenerateReport(string outputType, string outputFilePath);
        void SetInputFormat(string inputFormatType);
        
    }
    /// <summary>
    /// ClassInterfaceType.None makes COM clients see only the IReportGenerator members, and the
    /// ProgId lets late-bound clients create the class by name.
    /// </summary>
    [GuidAttribute("71EF7342-BA4E-4EB8-B7A9-A5FA3CFB41DB"), ComVisible(true),
   ProgId("DataminerNetAutomationLayer.ReportGeneratorAutomation"), ClassInterface(ClassInterfaceType.None)]
    public class ReportGeneratorAutomation : IReportGenerator
    {
        private ReportGenerator rptGeneratorObject = new ReportGenerator();
        [ComVisible(false)]
        private List<ILogger> loggerList = new List<ILogger>();
       
        public ReportGeneratorAutomation()
        {
            
        }

        public string ReportEnviornment
        {
            get
            {
                
                    return CreateTempInstance.ReportEnviornment;
                
            }
            set
            {
                
                    CreateTempInstance.ReportEnviornment = value;
                
            }

        }

        public string ServicePluginVersion
        {
            get
            {
                
                    return CreateTempInstance.ServicePluginVersion;
                
            }
            set
            {
               
                    CreateTempInstance.ServicePluginVersion = value;
                
            }

        }

        /// <summary>
        /// Hidden from COM, so only managed callers use it directly, while COM callers reach it
        /// only through the interface members.
        /// </summary>
        [ComVisible(false)]
        public ReportGenerator CreateTempInstance
        {
            get
            {
                // Recreates the generator only when the field is null; otherwise every call shares
                // the same instance and its loaded state.
                if (rptGeneratorObject == null)
                {
                    rptGeneratorObject = new ReportGenerator();
                }
                return rptGeneratorObject;

            }
        }

        public ReportSettings ReportSettingsInfo
        {
            get
            {
                
                    return (CreateTempInstance.ReportSettingsInfo);
                
            }
            set
            {
                
                    CreateTempInstance.ReportSettingsInfo = value;

            }
        }

        [ComVisible(false)]
        public List<ILogger> TempLoggerList
        {
            get
            {
                
                    return CreateTempInstance.LoggerList;
                
            }
            set
            {
               CreateTempInstance.LoggerList = value;
                
            }
        }

        /// <summary>
        /// Explicit implementation that maps the COM-friendly ICollection onto the typed logger
        /// list.
        /// </summary>
        ICollection IReportGenerator.LoggerList
        {
            get { return TempLoggerList; }
            set
            {
                if (value != null)
                {
                    // A collection that is not a List<ILogger> throws InvalidCastException here;
                    // null is passed through unchanged.
                    TempLoggerList = (List<ILogger>)value;
                }
                else
                {
                    TempLoggerList = null;
                }
            }
        }

        

        public void LoadSourceData(string[] filePaths)
        {
            // ToList throws ArgumentNullException if a COM caller passes a null array.
            CreateTempInstance.LoadSourceData(filePaths.ToList());
        }

        public void LoadDescriptor(string filePath)
        {
            CreateTempInstance.LoadDescriptor(filePath);
        }

        public void LoadLimitDescriptor(string limitFilePath)
        {
            CreateTempInstance.LoadLimitDescriptor(limitFilePath);
        }

        public void GenerateReport(string opType, string opFilePath)
        {
            // The third argument is fixed at false, so COM callers cannot choose its value.
            CreateTempInstance.GenerateReport(opType, opFilePath, false);
        }

        public void SetInputFormat(string inputFormatType)
        {
            CreateTempInstance.SetInputFormat((inputFormatType));
        }

        public void LoadAutoSourceData()
        {
            CreateTempInstance.LoadAutoSourceData();
        }

        public void LoadDescriptor(string[] listOfFiles)
        {
            // Array overload of LoadDescriptor; like LoadSourceData, it converts the array to a
            // list and fails on a null array.
            CreateTempInstance.LoadDescriptor(listOfFiles.ToList());
        }
    }
}
