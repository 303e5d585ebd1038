/*
 * USB stream identified by an endpoint ID string, which can be set or passed to Open.
 */
namespace RALNOZA.TILib.HWInterface
{
    public interface IUSB : IHWStream{
        string EndpointID { get; set; }
        void Open(string EndpointID);
    }
}
