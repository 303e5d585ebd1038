/*
 * Holds the reserved global-variable names that the unit programmers read from and write to the
 * test engine. GetFields uses reflection to collect the string values of every public static
 * field. A const field is a public static field, so each constant here lands in that list.
 * UnitProgrammerTechnicalSetup uses the list to keep technology-specific variables from
 * overwriting these names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALNOZA.QMSCT
{
    public static class CONSTGV
    {
        public const string ERROR_CODE = "ERRORCODE";
        public const string SUB_ERROR_CODE = "SUBERRORCODE";
        public const string SERIAL_NUMBER = "SN";
        public const string COMPORT_AT_START = "COMPORT_AT_START";
        public const string COMPORT_AFTER_POWERCYCLE = "COMPORT_AFTER_POWERCYCLE";
        public const string PANEL_SPECIFIC = "PANEL_SPECIFIC";
        public const string XTT_TIMEOUT = "XTT_TIMEOUT";
        public const string XTT_TIMEOUT_OFFSET = "XTT_TIMEOUT_OFFSET";
        public const string DUT_INDEX = "DUT_INDEX";
        public const string PANEL_INDEX = "PANEL";

        /// <summary>
        /// Returns the constants' values, not their identifiers, so PANEL_INDEX contributes
        /// "PANEL". Any public static field added later is picked up as well, and it is turned into
        /// a string with ToString.
        /// </summary>
        public static List<string> GetFields()
        {
            List<string> AllVbleNames = new List<string>();
            Type type = typeof(CONSTGV);
            FieldInfo[] fields = type.GetFields(BindingFlags.Static | BindingFlags.Public);
            foreach (FieldInfo field in fields)
            {
                AllVbleNames.Add(field.GetValue(null).ToString());
            }
            return AllVbleNames;
        }
    }
}
