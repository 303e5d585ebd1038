/*
 * Test parameter 74 selects the image-quality template as a plain number from 0 to 2, with no unit
 * and no scaling.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Fprint.TestParameters
{
    class IQTemplateType : GenericTestParameter
    {
        public override string Description
        {
            get
            {
                return "Selects the type of template used for the image quality test" + Environment.NewLine +
                       " 0 - Slanted target" + Environment.NewLine +
                       " 1 - Fan target" + Environment.NewLine +
                       " 2 - Double fan target";
            }
        }

        public override UInt16 ID
        {
            get
            {
                return 74;
            }
        }

        public override string Name
        {
            get
            {
                return "TEST_IQ_TEMPLATE_TYPE";
            }
        }
        public override string Unit
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The number is stored as text without change: 2 becomes "2".
        /// </summary>
        public override void FromUshort(UInt16 value)
        {
            Value = value.ToString();
        }
        public override bool isValid()
        {
            // Text that is not a number or is out of range is not valid.
            // The check for >= 0 is always true for an unsigned value.
            UInt16 valueInt;
            if (!UInt16.TryParse(Value, out valueInt))
                return false;
            return valueInt >= 0 && valueInt <= 2;
        }

        public override UInt16 ToUshort()
        {
            // Parse throws on non-numeric text, which isValid rejects, so call isValid first;
            // values from 3 to 65535 parse without error even though isValid rejects them.
            return UInt16.Parse(Value);
        }
    }
}
