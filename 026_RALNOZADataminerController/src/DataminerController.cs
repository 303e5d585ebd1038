/*
 * Drives report generation through a ReportGenerator that it creates and shares with an injected
 * input builder. The constructor hands the generator to the builder, attaches the current report
 * settings and loads whichever descriptor files were given. Each output call then pulls the
 * builder's current InputData into the generator, applies the enabled chart types, and either
 * returns plugin-processed data or has the generator write a report. A builder that returns null
 * InputData leaves source loading to itself, through the generator it was handed.
 */
using System;
using System.Collections.Generic;
using RALNOZA.ELNEVIK.DM.ApplicationsManager;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.ELNEVIK.DM.DataStructures;
namespace RALNOZA.DataminerController
{
    public class DataminerController
    {
        private ReportGenerator dataminerReportGenerator;
        private IDataminerInputDataBuilder dataminerInputDataBuilder;
        private string formatDescriptorFilePath;
        private string limitDescriptorFilePath;
        ReportSettings reportSettings = new ReportSettings();
        List<string> enabledChartTypes = new List<string>();
        /// <summary>
        /// Last InputData fetched from the builder, kept so GetOutputData can clear it after
        /// generating output; null when the builder supplied none.
        /// </summary>
        ELNEVIK.DM.DataStructures.InputDataStructure.InputData dataminerInputData;

        public DataminerController(IDataminerInputDataBuilder dataminerInputDataBuilder, string formatDescriptorFilePath, string limitDescriptorFilePath = null)
        {
            if (dataminerInputDataBuilder == null)
                throw new ArgumentException("DataminerInputDataBuilder cannot be null");

            dataminerReportGenerator = new ReportGenerator();
            this.dataminerInputDataBuilder = dataminerInputDataBuilder;
            // The builder gets the generator before any descriptor is loaded, so a builder that
            // configures the generator (the suite-log builder sets its input format) does so
            // first.
            this.dataminerInputDataBuilder.SetReportGenerator(dataminerReportGenerator);
            // Field initializers run before this body, so the settings object is never null here;
            // the generator holds this same object, and a replacement assigned to
            // DataminerReportSettings later is not passed on by this class.
            dataminerReportGenerator.ReportSettingsInfo = DataminerReportSettings;
            this.formatDescriptorFilePath = formatDescriptorFilePath;
            this.limitDescriptorFilePath = limitDescriptorFilePath;
            LoadDescriptors();
        }

        public ReportSettings DataminerReportSettings
        {
            get
            {
                return reportSettings;
            }
            set
            {
                reportSettings = value;
            }
        }

        public List<string> EnabledChartTypes
        {
            get
            {
                return enabledChartTypes;
            }
            set
            {
                enabledChartTypes = value;
            }
        }

        /// <summary>
        /// A null or empty path is skipped, so a controller can be built with neither descriptor.
        /// </summary>
        private void LoadDescriptors()
        {
            if (!string.IsNullOrEmpty(formatDescriptorFilePath))
                dataminerReportGenerator.LoadDescriptor(formatDescriptorFilePath);
            if (!string.IsNullOrEmpty(limitDescriptorFilePath))
                dataminerReportGenerator.LoadLimitDescriptor(limitDescriptorFilePath);
        }

        /// <summary>
        /// This method generates the output dataset based on input data for the requested output plugin
        /// </summary>
        public Dictionary<string, DescriptorAppliedData> GetOutputData(string outputPlugin, bool clearInputData)
        {
            if (string.IsNullOrEmpty(outputPlugin))
                throw new ArgumentException("OutputPlugin name cannot be null or empty");
            // Input data is fetched again on every call, so output reflects whatever the builder
            // has accumulated up to now.
            LoadInputData();
            dataminerReportGenerator.EnableChartTypes(enabledChartTypes);
            Dictionary<string, DescriptorAppliedData> outputdata = dataminerReportGenerator.GenerateOutputDataAfterPluginProcessing(outputPlugin);
            // Clearing happens only after the output dictionary is produced, and only when the
            // builder supplied data.
            if (clearInputData && dataminerInputData != null)
                dataminerInputData.Clear();
            return outputdata;
        }

        private void LoadInputData()
        {
            dataminerInputData = dataminerInputDataBuilder.GetDataminerInputData();
            if (dataminerInputData != null)
                dataminerReportGenerator.LoadSourceData(dataminerInputData);
        }

        public void GenerateOutput(string outputPlugin, string outputFilePath, bool clearInputData)
        {
            if (string.IsNullOrEmpty(outputPlugin))
                throw new ArgumentException("OutputPlugin name cannot be null or empty");
            LoadInputData();
            dataminerReportGenerator.EnableChartTypes(enabledChartTypes);
            // Here clearing is left to the generator through the flag rather than done on the held
            // InputData.
            dataminerReportGenerator.GenerateReport(outputPlugin, outputFilePath, clearInputData);
        }
    }
}
