using System;
using System.ComponentModel;
using System.Reflection;

namespace EVNEZO.CustomControls.BeamPlot.Utility
{
    /// <summary>
    /// Utility class for Enumeration
    /// </summary>
    public class EnumUtility
    {
        /// <summary>
        /// Method that will retrive the string description of the Enum
        /// </summary>
        /// <param name="enumItem">enumeration item</param>
        /// <returns>enumeration description</returns>
        public static string GetDescription(System.Enum enumItem)
        {
            // Falls back to the enum's own name when the member has no Description attribute.
            DescriptionAttribute[] attributes = GetDescriptionAttributes(GetFieldInfo(enumItem));
            if (attributes.Length == 0)
            {
                return enumItem.ToString();
            }
            else
            {
                return attributes[0].Description;
            }
        }

        /// <summary>
        /// Method that will retrieve the field information of the given enumeration.
        /// </summary>
        /// <param name="enumItem">enumuration item</param>
        /// <returns>field info object</returns>
        public static FieldInfo GetFieldInfo(System.Enum enumItem)
        {
            return enumItem.GetType().GetField(enumItem.ToString());
        }

        /// <summary>
        /// Method that will retrieve the description attribute of the given enuminteger field info
        /// </summary>
        /// <param name="fieldInfo">field info</param>
        /// <returns>description attributes</returns>
        public static DescriptionAttribute[] GetDescriptionAttributes(FieldInfo fieldInfo)
        {
            // The cast holds because GetCustomAttributes with a given type returns an array of
            // that type.
            return (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
        }
    }
}
