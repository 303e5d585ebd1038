using static QC.QMSLPhone.Phone;
using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
  #region Imports
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Numerics;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Threading;
  using RALNOZA.QTMDotNetKernelInterface;
  using RALNOZA.TestResource;
  using RALNOZA.TILib.AgilentAttenuatorSwitchDriver;
  using RALNOZA.TILib.InterfaceDefinitions;
  using RALNOZA.TILib.LibraryManager;
  using RALNOZA.TILib.RFSwitch;
  using RALNOZA.TILib.ResourceManager;
  using RALNOZA.TILib.SignalGenerator;
  using RALNOZA.TILib.SpectrumAnalyzer;
  using RALNOZA.TILib.WCNTester;
  #endregion

  public partial class WLANTestSuite
  {
    #region Public variables and properties

    private const int DEFAULT_traceAverageForChPwr = 10;
    private const int DEFAULT_spur_traceAverages = 10;
    private const int DEFAULT_spur_rbw = 1000; //1MHz
    private const int DEFAULT_spur_vbw = 3000; //3MHz
    private const DetectionTypeOption DEFAULT_spur_detectMode = DetectionTypeOption.SMP;
    private const TraceTypeOption DEFAULT_spur_traceType = TraceTypeOption.AVER;
    private const double DEFAULT_spur_sweepTime = 10;   // Unit : msec
    private const double DEFAULT_CP_sweepTime = 1;   // Unit : msec
    private const double DEFAULT_spur_refLevel = 999.9; // Unit : dBm
    private const double DEFAULT_spur_attenuation = 999.9; // Unit : dB    
    private const double DEFAULT_CP_attenuation = 999.9; // Unit : dB    

    private const double startFreqForNoiseFloorEstimation = 960;
    private const double stopFreqForNoiseFloorEstimation = 1240;

    private const double maxTargetedNoiseFloor = -60;

    /// <summary>
    /// Seconds for VSG timeout..
    /// </summary>
    private const int PER_VSG_TIMEOUT_SEC = 20;

    /// <summary>Test parameter : number of decimal places in result</summary>
    private const int NUM_DECIMAL_PLACES = 3;

    /// <summary>
    /// Format characters
    /// </summary>
    protected static readonly IFormatProvider _formatProvider = System.Globalization.CultureInfo.InvariantCulture.NumberFormat;

    /// <summary>
    /// Parsing resource string as integer value
    /// </summary>
    protected static readonly NumberStyles _numberStyleInt = System.Globalization.NumberStyles.Any;

    /// <summary>
    /// Parsing resource string as floating point value
    /// </summary>
    protected static readonly NumberStyles _numberStyleFloat = NumberStyles.Number;


    private static int _qsprIntError;
    private static double _qsprUnUsedPortIndicator;
    #endregion

    #region class members

    /// <summary>
    /// Calibration RxWlanGenerationChannelOffset value
    /// </summary>
    protected double RxWlanGenerationChannelOffset;

    /// <summary>
    /// Calibration RxWlanGenerationChannel2Offset value
    /// </summary>
    protected double RxWlanGenerationChannel2Offset;

#if false // another version of the four tables; the built ones are filled in by the static constructor in WLANTestSuite.StaticTables.cs
    private static readonly Dictionary<byte, AxRuToneAllocation> AxRuAllocationTable = new Dictionary<byte, AxRuToneAllocation>
    {
        {119, new AxRuToneAllocation(495, 6, 6)},
        {121, new AxRuToneAllocation(496, 8, 8)},
        {123, new AxRuToneAllocation(498, 7, 7)},
        {125, new AxRuToneAllocation(499, 6, 6)},
        {127, new AxRuToneAllocation(500, 5, 5)},
        {129, new AxRuToneAllocation(512, 6, 5)},
        {131, new AxRuToneAllocation(514, 5, 5)},
        {133, new AxRuToneAllocation(515, 4, 5)},
        {136, new AxRuToneAllocation(520, 5, 4)},
        {137, new AxRuToneAllocation(528, 3, 4)},
        {139, new AxRuToneAllocation(529, 4, 4)},
        {141, new AxRuToneAllocation(531, 3, 3)},
        {142, new AxRuToneAllocation(534, 3, 3)},
        {143, new AxRuToneAllocation(535, 2, 3)},
        {144, new AxRuToneAllocation(540, 2, 3)},
        {145, new AxRuToneAllocation(548, 2, 2)},
        {146, new AxRuToneAllocation(549, 3, 3)},
        {147, new AxRuToneAllocation(550, 2, 2)},
        {148, new AxRuToneAllocation(556, 2, 2)},
        {149, new AxRuToneAllocation(563, 3, 2)},
        {150, new AxRuToneAllocation(564, 2, 2)},
        {151, new AxRuToneAllocation(565, 2, 2)},
        {152, new AxRuToneAllocation(592, 1, 1)},
        {153, new AxRuToneAllocation(593, 4, 2)},
        {154, new AxRuToneAllocation(600, 1, 1)},
        {155, new AxRuToneAllocation(637, 2, 0)},
        {156, new AxRuToneAllocation(638, 1, 1)},
        {158, new AxRuToneAllocation(657, 4, 0)},
        {160, new AxRuToneAllocation(658, 1, 1)},
        {161, new AxRuToneAllocation(659, 2, 0)},
        {162, new AxRuToneAllocation(728, 1, 0)},
        {163, new AxRuToneAllocation(729, 2, 0)},
        {164, new AxRuToneAllocation(741, 1, 0)},
        {165, new AxRuToneAllocation(742, 1, 0)},
    };

    private static readonly Dictionary<WLAN_Gen6_ChannelBondingState, ChannelPositionParameter> ChannelPositionParameters =
        new Dictionary<WLAN_Gen6_ChannelBondingState, ChannelPositionParameter>
        {
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_40P,
            new ChannelPositionParameter()
            {
              TotalPostions = 1,
              EnabledPositions = new int[] { 1 },
              TargetedPrimaryChannels = new List<string> { "Position_LL" },
              LinkActiveChannelList = new List<string> { "40" },
              BondingStateChannelBandwidth_MHz = new List<int> { 80 },
              Position_Channels = new List<string> { "0000", "1100", "0000", "0000" },
            }
          },
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_80P,
            new ChannelPositionParameter()
            {
              TotalPostions = 1,
              EnabledPositions = new int[] { 1 },
              TargetedPrimaryChannels = new List<string> { "Position_LLU" },
              LinkActiveChannelList = new List<string> { "80" },
              BondingStateChannelBandwidth_MHz = new List<int> { 80 },
              Position_Channels = new List<string> { "0000", "1111", "0000", "0000" },
            }
          },
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_240P,
            new ChannelPositionParameter()
            {
              TotalPostions = 1,
              EnabledPositions = new int[] { 1 },
              TargetedPrimaryChannels = new List<string> { "Position_LLUUU" },
              LinkActiveChannelList = new List<string> { "80" },
              BondingStateChannelBandwidth_MHz = new List<int> { 80 },
              Position_Channels = new List<string> { "0000", "1111111", "0000", "0000" },
            }
          },
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_320P,
            new ChannelPositionParameter()
            {
              TotalPostions = 1,
              EnabledPositions = new int[] { 1 },
              TargetedPrimaryChannels = new List<string> { "Position_LLUUU" },
              LinkActiveChannelList = new List<string> { "80" },
              BondingStateChannelBandwidth_MHz = new List<int> { 80 },
              Position_Channels = new List<string> { "0000", "1111", "0000", "0000" },
            }
          },
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_80x2P,
            new ChannelPositionParameter()
            {
              TotalPostions = 2,
              EnabledPositions = new int[] { 1, 3 },
              TargetedPrimaryChannels = new List<string> { "Position_LL", "Position_ULL" },
              LinkActiveChannelList = new List<string> { "40", "80" },
              BondingStateChannelBandwidth_MHz = new List<int> { 20, 80 },
              Position_Channels = new List<string> { "1000", "0000", "1100", "0000" },
            }
          },
        };

    private static readonly Dictionary<WLAN_Gen6_ChannelBondingState, PrimaryChannelParameter> PrimaryChannelParameters =
        new Dictionary<WLAN_Gen6_ChannelBondingState, PrimaryChannelParameter>
        {
          {WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_40P, new PrimaryChannelParameter()},
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_80P,
            new PrimaryChannelParameter()
            {
              Position_LLU_PrimaryChannelIndex = "0",
              Position_LUU_PrimaryChannelIndex = "0",
              Position_ULL_PrimaryChannelIndex = "7",
              Position_UUL_PrimaryChannelIndex = "7",
            }
          },
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_240P,
            new PrimaryChannelParameter()
            {
              Position_LLUUU_PrimaryChannelIndex = "2",
              Position_LLUUU_PunctureTransmitChannels = new int[] {1,1,1,0,1,1,1,1},
            }
          },
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_320P,
            new PrimaryChannelParameter()
            {
              Position_LLUU_PrimaryChannelIndex = "1",
              Position_LLUU_PunctureTransmitChannels = new int[] {1,1,1,1,1,1,1,1,1,0,1,1,1,1,1,1},
            }
          },
          {
            WLAN_Gen6_ChannelBondingState.WLAN_MODE_POSITION_80x2P,
            new PrimaryChannelParameter()
            {
              Position_LL_PrimaryChannelIndex = "0",
              Position_ULL_PrimaryChannelIndex = "3",
            }
          },
        };

    private static readonly Dictionary<WLAN_RATE, WaveformParameter80p80> WaveformParameters80p80 =
        new Dictionary<WLAN_RATE, WaveformParameter80p80>
        {
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS9_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1991, 1990, 1987, 1988, 1985, 1986, 1983, 1984, 1980, 1981, 1978, 1979, 1976, 1977, 1974, 1975, 1971, 1972, 1969, 1970, 1967, 1968, 1965, 1966, 1962, 1963, 1960, 1961, 1958, 1959, 1956, 1957, 1953, 1954, 1951, 1952, 1949, 1950, 1947, 1951, 1945, 1946, 1942, 1943, 1940, 1941, 1938, 1939, 1936, 1937, 1933, 1934, 1931, 1932, 1929, 1930, 1927, 1928, 1924, 1925, 1922, 1923, 1920, 1921, 1918, 1919, 1915, 1916, 1913, 1914, 1911, 1912, 1909, 1910, 1906, 1907, 1904, 1905, 1902, 1903, 1900, 1904, 1898, 1899, 1895, 1896, 1893, 1894, 1891, 1892, 1889, 1890, 1886, 1887, 1884, 1885, 1882, 1883, 1880, 1881, 1877, 1878, 1875, 1876, 1873, 1874, 1871, 1872, 1868, 1869, 1866, 1867, 1864, 1865, 1862, 1863, 1860, 1861, 1857, 1858, 1855, 1856, 1853, 1857, 1851, 1852, 1848, 1849, 1846, 1847, 1844, 1845, 1842, 1843, 1839, 1840, 1837, 1838, 1835, 1836, 1833, 1834, 1830, 1831, 1828, 1829, 1826, 1827, 1824, 1825, 1821, 1822, 1819, 1820, 1817, 1818, 1815, 1816, 1812, 1813, 1810, 1817, 1808, 1809, 1806, 1807, 1804, 1805, 1801, 1802, 1799, 1800, 1797, 1798, 1795, 1796, 1792, 1793, 1790, 1791, 1788, 1789, 1786, 1787, 1789, 1790, 1798, 1799, 1801, 1802, 1804, 1805, 1806, 1807, 1809, 1810, 1812, 1813, 1815, 1816, 1817, 1883, 1885, 1886, 1888, 1889, 1891, 1892, 1893, 1894, 1896, 1897, 1899, 1900, 1902, 1903, 1904, 1905, 1907, 1908, 1910, 1911, 1913, 1914, 1915, 1916, 1918, 1919, 1921, 1922, 1924, 1925, 1926, 1927, 1929, 1930, 1932, 1933, 1935, 1936, 1937, 1938, 1940, 1941, 1943, 1944, 1946, 1947, 1948, 1949, 1951, 1952, 1954, 1955, 1956, 1957, 1959, 1960, 1962, 1963, 1965, 1966, 1967, 1968, 1970, 1971, 1973, 1974, 1976, 1977, 1978, 1979, 1981, 1982, 1984, 1985, 1987, 1988, 1989, 1990, 1992, 1993, 1995, 1996, 1998, 1999, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 1991,
              Size = 80,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS8_MU_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "47",
              ToneAllocationData = new int[] { 1991, 1990, 1987, 1988, 1985, 1983, 1984, 1981, 1979, 1980, 1977, 1975, 1976, 1973, 1971, 1972, 1969, 1967, 1968, 1965, 1962, 1963, 1960, 1958, 1959, 1956, 1954, 1955, 1952, 1950, 1951, 1949, 1946, 1947, 1944, 1942, 1943, 1940, 1938, 1939, 1936, 1933, 1934, 1931, 1929, 1930, 1927, 1925, 1926, 1923, 1921, 1922, 1919, 1917, 1918, 1916, 1913, 1914, 1911, 1909, 1910, 1907, 1905, 1906, 1903, 1901, 1902, 1900, 1897, 1898, 1895, 1893, 1894, 1891, 1904, 1889, 1886, 1887, 1884, 1882, 1883, 1880, 1878, 1879, 1877, 1874, 1875, 1872, 1870, 1871, 1868, 1866, 1867, 1864, 1862, 1863, 1860, 1858, 1859, 1857, 1854, 1855, 1853, 1850, 1851, 1849, 1855, 1846, 1844, 1845, 1842, 1840, 1841, 1839, 1836, 1837, 1835, 1832, 1833, 1831, 1828, 1829, 1826, 1824, 1825, 1823, 1820, 1821, 1819, 1816, 1817, 1815, 1812, 1813, 1811, 1808, 1809, 1807, 1817, 1804, 1802, 1803, 1801, 1798, 1799, 1797, 1794, 1795, 1793, 1790, 1791, 1789, 1859, 1860, 1862, 1863, 1865, 1866, 1868, 1869, 1871, 1872, 1874, 1875, 1876, 1878, 1879, 1881, 1882, 1884, 1885, 1887, 1888, 1890, 1891, 1892, 1894, 1895, 1897, 1898, 1900, 1901, 1903, 1904, 1906, 1907, 1908, 1910, 1911, 1913, 1914, 1916, 1917, 1919, 1920, 1922, 1923, 1924, 1926, 1927, 1929, 1930, 1932, 1933, 1935, 1936, 1938, 1939, 1940, 1942, 1943, 1945, 1946, 1948, 1949, 1951, 1952, 1954, 1955, 1956, 1958, 1959, 1961, 1962, 1964, 1965, 1967, 1968, 1970, 1971, 1972, 1974, 1975, 1977, 1978, 1980, 1981, 1983, 1984, 1986, 1987, 1988, 1990, 1991, 1993, 1994, 1996, 1997, 1999, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 1991,
              Size = 80,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS7_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "46",
              ToneAllocationData = new int[] { 1989, 1991, 1990, 1985, 1988, 1987, 1978, 1977, 1974, 1983, 1980, 1979, 1967, 1966, 1965, 1964, 1963, 1962, 1961, 1960, 1959, 1958, 1957, 1962, 1953, 1952, 1951, 1950, 1949, 1948, 1947, 1945, 1944, 1941, 1940, 1939, 1930, 1929, 1926, 1937, 1936, 1935, 1921, 1920, 1919, 1918, 1917, 1916, 1915, 1914, 1913, 1912, 1911, 1916, 1907, 1906, 1905, 1904, 1903, 1902, 1901, 1899, 1898, 1895, 1894, 1893, 1884, 1883, 1880, 1891, 1890, 1889, 1875, 1874, 1873, 1872, 1871, 1870, 1869, 1868, 1867, 1866, 1865, 1870, 1861, 1860, 1859, 1858, 1857, 1856, 1855, 1853, 1852, 1849, 1848, 1847, 1838, 1837, 1834, 1845, 1844, 1843, 1817, 1815, 1799, 1795, 1790, 1830, 1828, 1826, 1822, 1819, 1791, 1789, 1787, 1797, 1794, 1792, 1832, 1829, 1816, 1814, 1812, 1823, 1820, 1818, 1835, 1824, 1806, 1802, 1839, 1836, 1825, 1827, 1861, 1863, 1864, 1866, 1867, 1869, 1870, 1872, 1873, 1874, 1877, 1878, 1880, 1881, 1883, 1884, 1885, 1889, 1890, 1893, 1894, 1895, 1897, 1898, 1899, 1901, 1902, 1903, 1906, 1907, 1909, 1910, 1911, 1913, 1914, 1915, 1917, 1918, 1921, 1922, 1923, 1925, 1926, 1927, 1929, 1930, 1933, 1934, 1935, 1937, 1938, 1941, 1942, 1943, 1945, 1946, 1947, 1949, 1950, 1953, 1954, 1955, 1957, 1958, 1959, 1961, 1962, 1965, 1966, 1967, 1969, 1970, 1974, 1975, 1979, 1981, 1982, 1983, 1986, 1987, 1991, 1998, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 1991,
              Size = 80,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS6_MU_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "45",
              ToneAllocationData = new int[] { 1989, 1991, 1990, 1985, 1987, 1988, 1978, 1977, 1974, 1983, 1980, 1979, 1966, 1965, 1964, 1963, 1962, 1961, 1960, 1958, 1959, 1957, 1962, 1952, 1951, 1950, 1949, 1948, 1947, 1946, 1944, 1945, 1942, 1939, 1940, 1938, 1929, 1928, 1937, 1935, 1936, 1934, 1920, 1919, 1918, 1917, 1916, 1915, 1914, 1912, 1913, 1911, 1916, 1906, 1905, 1904, 1903, 1902, 1901, 1900, 1898, 1899, 1896, 1895, 1894, 1893, 1884, 1880, 1891, 1889, 1890, 1875, 1874, 1873, 1872, 1871, 1870, 1869, 1867, 1868, 1866, 1870, 1860, 1859, 1858, 1857, 1856, 1855, 1854, 1852, 1849, 1850, 1847, 1846, 1837, 1836, 1845, 1843, 1844, 1817, 1815, 1799, 1790, 1830, 1828, 1789, 1831, 1797, 1794, 1791, 1793, 1819, 1822, 1792, 1795, 1836, 1835, 1812, 1824, 1821, 1823, 1832, 1829, 1808, 1806, 1818, 1816, 1814, 1802, 1800, 1833, 1825, 1827, 1863, 1864, 1861, 1867, 1866, 1869, 1870, 1872, 1871, 1873, 1877, 1874, 1878, 1881, 1884, 1880, 1883, 1889, 1885, 1890, 1894, 1893, 1895, 1898, 1897, 1899, 1902, 1901, 1903, 1906, 1905, 1907, 1910, 1909, 1914, 1911, 1915, 1918, 1917, 1922, 1921, 1923, 1926, 1925, 1927, 1930, 1929, 1933, 1933, 1937, 1938, 1934, 1941, 1945, 1942, 1946, 1949, 1950, 1948, 1953, 1955, 1954, 1957, 1961, 1958, 1963, 1962, 1965, 1966, 1970, 1967, 1969, 1987, 1991, 1981, 1983, 1979, 1998, 1986, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 1991,
              Size = 80,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS5_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "44",
              ToneAllocationData = new int[] { 1789, 1799, 1815, 1817, 1838, 1837, 1846, 1847, 1849, 1852, 1853, 1855, 1856, 1857, 1858, 1859, 1860, 1861, 1912, 1911, 1914, 1913, 1917, 1916, 1915, 1918, 1922, 1921, 1938, 1937, 1935, 1936, 1940, 1939, 1942, 1941, 1944, 1943, 1945, 1946, 1947, 1948, 1949, 1950, 1951, 1952, 1957, 1953, 1965, 1964, 1963, 1962, 1961, 1960, 1958, 1959, 1957, 1958, 1967, 1966, 1975, 1987, 1982, 1981, 1983, 1979, 1998, 1986, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 53,
              Size = 26,
              SpacingFactor = 18,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS4_MU_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "43",
              ToneAllocationData = new int[] { 1789, 1799, 1815, 1817, 1838, 1837, 1850, 1847, 1849, 1855, 1853, 1856, 1864, 1861, 1910, 1912, 1916, 1911, 1917, 1915, 1938, 1937, 1940, 1935, 1936, 1942, 1944, 1941, 1939, 1946, 1950, 1947, 1948, 1951, 1955, 1953, 1952, 1957, 1965, 1964, 1968, 1963, 1961, 1957, 1958, 1967, 1987, 1975, 1981, 1983, 1979, 1998, 1986, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 53,
              Size = 26,
              SpacingFactor = 18,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS3_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "42",
              ToneAllocationData = new int[] { 1797, 1799, 1795, 1793, 1791, 1789, 1787, 1850, 1848, 1851, 1849, 1837, 1838, 1839, 1836, 1834, 1832, 1830, 1828, 1827, 1825, 1859, 1860, 1858, 1861, 1860, 1857, 1859, 1855, 1861, 1853, 1856, 1857, 1863, 1865, 1854, 1918, 1916, 1919, 1917, 1922, 1920, 1921, 1913, 1911, 1909, 1907, 1905, 1903, 1901, 1899, 1897, 1895, 1893, 1915, 1945, 1941, 1939, 1946, 1942, 1940, 1950, 1948, 1952, 1951, 1956, 1954, 1957, 1962, 1960, 1958, 1966, 1964, 1987, 1985, 1989, 1990, 1982, 1980, 1979, 1983, 1998, 1977, 1975, 1999, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 53,
              Size = 26,
              SpacingFactor = 18,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS2_MU_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "41",
              ToneAllocationData = new int[] { 1799, 1797, 1795, 1793, 1791, 1789, 1787, 1850, 1848, 1851, 1849, 1837, 1838, 1839, 1836, 1834, 1832, 1830, 1828, 1827, 1825, 1859, 1860, 1858, 1861, 1860, 1857, 1859, 1855, 1861, 1853, 1856, 1857, 1863, 1865, 1854, 1919, 1916, 1917, 1922, 1920, 1921, 1913, 1911, 1909, 1907, 1905, 1903, 1901, 1899, 1897, 1895, 1893, 1915, 1945, 1941, 1939, 1946, 1942, 1940, 1950, 1948, 1952, 1951, 1956, 1954, 1957, 1962, 1960, 1958, 1966, 1964, 1987, 1985, 1989, 1990, 1982, 1980, 1979, 1983, 1998, 1977, 1975, 1999, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 53,
              Size = 26,
              SpacingFactor = 18,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS1_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "40",
              ToneAllocationData = new int[] { 1862, 1861, 1857, 1860, 1858, 1859, 1965, 1963, 1966, 1964, 1958, 1960, 1962, 1957, 1959, 1961, 1954, 1956, 1955, 1813, 1811, 1809, 1807, 1804, 1806, 1802, 1799, 1801, 1797, 1795, 1789, 1791, 1794, 1788, 1790, 1793, 1837, 1834, 1831, 1829, 1826, 1824, 1828, 1835, 1836, 1833, 1830, 1827, 1825, 1831, 1984, 1985, 1986, 1987, 1982, 1981, 1983, 1980, 1979, 1976, 1974, 2000, 1977 },
              PriToneElemCount = 996,
              SecToneElemCount = 53,
              Size = 26,
              SpacingFactor = 18,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS0_MU_LDPC,
            new WaveformParameter80p80()
            {
              MCS = "39",
              ToneAllocationData = new int[] { 1862, 1861, 1857, 1860, 1858, 1859, 1965, 1963, 1966, 1964, 1958, 1960, 1962, 1957, 1959, 1961, 1954, 1956, 1955, 1813, 1811, 1809, 1807, 1804, 1806, 1802, 1799, 1801, 1797, 1795, 1789, 1791, 1794, 1788, 1790, 1793, 1837, 1834, 1831, 1829, 1824, 1828, 1826, 1835, 1832, 1836, 1833, 1830, 1827, 1831, 1979, 1981, 1983, 1980, 1982, 1987, 1985, 1986, 1984, 1977, 1976, 1974, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 53,
              Size = 26,
              SpacingFactor = 18,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS3_TONEMAPPING_PUNC,
            new WaveformParameter80p80()
            {
              MCS = "42",
              ToneAllocationData = new int[] { 1892, 1897, 1903, 1905, 1907, 1909, 1911, 1913, 1917, 1920, 1921, 1922, 1916, 1919, 1918, 1915, 1910, 1912, 1908, 1906, 1904, 1902, 1900, 1898, 1896, 1894, 1890, 1945, 1941, 1940, 1942, 1939, 1946, 1950, 1948, 1952, 1951, 1956, 1958, 1954, 1957, 1961, 1962, 1960, 1964, 1966, 1965, 1987, 1985, 1990, 1989, 1977, 1981, 1982, 1983, 1979, 1978, 1976, 1975, 1999, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 61,
              Size = 79,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS2_POS_2_TONEMAPPING_PUNC,
            new WaveformParameter80p80()
            {
              MCS = "41",
              ToneAllocationData = new int[] { 1897, 1899, 1896, 1904, 1907, 1908, 1918, 1913, 1916, 1940, 1944, 1943, 1942, 1941, 1950, 1956, 1954, 1957, 1964, 1960, 1961, 1989, 1990, 1982, 1979, 1975, 1976 },
              PriToneElemCount = 996,
              SecToneElemCount = 27,
              Size = 63,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS1_POS_3_TONEMAPPING_PUNC,
            new WaveformParameter80p80()
            {
              MCS = "40",
              ToneAllocationData = new int[] { 1811, 1804, 1837, 1831, 1827, 1829, 1833, 1835, 1986, 1990 },
              PriToneElemCount = 996,
              SecToneElemCount = 10,
              Size = 47,
              SpacingFactor = 18,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS2_POS_3_TONEMAPPING_PUNC,
            new WaveformParameter80p80()
            {
              MCS = "41",
              ToneAllocationData = new int[] { 1897, 1899, 1896, 1903, 1907, 1908, 1911, 1917, 1913, 1940, 1944, 1943, 1942, 1941, 1946, 1950, 1956, 1954, 1957, 1962, 1958, 1961, 1989, 1990, 1985, 1983, 1977, 1982, 1979, 1981, 1975, 1976 },
              PriToneElemCount = 996,
              SecToneElemCount = 34,
              Size = 64,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCS3_POS_3_TONEMAPPING_PUNC,
            new WaveformParameter80p80()
            {
              MCS = "42",
              ToneAllocationData = new int[] { 1892, 1896, 1903, 1906, 1907, 1909, 1911, 1915, 1917, 1918, 1921, 1922, 1913, 1914, 1916, 1919, 1945, 1941, 1940, 1942, 1946, 1948, 1950, 1951, 1958, 1952, 1953, 1956, 1955, 1957, 1961, 1954, 1960, 1962, 1964, 1965, 1987, 1985, 1990, 1989, 1977, 1981, 1980, 1983, 1982, 1979, 1978, 1975, 1976, 1999, 2000 },
              PriToneElemCount = 996,
              SecToneElemCount = 50,
              Size = 77,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCSX,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1991, 1993, 1996, 2000, 1900, 1898, 1894, 1890, 1942, 1946, 1945, 1941, 1938, 1939, 1932, 1936, 1926, 1930, 1927, 1931, 1929, 1935, 1943, 1924, 1911, 1907, 1919, 1915, 1917, 1923, 1921, 1910 },
              PriToneElemCount = 996,
              SecToneElemCount = 32,
              Size = 79,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCSX_POS_1,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1979, 1981, 1983, 1985, 1987, 1989, 1990, 1992, 1995, 1998, 1898, 1896, 1894, 1892, 1890, 1941, 1935, 1939, 1934, 1937, 1936, 1933, 1938, 1940, 1944, 1942, 1945, 1930, 1931, 1927, 1928, 1929, 1925, 1926, 1919, 1917, 1913, 1911, 1909, 1905, 1903, 1901 },
              PriToneElemCount = 996,
              SecToneElemCount = 40,
              Size = 76,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCSX_POS_2,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1981, 1978, 1982, 1983, 1985, 1987, 1989, 1995, 1998, 1996, 1897, 1894, 1892, 1895, 1889, 1943, 1941, 1935, 1938, 1939, 1934, 1933, 1936, 1940, 1937, 1927, 1931, 1926, 1929, 1930, 1924, 1918, 1917, 1913, 1910, 1906, 1907 },
              PriToneElemCount = 996,
              SecToneElemCount = 35,
              Size = 76,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCSX_POS_3,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1981, 1978, 1979, 1983, 1985, 1987, 1995, 1993, 1998, 1900, 1898, 1897, 1894, 1943, 1940, 1942, 1941, 1945, 1938, 1936, 1934, 1932, 1937, 1939, 1924, 1918, 1919, 1917, 1914, 1915, 1913, 1922, 1911, 1910, 1909, 1906, 1907, 1905 },
              PriToneElemCount = 996,
              SecToneElemCount = 38,
              Size = 76,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCSX_POS_4,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1981, 1982, 1979, 1978, 1985, 1987, 1989, 1990, 1992, 1983, 1994, 1898, 1897, 1894, 1893, 1890, 1891, 1942, 1940, 1946, 1944, 1934, 1938, 1939, 1936, 1937, 1926, 1930, 1931, 1929, 1923, 1922, 1921, 1914, 1918, 1919, 1917, 1911, 1907, 1909, 1910, 1906 },
              PriToneElemCount = 996,
              SecToneElemCount = 38,
              Size = 76,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCSX_POS_5,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1981, 1978, 1979, 1983, 1987, 1985, 1995, 1998, 1990, 1892, 1898, 1895, 1889, 1893, 1886, 1941, 1944, 1938, 1934, 1937, 1936, 1931, 1938, 1939, 1933, 1922, 1918, 1926, 1929, 1927, 1914, 1919, 1917, 1913, 1914, 1915, 1905, 1904, 1910, 1911, 1914 },
              PriToneElemCount = 996,
              SecToneElemCount = 35,
              Size = 76,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCSX_POS_6,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1981, 1978, 1979, 1983, 1986, 1985, 1987, 1988, 1994, 1998, 1893, 1898, 1896, 1890, 1894, 1943, 1937, 1940, 1941, 1936, 1934, 1937, 1939, 1938, 1925, 1923, 1927, 1931, 1926, 1918, 1917, 1913, 1911, 1912, 1915, 1910, 1907, 1909, 1907, 1918 },
              PriToneElemCount = 996,
              SecToneElemCount = 38,
              Size = 76,
              SpacingFactor = 1,
            }
          },
          {
            WLAN_RATE.RATE_NUM_80P80_HE_MCSX_POS_7,
            new WaveformParameter80p80()
            {
              MCS = "48",
              ToneAllocationData = new int[] { 1981, 1979, 1980, 1982, 1983, 1985, 1986, 1990, 1987, 1992, 1898, 1897, 1895, 1894, 1896, 1893, 1943, 1941, 1942, 1933, 1938, 1936, 1937, 1934, 1939, 1940, 1926, 1931, 1935, 1930, 1927, 1929, 1923, 1919, 1917, 1918, 1912, 1913, 1916, 1914, 1910, 1914 },
              PriToneElemCount = 996,
              SecToneElemCount = 36,
              Size = 76,
              SpacingFactor = 1,
            }
          },
        };
#else
    private static readonly Dictionary<byte, AxRuToneAllocation> AxRuAllocationTable;
    private static readonly Dictionary<WLAN_Gen6_ChannelBondingState, ChannelPositionParameter> ChannelPositionParameters;
    private static readonly Dictionary<WLAN_Gen6_ChannelBondingState, PrimaryChannelParameter> PrimaryChannelParameters;
    private static readonly Dictionary<WLAN_RATE, WaveformParameter80p80> WaveformParameters80p80;
#endif

    /// <summary>
    /// SA instrument handle
    /// </summary>
    private ISpectrumAnalyzer saHandle = null;
    private ISpectrumAnalyzer_OneButtonMeasurement saOneButtonHandle = null;
    private ISpectrumAnalyzer_ChannelPowerMeasurement saChannelPowerHandle = null;
    private IRFSwitch swInterface = null; // To get SA output

    private string[] spurPath;

    /// <summary>Initial size of the spur power search array.</summary>
    private int spurSearchPowerArraySize;

    /// <summary>Array of spurious power values. Each array element corresponds to a spur frequency.</summary>
    private double[] spurSearchPowerArray;

    /// <summary>Element index of the last passing spur frequency.</summary>
    private int lastPassSpurSearchIndex;

    /// <summary>Element index of the last failing spur frequency.</summary>
    private int lastFailSpurSearchIndex;

    /// <summary>Index of the last pivot element processed.</summary>
    private int pivotIndex;

    /// <summary>Index of the next pivot element to be processed.</summary>
    private int lastPivotIndex;

    private double combinedSpurPeakLimit;

    private IWCNTesterInterface_Blocker BlockerTestBox;
    private string blkrTesterResourceID;
    private string blkrStationCalPathName;
    private string blkrTesterConfigFilePath;

    private bool isNxN; // Whether DUT has 2 antennas

    public static WLANTestSuite tsInst;
    private string errorMessage;
    private Capabilities caps;
    private IWCNTesterInterface_WLAN WLANTestBox_MIMO;
    private IAgilentAttenuatorSwitchDriver attInterface;
    private IWCNTesterInterface_WLAN WLANTestBox;
    private bool _txLoopbackVsgState;
    private string wlanTesterResourceID;
    private string wlanTesterConfigFile;

    [DllImport("kernel32.dll", EntryPoint = "SearchPath", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern uint SearchPath(string lpPath, string lpFileName, string lpExtension, int nBufferLength, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder lpBuffer, out IntPtr lpFilePart);

    #endregion

    /// <summary>
    /// Intialize Spec Analyzer
    /// TestParameter("testerConfigFileName", Value = TILib_Settings.DEFAULT_WCN_CONFIG_FILEPATH, UnitOfMeasure = "filePathName", Description = "WLAN Tester Config File name including path")]
    /// TestParameter("spur_rbw", Value = "1000", MinValue = "", MaxValue = "", UnitOfMeasure = "KHZ", Description = "Resolution Bandwidth for Spurious Peak Measurement", ParentTestParameter="AutoSpuriousMeasurementSettingsEnable")]
    /// TestParameter("spur_vbw", Value = "3000", MinValue = "", MaxValue = "", UnitOfMeasure = "KHZ", Description = "Video Bandwidth for Spurious Peak Measurement", ParentTestParameter="AutoSpuriousMeasurementSettingsEnable")]
    /// TestParameter("spur_detectionType", Value = "3", MinValue = "", MaxValue = "", UnitOfMeasure = "Detection Type", ParentTestParameter="AutoSpuriousMeasurementSettingsEnable")]
    /// TestParameter("spur_traceType", Value = "4", MinValue = "", MaxValue = "", UnitOfMeasure = "Trace Type", ParentTestParameter="AutoSpuriousMeasurementSettingsEnable")]
    /// 
    /// TestParameter("AutoSweepTimeEnable", Value = "True", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Auto setting for sweep time ( false : use input sweep times )")]
    /// TestParameter("spur_sweepTime", Value = "1", MinValue = "", MaxValue = "Ms", UnitOfMeasure = "VBW in KHz", ParentTestParameter="AutoSweepTimeEnable")]
    /// TestParameter("CP_sweepTime", Value = "10", MinValue = "", MaxValue = "Ms", UnitOfMeasure = "VBW in KHz", ParentTestParameter="AutoSweepTimeEnable")]
    /// 
    /// TestParameter("AutoAttenuationEnable", Value = "True", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Auto attenuation ( false : use input attenuation for spur and channel power measurement )")]
    /// TestParameter("spur_attenuation", Value = "30.0", MinValue = "", MaxValue = "dB", UnitOfMeasure = "Attenuation setting for spur measurement", ParentTestParameter="AutoAttenuationEnable")]
    /// TestParameter("spur_refLevel", Value = "3.0", MinValue = "", MaxValue = "dB", UnitOfMeasure = "Reference Level for spur measurement", ParentTestParameter="AutoAttenuationEnable")]
    /// TestParameter("CP_attenuation", Value = "30.0", MinValue = "", MaxValue = "dB", UnitOfMeasure = "Attenuation for Channel Power Measurement", ParentTestParameter="AutoAttenuationEnable")]
    /// TestParameter("CP_refLevel", Value = "10.0", MinValue = "", MaxValue = "dB", UnitOfMeasure = "Reference Level for Channel Power Measurement", ParentTestParameter="AutoAttenuationEnable")]
    /// 
    /// TestParameter("AutoTraceAveragesEnable", Value = "True", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Auto setting for number of averaging ( false : use input sweep times )")]
    /// TestParameter("spur_traceAverages", Value = "10", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Trace Average for Initial Spurious Search", ParentTestParameter="AutoTraceAveragesEnable")]
    /// TestParameter("spur_finalTraceAverages", Value = "100", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Trace Average for Final Spurious Peak Search", ParentTestParameter="AutoTraceAveragesEnable")]
    /// TestParameter("CP_traceAverages", Value = "10", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Trace Average for Channel Power Measurement", ParentTestParameter="AutoTraceAveragesEnable")]
    /// TestParameter("CP_rbw", Value = "1000", MinValue = "", MaxValue = ", ", UnitOfMeasure = "KHZ", Description = "Resolution Bandwidth for Channel Power Measurement")]
    /// TestParameter("CP_vbw", Value = "3000", MinValue = "", MaxValue = ", ", UnitOfMeasure = "KHZ ", Description = "Video Bandwidth for Channel Power Measurement")]
    /// TestParameter("CP_detectorType", Value = "3", MinValue = "", MaxValue = ", ", UnitOfMeasure = "", Description = "Detector Type for Channel Power Measurement")]
    /// TestParameter("CP_traceType", Value = "1", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Trace Type for Channel Power Measurement")]
    /// 
    /// TestParameter("saResourceId", Value = "Agilent440X", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Resource ID string for spur Spectrum analyzer")]
    /// TestParameter("spurSAPathName", Value = "NI_SA_CH0,NI_SA_CH1", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Spur spectrum analyzer path name; Comma separated paths for multiple chains")]
    /// TestParameter("stationCalFileName", DefaultValue = "", MinValue = "", MaxValue = "", UnitOfMeasure = "filePathName", Description = "Station cal path loss file name")]
    /// </summary>
    /// <returns></returns>
    [QTMTest]
    [QTMParameter("testerConfigFileName", "", " ", " ", "", "Config file name that contains Spur equipment", DisplayHint = DisplayHints.FILE)]
    [QTMParameter("stationCalFileName", "", " ", " ", "", "Station cal path loss file name", DisplayHint = DisplayHints.FILE)]
    [QTMParameter("saResourceId", "Agilent440X", " ", " ", "", "Resource ID string for spur Spectrum analyzer")]
    [QTMParameter("spurSAPathName", "NI_SA_CH0,NI_SA_CH1", " ", " ", "", "Spur spectrum analyzer path name; Comma separated paths for multiple chains")]
    public bool InitializeGenericSA(string testerConfigFileName, string stationCalFileName, string saResourceId, string spurSAPathName)
    {
      
      this.errorMessage = "";

      try
      {
        this.spurPath = spurSAPathName.Split(new char[] { ',' });
        
        if (spurPath.Length == 1)
        {//If only 1 path is given make that path available for all chains
          spurPath = new string[]{spurPath[0],spurPath[0],spurPath[0],spurPath[0]};
        }
        ResourceManager.ConfigFileName = testerConfigFileName;
        QTAStationCalMgr.StationCalDataFileName = stationCalFileName;
        
        getSpecAnalyzer(saResourceId);
      }
      catch (System.Exception ex)
      {
        LogError("InitializeGenericSA: " + ex.Message);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Measure spurious power using RF port center frequency and custom start/end scan frequencies.
    /// TestParameter("channel", Value = "5180", MinValue = "", MaxValue = "", UnitOfMeasure = "MHz", Description = " Tx Center frequency in MHz")]
    /// TestParameter("rate", Value = "RATE_11N_HT20_MCS0", MinValue = "", MaxValue = "", UnitOfMeasure = "WLAN_RATE", Description = "WLAN Data rate Enums")]
    /// TestParameter("chainMask", Value = "3", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = "Chain mask")]
    /// TestParameter("dutTxPower", DefaultValue = "-999.0", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "", Description = " Dut Tx power")]
    /// TestParameter("txPowerStart", Value = "18.0", MinValue = "", MaxValue = "", UnitOfMeasure = "dBm", Description = " Tx Power stopping level in DBm")]
    /// TestParameter("txPowerStop", Value = "0.0", MinValue = "", MaxValue = "", UnitOfMeasure = "dBm", Description = " Tx Power starting level in DBm")]
    /// TestParameter("txPowerStep", Value = "1.0", MinValue = "", MaxValue = "", UnitOfMeasure = "dBm", Description = " Tx Power incremental step")]
    ///
    /// TestParameter("startScanFreq",Value = "5720.0","5850.0",UnitOfMeasure ="MHZ",Description = " Spurious emission detection starting scan frequency")]   
    ///TestParameter("stopScanFreq", Value = "5725.0","5875.0",UnitOfMeasure ="MHZ",Description = " Spurious emission detection stop scan frequency")]
    /// TestParameter("dutTxSettlingDelay", Value = "10", MinValue = "", MaxValue = "", UnitOfMeasure = "ms", Description = " DUT Tx setting time delay in ms")]
    /// TestParameter("switchResourceName", Value = "SWITCH_1", MinValue = "", MaxValue = "", UnitOfMeasure = "", Description = " RF switch name")]
    /// TestParameter("measuredDutPeakPower", DefaultValue = "-999.0", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm", Description = " Measured Tx power at instrument side")]
    /// TestParameter("absSpurPeakLimit", Value = "-27.0", MinValue = "", MaxValue = "", UnitOfMeasure = "dBm", Description = " Absolute Spurious emission detection peak power")]   
    /// TestParameter("measuredSpurPeakPower", DefaultValue = "-999.0", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm", Description = " Measured Spur peak power")]
    /// TestParameter("measuredSpurPeakPowerFreq", DefaultValue = "-999.0", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "MHz", Description = " Measured Spur peak power frequency")]
    /// </summary>
    /// <returns>
    /// true if everything went well, false otherwise
    /// </returns>
    [QTMTest]
    [QTMParameter("channel", "5180", " ", " ", "", " Tx Center frequency in MHz or channel number")]
    [QTMParameter("rate", "RATE_11N_HT20_MCS0", " ", " ", "WLAN_RATE", "WLAN Data rate Enums")]
    [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
    [QTMParameter("txPowerStart", "18.0", " ", " ", "dBm", "TX Power stopping level in DBm")]
    [QTMParameter("txPowerStop", "0.0", " ", " ", "dBm", "TX Power starting level in DBm")]
    [QTMParameter("txPowerStep", "1.0", " ", " ", "dBm", "TX Power incremental step")]
    [QTMParameter("startScanFreq", "5720.0,5850.0", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "MHz", Description = " Spurious emission detection starting scan frequency")]
    [QTMParameter("stopScanFreq", "5725.0,5875.0", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "MHz", Description = " Spurious emission detection stop scan frequency")]
    [QTMParameter("absSpurPeakLimit", "-27.0", " ", " ", "dBm", " Absolute Spurious emission detection peak power")]
    [QTMParameter("AutoSpuriousMeasurementSettingsEnable", "False", " ", " ", "", "Use automatic SA settings ( true : Use vendor default values )")]
    [QTMParameter("spur_rbw", "1000", " ", " ", "KHZ", "Resolution Bandwidth for Spurious Peak Measurement", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
    [QTMParameter("spur_vbw", "3000", " ", " ", "KHZ", "Video Bandwidth for Spurious Peak Measurement", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
    [QTMParameter("spur_detectionType", "3", " ", " ", "Detection Type", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
    [QTMParameter("spur_traceType", "4", " ", " ", "Trace Type", ParentName = "AutoSpuriousMeasurementSettingsEnable")]

    [QTMParameter("AutoSweepTimeEnable", "True", " ", " ", "", "Auto setting for sweep time ( false : use input sweep times )")]
    [QTMParameter("spur_sweepTime", "1", " ", "Ms", "VBW in KHz", ParentName = "AutoSweepTimeEnable")]
    [QTMParameter("CP_sweepTime", "10", " ", "Ms", "VBW in KHz", ParentName = "AutoSweepTimeEnable")]

    [QTMParameter("AutoAttenuationEnable", "True", " ", " ", "", "Auto attenuation ( false : use input attenuation for spur and channel power measurement )")]
    [QTMParameter("spur_attenuation", "30.0", " ", "dB", "Attenuation setting for spur measurement", ParentName = "AutoAttenuationEnable")]
    [QTMParameter("spur_refLevel", "3.0", " ", "dB", "Reference Level for spur measurement", ParentName = "AutoAttenuationEnable")]
    [QTMParameter("CP_attenuation", "30.0", " ", "dB", "Attenuation for Channel Power Measurement", ParentName = "AutoAttenuationEnable")]
    [QTMParameter("CP_refLevel", "10.0", " ", "dB", "Reference Level for Channel Power Measurement", ParentName = "AutoAttenuationEnable")]

    [QTMParameter("AutoTraceAveragesEnable", "True", " ", " ", "", "Auto setting for number of averaging ( false : use input sweep times )")]
    [QTMParameter("spur_traceAverages", "10", " ", "", "Trace Average for Initial Spurious Search", ParentName = "AutoTraceAveragesEnable")]
    [QTMParameter("spur_finalTraceAverages", "100", " ", "", "Trace Average for Final Spurious Peak Search", ParentName = "AutoTraceAveragesEnable")]
    [QTMParameter("CP_traceAverages", "10", " ", "", "Trace Average for Channel Power Measurement", ParentName = "AutoTraceAveragesEnable")]
    [QTMParameter("CP_rbw", "1000", "KHZ", ", ", " ", "Resolution Bandwidth for Channel Power Measurement")]
    [QTMParameter("CP_vbw", "3000", "KHZ ", ", ", " ", "Video Bandwidth for Channel Power Measurement")]
    [QTMParameter("CP_detectorType", "3", " ", ", ", " ", "Detector Type for Channel Power Measurement")]
    [QTMParameter("CP_traceType", "1", " ", " ", "", "Trace Type for Channel Power Measurement")]
    [QTMParameter("dutTxSettlingDelay", "10", " ", " ", "ms", "DUT Tx setting time delay in ms")]
    [QTMParameter("switchResourceName", "SWITCH_1", " ", " ", "", "RF switch name")]
    [QTMParameter(DefaultValue = "-999.0", LowerLimit = "", UpperLimit = "", ArgumentName = "dutTxPower", Description = " Dut Tx power in DBm")]
    [QTMParameter(DefaultValue = "-999.0", LowerLimit = "", UpperLimit = "", ArgumentName = "measuredDutOutputPower", Description = " Measured Tx power at instrument side in DBm")]
    [QTMParameter(DefaultValue = "-999.0", LowerLimit = "", UpperLimit = "", ArgumentName = "measuredSpurPeakPower", Description = " Measured Spur peak power in DBm")]
    [QTMParameter(DefaultValue = "-999.0", LowerLimit = "", UpperLimit = "", ArgumentName = "measuredSpurPeakPowerFreq", Description = " Measured Spur peak power frequency in MHz")]
    public bool WlanGenericSAEmissions_NxN(
      double channel,
      WLAN_DataRate rate,
      WLAN_CHAIN_MASK chainMask,
      double txPowerStart,
      double txPowerStop,
      double txPowerStep,
      double[] startScanFreq,
      double[] stopScanFreq,
      double absSpurPeakLimit,

      bool AutoSpuriousMeasurementSettingsEnable,
      Int32 spur_rbw,
      Int32 spur_vbw,
      DetectionTypeOption spur_detectionType,
      TraceTypeOption spur_traceType,

      bool AutoSweepTimeEnable,
      double spur_sweepTime,
      double CP_sweepTime,

      bool AutoAttenuationEnable,
      double spur_attenuation,
      double spur_refLevel,
      double CP_attenuation,
      double CP_refLevel,

      bool AutoTraceAveragesEnable,
      Int32 spur_traceAverages,
      Int32 spur_finalTraceAverages,
      Int32 CP_traceAverages,
      Int32 CP_rbw,
      Int32 CP_vbw,
      DetectionTypeOption CP_detectorType,
      TraceTypeOption CP_traceType,

      int dutTxSettlingDelay,
      string switchResourceName,
      out double[] dutTxPower,
      out double[] measuredDutPeakPower,
      out double[] measuredSpurPeakPower,
      out double[] measuredSpurPeakPowerFreq)
    {
      measuredDutPeakPower = new double[] { -999.0 };
      measuredSpurPeakPower = new double[] { -999.0 };
      measuredSpurPeakPowerFreq = new double[] { -999.0 };
      dutTxPower = new double[] { -999.0 };

      try
      {
        WlanTestSharedInfo.Dut.StopDutTx();
        saHandle.Preset();
        System.Threading.Thread.Sleep(5000);

        // Init operation settings to save setting fields of SA, Display : For user see how to control SA for spectral measurement
        SA_operationSettings.AutoSpuriousMeasurementSettingsEnable = AutoSpuriousMeasurementSettingsEnable;
        SA_operationSettings.spur_rbw = spur_rbw;
        SA_operationSettings.spur_vbw = spur_vbw;
        SA_operationSettings.spur_detectMode = spur_detectionType;
        SA_operationSettings.spur_traceType = spur_traceType;

        SA_operationSettings.spur_sweepTime = spur_sweepTime;

        SA_operationSettings.spur_attenuation = spur_attenuation;
        SA_operationSettings.spur_refLevel = spur_refLevel;
        SA_operationSettings.AutoSweepTimeEnable = AutoSweepTimeEnable;
        SA_operationSettings.AutoAttenuatonEnable = AutoAttenuationEnable;
        SA_operationSettings.AutoTraceAveragesEnable = AutoTraceAveragesEnable;
        SA_operationSettings.CP_rbw = CP_rbw;
        SA_operationSettings.CP_vbw = CP_vbw;
        SA_operationSettings.CP_traceAverages = CP_traceAverages;
        SA_operationSettings.CP_sweepTime = CP_sweepTime;
        SA_operationSettings.CP_attenuation = CP_attenuation;
        SA_operationSettings.CP_refLevel = CP_refLevel;
        SA_operationSettings.CP_sweepTime = CP_sweepTime;
        SA_operationSettings.CP_detectorType = CP_detectorType;
        SA_operationSettings.CP_traceType = CP_traceType;

        if (txPowerStop > txPowerStart)
        {
          throw new WLANCustomException(string.Format("Tx Power stop {0} cannot be higher than Tx power start {1}, search for spur always starts from higher power to lower power", txPowerStop, txPowerStart));
        }


        checkSAHandle();

        if (startScanFreq.Length != stopScanFreq.Length)
        {
          throw new WLANCustomException(string.Format("startScanFreq and stopScanFreq should have the same number of elements please check these params"));
        }

        // Verify the validity of input steps.
        txPowerStep = (txPowerStep >= 0) ? txPowerStep : -txPowerStep;

        int numOfEnabledChains = BitCount((byte) chainMask);
        measuredDutPeakPower = new double[numOfEnabledChains];
        measuredSpurPeakPower = new double[numOfEnabledChains];
        measuredSpurPeakPowerFreq = new double[numOfEnabledChains];
        dutTxPower = new double[numOfEnabledChains];
        double t_absSpurPeakLimit = Math.Round(absSpurPeakLimit, 2);
        

        double testBwHz = WlanTestSharedInfo.getBWFromWlanRate(rate);

        double currentTxPower = txPowerStart;
        // Setup the reference level for SA
          if (AutoAttenuationEnable)
          {
            double noiseFloor = t_absSpurPeakLimit - 22;
            if(noiseFloor > maxTargetedNoiseFloor)
            {
              noiseFloor = maxTargetedNoiseFloor; // limit noise floor so that we can measure signals with wide input signal levels
            }
            WlanTestSharedInfo.Dut.StopDutTx();
            SA_operationSettings.spur_refLevel = CalculateRefLevel(startScanFreq[0], stopScanFreq[0], noiseFloor);
          }
          WlanTestSharedInfo.Dut.ResumeDutTx();

        // Setup the SA handle before entering the for loop
        SetupSAForSpur(SA_operationSettings);


        int channelFreq = chanId2FreqMhz((int)channel);
        int numOfScanFreq = startScanFreq.Length;
        QTALogMgr.Log(string.Format("---------\t---------\t---------\t---------\t---------\t---------\t---------\t---------\t---------\t---------"));
        QTALogMgr.Log(string.Format("Chain   \tCF      \tPower   \tPkPwr   \tStartF  \tEndF    \tPLoss   \tSpur    \tLimit   \tSpurF   "));
        QTALogMgr.Log(string.Format("---------\t---------\t---------\t---------\t---------\t---------\t---------\t---------\t---------\t---------"));
        for (currentTxPower = txPowerStart; currentTxPower >= txPowerStop; currentTxPower -= txPowerStep)
        {
          CheckForQSPRStopOrAbort();
			
          // Set the Dut Tx for power iteration
          WlanTestSharedInfo.Dut.SetTxPower(currentTxPower);

          // Wait for Dut settling time
          Thread.Sleep(dutTxSettlingDelay);

          for (int j = 0; j < numOfEnabledChains; j++)
          {
            // Initialize the measureDutPeakPower array
            dutTxPower[j] = currentTxPower;
            measuredDutPeakPower[j] = -999.0;
            measuredSpurPeakPower[j] = -999.0;
            measuredSpurPeakPowerFreq[j] = 0;
          }
          bool chainFinished = false;
          for (int j = 0; j < numOfEnabledChains && !chainFinished; j++)
          {
			
            int curentActiveChain = findEnabledChainIndexFromMask(chainMask,j);
			
			// fetch pathloss from stationcal
            double ChainLoss = QTAStationCalMgr.GetPathLoss(spurPath[curentActiveChain], channelFreq);

            MeasureSpur(channelFreq, channelFreq - testBwHz / 2, channelFreq + testBwHz / 2, out measuredDutPeakPower[j], out _qsprUnUsedPortIndicator, SAAbsolutePosition.SUGGESTED_START_FREQ, SAPositionOffset.None, 0.0);
			measuredDutPeakPower[j]=Math.Round(measuredDutPeakPower[j] + ChainLoss, 2);
			
			
			absSpurPeakLimit = t_absSpurPeakLimit;
            for (int i = 0; i < numOfScanFreq && !chainFinished; i++)
            {
              MeasureSpur(channelFreq, startScanFreq[i], stopScanFreq[i], out measuredSpurPeakPower[j], out measuredSpurPeakPowerFreq[j], SAAbsolutePosition.SUGGESTED_START_FREQ, SAPositionOffset.None, 0.0);
			 measuredSpurPeakPowerFreq[j] = Math.Round((measuredSpurPeakPowerFreq[j] / 1000000),2);
			  ChainLoss = QTAStationCalMgr.GetPathLoss(spurPath[curentActiveChain], measuredSpurPeakPowerFreq[j]);
			  
			  measuredSpurPeakPower[j] = Math.Round(measuredSpurPeakPower[j] + ChainLoss, 2); // Add pathloss
			  QTALogMgr.Log(string.Format("{0:0}\t{1:0.00}\t{2:0.00}\t{3:0.00}\t{4:0}\t{5:0}\t{6:0.00}\t{7:0.00}\t{8:0.00}\t{9:0.00}", curentActiveChain, channelFreq, currentTxPower, measuredDutPeakPower[j], startScanFreq[i], stopScanFreq[i], ChainLoss, measuredSpurPeakPower[j], absSpurPeakLimit, measuredSpurPeakPowerFreq[j]));
              if (measuredSpurPeakPower[j] > absSpurPeakLimit)
              {   
                chainFinished = true;
              }
            }
          }
          if (!chainFinished)
          {
            break;
          }
        }
        QTALogMgr.Log("Final txPower [" + currentTxPower + "] txPowerStop[" + txPowerStop + "]");
        if (currentTxPower >= txPowerStop)
          return true;
        else
          return false;
      }
      catch (System.Exception ex)
      {
        LogError("WlanGenericSpurEmissions_NxN: " + ex.Message);
        
        return false;
      }
    }

    public static bool _blockerCalTableLoaded
    {
      get;
      set;
    }

    #region Utility Functions
    /// <summary>
    /// Add the level values of each row or column in a file by converting the level values from Db to Watt, adding the Watt values and then converting
    /// the added Watt value back to Db. Output is in "SummatedDataDb" field.Returns false if the file cannot beopened or the row/column is not found in the file or
    /// there is a failure in the calculations.
    /// </summary>
    /// <param name="SummatedDataDb">Adding rows/column total in Db.</param>
    /// <param name="filePathName">File (including complete path) containing rows/columns of level data.</param>
    /// <param name="rowColumnToSummate">Row/Column to sum the level data elements. Default is first row/column(0).</param>
    /// <param name="fileDataInColumn">True if level data (all rows) are in one column (each row 1 level data element) or each row of level data has 1 or more columns of
    /// level data.</param>
    /// <returns></returns>
    public bool DbWattSumDb_(
      out double SummatedDataDb,
      string filePathName = "",
      int rowColumnToSummate = 0,
      bool fileDataInColumn = true)
    {
      SummatedDataDb = double.NegativeInfinity;

      filePathName = string.IsNullOrEmpty(filePathName) ? "" : RemoveLeadingAndTrailingQuotes(filePathName).Trim();
      if (filePathName.Length == 0)
      {
        LogError("DbWattSumDb_() failed: filePathName is null or empty.\n");
        return false;


      }

      string currLineRead;
      double accum, currDataRead;
      int dataCount;

      try
      {

        StreamReader inputFile = new StreamReader(filePathName);
        using (inputFile)
        {
          try
          {

            accum = 0;
            dataCount = 0;
            if (!fileDataInColumn)
            {//Get Row level elements and sum them for each row from each data row in file
              int currRow = 0;
              while ((currLineRead = inputFile.ReadLine()) != null)
              {
                if (rowColumnToSummate == currRow++)
                {//Currently analyzing the row of interest
                  foreach (string elem in currLineRead.Split(','))
                  {
                    if (double.TryParse(elem, _numberStyleFloat, _formatProvider, out currDataRead))
                    {// Convert the level data in Db to Watt for summation.
                      accum += Math.Pow(DEFAULT_spur_sweepTime, currDataRead / DEFAULT_spur_sweepTime);
                      dataCount++;
                    }
                  }
                  break; //done with the row of interest
                }//end if row of interest to process
              }//end while read each row until the row of interest to process has been reiched

              //Check to see whether the row of interest been found and the elements in the row summed (indicated when count > 0).
              if (dataCount == 0)
              {//Row was not found
                LogError("DbWattSumDb_() failed: file does not contain a data row (" + rowColumnToSummate + ").\n");
                return false;
              }//nd error - user specificed a range of interest not in the file

            }
            else
            {//Get column level elements with one column pre row in each data row of the file
              while ((currLineRead = inputFile.ReadLine()) != null)
              {
                string[] levelData = currLineRead.Split(',');

                if (rowColumnToSummate >= levelData.Length)
                {//	Column not found
                  LogError("DbWattSumDb_() failed: file does not contain a data column (" + rowColumnToSummate + ").\n");
                  return false;
                }

                if (double.TryParse(levelData[rowColumnToSummate], _numberStyleFloat, _formatProvider, out currDataRead))
                {// Convert the level data in Db to Watt for summation.
                  accum += Math.Pow(DEFAULT_spur_sweepTime, currDataRead / DEFAULT_spur_sweepTime);
                  dataCount++;
                }

              }
              if (dataCount == 0)
              {//Column was not found
                LogError("DbWattSumDb_() failed: file does not contain a data column (" + rowColumnToSummate + ").\n");

                return false;
              }

            }//end summing of columns

            //Convert the accumulated data back to Db
            SummatedDataDb = (accum.ToString() == "0") ? 0 : (DEFAULT_spur_sweepTime * Math.Log10(accum));


          }
          catch (Exception ex)
          {
            LogError("DbWattSumDb_() failed: " + ex.Message);
            return false;
          }// inner catch
        }//end using


      }//end of outer try
      catch (Exception ex)
      {
        LogError("DbWattSumDb_() failed: " + ex.Message);
        return false;
      }// outer catch


      return true;
    }// end DbWattSumDb_

    [QTMTest]
    [QTMParameter("WlanTesterResourceID", "WLANTester", " ", " ", "ResourceID", "Tester ResourceID")]
    public bool ScpiCloseSocket(string WlanTesterResourceID)
    {
      this.errorMessage = "";

      try
      {
        wlanTesterResourceID = WlanTesterResourceID;
        getWLANTestBox();
        ((IWCNTester)WLANTestBox).DisconnectToTester();
        foreach (System.Collections.Generic.KeyValuePair<string, IWCNTesterInterface_WLAN> kvp in wlanTesterList)
        {
          if (kvp.Value == this.WLANTestBox)
          {
            wlanTesterList.Remove(kvp.Key);
            QTALogMgr.Debug("Remove wlanTester: " + kvp.Key);
            break;
          }
        }
      }
      catch (System.Exception ex)
      {
        LogError("DisconnectWlanTester() failed: " + ex.Message);
        return false;
      }

      return true;
    }

    [QTMTest("Opens the SCPI socket connection to the tester hardware")]
    [QTMParameter("testerConfigFileName", "C:\\Talvavan\\WCN\\ProdTests\\ConfigFiles\\SCPI_Generic_Config_Example.xml", " ", " ", "filePathName", "WLAN Tester Config File name including path", DisplayHint = DisplayHints.FILE)]
    [QTMParameter("WlanTesterResourceID", "WLANTester", " ", " ", "ResourceID", "Tester ResourceID")]
    public bool ScpiOpenSocketToHw(
      string testerConfigFileName,
      string WlanTesterResourceID)
    {
      ErrorMessage = " ";
      try
      {
        ResourceManager.ConfigFileName = testerConfigFileName;
        this.wlanTesterConfigFile = testerConfigFileName;
        this.wlanTesterResourceID = WlanTesterResourceID;
        WlanTestSharedInfo.WlanTesterResourceID = WlanTesterResourceID;
        getWLANTestBox(true);
        
        ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiOpenSocketToHw();

        // Update capabilies
        caps = WLANTestBox.getCapabilities();
        WlanTestSharedInfo.Mimo = caps.mimo;
        WlanTestSharedInfo.CompositeEVM = caps.CompositeEVMSupported;
        WlanTestSharedInfo.ScpiTester = true;

        /////////////////////////////////////////////////////////////////////////
        // Update the wlanTesterList
        if (wlanTesterList.ContainsKey(WlanTesterResourceID))
        {
          wlanTesterList[WlanTesterResourceID] = WLANTestBox;
          QTALogMgr.Debug("Update wlanTester: " + WlanTesterResourceID);
        }
        else
        {
          wlanTesterList.Add(WlanTesterResourceID, WLANTestBox);
          QTALogMgr.Debug("Add wlanTester: " + WlanTesterResourceID);
        }
      }
      catch (System.Exception ex)
      {
        LogError("ScpiOpenSocketToHw() failed: " + ex.Message);
        return false;
      }

      return true;
    }

    [QTMTest("Send a text query to the instrument (NO Trim) and record & clear the error/event queue: status(s) and message(s). (SCPI-1999.pdf; Command Reference: 21.8 - ERRor Subsystem)"),
    QTMParameter("query", ":QCOM:WLAN:ERR?", " ", " ", "text", "The text query to send to the instrument (NO Trim), must end with a question mark (?). Example :SYSTem:ERRor? -OR- :QCOM:WLAN:ERR?"),
    QTMParameter("errorQuery", "", " ", " ", "text", "The input parameter 'query' sent to the instrument"),
    QTMParameter("timeoutMsec", "5000", " ", " ", "mSec", "The maximum number of milliSeconds to wait, for the text query to complete (default: 5000 ; minimum: 1 ; maximum: 900,000 milliSeconds [15 minutes])"),
    QTMParameter("errorNumber", "", " ", " ", "integer", "The error numerical value (0 = No error), returned from the instrument"),
    QTMParameter("errorDescription", "", " ", " ", "text", "The error text description, returned from the instrument")]
    public bool ScpiQueryErrors(
      string query,
      out string errorQuery,
      out int[] errorNumber,
      out string[] errorDescription,
      long timeoutMsec = 5000)
    {
      errorQuery = query;
      errorNumber = new int[0];
      errorDescription = new string[0];

      ErrorMessage = " ";
      try
      {
        getWLANTestBox();
        if (WLANTestBox == null)
        {
          LogError("ScpiQueryErrors() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
          return false;
        }
        if (!string.IsNullOrEmpty(query) && !query.Contains("?"))
        {
          LogError("ScpiQueryErrors() failed: a query must contain a query character '?': " + query + ".\n");
          return false;
        }
        
        if ((((IWCNTesterInterface_SCPI)WLANTestBox).ScpiQueryErrors(query, out errorQuery, out errorNumber, out errorDescription, timeoutMsec)))
        {
          return false;
        }
        else
        {
          return true;
        }
      }
      catch (System.Exception ex)
      {
        errorNumber = new int[] { _qsprIntError };
        errorDescription = new string[] { "ScpiQueryErrors() failed: " + ex.Message };
        LogError("ScpiQueryErrors() failed: " + ex.Message);
        return false;
      }
    }

    public bool ScpiQueryInstrumentParse_(
      string query,
      out string response,
      out object[] results,
      string responseFileName = "",
      string resultsFileName = "",
      char separatorCharacter = ',',
      long timeoutMsec = 5000)
    {
      response = "";
      results = new object[0];
      ErrorMessage = " ";
      try
      {
        getWLANTestBox();
        if (WLANTestBox == null)
        {
          LogError("ScpiQueryInstrumentParse() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
          return false;
        }
        if (!((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled())
        {
          LogError("ScpiQueryInstrumentParse() failed: Test requires SCPI communications to run.\n");
          return false;
        }
        if (!string.IsNullOrEmpty(query) && (query.Contains("?") == false))
        {
          LogError("ScpiQueryInstrumentParse() failed: A query must contain a query character '?': " + query + ".\n");
          return false;
        }
        response = ((IWCNTesterInterface_SCPI)WLANTestBox).ScpiQueryParseResponse(query, out results, responseFileName, resultsFileName, separatorCharacter, timeoutMsec);
      }
      catch (System.Exception ex)
      {
        results = new object[0];
        LogError("ScpiQueryInstrumentParse() failed: " + ex.Message);
        return false;
      }

      return true;
    }
    #endregion
  }
}
