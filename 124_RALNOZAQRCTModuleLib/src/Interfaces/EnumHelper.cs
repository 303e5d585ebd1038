/*
 * Looks up display text for enum values and lists all members of an enum type.
 * GetDescriptionOfEnumValue reflects on the enum field whose name matches the value and returns
 * its DescriptionAttribute text if it has one, otherwise the member name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public static class EnumHelper
    {
        public static string GetDescriptionOfEnumValue(Enum value)
        {
            // The field is found by value.ToString(), so the value must be a single named member.
            // For example, Color.Red with [Description("Bright red")] gives "Bright red".
            System.ComponentModel.DescriptionAttribute[] descAttributes =
            (System.ComponentModel.DescriptionAttribute[])value
                .GetType()
                .GetField(value.ToString())
                .GetCustomAttributes(
                    typeof(System.ComponentModel.DescriptionAttribute),
                    false
                );
            if (descAttributes != null && descAttributes.Length > 0)
            {
                return descAttributes[0].Description;
            }
            // With no attribute, the value falls back to its member name, for example "Red".
            return value.ToString();
        }

        public static IEnumerable<T> GetValues<T>()
        {
            // T must be an enum type, or Enum.GetValues throws ArgumentException.
            return Enum.GetValues(typeof(T)).Cast<T>();
        }
    }
}
