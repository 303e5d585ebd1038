namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// The Bluetooth tester interface under its older name; the drivers written against it list it
    /// beside IWCNTesterInterface_BT_NS, which now holds its members.
    /// </summary>
    public interface IWCNTesterInterface_BT : IWCNTesterInterface_BT_NS
    {
    }
}
