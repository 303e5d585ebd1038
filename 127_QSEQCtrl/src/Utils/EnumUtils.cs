using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace QSEQCtrl.Utils
{
    /// <summary>
    /// Utility methods to handle C# enumerators
    /// </summary>
    public class EnumUtils
    {
        /// <summary>
        /// Converts a list of enumeration entries to a list of matching entry value strings
        /// </summary>
        /// <typeparam name="T">enumerator</typeparam>
        /// <param name="enumList">enumeration entry list</param>
        /// <returns>list of entry value strings</returns>
        public static List<string> ConvertEnumToValueList<T>(List<T> enumList) where T : struct,IConvertible
        {
            // A null input list yields null rather than an empty list; an empty input yields an
            // empty list.
            List<string> valueData = null;

            if (enumList != null)
            {
                valueData = new List<string>();

                foreach (T enumValue in enumList)
                    valueData.Add(GetStringFromEnum(enumValue));
            }

            return (valueData);
        }

        /// <summary>
        /// Retrieve the value string of an entry in a C# enumerator
        /// </summary>
        /// <typeparam name="T">enumerator</typeparam>
        /// <param name="enumValue">specific enmeration entry instance</param>
        /// <returns>value string (either from the XmlEnueration value directly or the name of the enumeration entry instance)</returns>
        public static string GetStringFromEnum<T>(T enumValue) where T : struct,IConvertible
        {
            Type type = typeof(T);

            if (type.IsEnum == false)
                return null;

            // ToString gives the entry name; a value with no named entry, or a combined flags
            // value, finds no member and returns null.
            System.Reflection.MemberInfo memInfo = type.GetMember(enumValue.ToString()).FirstOrDefault();

            if (memInfo == null)
                return null;

            // An XmlEnum name overrides the entry name, matching how XmlSerializer writes the
            // value.
            XmlEnumAttribute attr = memInfo.GetCustomAttributes(false).OfType<XmlEnumAttribute>().FirstOrDefault();

            if (attr == null)
                return memInfo.Name;

            return attr.Name;
        }

        /// <summary>
        /// Converts a list of string values into an list of enumeration entry values
        /// </summary>
        /// <typeparam name="T">enumerator</typeparam>
        /// <param name="valueList">a list of string values that match an enumeration entry</param>
        /// <returns>list of enumeration entry values</returns>
        public static List<T> ConvertValueListToArray<T>(List<string> valueList) where T : struct, IConvertible
        {
            // A null input list yields null, not an empty list.
            List<T> valueArray = null;

            if(valueList != null)
            {
                valueArray = new List<T>();
                foreach(string value in valueList)
                {
                    // Looks up the field whose XmlEnum name equals the string. SingleOrDefault
                    // throws if two entries share that XmlEnum name, and yields null when none
                    // match.
                    T? enumValue = (from field in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                                    from attr in field.GetCustomAttributes<XmlEnumAttribute>()
                                    where attr != null && attr.Name == value
                                    select (T?)field.GetValue(null)).SingleOrDefault();

                    // With no XmlEnum match the string is taken as an entry name. Enum.Parse
                    // throws on an unknown name, so one bad string fails the whole list.
                    if (enumValue == null)
                        enumValue = (T)Enum.Parse(typeof(T), value);

                    // After Enum.Parse this is never null, so every string adds one entry and the
                    // output keeps input order.
                    if (enumValue != null)
                        valueArray.Add((T)enumValue);
                }
            }

            return (valueArray);
        }

    }
}
