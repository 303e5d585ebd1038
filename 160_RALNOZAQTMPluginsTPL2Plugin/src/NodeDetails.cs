namespace RALNOZA.QTM.Plugins.TPL2Plugin
{
    using System;

    /// <summary>
    /// Tag of a test sequence tree node: the row that started it and the Guid its rows refer to.
    /// </summary>
    public class NodeDetails
    {
        public int rowIndex;
        public Guid nodeIndex;
        public string nodeName;

        public NodeDetails()
        {
        }

        public NodeDetails(int rowIndex, string nodeName)
            : this(rowIndex, Guid.NewGuid(), nodeName)
        {
        }

        public NodeDetails(int rowIndex, Guid nodeIndex, string nodeName)
        {
            this.rowIndex = rowIndex;
            this.nodeIndex = nodeIndex;
            this.nodeName = nodeName;
        }
    }

    /// <summary>
    /// A started test, checked while its stop has not been received.
    /// </summary>
    public class TPLTest
    {
        public bool ItemChecked;
        public string TestName;
        public DateTime TimeStamp;
    }
}
