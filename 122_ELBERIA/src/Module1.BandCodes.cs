internal partial class Module1
{
    /// <summary>
    /// Translates an integer type value into a small numeric code through one switch. Each listed
    /// input has a fixed code between 1 and 166, and anything unlisted gets 255, including negative
    /// numbers and the gaps between listed values. Every result therefore fits in a single unsigned
    /// byte. The method is static and keeps no state, so it can be called at any point and in any
    /// order. For example, ToBandCode(700) returns 3, while ToBandCode(1) returns 255 because no
    /// case names 1.
    /// </summary>
    internal static int ToBandCode(int bandType)
    {
        // Each branch assigns c exactly once and then breaks, so C# definite-assignment rules
        // guarantee that c holds a value at the return. A new case that forgets the assignment
        // fails to compile instead of returning an undefined value.
        int c;
        // Inputs sit in separate numeric bands: 0 to 6, 100 to 118, 200 to 215, 300, 400 to 403,
        // 700, 1001 to 1760, and 20000 to 21037. The codes do not follow that order, so a larger
        // input can yield a smaller code. Callers cannot compare codes to recover the order of
        // inputs, and going back from code to input needs a lookup, not arithmetic.
        switch (bandType)
        {
            case 0:
                c = 10;
                break;
            case 2:
                c = 11;
                break;
            case 3:
                c = 12;
                break;
            case 4:
                c = 18;
                break;
            case 6:
                c = 1;
                break;
            case 100:
                c = 9;
                break;
            case 101:
                c = 16;
                break;
            case 102:
                c = 25;
                break;
            case 103:
                c = 28;
                break;
            // Stacked labels let 104 and 105 share the code 22. This and the 400 to 403 group are
            // the only places where several inputs give one code, so a 22 cannot tell which of the
            // two came in.
            case 104:
            case 105:
                c = 22;
                break;
            case 107:
                c = 29;
                break;
            case 108:
                c = 31;
                break;
            case 110:
                c = 40;
                break;
            case 118:
                c = 75;
                break;
            case 200:
                c = 5;
                break;
            case 201:
                c = 6;
                break;
            case 203:
                c = 14;
                break;
            case 204:
                c = 8;
                break;
            case 205:
                c = 17;
                break;
            case 206:
                c = 19;
                break;
            case 210:
                c = 33;
                break;
            case 211:
                c = 27;
                break;
            case 214:
                c = 26;
                break;
            case 215:
                c = 32;
                break;
            case 300:
                c = 13;
                break;
            // All four inputs 400, 401, 402 and 403 collapse to 30. No other case yields 30, so a
            // 30 identifies the group but not the member.
            case 400:
            case 401:
            case 402:
            case 403:
                c = 30;
                break;
            case 700:
                c = 3;
                break;
            case 1001:
                c = 90;
                break;
            case 1006:
                c = 91;
                break;
            case 1007:
                c = 92;
                break;
            case 1100:
                c = 100;
                break;
            case 1101:
                c = 101;
                break;
            case 1200:
                c = 110;
                break;
            case 1300:
                c = 115;
                break;
            case 1301:
                c = 116;
                break;
            case 1302:
                c = 117;
                break;
            case 1303:
                c = 118;
                break;
            case 1400:
                c = 120;
                break;
            case 1500:
                c = 126;
                break;
            case 1501:
                c = 127;
                break;
            case 1502:
                c = 128;
                break;
            case 1504:
                c = 129;
                break;
            case 1506:
                c = 130;
                break;
            case 1507:
                c = 131;
                break;
            // Codes in the 1500s jump around: 1511 gives 147, 1512 gives 161 and 1513 gives 157,
            // while 1519 gives 132. A new entry here needs its code checked against every other
            // case, because the switch allows two different labels to assign the same number.
            case 1511:
                c = 147;
                break;
            case 1512:
                c = 161;
                break;
            case 1513:
                c = 157;
                break;
            case 1517:
                c = 159;
                break;
            case 1519:
                c = 132;
                break;
            case 1524:
                c = 148;
                break;
            case 1525:
                c = 158;
                break;
            case 1527:
                c = 133;
                break;
            case 1528:
                c = 162;
                break;
            case 1529:
                c = 160;
                break;
            case 1537:
                c = 149;
                break;
            case 1538:
                c = 163;
                break;
            case 1539:
                c = 150;
                break;
            case 1540:
                c = 135;
                break;
            case 1547:
                c = 151;
                break;
            case 1552:
                c = 164;
                break;
            case 1565:
                c = 138;
                break;
            case 1570:
                c = 140;
                break;
            case 1576:
                c = 144;
                break;
            case 1577:
                c = 145;
                break;
            case 1578:
                c = 146;
                break;
            case 1756:
                c = 152;
                break;
            case 1757:
                c = 153;
                break;
            case 1759:
                c = 154;
                break;
            case 1760:
                c = 155;
                break;
            // Inputs 20000 to 20041 are nearly consecutive, yet their codes weave through 34 to
            // 77: 20000 gives 34, 20001 gives 43 and 20003 gives 42. Some inputs in this block are
            // skipped, such as 20043 and 20049 to 20051, and those fall through to the default.
            case 20000:
                c = 34;
                break;
            case 20001:
                c = 43;
                break;
            case 20002:
                c = 44;
                break;
            case 20003:
                c = 42;
                break;
            case 20004:
                c = 45;
                break;
            case 20005:
                c = 46;
                break;
            case 20006:
                c = 35;
                break;
            case 20007:
                c = 47;
                break;
            case 20008:
                c = 48;
                break;
            case 20009:
                c = 49;
                break;
            case 20010:
                c = 41;
                break;
            case 20011:
                c = 50;
                break;
            case 20012:
                c = 36;
                break;
            case 20013:
                c = 51;
                break;
            case 20014:
                c = 52;
                break;
            case 20015:
                c = 53;
                break;
            case 20016:
                c = 37;
                break;
            case 20017:
                c = 54;
                break;
            case 20018:
                c = 55;
                break;
            case 20019:
                c = 56;
                break;
            case 20020:
                c = 57;
                break;
            case 20021:
                c = 58;
                break;
            case 20022:
                c = 59;
                break;
            case 20023:
                c = 60;
                break;
            case 20024:
                c = 61;
                break;
            case 20025:
                c = 62;
                break;
            case 20026:
                c = 63;
                break;
            case 20027:
                c = 64;
                break;
            case 20028:
                c = 65;
                break;
            case 20029:
                c = 66;
                break;
            case 20030:
                c = 67;
                break;
            case 20031:
                c = 68;
                break;
            case 20032:
                c = 69;
                break;
            case 20033:
                c = 70;
                break;
            case 20034:
                c = 71;
                break;
            case 20035:
                c = 72;
                break;
            case 20036:
                c = 73;
                break;
            case 20037:
                c = 38;
                break;
            case 20038:
                c = 74;
                break;
            case 20039:
                c = 39;
                break;
            case 20040:
                c = 76;
                break;
            case 20041:
                c = 77;
                break;
            case 20042:
                c = 88;
                break;
            case 20044:
                c = 79;
                break;
            case 20045:
                c = 89;
                break;
            case 20046:
                c = 95;
                break;
            case 20047:
                c = 96;
                break;
            case 20048:
                c = 122;
                break;
            case 20052:
                c = 165;
                break;
            case 20065:
                c = 83;
                break;
            case 20066:
                c = 99;
                break;
            case 20067:
                c = 121;
                break;
            case 20070:
                c = 97;
                break;
            case 20071:
                c = 123;
                break;
            case 20072:
                c = 124;
                break;
            case 20084:
                c = 125;
                break;
            case 20085:
                c = 156;
                break;
            case 20249:
                c = 94;
                break;
            case 20251:
                c = 80;
                break;
            case 20254:
                c = 82;
                break;
            case 20510:
                c = 166;
                break;
            case 21037:
                c = 98;
                break;
            // 255 marks any input without a case. No listed input maps to 255, so a caller can
            // test for 255 to detect an unrecognised type. The value 0 is never produced at all.
            default:
                c = 255;
                break;
        }
        // There is a single exit and c is returned as it stands. The byte-sized range therefore
        // holds only because every assigned constant lies between 1 and 166 or is 255.
        return c;
    }
}
