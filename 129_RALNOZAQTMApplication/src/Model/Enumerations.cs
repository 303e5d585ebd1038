namespace RALNOZA.QTMApplication
{
    /// <summary>What is selected in the test tree; the toolbar is set from it.</summary>
    public enum TestTreeSelectedNode
    {
        Empty = 0,
        RootNode,
        LoopEnabledFolderNode,
        LoopDisabledFolderNode,
    }

    /// <summary>What is selected in (or entered/left of) the registry tree; the toolbar is set from it.</summary>
    public enum RegistrySelectedNode
    {
        Empty = 0,
        RegistryNode,
        ThisPCNode,
        DllLoadedNode,
        DllUnLoadedNode,
        DllNodeDisconnectedTarget,
        ScriptNode,
        TestNode,
        RemoteTargetConnected,
        RemoteTargetDisConnected,
        EntersRegistryTree,
        LeavesRegistryTree,
        EntersTreePanel,
        LeavesTreePanel,
    }

    public enum BreakPointTypes
    {
        None = 0,
        Enable,
        Disable,
    }

    public enum TimeOutActions
    {
        None = 0,
        Abort,
        AbortAndContinue,
    }

    /// <summary>The file format a tree is saved in; None keeps the tree's own format.</summary>
    public enum SaveAsFormat
    {
        None = 0,
        QSPR,
        QSPR2,
    }

    public enum BailOutLogicSelection
    {
        NoBailOut = 0,
        TestsBailOut,
        TestCasesBailOut,
        BothBailOut,
    }

    public enum ApprovalStates
    {
        Draft = 0,
        Saved,
        Active,
        EditApprove,
        APPROVED,
    }
}

namespace RALNOZA.QTMApplication.Registry
{
    public enum QTMTargetType
    {
        ThisPC = 0,
        Embedded,
    }

    /// <summary>A target's or the registry's message to the application (connected, disconnected, ...).</summary>
    public delegate void MessageDelegate(RALNOZA.QTMInterface.TestMsgType msgType, TestMessage message);
}

namespace RALNOZA.QTMApplication
{
    /// <summary>Which bound of an input parameter a loop sets.</summary>
    public enum LoopOnTypes
    {
        INPUTPARAM = 1,
        UL = 2,
        LL = 3,
    }

    /// <summary>How a loop makes its values. The first four are the tree schema's (135); the
    /// others were added by this version.</summary>
    public enum LoopTypes
    {
        STARTSTOPSTEP = 1,
        LIST = 2,
        BYCOUNT = 3,
        BYTIME = 4,
        VALUE_LIST,
        ParameterValue,
        Property,
        Groups,
        RemoteVariable,
        Assignment,
        CountDown,
        Forever,
        DeleteLoop,
    }
}

namespace RALNOZA.QTMApplication.TestConditions
{
    /// <summary>What a condition compares a parameter with. The first four are the tree schema's (135).</summary>
    public enum CompareType
    {
        Constant = 0,
        GlobalVariable = 1,
        LowerLimit = 2,
        UpperLimit = 3,
        Const,
        LocalValue,
        Assign,
    }
}

namespace RALNOZA.QTMInterface
{
    public enum TestCaseTypes
    {
        Automated = 0,
        Manual,
        Auto,
    }

    public enum SetupTeardownType
    {
        None = 0,
        Setup,
        Teardown,
    }

    public enum ExpectedResults
    {
        Pass = 0,
        Fail,
    }
}

namespace RALNOZA.QTMApplication
{
    /// <summary>What the loop grid's clipboard holds: a copied row or a copied cell.</summary>
    public enum CopyType
    {
        None = 0,
        Row,
        Cell,
    }
}
