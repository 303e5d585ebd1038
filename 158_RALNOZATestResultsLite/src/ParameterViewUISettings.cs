using System;

namespace RALNOZA.TestResultsLite
{
    /// <summary>
    /// Persisted layout of the results grid (the application's ParameterViewUISettings, over this
    /// plug-in's WPFDataGridSettings).
    /// </summary>
    [Serializable]
    public class ParameterViewUISettings
    {
        public WPFDataGridSettings MainInputDataGridSettings { get; set; }
    }
}
