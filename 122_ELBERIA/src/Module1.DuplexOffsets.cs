/*
 * Static lookup and conversion helpers for integer band codes. Each code family is found by its
 * numeric range: 100–118, 1500–1594 and 20000–20510, among others. The duplex-offset and WCDMA
 * separation tables subtract the family's base and switch on the remainder. GetTechnologyForBand
 * maps a band code to a technology code. IsTimeDivisionBand and TryFrequencyToChannel use that
 * band code, and the RF-mode variants first pass their input through MapStatusCode. Codes that
 * match no case fall through to a default: 0 for offsets and separations, -1 for technology, false
 * for the predicates.
 */
using System.Media;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns a signed offset in whole MHz for codes in the 1500 family, found by switching on
    /// band - 1500. For example, 1501 gives 1, so 80; 1512 gives 12, so -31; 1600 gives 100, which
    /// has no case, so 0. Callers cannot tell an unlisted band from a real zero offset by the
    /// result alone.
    /// </summary>
    internal static int GetNrDuplexOffsetMHz(int band)
    {
        int offset = 0;
        switch (band - 1500)
        {
            case 0:
                offset = 190;
                break;
            case 1:
                offset = 80;
                break;
            case 2:
                offset = 95;
                break;
            case 4:
                offset = 45;
                break;
            case 6:
                offset = 120;
                break;
            case 7:
                offset = 45;
                break;
            case 11:
                offset = 30;
                break;
            case 12:
                offset = -31;
                break;
            case 13:
                offset = -30;
                break;
            case 17:
                offset = 45;
                break;
            case 19:
                offset = -41;
                break;
            case 24:
                offset = 80;
                break;
            case 25:
                offset = 45;
                break;
            case 27:
                offset = 55;
                break;
            case 29:
                offset = 45;
                break;
            case 64:
                offset = 190;
                break;
            case 65:
                offset = 400;
                break;
            case 69:
                offset = 300;
                break;
            case 70:
                offset = -46;
                break;
            case 73:
                offset = 48;
                break;
            case 90:
                offset = 595;
                break;
            case 91:
                offset = 600;
                break;
            case 92:
                offset = 547;
                break;
            case 93:
                offset = 552;
                break;
        }
        return offset;
    }

    /// <summary>
    /// Returns the offset in Hz for codes in the 20000 family, found by switching on band - 20000.
    /// For example, 20023 gives 23, so -101,500,000, the only entry that is not a whole number of
    /// MHz. The largest magnitude, 400,000,000, fits in int, so the result is stored without a
    /// wider type.
    /// </summary>
    internal static int GetLteDuplexOffsetHz(int band)
    {
        int offset = 0;
        switch (band - 20000)
        {
            case 0:
                offset = 190000000;
                break;
            case 1:
                offset = 80000000;
                break;
            case 2:
                offset = 95000000;
                break;
            // Remainders 3 and 65 share one value through case fall-through, as do 4/5, 17/18, and
            // similar pairs further down.
            case 3:
            case 65:
                offset = 400000000;
                break;
            case 4:
            case 5:
                offset = 45000000;
                break;
            case 6:
                offset = 120000000;
                break;
            case 7:
                offset = 45000000;
                break;
            case 8:
                offset = 95000000;
                break;
            case 9:
                offset = 400000000;
                break;
            case 10:
                offset = 48000000;
                break;
            case 11:
                offset = 30000000;
                break;
            case 12:
                offset = -31000000;
                break;
            case 13:
                offset = -30000000;
                break;
            case 16:
                offset = 30000000;
                break;
            case 17:
            case 18:
                offset = 45000000;
                break;
            case 19:
                offset = -41000000;
                break;
            case 20:
                offset = 48000000;
                break;
            case 21:
                offset = 100000000;
                break;
            case 22:
                offset = 180000000;
                break;
            case 23:
                offset = -101500000;
                break;
            case 24:
                offset = 80000000;
                break;
            case 25:
                offset = 45000000;
                break;
            case 26:
                offset = 45000000;
                break;
            case 27:
                offset = 55000000;
                break;
            case 29:
                offset = 45000000;
                break;
            case 30:
                offset = 10000000;
                break;
            case 67:
                offset = 55000000;
                break;
            case 70:
                offset = -46000000;
                break;
            case 71:
                offset = -10000000;
                break;
            case 72:
                offset = -10000000;
                break;
            case 73:
                offset = -48000000;
                break;
            case 84:
                offset = -30000000;
                break;
            case 85:
                offset = -30000000;
                break;
        }
        return offset;
    }

    /// <summary>
    /// Returns a separation value for codes in the 100 family, found by switching on band - 100.
    /// For example, 101 or 118 gives 400, 108 gives 475, and 111 has no case and gives 0, although
    /// GetTechnologyForBand still counts it as in range.
    /// </summary>
    internal static int GetWcdmaChannelSeparation(int band)
    {
        int separation = 0;
        switch (band - 100)
        {
            case 0:
                separation = 950;
                break;
            case 1:
            case 18:
                separation = 400;
                break;
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 9:
            case 10:
                separation = 225;
                break;
            case 8:
                separation = 475;
                break;
        }
        return separation;
    }

    /// <summary>
    /// Holds the same per-band values as GetWcdmaDuplexOffsetHz, expressed in MHz as a double. Any
    /// change to one table needs the matching change in the other to keep them consistent.
    /// </summary>
    internal static double GetWcdmaDuplexOffsetMHz(int band)
    {
        double offset = 0d;
        switch (band - 100)
        {
            case 0:
                offset = 190d;
                break;
            case 1:
                offset = 80d;
                break;
            case 2:
                offset = 95d;
                break;
            case 3:
                offset = 400d;
                break;
            case 4:
            case 5:
                offset = 45d;
                break;
            case 6:
                offset = 120d;
                break;
            case 7:
            case 18:
                offset = 45d;
                break;
            case 8:
                offset = 95d;
                break;
            case 9:
                offset = 400d;
                break;
            case 10:
                offset = 48d;
                break;
        }
        return offset;
    }

    /// <summary>
    /// Holds the MHz table above multiplied by 1,000,000, for example 110 gives 48,000,000. Because
    /// it returns ulong, every entry here must stay non-negative, unlike the signed LTE and NR
    /// tables.
    /// </summary>
    internal static ulong GetWcdmaDuplexOffsetHz(int band)
    {
        ulong offset = 0ul;
        switch (band - 100)
        {
            case 0:
                offset = 190000000ul;
                break;
            case 1:
                offset = 80000000ul;
                break;
            case 2:
                offset = 95000000ul;
                break;
            case 3:
                offset = 400000000ul;
                break;
            case 4:
            case 5:
                offset = 45000000ul;
                break;
            case 6:
                offset = 120000000ul;
                break;
            case 7:
            case 18:
                offset = 45000000ul;
                break;
            case 8:
                offset = 95000000ul;
                break;
            case 9:
                offset = 400000000ul;
                break;
            case 10:
                offset = 48000000ul;
                break;
        }
        return offset;
    }

    /// <summary>
    /// Classifies a band code by testing fixed ranges in turn and returns the matching technology
    /// code, or -1 when none match. No two ranges overlap, so the order of the tests does not
    /// change the result. For example, 1520 gives 18, 20100 gives 10, 5 gives -1 and 1600 gives -1.
    /// </summary>
    internal static int GetTechnologyForBand(int band)
    {
        int tech = -1;
        if (band >= 0 && band <= 4)
        {
            tech = 2;
        }
        else
        {
            if (band >= 100 && band <= 118)
            {
                tech = 1;
            }
            else
            {
                if (band >= 20000 && band <= 20510)
                {
                    tech = 10;
                }
                else
                {
                    if (band >= 200 && band <= 215)
                    {
                        tech = 0;
                    }
                    else
                    {
                        if (band == 300)
                        {
                            tech = 3;
                        }
                        else
                        {
                            if (band >= 400 && band <= 403)
                            {
                                tech = 4;
                            }
                            else
                            {
                                if (band >= 600 && band <= 611)
                                {
                                    tech = 5;
                                }
                                else
                                {
                                    // The single code 6 lies just past the 0–4 range, so 5 is the
                                    // only code between them that yields -1.
                                    if (band == 6)
                                    {
                                        tech = 6;
                                    }
                                    else
                                    {
                                        if (band == 700)
                                        {
                                            tech = 7;
                                        }
                                        else
                                        {
                                            if (band >= 800 && band <= 801)
                                            {
                                                tech = 8;
                                            }
                                            else
                                            {
                                                if (band >= 1000 && band <= 1010)
                                                {
                                                    tech = 11;
                                                }
                                                else
                                                {
                                                    if (band >= 1100 && band <= 1101)
                                                    {
                                                        tech = 12;
                                                    }
                                                    else
                                                    {
                                                        if (band == 1200)
                                                        {
                                                            tech = 13;
                                                        }
                                                        else
                                                        {
                                                            if (band >= 1300 && band <= 1303)
                                                            {
                                                                tech = 15;
                                                            }
                                                            else
                                                            {
                                                                // This range covers every code that
                                                                // GetNrDuplexOffsetMHz has a case for, 1500 through
                                                                // 1593.
                                                                if (band >= 1500 && band <= 1594)
                                                                {
                                                                    tech = 18;
                                                                }
                                                                else
                                                                {
                                                                    if (band >= 1756 && band <= 1760)
                                                                    {
                                                                        tech = 17;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        return tech;
    }

    /// <summary>
    /// Runs rfMode through MapStatusCode to get a band code, then classifies that code with
    /// GetTechnologyForBand. An rfMode that maps outside every range therefore yields -1.
    /// </summary>
    internal static int GetTechnologyForRfMode(int rfMode)
    {
        return GetTechnologyForBand(MapStatusCode(rfMode));
    }

    /// <summary>
    /// Translates one numbering of technologies into the codes used by GetTechnologyForBand and
    /// TryFrequencyToChannel. Inputs 3 and 8 both become 10, 4 becomes 11, 5 becomes 9, 7 becomes
    /// 18 and 6 becomes 17.
    /// </summary>
    internal static int MapTechnology(uint tech)
    {
        int result;
        if (tech != 3u && 8u != tech)
        {
            if (tech == 4u)
            {
                result = 11;
            }
            else
            {
                if (tech == 5u)
                {
                    result = 9;
                }
                else
                {
                    if (tech == 7u)
                    {
                        result = 18;
                    }
                    else
                    {
                        if (tech == 6u)
                        {
                            result = 17;
                        }
                        else
                        {
                            // Every other value keeps its number, for example 2 stays 2 and 10
                            // stays 10. Only values up to int.MaxValue keep their value; larger
                            // ones wrap to negative under the default unchecked cast.
                            result = (int)tech;
                        }
                    }
                }
            }
        }
        else
        {
            result = 10;
        }
        return result;
    }

    /// <summary>
    /// The U1 return marshalling makes the bool cross an interop boundary as a single byte instead
    /// of the default four-byte BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsTimeDivisionBand(int band)
    {
        // Starts false, so any band outside the four tested groups is reported as not
        // time-division.
        bool result = false;
        if (band >= 20000 && band <= 20510)
        {
            // For the 20000 family, the band counts as time-division only when GetBandOffset
            // returns 0 for it.
            if (0 == GetBandOffset(band))
            {
                result = true;
            }
        }
        else
        {
            // Every code in 1000–1010 and every code in 0–4 is time-division regardless of any
            // table lookup.
            if (band >= 1000 && band <= 1010)
            {
                result = true;
            }
            else
            {
                if (band >= 0 && band <= 4)
                {
                    result = true;
                }
                else
                {
                    // This range reaches 1760, so it also admits codes that GetTechnologyForBand
                    // classifies as -1. The result for those codes then depends only on
                    // GetBandValue returning 0.
                    if (band >= 1500 && band <= 1760 && 0 == GetBandValue(band))
                    {
                        result = true;
                    }
                }
            }
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsTimeDivisionRfMode(int rfMode)
    {
        // Applies the same MapStatusCode translation as GetTechnologyForRfMode before testing the
        // resulting band code.
        return IsTimeDivisionBand(MapStatusCode(rfMode));
    }

    /// <summary>
    /// Returns true for exactly six fixed codes, all inside the 20000–20510 range, and false for
    /// everything else.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSpecialLteBand(int band)
    {
        switch (band)
        {
            case 20028:
            case 20031:
            case 20045:
            case 20066:
            case 20251:
            case 20254:
                return true;
        }
        return false;
    }

    /// <summary>
    /// Converts a frequency in Hz to a channel number according to the technology code. Both
    /// pointers must point to valid memory. The method returns true only when IsChannelValid
    /// accepts the computed channel for the relevant band; any tech code without a case returns
    /// false at once.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryFrequencyToChannel(int* channel, int tech, long* freqHz, int band, [MarshalAs(UnmanagedType.U1)] bool isUplink)
    {
        int tdChannel, nrChannel, gsmChannel, lteChannel, wcdmaChannel;
        switch (tech)
        {
            case 0:
                // Dividing the long Hz value by the double 1e+06 passes the frequency to the
                // converters as MHz with fractional precision, for example 1,950,000,000 becomes
                // 1950.0.
                int cdmaChannel = FrequencyToCdmaChannel(*freqHz / 1e+06, band, isUplink);
                *channel = cdmaChannel;
                // The channel is written before validation, so on false the caller still sees the
                // rejected channel number, except in the tech 11 branch.
                if (IsChannelValid(band, cdmaChannel))
                {
                    return true;
                }

                break;
            case 1:
                wcdmaChannel = FrequencyToWcdmaChannel(*freqHz / 1e+06, band, isUplink);
                *channel = wcdmaChannel;
                if (IsChannelValid(band, wcdmaChannel))
                {
                    return true;
                }

                break;
            case 2:
                gsmChannel = ToArfcn(*freqHz / 1e+06, band, isUplink);
                *channel = gsmChannel;
                if (IsChannelValid(band, gsmChannel))
                {
                    return true;
                }

                break;
            case 10:
                lteChannel = FrequencyToEarfcn(*freqHz / 1e+06, band, isUplink);
                *channel = lteChannel;
                if (IsChannelValid(band, lteChannel))
                {
                    return true;
                }

                break;
            case 11:
                // The channel is five times the frequency in MHz, truncated toward zero. For
                // example, 2,010,000,000 Hz times 5 gives 10,050,000,000, and dividing by 1e+06
                // gives 10050. The multiplication is done in long, so it does not overflow int.
                tdChannel = (int)(*freqHz * 5L / 1e+06);
                // Validity is checked against three fixed band codes instead of the band argument.
                // The channel is written only when one of them accepts it, so a failed call leaves
                // the caller's value untouched.
                if (IsChannelValid(1001, tdChannel) || IsChannelValid(1006, tdChannel) || IsChannelValid(1007, tdChannel))
                {
                    *channel = tdChannel;
                    return true;
                }

                break;
            case 17:
            case 18:
                // Tech codes 17 and 18 share this conversion, and it takes no uplink flag, so
                // isUplink has no effect in this branch.
                nrChannel = FrequencyToNrArfcn(*freqHz / 1e+06, band);
                *channel = nrChannel;
                if (IsChannelValid(band, nrChannel))
                {
                    return true;
                }

                break;
        }
        // Reached for unknown technology codes and for channels that failed validation.
        return false;
    }
}
