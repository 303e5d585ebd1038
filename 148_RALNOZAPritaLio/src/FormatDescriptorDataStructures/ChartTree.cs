/*
 * Builds a tree of key/value nodes in which a node with a non-null key owns a child list and a
 * node with a null key is a leaf. Count totals the leaves beneath a node, and GetTree looks only
 * at direct children.
 */
using System.Collections.Generic;

namespace RALNOZA.PritaLio.FormatDescriptorDataStructures
{
    public class ChartTree
    {
        public ChartTree(string key, object value)
        {
            Key = key;
            Value = value;
            if (key != null)
            {
                TreeList = new List<ChartTree>();
            }
        }

        public List<ChartTree> TreeList;
        public string Key;
        public object Value;
        public int Count
        {
            get
            {
                // A null-key node has no list and counts as one leaf, so a keyed node with an
                // empty list counts zero.
                if (TreeList == null)
                {
                    return 1;
                }
                else
                {
                    int count = 0;
                    foreach (var list in TreeList)
                    {
                        count += list.Count;
                    }
                    return count;
                }
            }
        }

        public ChartTree GetTree(string key)
        {
            foreach (var list in TreeList)
            {
                if (list.Key == key)
                {
                    return list;
                }
            }
            return null;
        }
    }
}
