/*
 * Extends TestProperties with one string, the DLL name, shown read-only in a property grid's
 * Settings category. Clone sets that name on the new instance by hand, then applies the inherited
 * Copy to it.
 */
using System;
using RALNOZA.QTMInterface;
using RALNOZA.QTMApplication.TestConditions;
using System.ComponentModel;
using System.Xml.Serialization;

namespace RALNOZA.QTMApplication
{
    [Serializable]
    public class CTSTestProperties : TestProperties
    {
        string dllName = "";

        public CTSTestProperties()
        {
        }

        public CTSTestProperties(object ParamColl)
        {
            // Wraps the given object in a new ParameterCollection held in the inherited parameters
            // field; the parameterless constructor does not set that field.
            parameters = new ParameterCollection(ParamColl);
        }

        public override TestProperties Clone()
        {
            CTSTestProperties clone = new CTSTestProperties();
            clone.dllName = this.dllName;

            Copy(clone);
            return clone;
        }

        [DescriptionAttribute("DLL name to which test belongs.")]
        [CategoryAttribute("Settings"), ReadOnly(true)]
        public string DLLName
        {
            get { return this.dllName; }
            set { this.dllName = value; }
        }
    }
}
