namespace RALNOZA.TILib.WCNTester
{
    /// <summary>The second WCN tester that sends the blocker signal of a receiver blocking test.</summary>
    public interface IWCNTesterInterface_Blocker : IWCNTester
    {
        IWCNTesterInterface_SCPI generator { get; }

        /// <summary>True once the blocker generator has sent the packets it was given.</summary>
        bool VSGSentDone();
    }
}
