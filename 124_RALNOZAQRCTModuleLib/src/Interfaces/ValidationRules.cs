/*
 * Holds validation rules in a tree of named groups. ResetState walks the tree from the top, clears
 * every rule's state and rebuilds each group's Parent link on the way down.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public class ValidationRules
    {
        /// <summary>
        /// These are the top-level groups, each reset with a null parent.
        /// </summary>
        public List<Group> Groups { get; set; }

        public void ResetState()
        {
            foreach (var group in Groups)
            {
                group.ResetState(null);
            }
        }

        public ValidationRules()
        {
            Groups = new List<Group>();
        }
    }

    [System.Diagnostics.DebuggerDisplay("{Name}")]
    public class Group
    {
        public string Name { get; set; }

        public List<Group> Groups { get; set; }
        public List<ValidationRule> Rules { get; set; }

        /// <summary>
        /// Parent is left out of XML, so after deserialization it is null until ResetState sets it.
        /// </summary>
        [XmlIgnore]
        public Group Parent { get; set; }

        /// <summary>
        /// The lists start empty so that ResetState can loop without null checks.
        /// </summary>
        public Group()
        {
            Rules = new List<ValidationRule>();
            Groups = new List<Group>();
        }

        /// <summary>
        /// Rules are reset before child groups, and each receives this group as its parent. The
        /// recursion goes as deep as the nesting.
        /// </summary>
        public void ResetState(Group parent)
        {
            Parent = parent;

            foreach (var rule in Rules)
            {
                rule.ResetState(this);
            }

            foreach (var group in Groups)
            {
                group.ResetState(this);
            }
        }
    }
}
