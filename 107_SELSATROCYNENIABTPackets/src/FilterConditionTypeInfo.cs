/*
 * Translates the filter condition type field between its number, a FilterConditionTypeEnum member
 * and display text. ValueToFilterConditionType handles incoming numbers and
 * FilterConditionTypeToValue turns a member back into a number. FilterConditionTypeToString and
 * FilterConditionTypeToDescription produce labels and a full code legend. No state is shared, so
 * the methods can be used in any order.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class FilterConditionTypeInfo
    {
        public static FilterConditionTypeEnum ValueToFilterConditionType(uint value)
        {
            // Three named codes, 0 to 2, come before a reserved band of 3 through 255. Values of
            // 256 and up return InvalidFilterConditionTypeValue.
            if (value == 0)//0x0
                return FilterConditionTypeEnum.All_Devices;
            else if (value == 1)//0x1
                return FilterConditionTypeEnum.Device_with_specific_Class_of_Device;
            else if (value == 2)//0x2
                return FilterConditionTypeEnum.Device_with_specific_BD_ADDR;
            else if (value >= 3 && value <= 255)///0x3-0xFF
                return FilterConditionTypeEnum.RESERVED;
            else
                return FilterConditionTypeEnum.InvalidFilterConditionTypeValue;
        }//end of function

        public static uint FilterConditionTypeToValue(FilterConditionTypeEnum enumItem)
        {
            // Encoding RESERVED gives 3, the bottom of the band, so 0xC8 read in is written out as
            // 3. Members that are not matched return UInt32.MaxValue.
            if (enumItem == FilterConditionTypeEnum.All_Devices)
                return 0;//0x0
            else if (enumItem == FilterConditionTypeEnum.Device_with_specific_Class_of_Device)
                return 1;//0x1
            else if (enumItem == FilterConditionTypeEnum.Device_with_specific_BD_ADDR)
                return 2;//0x2
            else if (enumItem == FilterConditionTypeEnum.RESERVED)
                return 3;//0x3-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string FilterConditionTypeToString(FilterConditionTypeEnum enumItem)
        {
            if (enumItem == FilterConditionTypeEnum.All_Devices)
                return "All_Devices";
            else if (enumItem == FilterConditionTypeEnum.Device_with_specific_Class_of_Device)
                return "Device_with_specific_Class_of_Device";
            else if (enumItem == FilterConditionTypeEnum.Device_with_specific_BD_ADDR)
                return "Device_with_specific_BD_ADDR";
            else if (enumItem == FilterConditionTypeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid FilterConditionType Value";
        }//end of function

        /// <summary>
        /// The legend is built with AppendLine, so each entry ends with Environment.NewLine, the
        /// last one included.
        /// </summary>
        public static string FilterConditionTypeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = All_Devices");
            sb.AppendLine("0x1 = Device_with_specific_Class_of_Device");
            sb.AppendLine("0x2 = Device_with_specific_BD_ADDR");
            sb.AppendLine("0x3-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
