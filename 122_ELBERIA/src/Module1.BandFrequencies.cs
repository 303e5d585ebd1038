internal partial class Module1
{
    /// <summary>
    /// Translates rfMode into a code through a fixed lookup table keyed on rfMode minus one, so
    /// rfMode 1 lands on case 0 and yields 6, and rfMode 10 lands on case 9 and yields 0. Inputs
    /// with no entry fall to the default of -1. That includes gaps such as rfMode 2, 4 or 7 and
    /// anything at or below zero.
    /// </summary>
    internal static int MapStatusCode(int rfMode)
    {
        int c;
        // Subtracting one shifts the input so the case labels start at zero. The table is sparse
        // and its outputs follow no arithmetic rule, so each entry can only be changed
        // individually.
        switch (rfMode - 1)
        {
            case 0:
                c = 6;
                break;
            case 2:
                c = 700;
                break;
            case 4:
                c = 200;
                break;
            case 5:
                c = 201;
                break;
            case 7:
                c = 204;
                break;
            case 8:
                c = 100;
                break;
            case 9:
                c = 0;
                break;
            case 10:
                c = 2;
                break;
            case 11:
                c = 3;
                break;
            case 12:
                c = 300;
                break;
            case 13:
                c = 203;
                break;
            // rfMode 15 and 16 both reach this shared label and both yield 101.
            case 14:
            case 15:
                c = 101;
                break;
            case 16:
                c = 205;
                break;
            case 17:
                c = 4;
                break;
            case 18:
                c = 206;
                break;
            // rfMode 22 and 23 share the output 104.
            case 21:
            case 22:
                c = 104;
                break;
            case 24:
                c = 102;
                break;
            case 25:
                c = 214;
                break;
            case 26:
                c = 211;
                break;
            case 27:
                c = 103;
                break;
            case 28:
                c = 107;
                break;
            case 29:
                c = 400;
                break;
            case 30:
                c = 108;
                break;
            case 31:
                c = 215;
                break;
            case 32:
                c = 210;
                break;
            // From here most outputs land in the 20000 block that GetBandValue, GetBandOffset and
            // GetBandCoefficient switch on. Outputs such as 20251, 20254 or 20510 are inside
            // GetBandValue's 20000 to 20510 range but have no entry in GetBandOffset, so
            // GetBandValue gives 0 for them.
            case 33:
                c = 20000;
                break;
            case 34:
                c = 20006;
                break;
            case 35:
                c = 20012;
                break;
            case 36:
                c = 20016;
                break;
            case 37:
                c = 20037;
                break;
            case 38:
                c = 20039;
                break;
            case 39:
                c = 110;
                break;
            case 40:
                c = 20010;
                break;
            case 41:
                c = 20003;
                break;
            case 42:
                c = 20001;
                break;
            case 43:
                c = 20002;
                break;
            case 44:
                c = 20004;
                break;
            case 45:
                c = 20005;
                break;
            case 46:
                c = 20007;
                break;
            case 47:
                c = 20008;
                break;
            case 48:
                c = 20009;
                break;
            case 49:
                c = 20011;
                break;
            case 50:
                c = 20013;
                break;
            case 51:
                c = 20014;
                break;
            case 52:
                c = 20015;
                break;
            case 53:
                c = 20017;
                break;
            case 54:
                c = 20018;
                break;
            case 55:
                c = 20019;
                break;
            case 56:
                c = 20020;
                break;
            case 57:
                c = 20021;
                break;
            case 58:
                c = 20022;
                break;
            case 59:
                c = 20023;
                break;
            case 60:
                c = 20024;
                break;
            case 61:
                c = 20025;
                break;
            case 62:
                c = 20026;
                break;
            case 63:
                c = 20027;
                break;
            case 64:
                c = 20028;
                break;
            case 65:
                c = 20029;
                break;
            case 66:
                c = 20030;
                break;
            case 67:
                c = 20031;
                break;
            case 68:
                c = 20032;
                break;
            case 69:
                c = 20033;
                break;
            case 70:
                c = 20034;
                break;
            case 71:
                c = 20035;
                break;
            case 72:
                c = 20036;
                break;
            case 73:
                c = 20038;
                break;
            case 74:
                c = 118;
                break;
            case 75:
                c = 20040;
                break;
            case 76:
                c = 20041;
                break;
            case 77:
                c = 20038;
                break;
            case 78:
                c = 20044;
                break;
            case 79:
                c = 20251;
                break;
            case 81:
                c = 20254;
                break;
            case 82:
                c = 20065;
                break;
            case 87:
                c = 20042;
                break;
            case 88:
                c = 20045;
                break;
            // Outputs 1001, 1006 and 1007 fall in GetBandValue's 1000 to 1010 range, which returns
            // 0 for every value in it.
            case 89:
                c = 1001;
                break;
            case 90:
                c = 1006;
                break;
            case 91:
                c = 1007;
                break;
            case 93:
                c = 20249;
                break;
            case 94:
                c = 20046;
                break;
            case 95:
                c = 20047;
                break;
            case 96:
                c = 20070;
                break;
            case 97:
                c = 21037;
                break;
            case 98:
                c = 20066;
                break;
            // Outputs such as 1100, 1200, the 1300 group and 1400 match none of GetBandValue's
            // ranges, so GetBandValue returns 99999 for them.
            case 99:
                c = 1100;
                break;
            case 100:
                c = 1101;
                break;
            case 109:
                c = 1200;
                break;
            case 114:
                c = 1300;
                break;
            case 115:
                c = 1301;
                break;
            case 116:
                c = 1302;
                break;
            case 117:
                c = 1303;
                break;
            case 119:
                c = 1400;
                break;
            case 120:
                c = 20067;
                break;
            case 121:
                c = 20048;
                break;
            case 122:
                c = 20071;
                break;
            case 123:
                c = 20072;
                break;
            case 124:
                c = 20084;
                break;
            // Outputs from 1500 up fall in GetBandValue's 1500 to 1594 range and are resolved by
            // GetSecondaryBandOffset. For example, 1504 gives 9000 there, while 1540 and 1576 have
            // no entry and give 0.
            case 125:
                c = 1500;
                break;
            case 126:
                c = 1501;
                break;
            case 127:
                c = 1502;
                break;
            case 128:
                c = 1504;
                break;
            case 129:
                c = 1506;
                break;
            case 130:
                c = 1507;
                break;
            case 131:
                c = 1519;
                break;
            case 132:
                c = 1527;
                break;
            case 134:
                c = 1540;
                break;
            case 137:
                c = 1565;
                break;
            case 139:
                c = 1570;
                break;
            case 143:
                c = 1576;
                break;
            case 144:
                c = 1577;
                break;
            case 145:
                c = 1578;
                break;
            case 146:
                c = 1511;
                break;
            case 147:
                c = 1524;
                break;
            case 148:
                c = 1537;
                break;
            case 149:
                c = 1539;
                break;
            case 150:
                c = 1547;
                break;
            // Outputs 1756, 1757, 1759 and 1760 land in GetBandValue's 1756 to 1760 range, which
            // returns 0.
            case 151:
                c = 1756;
                break;
            case 152:
                c = 1757;
                break;
            case 153:
                c = 1759;
                break;
            case 154:
                c = 1760;
                break;
            case 155:
                c = 20085;
                break;
            case 156:
                c = 1513;
                break;
            case 157:
                c = 1525;
                break;
            case 158:
                c = 1517;
                break;
            case 159:
                c = 1529;
                break;
            case 160:
                c = 1512;
                break;
            case 161:
                c = 1528;
                break;
            case 162:
                c = 1538;
                break;
            case 163:
                c = 1552;
                break;
            case 164:
                c = 20052;
                break;
            case 165:
                c = 20510;
                break;
            // Any rfMode without a label returns -1. Passed on to GetBandValue, -1 would produce
            // 99999.
            default:
                c = -1;
                break;
        }
        return c;
    }

    /// <summary>
    /// Returns bandNumber unchanged unless tech is 2. For tech 2 the first four values are
    /// reordered: 0 becomes 4 and 1 becomes 0, while 2 and 3 stay put and anything else passes
    /// through. Under tech 2, both 0 and 4 therefore yield 4, and 1 is never returned.
    /// </summary>
    internal static int MapBandIndex(int bandNumber, int tech)
    {
        int c;
        if (tech != 2)
        {
            c = bandNumber;
        }
        else
        {
            switch (bandNumber)
            {
                case 0:
                    c = 4;
                    break;
                case 1:
                    c = 0;
                    break;
                case 2:
                    c = 2;
                    break;
                case 3:
                    c = 3;
                    break;
                default:
                    c = bandNumber;
                    break;
            }
        }
        return c;
    }

    /// <summary>
    /// Computes channel times 0.2 plus a per-band base. The uplink base is held in num and the
    /// downlink base in c. Bands are keyed as band minus 100, so only 100 to 110 and 118 have
    /// cases. Any other band leaves both bases at 0, and the result is just channel * 0.2; channel
    /// 500 gives 100.0, for instance.
    /// </summary>
    internal static double GetChannelFrequency(int band, int channel, bool uplink)
    {
        double c;
        double num = 0d;
        c = 0d;
        switch (band - 100)
        {
            case 0:
                num = 0d;
                c = 0d;
                break;
            case 1:
                // Band 101 uses one base for both directions while channel is at most 4000, and
                // the base drops to 0 above that. Channel 600 gives 600 * 0.2 + 1850.1 = 1970.1 in
                // either direction.
                if (channel <= 4000)
                {
                    num = 1850.1;
                    c = 1850.1;
                }
                else
                {
                    num = 0d;
                    c = 0d;
                }
                break;
            case 2:
                // Band 102 has fixed bases that differ by 50, so for the same channel the downlink
                // result is always 50 higher than the uplink result.
                num = 1525d;
                c = 1575d;
                break;
            case 3:
                // Band 103 switches base at a threshold that depends on direction: 1600 for uplink
                // and 1800 for downlink. Uplink channel 1700 takes 1380.1 and gives 340 + 1380.1 =
                // 1720.1. Uplink channel 1500 takes 1450 and gives 300 + 1450 = 1750.
                if (uplink ? channel >= 1600 : channel >= 1800)
                {
                    num = 1380.1;
                    c = 1735.1;
                }
                else
                {
                    num = 1450d;
                    c = 1805d;
                }
                break;
            // Bands 104 and 105 share the base 670.1 for both directions up to channel 4000, and a
            // base of 0 above it.
            case 4:
            case 5:
                if (channel <= 4000)
                {
                    num = 670.1;
                    c = 670.1;
                }
                else
                {
                    num = 0d;
                    c = 0d;
                }
                break;
            case 6:
                // Band 106 also uses direction-dependent thresholds, 2360 for uplink and 2580 for
                // downlink. Downlink channel 2600 takes 2105.1 and gives 520 + 2105.1 = 2625.1.
                if (uplink ? channel >= 2360 : channel >= 2580)
                {
                    num = 2030.1;
                    c = 2105.1;
                }
                else
                {
                    num = 2100d;
                    c = 2175d;
                }
                break;
            case 7:
                num = 340d;
                c = 340d;
                break;
            case 8:
                num = 0d;
                c = 0d;
                break;
            case 9:
                // Unlike bands 103 and 106, band 109 uses one threshold, 3164, for both
                // directions. Downlink channel 3200 gives 640 + 1430.1 = 2070.1.
                if (channel >= 3164)
                {
                    num = 1075.1;
                    c = 1430.1;
                }
                else
                {
                    num = 1135d;
                    c = 1490d;
                }
                break;
            case 10:
                // For band 110 the downlink base sits 3 above the uplink base.
                num = 733d;
                c = 736d;
                break;
            case 18:
                // For band 118 the base is higher at or below channel 363 than above it. The
                // uplink base exceeds the downlink base by 35 on both sides of the threshold.
                // Downlink channel 300 gives 60 + 735 = 795.
                if (channel <= 363)
                {
                    num = 770d;
                    c = 735d;
                }
                else
                {
                    num = 755.1;
                    c = 720.1;
                }
                break;
        }
        double result;
        // The switch only sets the two bases. The direction picks which base is added here, so a
        // case that leaves a base at 0 yields channel * 0.2 alone for that direction.
        if (uplink)
        {
            result = channel * 0.2 + num;
        }
        else
        {
            result = channel * 0.2 + c;
        }
        return result;
    }

    /// <summary>
    /// The downlink channel is always passed through nwe together with the band first. That result
    /// goes to nwk when isdownlink is true and to nwm otherwise, both with true as the third
    /// argument, and the returned value is passed back unchanged.
    /// </summary>
    internal static double GetLinkFrequency(int band, int dl_channel, bool isdownlink)
    {
        double c;
        if (isdownlink)
        {
            c = nwk(band, nwe(band, dl_channel), true);
        }
        else
        {
            c = nwm(band, nwe(band, dl_channel), true);
        }
        return c;
    }

    /// <summary>
    /// Sorts band into ranges and returns a per-range value. Bands 100 to 118 get fixed numbers,
    /// 20000 to 20510 are handled by GetBandOffset, and 1500 to 1594 by GetSecondaryBandOffset.
    /// Bands 200 to 215, 1000 to 1010 and 1756 to 1760 return 0, and everything else, negatives
    /// included, returns 99999.
    /// </summary>
    internal static int GetBandValue(int band)
    {
        int c;
        // Casting band - 100 to uint lets one comparison cover 100 through 118. Any band below 100
        // wraps to a huge unsigned value and fails the test; band 99, for example, becomes
        // 4294967295.
        if ((uint)(band - 100) <= 18u)
        {
            int num = 0;
            // Inside 100 to 118, bands 111 to 117 match no case and return 0, not 99999.
            switch (band - 100)
            {
                case 0:
                    num = 950;
                    break;
                case 1:
                case 18:
                    num = 400;
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 9:
                case 10:
                    num = 225;
                    break;
                case 8:
                    num = 475;
                    break;
            }
            c = num;
        }
        else if ((uint)(band - 20000) <= 510u)
        {
            c = GetBandOffset(band);
        }
        else if ((uint)(band - 200) <= 15u)
        {
            c = 0;
        }
        else if ((uint)(band - 1000) <= 10u)
        {
            c = 0;
        }
        else if ((uint)(band - 1500) <= 94u)
        {
            c = GetSecondaryBandOffset(band);
        }
        else
        {
            int num;
            // Anything not caught above returns 99999 unless it lies in 1756 to 1760. Band 1200
            // gives 99999, and band 1757 gives 0.
            if ((uint)(band - 1756) > 4u)
            {
                num = 99999;
            }
            else
            {
                num = 0;
            }
            c = num;
        }
        return c;
    }

    /// <summary>
    /// Returns a fixed integer for bands in the 20000 block, keyed on band minus 20000. Most of the
    /// keys from 0 to 27 share -18000. Keys 14, 15 and 28 have no case and fall to the default 0,
    /// as does any band outside the listed keys.
    /// </summary>
    internal static int GetBandOffset(int band)
    {
        int c;
        switch (band - 20000)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 27:
                c = -18000;
                break;
            case 29:
            case 30:
                c = -17890;
                break;
            // The remaining entries cluster near -65536 and cover only bands 20065, 20067, 20070
            // to 20073 and 20084 to 20085. Band 20084, for example, gives -63636.
            case 65:
                c = -65536;
                break;
            case 67:
                c = -65136;
                break;
            case 70:
            case 71:
            case 72:
            case 73:
                c = -64536;
                break;
            case 84:
            case 85:
                c = -63636;
                break;
            default:
                c = 0;
                break;
        }
        return c;
    }

    /// <summary>
    /// Keyed on band minus 1500. c starts at 0, so any unlisted band, such as 1503 or 1540, returns
    /// 0 without a default branch. Entries can be negative; band 1512 gives -6200.
    /// </summary>
    internal static int GetSecondaryBandOffset(int band)
    {
        int c = 0;
        switch (band - 1500)
        {
            case 0:
                c = 38000;
                break;
            case 1:
                c = 16000;
                break;
            case 2:
                c = 19000;
                break;
            case 4:
                c = 9000;
                break;
            case 6:
                c = 24000;
                break;
            case 7:
                c = 9000;
                break;
            case 11:
                c = 6000;
                break;
            case 12:
                c = -6200;
                break;
            case 13:
                c = -6000;
                break;
            case 17:
                c = 9000;
                break;
            case 19:
                c = -8200;
                break;
            case 24:
                c = 16000;
                break;
            case 25:
                c = 9000;
                break;
            case 27:
                c = 11000;
                break;
            case 29:
                c = 9000;
                break;
            case 64:
                c = 38000;
                break;
            case 65:
                c = 80000;
                break;
            case 69:
                c = 60000;
                break;
            case 70:
                c = -9200;
                break;
            case 73:
                c = 9600;
                break;
            // Keys 90 to 93 are bands 1590 to 1593, just inside GetBandValue's upper bound of
            // 1594. Band 1594 itself has no entry and gives 0.
            case 90:
                c = 119000;
                break;
            case 91:
                c = 120000;
                break;
            case 92:
                c = 109400;
                break;
            case 93:
                c = 110400;
                break;
        }
        return c;
    }

    /// <summary>
    /// Returns a per-band double for the 20000 block, keyed on band minus 20000 like GetBandOffset,
    /// and it lists exactly the same keys. A band with an offset there also has a coefficient here,
    /// and any other band gets 0 from both. Signs vary between neighbours: 20011 gives 30 while
    /// 20012 gives -31.
    /// </summary>
    internal static double GetBandCoefficient(int band)
    {
        double c;
        switch (band - 20000)
        {
            case 0:
                c = 190d;
                break;
            case 1:
                c = 80d;
                break;
            case 2:
                c = 95d;
                break;
            case 3:
            case 65:
                c = 400d;
                break;
            case 4:
            case 5:
                c = 45d;
                break;
            case 6:
                c = 120d;
                break;
            case 7:
                c = 45d;
                break;
            case 8:
                c = 95d;
                break;
            case 9:
                c = 400d;
                break;
            case 10:
                c = 48d;
                break;
            case 11:
                c = 30d;
                break;
            case 12:
                c = -31d;
                break;
            case 13:
                c = -30d;
                break;
            case 16:
                c = 30d;
                break;
            case 17:
            case 18:
                c = 45d;
                break;
            case 19:
                c = -41d;
                break;
            case 20:
                c = 48d;
                break;
            case 21:
                c = 100d;
                break;
            case 22:
                c = 180d;
                break;
            case 23:
                // This -101.5 is the only non-integer entry in the table.
                c = -101.5;
                break;
            case 24:
                c = 80d;
                break;
            case 25:
            case 26:
                c = 45d;
                break;
            case 27:
                c = 55d;
                break;
            case 29:
                c = 45d;
                break;
            case 30:
                c = 10d;
                break;
            case 67:
                c = 55d;
                break;
            case 70:
                c = -46d;
                break;
            case 71:
            case 72:
                c = 10d;
                break;
            case 73:
                c = 48d;
                break;
            case 84:
                c = 30d;
                break;
            case 85:
                c = -30d;
                break;
            default:
                c = 0d;
                break;
        }
        return c;
    }
}
