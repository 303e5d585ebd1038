/*
 * Connector kinds with explicit values; Undefined is zero, so it is the default.
 */
namespace Evnezo.CustomControls.QDiagram
{
    public enum ConnectorType
    {
        Undefined = 0x00,
        Input = 0x01,
        Output = 0x02
    }

}
