/*
 * Groups a tag number, its length and its value bytes into one value.
 */
namespace SELSATRO.Framework
{
    public struct NVMTag
    {
        public int      tagNumber;
        public int      tagLength;
        public byte[]   tagValue;
    }
}
