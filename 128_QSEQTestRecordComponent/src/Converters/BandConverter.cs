/*
 * Builds the label text for a band tree node from three bound values: an array of band numbers, an
 * array of downlink bandwidths and an array of uplink bandwidths. Each band is paired with the
 * bandwidth at the same index to form a "DL|" section and then a "UL|" section. When the last
 * section built comes out empty, the plain band numbers are listed instead. Conversion runs one
 * way only.
 */
using QSEQ_TestRecord_Schema;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Data;

namespace QSEQTestRecordComponent.Converters
{
    [ExcludeFromCodeCoverage]
    public class BandConverter : IMultiValueConverter
    {
        ///<summary>
        /// Convert Multi Band to TreeViewStyle(Band: DL|...-... UL|...-...)
        ///</summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Each input is matched by exact runtime type, so any other value, including a missing
            // binding value, becomes null and its section is skipped.
            decimal[] Bands = values[0] != null && values[0].GetType() == typeof(decimal[]) ? (decimal[])values[0] : null;
            DLBWClass[] DLBWs = values[1] != null && values[1].GetType() == typeof(DLBWClass[]) ? (DLBWClass[])values[1] : null;
            ULBWClass[] ULBWs = values[2] != null && values[2].GetType() == typeof(ULBWClass[]) ? (ULBWClass[])values[2] : null;

            string name = "Band";
            if (Bands != null)
            {
                string nameTemp = string.Empty;

                if (DLBWs != null)
                {
                    for (int i = 0; i < Bands.Length; ++i)
                    {
                        // Bands beyond the length of the bandwidth array get no DL entry.
                        if (i < DLBWs.Length)
                        {
                            // A "-" goes only between entries: bands {1, 3} with two DL bandwidths
                            // give "1<bw0>-3<bw1>".
                            nameTemp = $"{nameTemp}{(string.IsNullOrEmpty(nameTemp) ? string.Empty : "-")}{Bands[i].ToString()}{DLBWs[i].ToString()}";
                        }
                    }
                    // The DL section is appended even when no entry was produced.
                    name += $": DL|{nameTemp}";
                }

                if (ULBWs != null)
                {
                    // All returns true on an empty array, so an empty UL array also leaves the UL
                    // section out.
                    if (!ULBWs.All(ulBw => ulBw == ULBWClass.b100000))
                    {
                        nameTemp = string.Empty;
                        for (int i = 0; i < Bands.Length; ++i)
                        {
                            // Entries equal to b100000 are left out of the UL list.
                            if (i < ULBWs.Length && ULBWs[i] != ULBWClass.b100000)
                            {
                                nameTemp = $"{nameTemp}{(string.IsNullOrEmpty(nameTemp) ? string.Empty : "-")}{Bands[i]}{ULBWs[i]}";
                            }
                        }
                        // With no DL section the name is still "Band", so the UL part needs its
                        // own ": " prefix.
                        name += $"{(name.Equals("Band") ? ": UL|" : " UL|")}{nameTemp}";
                    }
                }
                
                // nameTemp holds the last section built, so with both bandwidth arrays null, bands
                // {1, 3} give "Band: 1 3".
                if(string.IsNullOrEmpty(nameTemp))
                {
                    var stringarray = Array.ConvertAll((decimal[])values[0], x => x.ToString());
                    name += $": {string.Join(" ", stringarray)}";
                }
            }

            // Without a band array the label is just "Band".
            return name;
        }

        ///<summary>
        /// Un-Implementation
        ///</summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
