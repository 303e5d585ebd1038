/*
 * Plain holder for a parameter's ID, name and unit; Description starts empty until it is set, and
 * the name is used as the display text.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    class TestParameter
    {
        public UInt16 ID;
        public string Name;
        public string Unit;
        public string Description;

        public TestParameter( UInt16 _id, string _name, string _unit)
        {
            ID = _id;
            Name = _name;
            Unit = _unit;
            Description = string.Empty;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
