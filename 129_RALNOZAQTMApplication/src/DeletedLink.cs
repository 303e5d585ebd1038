namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// A test (ChildIndex) that a looping folder (ParentIndex) refers to in its loop conditions,
    /// and that leaves them when the test is deleted or moved.
    /// </summary>
    public class DeletedLink
    {
        public DeletedLink(string parentIndex, string childIndex)
        {
            ParentIndex = parentIndex;
            ChildIndex = childIndex;
        }

        public string ParentIndex { get; private set; }

        public string ChildIndex { get; private set; }
    }
}
