internal partial class Module1
{
    /// <summary>
    /// Converts a frequency in MHz into a channel number using a linear formula for each band code:
    /// (freqMHz - start) * 10 + offset, so each 0.1 MHz above the start adds one channel. Each
    /// formula runs only when nwo(band, cChan) returns true. The result is 0 when nwo rejects the
    /// pair, when the band code has no formula, or when the frequency is exactly the downlink start
    /// of band code 20000. Callers cannot tell these cases apart from the value.
    /// </summary>
    internal static int ToEarfcn(int cChan, double freqMHz, int band, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isUplink)
    {
        // Starts at 0 and keeps that value on every path that has no matching formula or is
        // rejected by nwo, so the method never throws for an unknown band code.
        int num = 0;
        // Band codes above 20510 reach only the 21037 check further down. Every other code above
        // 20510 returns 0 without calling nwo.
        if (band <= 20510)
        {
            double num2;
            // Code 20510 is handled in the else branch below because its offset of 510 lies far
            // past the largest switch case (85).
            if (band != 20510)
            {
                // Cases are offsets from 20000, so band 20007 selects case 7. Codes below 20000
                // give negative offsets and match no case. Offsets with no case, such as 5, 14,
                // 15, 44, 49 to 51, 53 to 64, 68, 69 and 74 to 83, leave num at 0.
                switch (band - 20000)
                {
                    // Downlink starts at channel 0 here. 2110.0 MHz gives 0 and 2115.0 gives 50.
                    // Uplink 1920.0 MHz gives 18000. A downlink frequency below 2110.0 gives a
                    // negative result.
                    case 0:
                        // nwo is called with the original band code and cChan. When it returns
                        // false, the break leaves num at 0 and no formula is computed.
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        double num3;
                        // isUplink only chooses the start frequency and the offset. The scaling by
                        // 10 is the same for both directions.
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1920.0) * 10.0 + 18000.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 2110.0) * 10.0;
                        }
                        // The double is narrowed to float and then truncated toward zero. 23.7
                        // becomes 23, and -0.5 becomes 0, so a frequency slightly below the start
                        // still yields channel 0. The float step can also round a value just below
                        // an integer up to that integer before truncation.
                        num = (int)(float)num3;
                        break;
                    case 1:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            // Uplink subtracts 1850.0 and downlink 1930.0. Uplink 1850.0 gives
                            // (1850 - 1850) * 10 + 18600 = 18600, like the other paired cases
                            // with two different start frequencies.
                            num3 = (freqMHz - 1850.0) * 10.0 + 18600.0;
                        }
                        else
                        {
                            // Downlink 1930.0 MHz gives 600 and 1935.0 gives 650. This is 18000
                            // below the uplink channel for the same position in the band.
                            num3 = (freqMHz - 1930.0) * 10.0 + 600.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 1710.0 MHz gives 19200 and downlink 1805.0 gives 1200. The 95 MHz gap
                    // between the start frequencies maps to the same channel distance from each
                    // start.
                    case 2:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1710.0) * 10.0 + 19200.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 1805.0) * 10.0 + 1200.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink and downlink start frequencies differ by 400 MHz here. Uplink 1720.0
                    // gives 100 + 19950 = 20050. Downlink 2120.0 gives 100 + 1950 = 2050.
                    case 3:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1710.0) * 10.0 + 19950.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 2110.0) * 10.0 + 1950.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Downlink 870.0 MHz gives (870 - 869) * 10 + 2400 = 2410. Uplink 825.0 gives
                    // 20410.
                    case 4:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 824.0) * 10.0 + 20400.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 869.0) * 10.0 + 2400.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Offset 5 has no case, so band 20005 returns 0. Here uplink 2510.0 MHz gives
                    // 100 + 20750 = 20850.
                    case 6:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 2500.0) * 10.0 + 20750.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 2620.0) * 10.0 + 2750.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Downlink 925.0 MHz gives exactly 3450. Uplink 880.0 gives 21450, which is
                    // 18000 higher.
                    case 7:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 880.0) * 10.0 + 21450.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 925.0) * 10.0 + 3450.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 1750.0 gives 21800 and downlink 1850.0 gives 50 + 3800 = 3850.
                    case 8:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1750.0) * 10.0 + 21800.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 1845.0) * 10.0 + 3800.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Shares its start frequencies with case 3 but uses different offsets. 1710.0
                    // MHz uplink gives 22150 here, versus 19950 in case 3.
                    case 9:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1710.0) * 10.0 + 22150.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 2110.0) * 10.0 + 4150.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 1428.0 MHz gives 22750 and downlink 1480.0 gives 40 + 4750 = 4790.
                    case 10:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1428.0) * 10.0 + 22750.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 1476.0) * 10.0 + 4750.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 700.0 MHz gives 10 + 23010 = 23020. Downlink 729.0 gives 5010.
                    case 11:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 699.0) * 10.0 + 23010.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 729.0) * 10.0 + 5010.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink subtracts 777.0 and downlink subtracts 746.0. 777.0 MHz uplink gives
                    // 23180 and 746.0 downlink gives 5180.
                    case 12:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 777.0) * 10.0 + 23180.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 746.0) * 10.0 + 5180.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink subtracts 788.0 and downlink 758.0. Uplink 790.0 gives 20 + 23280 =
                    // 23300.
                    case 13:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 788.0) * 10.0 + 23280.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 758.0) * 10.0 + 5280.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Offsets 14 and 15 have no case. Uplink 704.0 gives 23730 and downlink 740.0
                    // gives 60 + 5730 = 5790.
                    case 16:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 704.0) * 10.0 + 23730.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 734.0) * 10.0 + 5730.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Downlink 860.0 MHz gives 5850 and 865.0 gives 5900.
                    case 17:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 815.0) * 10.0 + 23850.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 860.0) * 10.0 + 5850.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 830.0 gives 24000. Downlink 880.0 gives 50 + 6000 = 6050.
                    case 18:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 830.0) * 10.0 + 24000.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 875.0) * 10.0 + 6000.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // The uplink start (832.0) is higher than the downlink start (791.0). Uplink
                    // 832.0 gives 24150 and downlink 791.0 gives 6150.
                    case 19:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 832.0) * 10.0 + 24150.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 791.0) * 10.0 + 6150.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 1450.0 gives 20 + 24450 = 24470. Downlink 1496.0 gives 6450.
                    case 20:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1448.0) * 10.0 + 24450.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 1496.0) * 10.0 + 6450.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 3410.0 MHz gives 24600 and downlink 3520.0 gives 100 + 6600 = 6700.
                    case 21:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 3410.0) * 10.0 + 24600.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 3510.0) * 10.0 + 6600.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 2000.0 gives 25500 and downlink 2180.0 gives 7500. The 180 MHz gap is
                    // absorbed by the different start frequencies.
                    case 22:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 2000.0) * 10.0 + 25500.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 2180.0) * 10.0 + 7500.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // The uplink start (1627.0) lies above the downlink start (1525.0). Uplink
                    // 1627.0 gives 25700 and downlink 1530.0 gives 7750.
                    case 23:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1627.0) * 10.0 + 25700.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 1525.0) * 10.0 + 7700.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uses the same start frequencies as case 1 but higher offsets. Uplink 1850.0
                    // gives 26040 here instead of 18600.
                    case 24:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1850.0) * 10.0 + 26040.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 1930.0) * 10.0 + 8040.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 814.0 gives 26690. Downlink 860.0 gives 10 + 8690 = 8700.
                    case 25:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 814.0) * 10.0 + 26690.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 859.0) * 10.0 + 8690.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 810.0 gives 30 + 27040 = 27070. Downlink 852.0 gives 9040.
                    case 26:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 807.0) * 10.0 + 27040.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 852.0) * 10.0 + 9040.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 703.0 gives 27210 and downlink 758.0 gives 9210.
                    case 27:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 703.0) * 10.0 + 27210.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 758.0) * 10.0 + 9210.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Only one formula runs here, so isUplink has no effect. 717.0 MHz gives 9660
                    // and 720.0 gives 9690 in either direction.
                    case 28:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 717.0) * 10.0 + 9660.0);
                        break;
                    case 29:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            // The directions use different start frequencies and offsets. For
                            // this band code, 2305.0 MHz uplink maps to 27660 and 2350.0 MHz
                            // downlink maps to 9770.
                            num3 = (freqMHz - 2305.0) * 10.0 + 27660.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 2350.0) * 10.0 + 9770.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 453.0 gives 27760. Downlink 465.0 gives 20 + 9870 = 9890.
                    case 30:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 453.0) * 10.0 + 27760.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 463.0) * 10.0 + 9870.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // A single formula, ignoring isUplink. 1452.0 MHz gives 9920 and 1455.0 gives
                    // 9950.
                    case 31:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 1452.0) * 10.0 + 9920.0);
                        break;
                    // From this case through case 52, each case has one formula and ignores
                    // isUplink. Here 1900.0 MHz gives 36000 and 1910.0 gives 36100.
                    case 32:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 1900.0) * 10.0 + 36000.0);
                        break;
                    // 2010.0 MHz gives 36200 and 2020.0 gives 36300.
                    case 33:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 2010.0) * 10.0 + 36200.0);
                        break;
                    // 1850.0 gives 36350. A frequency 60 MHz higher gives 36950, which is where
                    // case 35 starts.
                    case 34:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 1850.0) * 10.0 + 36350.0);
                        break;
                    case 35:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 1930.0) * 10.0 + 36950.0);
                        break;
                    case 36:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 1910.0) * 10.0 + 37550.0);
                        break;
                    // The same formula runs again for band code 21037 below. 2570.0 MHz gives
                    // 37750 on both paths.
                    case 37:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 2570.0) * 10.0 + 37750.0);
                        break;
                    case 38:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 1880.0) * 10.0 + 38250.0);
                        break;
                    case 39:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 2300.0) * 10.0 + 38650.0);
                        break;
                    // 2496.0 gives 39650 and 2500.0 gives 39690.
                    case 40:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 2496.0) * 10.0 + 39650.0);
                        break;
                    case 41:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 3400.0) * 10.0 + 41590.0);
                        break;
                    case 42:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 3600.0) * 10.0 + 43590.0);
                        break;
                    // Offset 44 has no case and returns 0. Here 703.0 MHz gives 45590.
                    case 43:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 703.0) * 10.0 + 45590.0);
                        break;
                    // 5150.0 MHz gives 46790 and 5160.0 gives 46890. For frequencies this high,
                    // the subtraction keeps the scaled difference small before the offset is
                    // added.
                    case 45:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 5150.0) * 10.0 + 46790.0);
                        break;
                    case 46:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 5855.0) * 10.0 + 54540.0);
                        break;
                    // Cases 47 and 48 both subtract 3550.0 but use offsets 1500 apart. 3550.0 MHz
                    // gives 55240 here and 56740 in case 48.
                    case 47:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 3550.0) * 10.0 + 55240.0);
                        break;
                    case 48:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 3550.0) * 10.0 + 56740.0);
                        break;
                    // The start frequency has a fractional part. 2484.0 MHz gives (0.5 * 10) +
                    // 60140 = 60145, and 2483.5 gives 60140.
                    case 52:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 2483.5) * 10.0 + 60140.0);
                        break;
                    // Offsets here are far larger than in the lower cases. Uplink 1710.0 gives
                    // 131972 and downlink 2110.0 gives 66436. Both fit easily in int and are below
                    // the 16,777,216 limit up to which float holds integers exactly.
                    case 65:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1710.0) * 10.0 + 131972.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 2110.0) * 10.0 + 66436.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // A single formula, ignoring isUplink. 738.0 MHz gives 67336 and 740.0 gives
                    // 67356.
                    case 66:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        num = (int)(float)((freqMHz - 738.0) * 10.0 + 67336.0);
                        break;
                    case 67:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 698.0) * 10.0 + 132672.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 753.0) * 10.0 + 67536.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // The uplink start (663.0) is above the downlink start (617.0). Uplink 663.0
                    // gives 133122 and downlink 620.0 gives 30 + 68586 = 68616.
                    case 70:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 663.0) * 10.0 + 133122.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 617.0) * 10.0 + 68586.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 451.0 gives 133472 and downlink 461.0 gives 68936.
                    case 71:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 451.0) * 10.0 + 133472.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 461.0) * 10.0 + 68936.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 450.0 gives 133522. Downlink 465.0 gives 50 + 68986 = 69036.
                    case 72:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 450.0) * 10.0 + 133522.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 460.0) * 10.0 + 68986.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 1430.0 gives 30 + 133572 = 133602. Downlink 1475.0 gives 69036, the
                    // same value that case 72 gives for 465.0 MHz.
                    case 73:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 1427.0) * 10.0 + 133572.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 1475.0) * 10.0 + 69036.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Offsets 74 to 83 have no case. Here uplink 698.0 gives 134002 and downlink
                    // 728.0 gives 70366.
                    case 84:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 698.0) * 10.0 + 134002.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 728.0) * 10.0 + 70366.0;
                        }
                        num = (int)(float)num3;
                        break;
                    // Uplink 410.0 gives 134182 and downlink 425.0 gives 50 + 70546 = 70596.
                    case 85:
                        if (!nwo(band, cChan))
                        {
                            break;
                        }
                        if (isUplink)
                        {
                            num3 = (freqMHz - 410.0) * 10.0 + 134182.0;
                        }
                        else
                        {
                            num3 = (freqMHz - 420.0) * 10.0 + 70546.0;
                        }
                        num = (int)(float)num3;
                        break;
                }
            }
            else if (nwo(20510, cChan))
            {
                // Band code 20510 has its own formulas. Uplink 1610.0 MHz gives 262309. Downlink
                // 2484.0 gives 5 + 262144 = 262149.
                if (isUplink)
                {
                    num2 = (freqMHz - 1610.0) * 10.0 + 262309.0;
                }
                else
                {
                    num2 = (freqMHz - 2483.5) * 10.0 + 262144.0;
                }
                // At this size, float keeps steps of 1/32 in the fraction. A double of about
                // 262309.99 rounds to 262310.0 in float and truncates to 262310 instead of 262309.
                num = (int)(float)num2;
            }
        }
        else if (band == 21037)
        {
            // Band code 21037 uses the same start and offset as switch case 37, again gated by
            // nwo.
            if (nwo(21037, cChan))
            {
                num = (int)(float)((freqMHz - 2570.0) * 10.0 + 37750.0);
            }
        }
        // Returns 0 for any rejected or unmatched input, as well as for real results of 0.
        return num;
    }
    /// <summary>
    /// Converts a frequency in MHz into a channel number for band codes 0, 2, 3 and 4. It works in
    /// Hz, in steps of 200 kHz from a fixed start. Unlike the method above, it has no channel
    /// argument and does not call nwo. Unknown band codes, including 1, return -1.
    /// </summary>
    internal static int ToArfcn(double freqMHz, int band, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isUplink)
    {
        // -1 is the result for any band code without a case.
        int result = -1;
        switch (band)
        {
            // Downlink frequencies are shifted down by 45 MHz so that both directions share one
            // uplink-based formula.
            case 0:
                {
                    double num;
                    if (isUplink)
                    {
                        num = 0.0;
                    }
                    else
                    {
                        num = 45000000.0;
                    }
                    // The Hz difference from 890 MHz is divided by 200 kHz and truncated toward
                    // zero. Uplink 890.2 MHz and downlink 935.2 MHz both give a difference of
                    // 200000 Hz. Uplink 880.0 MHz gives (880e6 - 890e6) / 200000 = -50.
                    result = (int)((freqMHz * 1000000.0 - num - 890000000.0) / 200000.0);
                    // Channels below 890 MHz come out negative. Adding 1024 maps them into a high
                    // range: -50 becomes 974. Values from 0 to 128 are kept as they are.
                    if (result < 0 || result > 128)
                    {
                        // Also runs for results above 128, which become values above 1152.
                        result += 1024;
                    }
                    break;
                }
            // The downlink offset is 95 MHz and the channels count up from 512 at 1710.2 MHz.
            case 2:
                {
                    double num2;
                    if (isUplink)
                    {
                        num2 = 0.0;
                    }
                    else
                    {
                        num2 = 95000000.0;
                    }
                    // Dividing by a negative step makes the quotient negative above the start, so
                    // subtracting it adds channels. Uplink 1711.0 MHz gives 800000 / -200000 = -4,
                    // so the result is 516. Downlink 1806.0 MHz shifts to 1711.0 MHz and also
                    // gives 516. Frequencies below 1710.2 MHz give results below 512.
                    result = 512 - (int)((freqMHz * 1000000.0 - num2 - 1710200000.0) / -200000.0);
                    break;
                }
            // Same pattern as code 2, with an 80 MHz downlink offset and a 1850.2 MHz start.
            case 3:
                {
                    double num3;
                    if (isUplink)
                    {
                        num3 = 0.0;
                    }
                    else
                    {
                        num3 = 80000000.0;
                    }
                    // Uplink 1851.0 MHz gives 800000 / -200000 = -4 and a result of 516. Downlink
                    // 1931.0 MHz minus 80 MHz gives the same value.
                    result = 512 - (int)((freqMHz * 1000000.0 - num3 - 1850200000.0) / -200000.0);
                    break;
                }
            // Channels count up from 128 at 824.2 MHz, with a 45 MHz downlink offset.
            case 4:
                {
                    double num4;
                    if (isUplink)
                    {
                        num4 = 0.0;
                    }
                    else
                    {
                        num4 = 45000000.0;
                    }
                    // Uplink 825.0 MHz gives 800000 / -200000 = -4 and a result of 132. Downlink
                    // 870.0 MHz shifts to 825.0 MHz and also gives 132.
                    result = 128 - (int)((freqMHz * 1000000.0 - num4 - 824200000.0) / -200000.0);
                    break;
                }
        }
        // No range check is made for codes 2, 3 and 4, so out-of-band frequencies return whatever
        // the formula yields.
        return result;
    }
}
