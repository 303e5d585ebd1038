/*
 * Declares the handler signature for test-tree node edit events and a three-valued direction flag
 * (None, Up, Down) for folder traversal.
 */
using System;
using System.Windows.Forms;
using RALNOZA.QTMInterface;
using RALNOZA.QsprShared;

namespace RALNOZA.QTMApplication
{
    public delegate void TestEditEventHandler(object sender, TestTreeNodeEventArgs e);

    /// <summary>
    /// Folder Traversal Direction Flags.
    /// </summary>
    public enum TreeTraversalDirection
    {
        None= 0,
        Up = 1,
        Down = 2
    }
}
