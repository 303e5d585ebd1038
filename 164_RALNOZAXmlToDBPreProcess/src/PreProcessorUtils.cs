/*
 * Reflection helpers that read public properties of an object by name, plus a parser that turns
 * name=value strings into a dictionary for the pre-processors.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.XmlToDBPreProcess
{
    public static class PreProcessorUtils
    {
        public static string GetPropertyValue(Object obj, string fieldName)
        {
            // Returns the property's ToString text; a missing property and a property holding null
            // both give null.
            Type myType = obj.GetType();
            PropertyInfo myPropInfo = myType.GetProperty(fieldName);

            if (myPropInfo != null)
            {
                object value = myPropInfo.GetValue(obj, null);
                if (value != null)
                    return value.ToString();

                return null;
            }
            return null;
        }

        public static bool PropertyExists(Object obj, string propertyName)
        {
            Type myType = obj.GetType();
            PropertyInfo myPropInfo = myType.GetProperty(propertyName);

            return myPropInfo != null ? true : false;
        }

        public static Dictionary<string, string> NameValueSeperator(string[] keyValuePairs)
        {
            Dictionary<string, string> keyValuePair = new Dictionary<string, string>();
            string[] nameValueSeperator = { "=" };
            foreach (var item in keyValuePairs)
            {
                // Empty pieces are dropped, so "=b" gives one part and is skipped, as is "a=b=c"
                // with three parts, while "a=b" maps a to b.
                var nameValuePair = item.Split(nameValueSeperator, StringSplitOptions.RemoveEmptyEntries);
                // On a repeated name the first pair wins.
                if (nameValuePair.Length == 2 && !keyValuePair.ContainsKey(nameValuePair[0]))
                {
                    keyValuePair.Add(nameValuePair[0], nameValuePair[1]);
                }
            }
            return keyValuePair;
        }
    }
}
