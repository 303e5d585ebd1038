/*
 * Describes one optional configuration item: its name, description, group, display name, type and
 * type text, whether it is required, its default and current values, assembly information and unit
 * of measure. Each constructor assigns every field.
 */
using System;

namespace RALNOZA.TILib.GenericInterface
{
    public struct IOptionalConfigInfo_ItemInfo
    {
        public string name;
        public string description;
        public string friendlyName;
        public string groupName;
        public Type type;
        public string typeStr;
        public bool required;
        public object defaultValue;
        public object currentValue;
        public string assemblyInfo;
        public string unitOfMeasure; //unit of measure AFTER current conversion in the calling function

        /// <summary>
        /// Short form: friendlyName copies name, the defaultValue string also becomes currentValue,
        /// and groupName, assemblyInfo and unitOfMeasure are set to empty strings. A null type
        /// throws NullReferenceException at type.ToString().
        /// </summary>
        public IOptionalConfigInfo_ItemInfo( string name, string description, Type type, bool required, string defaultValue )
        {
            this.name = name;
            this.description = description;
            this.type = type;
            this.required = required;
            this.defaultValue = defaultValue;
            this.friendlyName = name;
			this.typeStr = type.ToString();
          
            this.groupName = "";
			this.currentValue = (object)defaultValue;
			this.assemblyInfo = "";
			this.unitOfMeasure = "";
        }

        /// <summary>
        /// Full form stores each argument as given. typeStr is still built from type.ToString(), so
        /// a null type throws here as well.
        /// </summary>
        public IOptionalConfigInfo_ItemInfo( string name, string description, string groupName, string friendlyName, 
                                                Type type, bool required, object defaultValue, object currentValue, string assemblyInfo, string unitOfMeasure )
        {
            this.name = name;
            this.description = description;
            this.groupName = groupName;
            this.friendlyName = friendlyName;
            this.type = type;
            typeStr = type.ToString();
            this.required = required;
            this.defaultValue = defaultValue;
            this.currentValue = currentValue;
            this.assemblyInfo = assemblyInfo;
            this.unitOfMeasure = unitOfMeasure;
        }
    }
}
