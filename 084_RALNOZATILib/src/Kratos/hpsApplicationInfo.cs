/*
 * Build type, version and timestamp, all stored as strings.
 */
namespace RALNOZA.TILib.Kratos
{
    public struct HpsApplicationInfo
    {
        public string build_type;
        public string version;
        public string timestamp;
    }
}
