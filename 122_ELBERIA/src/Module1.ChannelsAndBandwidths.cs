/*
 * Converts a frequency in MHz plus a band code into an LTE, WCDMA or NR channel number, and maps
 * bandwidth values to codes or indices. Each converter subtracts a fixed base from the band code
 * (20000, 100 or 1500) and switches on the rest. It picks a start frequency and channel offset for
 * a linear formula, then rounds. Unrecognised bands give 0. The bandwidth helpers remap a few
 * inputs and pass the value on to nzi, nzz, oaa or nzp. All members are static and share no state,
 * so they can be called in any order.
 */
using System;

internal partial class Module1 {
	/// <summary>
	/// Computes an LTE channel as (freqMHz − band start) × 10 + channel offset, which is a 100 kHz
	/// raster counted from the band's lower edge. The bool is marshalled as one byte when crossing
	/// into native code.
	/// </summary>
	internal static int FrequencyToEarfcn(double freqMHz, int band, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isUplink) {
		// Stays 0 for any band code that no branch matches, so unknown bands return 0 rather than
		// failing.
		double chan = 0.0;
		// Codes up to 20510 go through the switch or the 20510 branch. Of the higher codes only
		// 21037 is handled, and everything else keeps chan at 0.
		if (band <= 20510) {
			if (band != 20510) {
				switch (band - 20000) {
					case 0:
						// Example: uplink 1950.0 MHz gives (30 × 10) + 18000 = 18300, and downlink
						// 2140.0 MHz gives 300. Frequencies below the start give negative
						// channels, because nothing clamps the result.
						chan = isUplink ? ((freqMHz - 1920.0) * 10.0 + 18000.0) : ((freqMHz - 2110.0) * 10.0);
						break;
					case 1:
						chan = isUplink ? ((freqMHz - 1850.0) * 10.0 + 18600.0) : ((freqMHz - 1930.0) * 10.0 + 600.0);
						break;
					case 2:
						chan = isUplink ? ((freqMHz - 1710.0) * 10.0 + 19200.0) : ((freqMHz - 1805.0) * 10.0 + 1200.0);
						break;
					case 3:
						chan = isUplink ? ((freqMHz - 1710.0) * 10.0 + 19950.0) : ((freqMHz - 2110.0) * 10.0 + 1950.0);
						break;
					case 4:
						chan = isUplink ? ((freqMHz - 824.0) * 10.0 + 20400.0) : ((freqMHz - 869.0) * 10.0 + 2400.0);
						break;
					case 6:
						chan = isUplink ? ((freqMHz - 2500.0) * 10.0 + 20750.0) : ((freqMHz - 2620.0) * 10.0 + 2750.0);
						break;
					case 7:
						chan = isUplink ? ((freqMHz - 880.0) * 10.0 + 21450.0) : ((freqMHz - 925.0) * 10.0 + 3450.0);
						break;
					case 8:
						// Fractional starts such as 1749.9 leave floating error. For example,
						// downlink 1850.0 gives 50.99999… + 3800, and the final +0.5 and Floor
						// still produce 3851.
						chan = isUplink ? ((freqMHz - 1749.9) * 10.0 + 21800.0) : ((freqMHz - 1844.9) * 10.0 + 3800.0);
						break;
					case 9:
						chan = isUplink ? ((freqMHz - 1710.0) * 10.0 + 22150.0) : ((freqMHz - 2110.0) * 10.0 + 4150.0);
						break;
					case 10:
						chan = isUplink ? ((freqMHz - 1427.9) * 10.0 + 22750.0) : ((freqMHz - 1475.9) * 10.0 + 4750.0);
						break;
					case 11:
						chan = isUplink ? ((freqMHz - 699.0) * 10.0 + 23010.0) : ((freqMHz - 729.0) * 10.0 + 5010.0);
						break;
					case 12:
						chan = isUplink ? ((freqMHz - 777.0) * 10.0 + 23180.0) : ((freqMHz - 746.0) * 10.0 + 5180.0);
						break;
					case 13:
						chan = isUplink ? ((freqMHz - 788.0) * 10.0 + 23280.0) : ((freqMHz - 758.0) * 10.0 + 5280.0);
						break;
					case 16:
						chan = isUplink ? ((freqMHz - 704.0) * 10.0 + 23730.0) : ((freqMHz - 734.0) * 10.0 + 5730.0);
						break;
					case 17:
						chan = isUplink ? ((freqMHz - 815.0) * 10.0 + 23850.0) : ((freqMHz - 860.0) * 10.0 + 5850.0);
						break;
					case 18:
						chan = isUplink ? ((freqMHz - 830.0) * 10.0 + 24000.0) : ((freqMHz - 875.0) * 10.0 + 6000.0);
						break;
					case 19:
						chan = isUplink ? ((freqMHz - 832.0) * 10.0 + 24150.0) : ((freqMHz - 791.0) * 10.0 + 6150.0);
						break;
					case 20:
						chan = isUplink ? ((freqMHz - 1447.9) * 10.0 + 24450.0) : ((freqMHz - 1495.9) * 10.0 + 6450.0);
						break;
					case 21:
						chan = isUplink ? ((freqMHz - 3410.0) * 10.0 + 24600.0) : ((freqMHz - 3510.0) * 10.0 + 6600.0);
						break;
					case 22:
						chan = isUplink ? ((freqMHz - 2000.0) * 10.0 + 25500.0) : ((freqMHz - 2180.0) * 10.0 + 7500.0);
						break;
					case 23:
						chan = isUplink ? ((freqMHz - 1626.5) * 10.0 + 25700.0) : ((freqMHz - 1525.0) * 10.0 + 7700.0);
						break;
					case 24:
						chan = isUplink ? ((freqMHz - 1850.0) * 10.0 + 26040.0) : ((freqMHz - 1930.0) * 10.0 + 8040.0);
						break;
					case 25:
						chan = isUplink ? ((freqMHz - 814.0) * 10.0 + 26690.0) : ((freqMHz - 859.0) * 10.0 + 8690.0);
						break;
					case 26:
						chan = isUplink ? ((freqMHz - 807.0) * 10.0 + 27040.0) : ((freqMHz - 852.0) * 10.0 + 9040.0);
						break;
					case 27:
						chan = isUplink ? ((freqMHz - 703.0) * 10.0 + 27210.0) : ((freqMHz - 758.0) * 10.0 + 9210.0);
						break;
					case 28:
						// This and every later case without a ternary ignore isUplink, so uplink
						// and downlink frequencies map through the same formula.
						chan = (freqMHz - 717.0) * 10.0 + 9660.0;
						break;
					case 29:
						chan = isUplink ? ((freqMHz - 2305.0) * 10.0 + 27660.0) : ((freqMHz - 2350.0) * 10.0 + 9770.0);
						break;
					case 30:
						chan = isUplink ? ((freqMHz - 452.5) * 10.0 + 27760.0) : ((freqMHz - 462.5) * 10.0 + 9870.0);
						break;
					case 31:
						chan = (freqMHz - 1452.0) * 10.0 + 9920.0;
						break;
					case 32:
						// Example: 1910.0 MHz gives (10 × 10) + 36000 = 36100.
						chan = (freqMHz - 1900.0) * 10.0 + 36000.0;
						break;
					case 33:
						chan = (freqMHz - 2010.0) * 10.0 + 36200.0;
						break;
					case 34:
						chan = (freqMHz - 1850.0) * 10.0 + 36350.0;
						break;
					case 35:
						chan = (freqMHz - 1930.0) * 10.0 + 36950.0;
						break;
					case 36:
						chan = (freqMHz - 1910.0) * 10.0 + 37550.0;
						break;
					case 37:
						chan = (freqMHz - 2570.0) * 10.0 + 37750.0;
						break;
					case 38:
						chan = (freqMHz - 1880.0) * 10.0 + 38250.0;
						break;
					case 39:
						chan = (freqMHz - 2300.0) * 10.0 + 38650.0;
						break;
					case 40:
						chan = (freqMHz - 2496.0) * 10.0 + 39650.0;
						break;
					case 41:
						chan = (freqMHz - 3400.0) * 10.0 + 41590.0;
						break;
					case 42:
						chan = (freqMHz - 3600.0) * 10.0 + 43590.0;
						break;
					case 43:
						chan = (freqMHz - 703.0) * 10.0 + 45590.0;
						break;
					case 44:
						chan = (freqMHz - 1447.0) * 10.0 + 46590.0;
						break;
					case 45:
						chan = (freqMHz - 5150.0) * 10.0 + 46790.0;
						break;
					case 46:
						chan = (freqMHz - 5855.0) * 10.0 + 54540.0;
						break;
					case 47:
						chan = (freqMHz - 3550.0) * 10.0 + 55240.0;
						break;
					case 48:
						chan = (freqMHz - 3550.0) * 10.0 + 56740.0;
						break;
					case 52:
						chan = (freqMHz - 2483.5) * 10.0 + 60140.0;
						break;
					case 65:
						// Uplink and downlink here use separate offsets far apart (131972 versus
						// 66436), so passing the wrong isUplink value gives a very different
						// channel.
						chan = isUplink ? ((freqMHz - 1710.0) * 10.0 + 131972.0) : ((freqMHz - 2110.0) * 10.0 + 66436.0);
						break;
					case 66:
						chan = (freqMHz - 738.0) * 10.0 + 67336.0;
						break;
					case 67:
						chan = isUplink ? ((freqMHz - 698.0) * 10.0 + 132672.0) : ((freqMHz - 753.0) * 10.0 + 67536.0);
						break;
					case 70:
						chan = isUplink ? ((freqMHz - 663.0) * 10.0 + 133122.0) : ((freqMHz - 617.0) * 10.0 + 68586.0);
						break;
					case 71:
						chan = isUplink ? ((freqMHz - 451.0) * 10.0 + 133472.0) : ((freqMHz - 461.0) * 10.0 + 68936.0);
						break;
					case 72:
						chan = isUplink ? ((freqMHz - 450.0) * 10.0 + 133522.0) : ((freqMHz - 460.0) * 10.0 + 68986.0);
						break;
					case 73:
						chan = isUplink ? ((freqMHz - 1427.0) * 10.0 + 133572.0) : ((freqMHz - 1475.0) * 10.0 + 69036.0);
						break;
					case 84:
						chan = isUplink ? ((freqMHz - 698.0) * 10.0 + 134002.0) : ((freqMHz - 728.0) * 10.0 + 70366.0);
						break;
					case 85:
						chan = isUplink ? ((freqMHz - 410.0) * 10.0 + 134182.0) : ((freqMHz - 420.0) * 10.0 + 70546.0);
						break;
					case 124:
						chan = (freqMHz - 5159.8) * 10.0 + 64835.0;
						break;
					case 126:
						chan = (freqMHz - 5744.8) * 10.0 + 64975.0;
						break;
					case 249:
						chan = (freqMHz - 3550.0) * 10.0 + 253644.0;
						break;
					case 251:
						chan = (freqMHz - 5150.0) * 10.0 + 255144.0;
						break;
					case 254:
						chan = (freqMHz - 5725.0) * 10.0 + 260894.0;
						break;
					default:
						break;
				}
			} else {
				// Code 20510 is handled outside the switch. Example: downlink 2490.0 MHz gives 65
				// + 262144 = 262209.
				chan = isUplink ? ((freqMHz - 1610.0) * 10.0 + 262309.0) : ((freqMHz - 2483.5) * 10.0 + 262144.0);
			}
		} else if (band == 21037) {
			// Uses the same start and offset as case 37 of the switch.
			chan = (freqMHz - 2570.0) * 10.0 + 37750.0;
		}
		// Adding 0.5 before Floor rounds halves upward, including for negatives. So 18299.5
		// becomes 18300 and −0.5 becomes 0.
		return (int)Math.Floor(chan + 0.5);
	}
	/// <summary>
	/// Computes a WCDMA channel as (freqMHz − start) × 5, which is a 200 kHz raster. The value is
	/// kept only when nwo accepts it for the band. Otherwise the method returns 0.
	/// </summary>
	internal static int FrequencyToWcdmaChannel(double freqMHz, int band, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isUplink) {
		double ul_freqMHz_Start = 0.0;
		double dl_freqMHz_Start = 0.0;
		double arfcn = 0.0;
		// The band code minus 100 selects the default start frequencies. Several cases override
		// them with a second pair when the input equals one of a fixed list of frequencies.
		switch (band - 100) {
			case 0:
				// A start of 0 makes the channel simply 5 × freqMHz. The same applies to cases 8
				// and 14–17 and to unlisted bands.
				ul_freqMHz_Start = 0.0;
				dl_freqMHz_Start = 0.0;
				break;
			case 1:
				ul_freqMHz_Start = 0.0;
				dl_freqMHz_Start = 0.0;
				if (isUplink) {
					// The lists are compared with exact floating equality, so 1852.5 matches but
					// 1852.50001 falls through to the default starts. Example: uplink 1852.5 gives
					// (1852.5 − 1850.1) × 5 = 12, while 1860.0 gives 9300.
					if (freqMHz != 1852.5 && freqMHz != 1857.5 && freqMHz != 1862.5 && freqMHz != 1867.5 && freqMHz != 1872.5 && freqMHz != 1877.5 && freqMHz != 1882.5 && freqMHz != 1887.5 && freqMHz != 1892.5 && freqMHz != 1897.5 && freqMHz != 1902.5 && freqMHz != 1907.5)
						break;
					ul_freqMHz_Start = 1850.1;
					dl_freqMHz_Start = 1850.1;
					break;
				}
				if (freqMHz != 1932.5 && freqMHz != 1937.5 && freqMHz != 1942.5 && freqMHz != 1947.5 && freqMHz != 1952.5 && freqMHz != 1957.5 && freqMHz != 1962.5 && freqMHz != 1967.5 && freqMHz != 1972.5 && freqMHz != 1977.5 && freqMHz != 1982.5 && freqMHz != 1987.5)
					break;
				ul_freqMHz_Start = 1850.1;
				dl_freqMHz_Start = 1850.1;
				break;
			case 2:
				// Uplink and downlink use different starts here, so isUplink decides which one the
				// formula below reads.
				ul_freqMHz_Start = 1525.0;
				dl_freqMHz_Start = 1575.0;
				break;
			case 3:
				ul_freqMHz_Start = 1450.0;
				dl_freqMHz_Start = 1805.0;
				if (isUplink) {
					if (freqMHz != 1712.5 && freqMHz != 1717.5 && freqMHz != 1722.5 && freqMHz != 1727.5 && freqMHz != 1732.5 && freqMHz != 1737.5 && freqMHz != 1742.5 && freqMHz != 1747.5 && freqMHz != 1752.5)
						break;
					// Example: uplink 1712.5 gives (1712.5 − 1380.1) × 5 = 1662. An unlisted
					// uplink such as 1715.0 uses 1450.0 and gives 1325.
					ul_freqMHz_Start = 1380.1;
					dl_freqMHz_Start = 1735.1;
					break;
				}
				if (freqMHz != 2112.5 && freqMHz != 2117.5 && freqMHz != 2122.5 && freqMHz != 2127.5 && freqMHz != 2132.5 && freqMHz != 2137.5 && freqMHz != 2142.5 && freqMHz != 2147.5 && freqMHz != 2152.5)
					break;
				ul_freqMHz_Start = 1380.1;
				dl_freqMHz_Start = 1735.1;
				break;
			case 4:
			// Cases 4 and 5 share one set of starts and lists.
			case 5:
				ul_freqMHz_Start = 0.0;
				dl_freqMHz_Start = 0.0;
				if (isUplink) {
					if (freqMHz != 826.5 && freqMHz != 827.5 && freqMHz != 831.5 && freqMHz != 832.5 && freqMHz != 837.5 && freqMHz != 842.5)
						break;
					ul_freqMHz_Start = 670.1;
					dl_freqMHz_Start = 670.1;
					break;
				}
				if (freqMHz != 871.5 && freqMHz != 872.5 && freqMHz != 876.5 && freqMHz != 877.5 && freqMHz != 882.5 && freqMHz != 887.5)
					break;
				ul_freqMHz_Start = 670.1;
				dl_freqMHz_Start = 670.1;
				break;
			case 6:
				ul_freqMHz_Start = 2100.0;
				dl_freqMHz_Start = 2175.0;
				if (isUplink) {
					if (freqMHz != 2502.5 && freqMHz != 2507.5 && freqMHz != 2512.5 && freqMHz != 2517.5 && freqMHz != 2522.5 && freqMHz != 2527.5 && freqMHz != 2532.5 && freqMHz != 2537.5 && freqMHz != 2542.5 && freqMHz != 2547.5 && freqMHz != 2552.5 && freqMHz != 2557.5 && freqMHz != 2562.5 && freqMHz != 2567.5)
						break;
					ul_freqMHz_Start = 2030.1;
					dl_freqMHz_Start = 2105.1;
					break;
				}
				if (freqMHz != 2622.5 && freqMHz != 2627.5 && freqMHz != 2632.5 && freqMHz != 2637.5 && freqMHz != 2642.5 && freqMHz != 2647.5 && freqMHz != 2652.5 && freqMHz != 2657.5 && freqMHz != 2662.5 && freqMHz != 2667.5 && freqMHz != 2672.5 && freqMHz != 2677.5 && freqMHz != 2682.5 && freqMHz != 2687.5)
					break;
				ul_freqMHz_Start = 2030.1;
				dl_freqMHz_Start = 2105.1;
				break;
			case 7:
				ul_freqMHz_Start = 340.0;
				dl_freqMHz_Start = 340.0;
				break;
			case 8:
				ul_freqMHz_Start = 0.0;
				dl_freqMHz_Start = 0.0;
				break;
			case 9:
				ul_freqMHz_Start = 1135.0;
				dl_freqMHz_Start = 1490.0;
				if (isUplink) {
					if (freqMHz != 1712.5 && freqMHz != 1717.5 && freqMHz != 1722.5 && freqMHz != 1727.5 && freqMHz != 1732.5 && freqMHz != 1737.5 && freqMHz != 1742.5 && freqMHz != 1747.5 && freqMHz != 1752.5 && freqMHz != 1757.5 && freqMHz != 1762.5 && freqMHz != 1767.5)
						break;
					ul_freqMHz_Start = 1075.1;
					dl_freqMHz_Start = 1430.1;
					break;
				}
				if (freqMHz != 2112.5 && freqMHz != 2117.5 && freqMHz != 2122.5 && freqMHz != 2127.5 && freqMHz != 2132.5 && freqMHz != 2137.5 && freqMHz != 2142.5 && freqMHz != 2147.5 && freqMHz != 2152.5 && freqMHz != 2157.5 && freqMHz != 2162.5 && freqMHz != 2167.5)
					break;
				ul_freqMHz_Start = 1075.1;
				dl_freqMHz_Start = 1430.1;
				break;
			case 10:
				ul_freqMHz_Start = 733.0;
				dl_freqMHz_Start = 736.0;
				break;
			case 11:
				// Negative starts move the channel above 5 × freqMHz. Example: downlink 731.0
				// gives (731 + 37) × 5 = 3840.
				ul_freqMHz_Start = -22.0;
				dl_freqMHz_Start = -37.0;
				if (isUplink) {
					if (freqMHz != 701.5 && freqMHz != 706.5 && freqMHz != 707.5 && freqMHz != 712.5 && freqMHz != 713.5)
						break;
					ul_freqMHz_Start = -39.9;
					dl_freqMHz_Start = -54.9;
					break;
				}
				if (freqMHz != 731.5 && freqMHz != 736.5 && freqMHz != 737.5 && freqMHz != 742.5 && freqMHz != 743.5)
					break;
				ul_freqMHz_Start = -39.9;
				dl_freqMHz_Start = -54.9;
				break;
			case 12:
				ul_freqMHz_Start = 21.0;
				dl_freqMHz_Start = -55.0;
				if (isUplink) {
					if (freqMHz != 779.5 && freqMHz != 784.5)
						break;
					ul_freqMHz_Start = 11.1;
					dl_freqMHz_Start = -64.9;
					break;
				}
				if (freqMHz != 748.5 && freqMHz != 753.5)
					break;
				ul_freqMHz_Start = 11.1;
				dl_freqMHz_Start = -64.9;
				break;
			case 13:
				ul_freqMHz_Start = 12.0;
				dl_freqMHz_Start = -63.0;
				if (isUplink) {
					if (freqMHz != 790.5 && freqMHz != 795.5)
						break;
					ul_freqMHz_Start = 2.1;
					dl_freqMHz_Start = -72.9;
					break;
				}
				if (freqMHz != 760.5 && freqMHz != 765.5)
					break;
				ul_freqMHz_Start = 2.1;
				dl_freqMHz_Start = -72.9;
				break;
			case 14:
			case 15:
			case 16:
			case 17:
				// These codes keep both starts at 0.
				break;
			case 18:
				ul_freqMHz_Start = 770.0;
				dl_freqMHz_Start = 735.0;
				if (isUplink) {
					if (freqMHz != 832.5 && freqMHz != 837.5 && freqMHz != 842.5)
						break;
					ul_freqMHz_Start = 755.1;
					dl_freqMHz_Start = 720.1;
					break;
				}
				if (freqMHz != 877.5 && freqMHz != 882.5 && freqMHz != 887.5)
					break;
				ul_freqMHz_Start = 755.1;
				dl_freqMHz_Start = 720.1;
				break;
			default:
				break;
		}
		int rval;
		if (isUplink == true) {
			double tmpNumber = (freqMHz - ul_freqMHz_Start) * 5.0;
			// Adding or subtracting 0.5 by sign before the int cast, which truncates toward zero,
			// rounds halves away from zero. For example, 9262.5 becomes 9263 and −3.6 becomes −4.
			if (tmpNumber >= 0.0)
				rval = (int)(tmpNumber + 0.5);
			else
				rval = (int)(tmpNumber - 0.5);
		} else {
			double tmpNumber = (freqMHz - dl_freqMHz_Start) * 5.0;
			if (tmpNumber >= 0.0)
				rval = (int)(tmpNumber + 0.5);
			else
				rval = (int)(tmpNumber - 0.5);
		}
		// The rounded channel survives only if nwo(band, rval) returns true. Otherwise arfcn is
		// forced to 0.
		if (nwo(band, rval) != false)
			arfcn = rval;
		else
			arfcn = 0.0;
		return (int)arfcn;
	}
	/// <summary>
	/// Computes an NR channel from one of three linear rasters selected by band code. Codes outside
	/// the listed sets return 0.
	/// </summary>
	internal static int FrequencyToNrArfcn(double freqMHz, int band) {
		double arfcn = 0.0;
		// Codes 1756 and 1757 share the formula used for 1759 and 1760. Code 1758 and all codes
		// above 1760 fall to 0.
		if (band <= 1757) {
			if (band >= 1756) {
				// This is a 60 kHz raster starting at 24250.08 MHz. Example: exactly 24250.08
				// gives 2016667, and 24250.14 gives 2016668.
				arfcn = ((freqMHz - 24250.08) * 1000.0 / 60.0) + 2016667.0;
			} else {
				// The band code minus 1500 chooses between the 5 kHz and 15 kHz formulas. Codes
				// not listed leave arfcn at 0.
				switch (band - 1500) {
					case 0:
					case 1:
					case 2:
					case 4:
					case 6:
					case 7:
					case 11:
					case 12:
					case 13:
					case 17:
					case 19:
					case 24:
					case 25:
					case 27:
					case 28:
					case 29:
					case 33:
					case 37:
					case 38:
					case 39:
					case 40:
					case 49:
					case 50:
					case 52:
					case 64:
					case 65:
					case 69:
					case 70:
					case 73:
					case 74:
					case 75:
					case 79:
					case 80:
					case 81:
					case 82:
					case 83:
					case 85:
					case 88:
					case 89:
					case 90:
					case 91:
					case 92:
					case 93:
					case 94:
						// This is a 5 kHz raster from 0 MHz, applied whatever the frequency.
						// Example: 2110.0 MHz gives 422000.
						arfcn = freqMHz * 1000.0 / 5.0;
						break;
					case 47:
					case 76:
					case 77:
					case 78:
						// This is a 15 kHz raster from 3000 MHz, offset by 600000. Example: 3500.0
						// MHz gives 633333.33…, which rounds to 633333.
						arfcn = ((freqMHz - 3000.0) * 1000.0 / 15.0) + 600000.0;
						break;
					default:
						break;
				}
			}
		} else if (band >= 1759 && band <= 1760) {
			arfcn = ((freqMHz - 24250.08) * 1000.0 / 60.0) + 2016667.0;
		}
		// Rounds halves upward as in FrequencyToEarfcn. An unmatched band yields Floor(0.5) = 0.
		return (int)Math.Floor(arfcn + 0.5);
	}
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static bool IsBandwidthSupported(int rfMode, int lteBW) {
		int iBw;
		// An input of 129 is replaced by 4 before the lookup. Every other value passes through
		// unchanged.
		if (lteBW == 129)
			iBw = 4;
		else
			iBw = lteBW;
		return nzi(rfMode, iBw);
	}
	/// <summary>
	/// Chains ToBandCode and nzp and returns nzp's result unchanged.
	/// </summary>
	internal static int ConvertBandClassToCode(int bandClassEnum) {
		return nzp(ToBandCode(bandClassEnum));
	}
	/// <summary>
	/// Maps exact bandwidth values to index codes. The codes are not in value order: 70000 maps to
	/// 18 and 90000 maps to 17, between 8 and 9.
	/// </summary>
	internal static int NrBandwidthToIndex(int nr_bw) {
		int chanBW;
		switch (nr_bw) {
			case 5000:
				chanBW = 0;
				break;
			case 10000:
				chanBW = 1;
				break;
			case 15000:
				chanBW = 2;
				break;
			case 20000:
				chanBW = 3;
				break;
			case 25000:
				chanBW = 4;
				break;
			case 30000:
				chanBW = 5;
				break;
			case 40000:
				chanBW = 6;
				break;
			case 50000:
				chanBW = 7;
				break;
			case 60000:
				chanBW = 8;
				break;
			case 70000:
				chanBW = 18;
				break;
			case 80000:
				chanBW = 9;
				break;
			case 90000:
				chanBW = 17;
				break;
			case 100000:
				chanBW = 10;
				break;
			case 200000:
				chanBW = 11;
				break;
			case 400000:
				chanBW = 12;
				break;
			case 600000:
				chanBW = 13;
				break;
			case 800000:
				chanBW = 14;
				break;
			case 1200000:
				chanBW = 15;
				break;
			case 1400000:
				chanBW = 16;
				break;
			default:
				// Any unlisted value, including 0 or a negative number, gets 4. This is the same
				// index as 25000, so a caller cannot tell the two apart.
				chanBW = 4;
				break;
		}
		return chanBW;
	}
	/// <summary>
	/// Applies the same 129-to-4 remap as IsBandwidthSupported, then returns nzz's result.
	/// </summary>
	internal static int ToLteBandwidthCode(int bw) {
		int iBw;
		if (bw == 129)
			iBw = 4;
		else
			iBw = bw;
		return nzz(iBw);
	}
	/// <summary>
	/// Tech 18 routes the bandwidth to oaa, and every other tech routes it to nzz. Unlike
	/// ToLteBandwidthCode, no 129 remap is done here.
	/// </summary>
	internal static int ToBandwidthCodeForTech(int tech, int bw) {
		if (tech == 18) {
			return oaa(bw);
		}
		return nzz(bw);
	}
}
