// Written for the build: the DataMiner data-file attributes that PritaLio's data-file structures
// (148's SuiteDataFile) put on their properties are in no part.
using System;

namespace RALNOZA.ZaldaLin.DM.DataFileTypes.DataMinerDataFile
{
    /// <summary>
    /// Marks a property whose value a data file gives the DataMiner; EnableEquivalenceClassFormatting
    /// tells whether equal values are formatted as one class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DataMinerFormatValueAttribute : Attribute
    {
        public bool EnableEquivalenceClassFormatting { get; set; }
    }

    /// <summary>Marks a property the DataMiner leaves out of a data file's values.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DataMinerFormatIgnoreAttribute : Attribute
    {
    }
}
