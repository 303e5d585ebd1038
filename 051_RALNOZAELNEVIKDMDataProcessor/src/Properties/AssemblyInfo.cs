using System.Runtime.CompilerServices;

// The report generator creates the descriptor processors
[assembly: InternalsVisibleTo("049_RALNOZAELNEVIKDMApplicationsMana")]
