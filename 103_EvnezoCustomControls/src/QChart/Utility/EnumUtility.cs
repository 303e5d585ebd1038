namespace EVNEZO.CustomControls.QChart.Utility
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Markup;

    /// <summary>
    /// Provides static methods that assist in working with an enumeration class.
    /// </summary>
    public class EnumUtility
    {
        /// <summary>
        /// Returns the description of the given enumeration value, or its name
        /// when it has no description.
        /// </summary>
        /// <param name="enumItem">The enumeration value.</param>
        /// <returns>The description of the enumeration value.</returns>
        public static string GetDescription(Enum enumItem)
        {
            // Only the first Description attribute is used.
            DescriptionAttribute[] descriptions = GetDescriptionAttributes(GetFieldInfo(enumItem));
            if (descriptions.Length == 0)
            {
                return enumItem.ToString();
            }

            return descriptions[0].Description;
        }

        /// <summary>
        /// Gets the fieldinfo for the given enumeration value.
        /// </summary>
        /// <param name="enumItem">The enumeration value.</param>
        /// <returns>For the given value, the corresponding FieldInfo that is associated with it.</returns>
        public static FieldInfo GetFieldInfo(Enum enumItem)
        {
            // This needs a defined single member; a combined-flags or undefined value gives no
            // field, and reading its attributes then fails.
            return enumItem.GetType().GetField(enumItem.ToString());
        }

        /// <summary>
        /// For the given FieldInfo, retrieves the collection of DescriptionAttribute
        /// objects associated with it.
        /// </summary>
        /// <param name="fieldInfo">The description-decorated FieldInfo.</param>
        /// <returns>The set of DescriptionAttribute objects that decorate the field.</returns>
        public static DescriptionAttribute[] GetDescriptionAttributes(FieldInfo fieldInfo)
        {
            return (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
        }
    }
}
