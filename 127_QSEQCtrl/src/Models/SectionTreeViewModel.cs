/*
 * Holds one node of a section tree: its display name, an enabled flag, a list of
 * string/object-list/object tuples, an untyped visibility value, and an arbitrary object the node
 * stands for. Equality and hashing go through that object when this node has one, so a node can be
 * matched by its underlying object; without one, nodes compare by reference.
 */
using System.Collections.Generic;

namespace QSEQCtrl.Models
{
    public class SectionTreeViewModel
    {
        #region Private Members

        private string name;
        private bool enabled;
        private List<System.Tuple<string,List<object>,object>> items;
        private object objectItem;
        private object isVisibility;
        #endregion

        #region Public Proprties

        public string Name
        {
            set
            {
                if (value == name)
                {
                    return;
                }

                name = value;
            }

            get { return name; }
        }

        public bool Enabled
        {
            set
            {
                if (value == enabled)
                {
                    return;
                }

                enabled = value;
            }

            get { return enabled; }
        }

        public List<System.Tuple<string,List<object>,object>> Items
        {
            set
            {
                if (value == items)
                {
                    return;
                }

                items = value;
            }

            get { return items; }
        }

        public object ObjectItem
        {
            set
            {
                if (value == items)
                {
                    return;
                }

                objectItem = value;
            }

            get { return objectItem; }
        }

        public object IsVisibility
        {
            set
            {
                if (value == isVisibility)
                {
                    return;
                }

                isVisibility = value;
            }

            get { return isVisibility; }
        }

        #endregion

        //returns list item content which will be displayed in the list 
        public override string ToString()
        {
            return name;
        }

        public override bool Equals(object obj)
        {
            // Without an ObjectItem only reference equality holds; with one, the other node's
            // ObjectItem decides, and an obj that is not a SectionTreeViewModel passes null to
            // ObjectItem.Equals.
            if (ObjectItem == null)
            {
                return base.Equals(obj);
            }
            return ObjectItem.Equals((obj as SectionTreeViewModel)?.ObjectItem);
        }

        /// <summary>
        /// Identity-based with no ObjectItem; otherwise the ObjectItem's hash code, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (ObjectItem == null)
            {
                return base.GetHashCode();
            }
            return ObjectItem.GetHashCode();
        }
    }
}
