/*
 * Translates configuration parameter tag numbers into enum members and back, and turns members
 * into display names and a full table of the numbering. Decoding has a case for every number from
 * 0x0 through 0xFF; unassigned numbers fold into the RFU or RESERVED members, so only numbers
 * above one byte give the invalid member. Encoding can return only one number per member, so a
 * member that covers many numbers comes back as a single fixed number, not the one that was
 * decoded. The methods share no fields, and none of them calls another or depends on call order.
 */
using System.Text;

namespace SELSATRO.CYNENIA.NFC.Packets
{
    /// <summary>
    /// Every method here is a switch over constants with no side effects. A tag change must be made
    /// in all four methods together, because each holds its own copy of the numbering.
    /// </summary>
    public static class ConfigurationParameterTagsInfo
    {
        /// <summary>
        /// Decodes a raw tag number. The parameter is a uint, but only 0x0-0xFF have cases; for
        /// example 0x100 passes every case and gives the invalid member, rather than being cut down
        /// to 0x00 and decoded as TOTAL_DURATION.
        /// </summary>
        public static ConfigurationParameterTagsEnum ValueToConfigurationParameterTags(uint value)
        {
            // ConfigurationParameterTags values
            switch (value)
            {
                // Each return leaves the method at once, so no break is needed. Fall-through only
                // happens between empty case labels stacked above a single return.
                case 0x0:   return ConfigurationParameterTagsEnum.TOTAL_DURATION;                   
                case 0x1:   return ConfigurationParameterTagsEnum.CON_DEVICES_LIMIT;                
                // The empty labels 0x2 through 0x7 all reach the one return below, so every number
                // in this gap decodes to the same RFU member, and the exact number cannot be
                // recovered from the result.
                case 0x2:   
                case 0x3:   
                case 0x4:   
                case 0x5:   
                case 0x6:   
                case 0x7:   return ConfigurationParameterTagsEnum.RFU;           
                // Assigned tags mostly begin on multiples of 0x8 (0x0, 0x8, 0x10, 0x18, 0x20,
                // ...), and the rest of each block decodes as RFU. For example, 0xC falls in the
                // block that starts at 0x8, after PA_BAIL_OUT, and gives RFU.
                case 0x8:   return ConfigurationParameterTagsEnum.PA_BAIL_OUT;                      
                case 0x9:   
                case 0xA:   
                case 0xB:   
                case 0xC:   
                case 0xD:   
                case 0xE:   
                case 0xF:   return ConfigurationParameterTagsEnum.RFU;    
                // 0x10 to 0x12 are three consecutive assigned tags; 0x13 is the first RFU number
                // after them, and the gap runs to 0x17.
                case 0x10:  return ConfigurationParameterTagsEnum.PB_AFI;                 
                case 0x11:  return ConfigurationParameterTagsEnum.PB_BAIL_OUT;            
                case 0x12:  return ConfigurationParameterTagsEnum.PB_ATTRIB_PARAM1;        
                case 0x13:   
                case 0x14:  
                case 0x15:  
                case 0x16:  
                case 0x17:  return ConfigurationParameterTagsEnum.RFU;  
                case 0x18:  return ConfigurationParameterTagsEnum.PF_BIT_RATE;            
                case 0x19:  
                case 0x1A:  
                case 0x1B:  
                case 0x1C:  
                case 0x1D:  
                case 0x1E:  
                case 0x1F:  return ConfigurationParameterTagsEnum.RFU;  
                // Only 0x20 and 0x21 are assigned in this block; the gap 0x22-0x27 that follows
                // decodes as RFU.
                case 0x20:  return ConfigurationParameterTagsEnum.PB_H_INFO;               
                case 0x21:  return ConfigurationParameterTagsEnum.PI_BIT_RATE;   
                case 0x22:  
                case 0x23:  
                case 0x24:  
                case 0x25:  
                case 0x26:  
                case 0x27:  return ConfigurationParameterTagsEnum.RFU;  
                // 0x28 through 0x2A form a run of three assigned tags, followed by the RFU gap
                // 0x2B-0x2F.
                case 0x28:  return ConfigurationParameterTagsEnum.PN_NFC_DEP_SPEED;            
                case 0x29:  return ConfigurationParameterTagsEnum.PN_ATR_REQ_GEN_BYTES;        
                case 0x2A:  return ConfigurationParameterTagsEnum.PN_ATR_REQ_CONFIG;       
                case 0x2B:  
                case 0x2C:  
                case 0x2D:  
                case 0x2E:  
                case 0x2F:  return ConfigurationParameterTagsEnum.RFU;     
                // 0x30 through 0x33 are four contiguous tags; 0x34-0x37 decode as RFU.
                case 0x30:  return ConfigurationParameterTagsEnum.LA_BIT_FRAME_SDD;        
                case 0x31:  return ConfigurationParameterTagsEnum.LA_PLATFORM_CONFIG;      
                case 0x32:  return ConfigurationParameterTagsEnum.LA_SEL_INFO;             
                case 0x33:  return ConfigurationParameterTagsEnum.LA_NFCID1;   
                case 0x34:  
                case 0x35:  
                case 0x36:  
                case 0x37:  return ConfigurationParameterTagsEnum.RFU; 
                // 0x38 through 0x3C are five contiguous tags, which leaves only 0x3D-0x3F as RFU
                // before the identifier run.
                case 0x38:  return ConfigurationParameterTagsEnum.LB_SENSB_INFO;          
                case 0x39:  return ConfigurationParameterTagsEnum.LB_NFCID0;              
                case 0x3A:  return ConfigurationParameterTagsEnum.LB_APPLICATION_DATA;     
                case 0x3B:  return ConfigurationParameterTagsEnum.LB_SFGI;                 
                case 0x3C:  return ConfigurationParameterTagsEnum.LB_ADC_FO;  
                case 0x3D:  
                case 0x3E:  
                case 0x3F:  return ConfigurationParameterTagsEnum.RFU;   
                // The sixteen numbered identifier members run from 0x40 to 0x4F, so identifier n
                // decodes from 0x40 + n - 1. For example, 0x49 = 0x40 + 9 gives
                // LF_T3T_IDENTIFIERS_10, and the encoder uses the same offset.
                case 0x40:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_1;    
                case 0x41:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_2;    
                case 0x42:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_3;    
                case 0x43:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_4;    
                case 0x44:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_5;    
                case 0x45:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_6;    
                case 0x46:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_7;    
                case 0x47:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_8;    
                case 0x48:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_9;    
                case 0x49:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_10;   
                case 0x4A:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_11;   
                case 0x4B:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_12;   
                case 0x4C:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_13;   
                case 0x4D:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_14;   
                case 0x4E:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_15;   
                case 0x4F:  return ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_16;   
                // 0x50 through 0x54 follow the identifier run with no gap between them; 0x55-0x57
                // then decode as RFU.
                case 0x50:  return ConfigurationParameterTagsEnum.LF_PROTOCOL_TYPE;        
                case 0x51:  return ConfigurationParameterTagsEnum.LF_T3T_PMM;              
                case 0x52:  return ConfigurationParameterTagsEnum.LF_T3T_MAX;              
                case 0x53:  return ConfigurationParameterTagsEnum.LF_T3T_FLAGS;            
                case 0x54:  return ConfigurationParameterTagsEnum.LF_CON_BITR_F;           
                case 0x55:  
                case 0x56:  
                case 0x57:  return ConfigurationParameterTagsEnum.RFU; 
                // LA_HIST_BY and LB_H_INFO_RESP sit in this block at 0x59 and 0x5A, away from the
                // other LA_ and LB_ members at 0x30 and 0x38. The member prefix therefore does not
                // tell which block a number is in.
                case 0x58:  return ConfigurationParameterTagsEnum.LI_FWI;                  
                case 0x59:  return ConfigurationParameterTagsEnum.LA_HIST_BY;              
                case 0x5A:  return ConfigurationParameterTagsEnum.LB_H_INFO_RESP;          
                case 0x5B:  return ConfigurationParameterTagsEnum.LI_BIT_RATE;     
                case 0x5C:  
                case 0x5D:  
                case 0x5E:  
                case 0x5F:  return ConfigurationParameterTagsEnum.RFU; 
                // 0x60 through 0x62 are the last assigned tags below 0x80.
                case 0x60:  return ConfigurationParameterTagsEnum.LN_WT;                  
                case 0x61:  return ConfigurationParameterTagsEnum.LN_ATR_RES_GEN_BYTES;    
                case 0x62:  return ConfigurationParameterTagsEnum.LN_ATR_RES_CONFIG; 
                // The stacked labels 0x63 to 0x7F make up the longest RFU gap, 29 numbers, all
                // decoding to the same member.
                case 0x63:  
                case 0x64:  
                case 0x65:  
                case 0x66:  
                case 0x67:  
                case 0x68:  
                case 0x69:  
                case 0x6A:  
                case 0x6B:  
                case 0x6C:  
                case 0x6D:  
                case 0x6E:  
                case 0x6F:  
                case 0x70:  
                case 0x71:  
                case 0x72:  
                case 0x73:  
                case 0x74:  
                case 0x75:  
                case 0x76:  
                case 0x77:  
                case 0x78:  
                case 0x79:  
                case 0x7A:  
                case 0x7B:  
                case 0x7C:  
                case 0x7D:  
                case 0x7E:  
                case 0x7F:  return ConfigurationParameterTagsEnum.RFU;
                // 0x80 through 0x82 are the only assigned tags with the high bit set; everything
                // after them up to 0x9F decodes as RFU.
                case 0x80:  return ConfigurationParameterTagsEnum.RF_FIELD_INFO;              
                case 0x81:  return ConfigurationParameterTagsEnum.RF_NFCEE_ACTION;            
                case 0x82:  return ConfigurationParameterTagsEnum.NFCDEP_OP;  
                case 0x83:  
                case 0x84:  
                case 0x85:  
                case 0x86:  
                case 0x87:  
                case 0x88:  
                case 0x89:  
                case 0x8A:  
                case 0x8B:  
                case 0x8C:  
                case 0x8D:  
                case 0x8E:  
                case 0x8F:  
                case 0x90:  
                case 0x91:  
                case 0x92:  
                case 0x93:  
                case 0x94:  
                case 0x95:  
                case 0x96:  
                case 0x97:  
                case 0x98:  
                case 0x99:  
                case 0x9A:  
                case 0x9B:  
                case 0x9C:  
                case 0x9D:  
                case 0x9E:  
                case 0x9F:  return ConfigurationParameterTagsEnum.RFU;   
                // Numbers 0xA0 through 0xFE decode to RESERVED, a member separate from RFU.
                // Callers can tell the two kinds of unassigned number apart, but neither keeps the
                // original value.
                case 0xA0:
                case 0xA1:
                case 0xA2:
                case 0xA3:
                case 0xA4:
                case 0xA5:
                case 0xA6:
                case 0xA7:
                case 0xA8:
                case 0xA9:
                case 0xAA:
                case 0xAB:
                case 0xAC:
                case 0xAD:
                case 0xAE:
                case 0xAF:
                case 0xB0:
                case 0xB1:
                case 0xB2:
                case 0xB3:
                case 0xB4:
                case 0xB5:
                case 0xB6:
                case 0xB7:
                case 0xB8:
                case 0xB9:
                case 0xBA:
                case 0xBB:
                case 0xBC:
                case 0xBD:
                case 0xBE:
                case 0xBF:
                case 0xC0:
                case 0xC1:
                case 0xC2:
                case 0xC3:
                case 0xC4:
                case 0xC5:
                case 0xC6:
                case 0xC7:
                case 0xC8:
                case 0xC9:
                case 0xCA:
                case 0xCB:
                case 0xCC:
                case 0xCD:
                case 0xCE:
                case 0xCF:
                case 0xD0:
                case 0xD1:
                case 0xD2:
                case 0xD3:
                case 0xD4:
                case 0xD5:
                case 0xD6:
                case 0xD7:
                case 0xD8:
                case 0xD9:
                case 0xDA:
                case 0xDB:
                case 0xDC:
                case 0xDD:
                case 0xDE:
                case 0xDF:
                case 0xE0:
                case 0xE1:
                case 0xE2:
                case 0xE3:
                case 0xE4:
                case 0xE5:
                case 0xE6:
                case 0xE7:
                case 0xE8:
                case 0xE9:
                case 0xEA:
                case 0xEB:
                case 0xEC:
                case 0xED:
                case 0xEE:
                case 0xEF:
                case 0xF0:
                case 0xF1:
                case 0xF2:
                case 0xF3:
                case 0xF4:
                case 0xF5:
                case 0xF6:
                case 0xF7:
                case 0xF8:
                case 0xF9:
                case 0xFA:
                case 0xFB:
                case 0xFC:
                case 0xFD:
                case 0xFE:  return ConfigurationParameterTagsEnum.RESERVED;   
                // 0xFF decodes to RFU, not RESERVED, although it directly follows the RESERVED
                // range. A range test written as value >= 0xA0 would disagree with this switch at
                // this one number.
                case 0xFF:  return ConfigurationParameterTagsEnum.RFU;   
           }

            // Reached only when the value is above 0xFF, since every number from 0x0 to 0xFF has a
            // case above.
            return ConfigurationParameterTagsEnum.InvalidConfigurationParameterTagsValue;
        }

        /// <summary>
        /// Encodes a member back to its number. Members that stand for one number round-trip
        /// exactly, for example LB_SFGI gives 0x3B, and 0x3B decodes to LB_SFGI again.
        /// </summary>
        public static uint ConfigurationParameterTagsToValue(ConfigurationParameterTagsEnum enumItem)
        {
            switch (enumItem)
            {
                case ConfigurationParameterTagsEnum.TOTAL_DURATION:                  return 0x0;
                case ConfigurationParameterTagsEnum.CON_DEVICES_LIMIT:               return 0x1;
                // RFU always encodes as 0x2. Decoding 0x9 and encoding the result gives 0x2, and
                // so does 0xFF, so code that must write back a particular unassigned number has to
                // keep the raw value itself.
                case ConfigurationParameterTagsEnum.RFU:                             return 0x2;
                case ConfigurationParameterTagsEnum.PA_BAIL_OUT:                     return 0x8;
                case ConfigurationParameterTagsEnum.PB_AFI:                          return 0x10;
                case ConfigurationParameterTagsEnum.PB_BAIL_OUT:                     return 0x11;
                case ConfigurationParameterTagsEnum.PB_ATTRIB_PARAM1:                return 0x12;
                case ConfigurationParameterTagsEnum.PF_BIT_RATE:                     return 0x18;
                case ConfigurationParameterTagsEnum.PB_H_INFO:                       return 0x20;
                case ConfigurationParameterTagsEnum.PI_BIT_RATE:                     return 0x21;
                case ConfigurationParameterTagsEnum.PN_NFC_DEP_SPEED:                return 0x28;
                case ConfigurationParameterTagsEnum.PN_ATR_REQ_GEN_BYTES:            return 0x29;
                case ConfigurationParameterTagsEnum.PN_ATR_REQ_CONFIG:               return 0x2A;
                case ConfigurationParameterTagsEnum.LA_BIT_FRAME_SDD:                return 0x30;
                case ConfigurationParameterTagsEnum.LA_PLATFORM_CONFIG:              return 0x31;
                case ConfigurationParameterTagsEnum.LA_SEL_INFO:                     return 0x32;
                case ConfigurationParameterTagsEnum.LA_NFCID1:                       return 0x33;
                case ConfigurationParameterTagsEnum.LB_SENSB_INFO:                   return 0x38;
                case ConfigurationParameterTagsEnum.LB_NFCID0:                       return 0x39;
                case ConfigurationParameterTagsEnum.LB_APPLICATION_DATA:             return 0x3A;
                case ConfigurationParameterTagsEnum.LB_SFGI:                         return 0x3B;
                case ConfigurationParameterTagsEnum.LB_ADC_FO:                       return 0x3C;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_1:            return 0x40;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_2:            return 0x41;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_3:            return 0x42;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_4:            return 0x43;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_5:            return 0x44;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_6:            return 0x45;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_7:            return 0x46;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_8:            return 0x47;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_9:            return 0x48;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_10:           return 0x49;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_11:           return 0x4A;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_12:           return 0x4B;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_13:           return 0x4C;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_14:           return 0x4D;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_15:           return 0x4E;
                case ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_16:           return 0x4F;
                case ConfigurationParameterTagsEnum.LF_PROTOCOL_TYPE:                return 0x50;
                case ConfigurationParameterTagsEnum.LF_T3T_PMM:                      return 0x51;
                case ConfigurationParameterTagsEnum.LF_T3T_MAX:                      return 0x52;
                case ConfigurationParameterTagsEnum.LF_T3T_FLAGS:                    return 0x53;
                case ConfigurationParameterTagsEnum.LF_CON_BITR_F:                   return 0x54;
                case ConfigurationParameterTagsEnum.LI_FWI:                          return 0x58;
                case ConfigurationParameterTagsEnum.LA_HIST_BY:                      return 0x59;
                case ConfigurationParameterTagsEnum.LB_H_INFO_RESP:                  return 0x5A;
                case ConfigurationParameterTagsEnum.LI_BIT_RATE:                     return 0x5B;
                case ConfigurationParameterTagsEnum.LN_WT:                           return 0x60;
                case ConfigurationParameterTagsEnum.LN_ATR_RES_GEN_BYTES:            return 0x61;
                case ConfigurationParameterTagsEnum.LN_ATR_RES_CONFIG:               return 0x62;
                case ConfigurationParameterTagsEnum.RF_FIELD_INFO:                   return 0x80;
                case ConfigurationParameterTagsEnum.RF_NFCEE_ACTION:                 return 0x81;
                case ConfigurationParameterTagsEnum.NFCDEP_OP:                       return 0x82;
                // RESERVED encodes as 0xA0, the low end of its range; for example 0xC5 decodes to
                // RESERVED and encodes again as 0xA0.
                case ConfigurationParameterTagsEnum.RESERVED:                        return 0xA0;
            }

            // A member without a case, such as InvalidConfigurationParameterTagsValue, encodes as
            // uint.MaxValue. Because that is above 0xFF, the decoder maps it back to the invalid
            // member, so the invalid state survives a round trip.
            return uint.MaxValue;
        }

        /// <summary>
        /// Gives one display name per member. Each returned string matches the member identifier
        /// character for character, so renaming an enum member needs the matching string here
        /// changed by hand.
        /// </summary>
        public static string ConfigurationParameterTagsToString(ConfigurationParameterTagsEnum enumItem)
        {
            switch (enumItem)
            {
                case     ConfigurationParameterTagsEnum.TOTAL_DURATION :                return"TOTAL_DURATION";
                case     ConfigurationParameterTagsEnum.CON_DEVICES_LIMIT :             return"CON_DEVICES_LIMIT";
                // The RFU and RESERVED strings name only the category. The number that was decoded
                // does not appear, so output that must show it has to print the raw value
                // separately.
                case     ConfigurationParameterTagsEnum.RFU :                           return"RFU";
                case     ConfigurationParameterTagsEnum.PA_BAIL_OUT :                   return"PA_BAIL_OUT";
                case     ConfigurationParameterTagsEnum.PB_AFI :                        return"PB_AFI";
                case     ConfigurationParameterTagsEnum.PB_BAIL_OUT :                   return"PB_BAIL_OUT";
                case     ConfigurationParameterTagsEnum.PB_ATTRIB_PARAM1 :              return"PB_ATTRIB_PARAM1";
                case     ConfigurationParameterTagsEnum.PF_BIT_RATE :                   return"PF_BIT_RATE";
                case     ConfigurationParameterTagsEnum.PB_H_INFO :                     return"PB_H_INFO";
                case     ConfigurationParameterTagsEnum.PI_BIT_RATE :                   return"PI_BIT_RATE";
                case     ConfigurationParameterTagsEnum.PN_NFC_DEP_SPEED :              return"PN_NFC_DEP_SPEED";
                case     ConfigurationParameterTagsEnum.PN_ATR_REQ_GEN_BYTES :          return"PN_ATR_REQ_GEN_BYTES";
                case     ConfigurationParameterTagsEnum.PN_ATR_REQ_CONFIG :             return"PN_ATR_REQ_CONFIG";
                case     ConfigurationParameterTagsEnum.LA_BIT_FRAME_SDD :              return"LA_BIT_FRAME_SDD";
                case     ConfigurationParameterTagsEnum.LA_PLATFORM_CONFIG :            return"LA_PLATFORM_CONFIG";
                case     ConfigurationParameterTagsEnum.LA_SEL_INFO :                   return"LA_SEL_INFO";
                case     ConfigurationParameterTagsEnum.LA_NFCID1 :                     return"LA_NFCID1";
                case     ConfigurationParameterTagsEnum.LB_SENSB_INFO :                 return"LB_SENSB_INFO";
                case     ConfigurationParameterTagsEnum.LB_NFCID0 :                     return"LB_NFCID0";
                case     ConfigurationParameterTagsEnum.LB_APPLICATION_DATA :           return"LB_APPLICATION_DATA";
                case     ConfigurationParameterTagsEnum.LB_SFGI :                       return"LB_SFGI";
                case     ConfigurationParameterTagsEnum.LB_ADC_FO :                     return"LB_ADC_FO";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_1 :          return"LF_T3T_IDENTIFIERS_1";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_2 :          return"LF_T3T_IDENTIFIERS_2";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_3 :          return"LF_T3T_IDENTIFIERS_3";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_4 :          return"LF_T3T_IDENTIFIERS_4";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_5 :          return"LF_T3T_IDENTIFIERS_5";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_6 :          return"LF_T3T_IDENTIFIERS_6";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_7 :          return"LF_T3T_IDENTIFIERS_7";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_8 :          return"LF_T3T_IDENTIFIERS_8";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_9 :          return"LF_T3T_IDENTIFIERS_9";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_10 :         return"LF_T3T_IDENTIFIERS_10";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_11 :         return"LF_T3T_IDENTIFIERS_11";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_12 :         return"LF_T3T_IDENTIFIERS_12";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_13 :         return"LF_T3T_IDENTIFIERS_13";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_14 :         return"LF_T3T_IDENTIFIERS_14";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_15 :         return"LF_T3T_IDENTIFIERS_15";
                case     ConfigurationParameterTagsEnum.LF_T3T_IDENTIFIERS_16 :         return"LF_T3T_IDENTIFIERS_16";
                case     ConfigurationParameterTagsEnum.LF_PROTOCOL_TYPE :              return"LF_PROTOCOL_TYPE";
                case     ConfigurationParameterTagsEnum.LF_T3T_PMM :                    return"LF_T3T_PMM";
                case     ConfigurationParameterTagsEnum.LF_T3T_MAX :                    return"LF_T3T_MAX";
                case     ConfigurationParameterTagsEnum.LF_T3T_FLAGS :                  return"LF_T3T_FLAGS";
                case     ConfigurationParameterTagsEnum.LF_CON_BITR_F :                 return"LF_CON_BITR_F";
                case     ConfigurationParameterTagsEnum.LI_FWI :                        return"LI_FWI";
                case     ConfigurationParameterTagsEnum.LA_HIST_BY :                    return"LA_HIST_BY";
                case     ConfigurationParameterTagsEnum.LB_H_INFO_RESP :                return"LB_H_INFO_RESP";
                case     ConfigurationParameterTagsEnum.LI_BIT_RATE :                   return"LI_BIT_RATE";
                case     ConfigurationParameterTagsEnum.LN_WT :                         return"LN_WT";
                case     ConfigurationParameterTagsEnum.LN_ATR_RES_GEN_BYTES :          return"LN_ATR_RES_GEN_BYTES";
                case     ConfigurationParameterTagsEnum.LN_ATR_RES_CONFIG :             return"LN_ATR_RES_CONFIG";
                case     ConfigurationParameterTagsEnum.RF_FIELD_INFO :                 return"RF_FIELD_INFO";
                case     ConfigurationParameterTagsEnum.RF_NFCEE_ACTION :               return"RF_NFCEE_ACTION";
                case     ConfigurationParameterTagsEnum.NFCDEP_OP :                     return"NFCDEP_OP";
                case     ConfigurationParameterTagsEnum.RESERVED :                      return"RESERVED";
            }

            // Fallback text for members without a case, including the invalid member. Unlike every
            // other return in this switch, it is not the member identifier.
            return "Invalid ConfigurationParameterTags Value";
        } 

        /// <summary>
        /// Builds a multi-line table of numbers and names for display, written out by hand rather
        /// than taken from the switches above. Its ranges match the decoder's case labels, so
        /// changing a tag means editing this table as well.
        /// </summary>
        public static string ConfigurationParameterTagsToDescription() 
        {
             // AppendLine adds Environment.NewLine after each entry, so the returned text ends
             // with a line break and its line separator depends on the platform.
             StringBuilder FriendlyItem = new StringBuilder();
            FriendlyItem.AppendLine("0x0 = TOTAL_DURATION");
            FriendlyItem.AppendLine("0x1 = CON_DEVICES_LIMIT");
            // Gap rows are written as "first-last = RFU" with both bounds included, matching the
            // stacked case labels; this row covers the six numbers 0x2 to 0x7.
            FriendlyItem.AppendLine("0x2-0x7 = RFU");
            FriendlyItem.AppendLine("0x8 = PA_BAIL_OUT");
            FriendlyItem.AppendLine("0x9-0xF = RFU");
            FriendlyItem.AppendLine("0x10 = PB_AFI");
            FriendlyItem.AppendLine("0x11 = PB_BAIL_OUT");
            FriendlyItem.AppendLine("0x12 = PB_ATTRIB_PARAM1");
            FriendlyItem.AppendLine("0x13-0x17 = RFU");
            FriendlyItem.AppendLine("0x18 = PF_BIT_RATE");
            FriendlyItem.AppendLine("0x19-0x1F = RFU");
            FriendlyItem.AppendLine("0x20 = PB_H_INFO");
            FriendlyItem.AppendLine("0x21 = PI_BIT_RATE");
            FriendlyItem.AppendLine("0x22-0x27 = RFU");
            FriendlyItem.AppendLine("0x28 = PN_NFC_DEP_SPEED");
            FriendlyItem.AppendLine("0x29 = PN_ATR_REQ_GEN_BYTES");
            FriendlyItem.AppendLine("0x2A = PN_ATR_REQ_CONFIG");
            FriendlyItem.AppendLine("0x2B-0x2F = RFU");
            FriendlyItem.AppendLine("0x30 = LA_BIT_FRAME_SDD");
            FriendlyItem.AppendLine("0x31 = LA_PLATFORM_CONFIG");
            FriendlyItem.AppendLine("0x32 = LA_SEL_INFO");
            FriendlyItem.AppendLine("0x33 = LA_NFCID1");
            FriendlyItem.AppendLine("0x34-0x37 = RFU");
            FriendlyItem.AppendLine("0x38 = LB_SENSB_INFO");
            FriendlyItem.AppendLine("0x39 = LB_NFCID0");
            FriendlyItem.AppendLine("0x3A = LB_APPLICATION_DATA");
            FriendlyItem.AppendLine("0x3B = LB_SFGI");
            FriendlyItem.AppendLine("0x3C = LB_ADC_FO");
            FriendlyItem.AppendLine("0x3D-0x3F = RFU");
            // The identifier rows follow the same 0x40 + n - 1 offset as the decoder, ending with
            // identifier 16 at 0x4F.
            FriendlyItem.AppendLine("0x40 = LF_T3T_IDENTIFIERS_1");
            FriendlyItem.AppendLine("0x41 = LF_T3T_IDENTIFIERS_2");
            FriendlyItem.AppendLine("0x42 = LF_T3T_IDENTIFIERS_3");
            FriendlyItem.AppendLine("0x43 = LF_T3T_IDENTIFIERS_4");
            FriendlyItem.AppendLine("0x44 = LF_T3T_IDENTIFIERS_5");
            FriendlyItem.AppendLine("0x45 = LF_T3T_IDENTIFIERS_6");
            FriendlyItem.AppendLine("0x46 = LF_T3T_IDENTIFIERS_7");
            FriendlyItem.AppendLine("0x47 = LF_T3T_IDENTIFIERS_8");
            FriendlyItem.AppendLine("0x48 = LF_T3T_IDENTIFIERS_9");
            FriendlyItem.AppendLine("0x49 = LF_T3T_IDENTIFIERS_10");
            FriendlyItem.AppendLine("0x4A = LF_T3T_IDENTIFIERS_11");
            FriendlyItem.AppendLine("0x4B = LF_T3T_IDENTIFIERS_12");
            FriendlyItem.AppendLine("0x4C = LF_T3T_IDENTIFIERS_13");
            FriendlyItem.AppendLine("0x4D = LF_T3T_IDENTIFIERS_14");
            FriendlyItem.AppendLine("0x4E = LF_T3T_IDENTIFIERS_15");
            FriendlyItem.AppendLine("0x4F = LF_T3T_IDENTIFIERS_16");
            FriendlyItem.AppendLine("0x50 = LF_PROTOCOL_TYPE");
            FriendlyItem.AppendLine("0x51 = LF_T3T_PMM");
            FriendlyItem.AppendLine("0x52 = LF_T3T_MAX");
            FriendlyItem.AppendLine("0x53 = LF_T3T_FLAGS");
            FriendlyItem.AppendLine("0x54 = LF_CON_BITR_F");
            FriendlyItem.AppendLine("0x55-0x57 = RFU");
            FriendlyItem.AppendLine("0x58 = LI_FWI");
            FriendlyItem.AppendLine("0x59 = LA_HIST_BY");
            FriendlyItem.AppendLine("0x5A = LB_H_INFO_RESP");
            FriendlyItem.AppendLine("0x5B = LI_BIT_RATE");
            FriendlyItem.AppendLine("0x5C-0x5F = RFU");
            FriendlyItem.AppendLine("0x60 = LN_WT");
            FriendlyItem.AppendLine("0x61 = LN_ATR_RES_GEN_BYTES");
            FriendlyItem.AppendLine("0x62 = LN_ATR_RES_CONFIG");
            // This single row covers 0x63 to 0x7F, the same 29 numbers as the longest stack of
            // empty labels in the decoder.
            FriendlyItem.AppendLine("0x63-0x7F = RFU");
            FriendlyItem.AppendLine("0x80 = RF_FIELD_INFO");
            FriendlyItem.AppendLine("0x81 = RF_NFCEE_ACTION");
            FriendlyItem.AppendLine("0x82 = NFCDEP_OP");
            FriendlyItem.AppendLine("0x83-0x9F = RFU");
            // This is the only RESERVED row. 0xFF is listed alone after it as RFU, matching the
            // decoder's separate case for that number.
            FriendlyItem.AppendLine("0xA0-0xFE = RESERVED");
            FriendlyItem.AppendLine("0xFF = RFU");
            // The text is built afresh on every call, and no copy is kept between calls.
            return FriendlyItem.ToString();
        }
    }
}
