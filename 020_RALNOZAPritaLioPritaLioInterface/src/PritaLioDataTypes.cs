/*
 * Shared string values naming two data types; as static fields, not constants, they can be
 * reassigned.
 */
namespace RALNOZA.PritaLio.PritaLioInterface
{
    public static class PritaLioDataTypes
    {
        public static string FileFolderCollection = "FileFolderCollection";

        public static string TabularData = "TabularData";
    }
}
