/*
 * Holds one node of an algorithm tree: a display name, a list of algorithm attributes from the
 * test record schema, and an arbitrary object the node stands for. Nodes compare equal through
 * that object when both sides carry one, and fall back to reference identity otherwise.
 */
using System.Collections.Generic;
using QSEQCtrl.Utils;
using QSEQ_TestRecord_Schema;

namespace QSEQCtrl.Models
{
    public class AlgorithmTreeViewModel
    {
        #region Private Members
        private string name;
        private List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute> items;
        private object objectItem;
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

            get { return name;}
        }

        public List<QSEQTestRecordSegmentGroupSegmentAlgorithmAttribute> Items
        {
            set
            {
                if (value == items)
                {
                    return;
                }

                items = value;
            }

            get { return items;}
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

        #endregion

        public override bool Equals(object obj)
        {
            // Two nodes are equal by their ObjectItem only when both carry one; if either is null,
            // or obj is not an AlgorithmTreeViewModel, base reference equality decides. For
            // example, two distinct nodes whose ObjectItem is the same instance compare equal, but
            // two nodes with null ObjectItem do not.
            if (ObjectItem != null)
            {
                if ((obj as AlgorithmTreeViewModel)?.ObjectItem != null)
                {
                    return ObjectItem.Equals(((AlgorithmTreeViewModel) obj).ObjectItem); 
                }
            }
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
    }
}
