/*
 * Holds one process-wide static map from string names to integer indexes.
 */
using System.Collections.Generic;

internal class ColumnIndexCache
{
    internal static Dictionary<string, int> NameIndexMap;
}
