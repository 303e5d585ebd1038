/*
 * Bit-field helpers for NVM parameters. A field's LSB position and width select a range of bits in
 * a 32-bit value that is stored as hex text.
 */
namespace SELSATRO.CYNENIA.NFC.NVM
{
    #region << Dependencies >>

    using System;

    #endregion << Dependencies >>

    public class NVMDataConversions
    {
        public static uint GetFieldMask(Field field)
        {
            uint mask = 0;

            // Width 32 is handled separately because C# masks a uint shift count to five bits, so
            // 1u << 32 would give 1 and the mask would be 0. For other widths, an LSB of 4 and a
            // width of 3 give 0x70.
            if (field.LengthBits == 32)
            {
                mask = uint.MaxValue;
            }
            else
            {
                mask = ((1u << field.LengthBits) - 1u) << field.LSBLocation;
            }

            return mask;
        }

        public static uint GetFieldValue(string parameterDefaultValueString, Field field)
        {
            uint parameterDefaultValue = Convert.ToUInt32(parameterDefaultValueString, 16);
            
            uint mask = GetFieldMask(field);

            // With the value 1234 and that field, 0x1234 & 0x70 gives 0x30, which shifted right by
            // 4 gives 3.
            uint value = (parameterDefaultValue & mask) >> field.LSBLocation;
            
            return value;
        }

        public static uint GetNewParameterValueFromNewFieldValue(Parameter parameter, Field field, uint newValue)
        {
            // Compute mask of field bits in parameter
            uint mask = GetFieldMask(field);

            // Get inverse of mask (to clear mask)
            uint inverseMask = ~mask;

            // Compute the new parameter value
            uint newParameterValue = Convert.ToUInt32(parameter.ValueHex, 16) & inverseMask;
            // Masking after the shift drops any bits of newValue wider than the field. For
            // example, 1234 with newValue 5 becomes 0x1204 | 0x50, which is 0x1254.
            newParameterValue |= ((newValue << field.LSBLocation) & mask);

            return newParameterValue;
        }

        public static string StripNewLinesInText(string text)
        {
            // A CR LF pair first becomes two CRs and then one, so a\r\nb gives a / b.
            text = text.Replace("\n", "\r");
            text = text.Replace("\r\r", "\r");

            text = text.Replace("\r", " / ");

            return text;
        }
    }
}
