using System.Runtime.CompilerServices;

// Evnezo's ThemeManager derives from ThemeManagerInternal and drives its internal theme members.
[assembly: InternalsVisibleTo("RALNOZA.WPF.CustomControls")]
