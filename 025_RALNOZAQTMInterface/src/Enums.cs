using System;
using System.Windows.Forms;

using RALNOZA.QTMInterface;

namespace RALNOZA.QTMInterface
{
    #region Enums

    /// <summary>
    /// Used by TestTree to format and display test parameter 
    /// </summary>
    public enum DisplayHints
    {
        /// <summary>
        /// CTST_DISPHINT_SPIN is 3, equal to FILE | CHECK, so a test for either of those bits also
        /// hits SPIN.
        /// </summary>
        CTST_DISPHINT_NORMAL = 0,
        CTST_DISPHINT_FILE = (1 << 0),
        CTST_DISPHINT_CHECK = (1 << 1),
        CTST_DISPHINT_SPIN = 3,
        CTST_DISPHINT_ENUM_LIST = (1 << 3),
        CTST_DISPHINT_CONSTRAINS = (1 << 8),
        CTST_DISPHINT_HAS_PARENT = (1 << 10),
        CTST_DISPHINT_YESNO = (1 << 12),
        CTST_DISPHINT_ONOFF = (1 << 13),
        /// <summary>
        /// TRUEFALSE is both YESNO and ONOFF set, so check it before testing either single bit.
        /// </summary>
        CTST_DISPHINT_TRUEFALSE = CTST_DISPHINT_YESNO | CTST_DISPHINT_ONOFF,

        HIVE_DISPHINT_DEC = (1 << 16),
        HIVE_DISPHINT_HEX = (1 << 17),
        /// <summary>
        /// OCT is DEC | HEX, so the number base is read from both bits together: 0x10000 decimal,
        /// 0x20000 hex, 0x30000 octal.
        /// </summary>
        HIVE_DISPHINT_OCT = (1 << 17) | (1 << 16),
    }


    /// <summary>
    /// short-based flags; values are combined to report several changed fields in one notice, and
    /// None (0) means nothing changed.
    /// </summary>
    [Flags]
    public enum ParamFieldChanged : short
    {
        None = 0x000,

        Value = 0x001,
        DataLogging = 0x002,
        Units = 0x004,
        Description = 0x008,
        GvSet = 0x10,
        GvGet = 0x20,
        LowerLimit = 0x0040,
        UpperLimit = 0x0080,
        LoggingCondition = 0x0100,
        ChartingEnabled = 0x0200,
        GvGetLL = 0x0400,
        GvGetUL = 0x0800,
    }

    /// <summary>
    /// Placement of a new node under its destination, used by AddTestInfo.position.
    /// </summary>
    public enum Position
    {
        First,
        Last,
        PreviousSibling,
        NextSibling,
        // The tree view's own placements: At the selected node (inside an open folder, else after
        // it), Above it, and Inside a folder.
        At,
        Above,
        Inside,
    }

    ///<summary>
    ///Types of format supported by PrintTabDelimited method
    ///</summary>
    public enum PrintMsgOptions
    {
        /// <summary>
        /// Writes header information for selected testtrees
        /// </summary>
        HeaderInfo,
        /// <summary>
        /// Writes row information to the TabDelimited file based on Filter conditions
        /// </summary>
        RowInfo,
        /// <summary>
        /// Adds filter column information to Status at the end of each row
        /// </summary>
        FilterColInfo
    }

    ///<summary>
    /// Denotes the type of html command that should be used
    /// </summary>
    public enum HTMLCommand
    {
        HTML_NAVIGATE,
        HTML_REFRESH

    }

    /// <summary>
    /// Commands for input to TPL2
    /// </summary>
    [Serializable]
    public enum Tpl2Command
    {
        PrintMessage,
        SaveToTPL2,
        SetFilter,
        SetFilters,
        StartTest,
        StartContext,
        StopContext,
        StopTest,
        Clear
    }

    #endregion

}
