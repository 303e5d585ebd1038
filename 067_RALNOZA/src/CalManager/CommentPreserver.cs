using System.Collections.Generic;
using System.Xml;

namespace RALNOZA.CalManager
{
    /// <summary>
    /// Keeps the user's XML comments of a cal data file across a rewrite by the serializer: the
    /// comments are collected with their place when the file is loaded and put back after it is saved.
    /// </summary>
    public class CommentPreserver
    {
        public class CommentInfo
        {
            public string ParentXPath;
            public int ChildIndex;
            public string Text;

            public override string ToString()
            {
                return ParentXPath + "[" + ChildIndex + "]: " + Text;
            }
        }

        public List<CommentInfo> commentList = new List<CommentInfo>();

        public void BuildCommentListFromXml(string filename)
        {
            commentList.Clear();
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filename);
            if (doc.DocumentElement != null)
                Collect(doc.DocumentElement, "/" + doc.DocumentElement.Name);
        }

        private void Collect(XmlNode parent, string xpath)
        {
            Dictionary<string, int> seen = new Dictionary<string, int>();
            for (int i = 0; i < parent.ChildNodes.Count; i++)
            {
                XmlNode child = parent.ChildNodes[i];
                if (child.NodeType == XmlNodeType.Comment)
                {
                    commentList.Add(new CommentInfo { ParentXPath = xpath, ChildIndex = i, Text = child.Value });
                }
                else if (child.NodeType == XmlNodeType.Element)
                {
                    int n;
                    seen.TryGetValue(child.Name, out n);
                    seen[child.Name] = ++n;
                    Collect(child, xpath + "/" + child.Name + "[" + n + "]");
                }
            }
        }

        public void InsertComments(string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filename);
            foreach (CommentInfo info in commentList)
            {
                XmlNode parent = doc.SelectSingleNode(info.ParentXPath);
                if (parent == null)
                    continue;
                XmlComment comment = doc.CreateComment(info.Text);
                if (info.ChildIndex < parent.ChildNodes.Count)
                    parent.InsertBefore(comment, parent.ChildNodes[info.ChildIndex]);
                else
                    parent.AppendChild(comment);
            }
            doc.Save(filename);
        }
    }
}
