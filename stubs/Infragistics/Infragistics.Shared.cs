// Stand-in for Infragistics NetAdvantage for Windows Forms, namespace Infragistics.Shared.
using System.Windows.Forms;

namespace Infragistics.Shared
{
    /// <summary>
    /// The base of the library's sub-objects (tree nodes among them), used by the project to reach a
    /// node's Tag. An interface here, because the stand-in's tree node already derives from TreeNode.
    /// </summary>
    public interface SubObjectBase
    {
        object Tag { get; set; }
    }
}
