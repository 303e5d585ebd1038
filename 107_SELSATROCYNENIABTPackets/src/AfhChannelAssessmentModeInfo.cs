/*
 * Translates the AFH channel assessment mode field, whose codes run from 0 to 255, between its raw
 * number, an AfhChannelAssessmentModeEnum member and display text. ValueToAfhChannelAssessmentMode
 * decodes a number and AfhChannelAssessmentModeToValue encodes a member back. The two string
 * methods give a label for one member or a legend of the accepted codes. The methods share no
 * state and can be called in any order.
 */
using System;
using System.Text;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class AfhChannelAssessmentModeInfo
    {
        public static AfhChannelAssessmentModeEnum ValueToAfhChannelAssessmentMode(uint value)
        {
            // The checks run in order: 2 through 255 all become RESERVED, and anything above 255
            // returns the invalid member. For example, 0x80 decodes to RESERVED.
            if (value == 0)//0x0
                return AfhChannelAssessmentModeEnum.Controller_channel_assessment_disabled;
            else if (value == 1)//0x1
                return AfhChannelAssessmentModeEnum.Controller_channel_assessment_enabled;
            else if (value >= 2 && value <= 255)///0x2-0xFF
                return AfhChannelAssessmentModeEnum.RESERVED;
            else
                return AfhChannelAssessmentModeEnum.InvalidAfhChannelAssessmentModeValue;
        }//end of function

        public static uint AfhChannelAssessmentModeToValue(AfhChannelAssessmentModeEnum enumItem)
        {
            // RESERVED encodes as 2, the first reserved code, so 0x80 decoded and then encoded
            // comes back as 2. Any member not listed, including the invalid one, gives
            // UInt32.MaxValue.
            if (enumItem == AfhChannelAssessmentModeEnum.Controller_channel_assessment_disabled)
                return 0;//0x0
            else if (enumItem == AfhChannelAssessmentModeEnum.Controller_channel_assessment_enabled)
                return 1;//0x1
            else if (enumItem == AfhChannelAssessmentModeEnum.RESERVED)
                return 2;//0x2-0xFF
            else
                return UInt32.MaxValue;
        }//end of function

        public static string AfhChannelAssessmentModeToString(AfhChannelAssessmentModeEnum enumItem)
        {
            if (enumItem == AfhChannelAssessmentModeEnum.Controller_channel_assessment_disabled)
                return "Controller_channel_assessment_disabled";
            else if (enumItem == AfhChannelAssessmentModeEnum.Controller_channel_assessment_enabled)
                return "Controller_channel_assessment_enabled";
            else if (enumItem == AfhChannelAssessmentModeEnum.RESERVED)
                return "Reserved";
            else
                return "Invalid AfhChannelAssessmentMode Value";
        }//end of function

        public static string AfhChannelAssessmentModeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = Controller_channel_assessment_disabled");
            sb.AppendLine("0x1 = Controller_channel_assessment_enabled");
            sb.AppendLine("0x2-0xFF = Reserved");
            return sb.ToString();
        }//end of function
    }
}
