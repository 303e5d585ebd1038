/*
 * One spur table line: frequency, spursToTrack and three spur values.
 */
namespace SELSATRO.CYNENIA.FMHCI
{
    public struct SpurTableEntry
    {
        public uint frequency;
        public uint spursToTrack;
        public uint spur0;
        public uint spur1;
        public uint spur2;
    }
}
