/*
 * Carries one unit's serial number, start and stop times, result, source file path and named data
 * items, with data-contract attributes marking what is serialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using RALNOZA.ELNEVIK.DM.SharedLibrary;


namespace RALNOZA.ELNEVIK.DM.DataStructures.InputDataStructure
{
    [DataContract()]
    public class UnitInformation
    {
        /// <summary>
        /// Keys compare ordinally, so lookups are case-sensitive.
        /// </summary>
        Dictionary<string, string> unitDataItemsDict = new Dictionary<string, string>(StringComparer.Ordinal);

        [DataMember]
        public string SerialNumber { get; set; }

        [DataMember]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        public DateTime StopDateTime { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so data-contract serialization leaves it out.
        /// </summary>
        public Result UnitResult { get; set; }

        [DataMember]
        public string FilePath { get; set; }

        [DataMember]
        public Dictionary<string, string> UnitDataItemsDict
        {
            get
            {
                return unitDataItemsDict;
            }
            set
            {
                unitDataItemsDict = value;
            }
        }
    }
}
