using System.Runtime.CompilerServices;

// The data processor reads the raw histogram values (HistogramStatsData.Vals)
[assembly: InternalsVisibleTo("051_RALNOZAELNEVIKDMDataProcessor")]
