/*
 * Builds a tree of wrapped elements. Each node holds an IsInput flag and starts with an empty
 * child list.
 */
using System.Collections.Generic;
using System.Windows;

namespace RALNOZA.QRCT.MacroEngine.Models
{
    public class MappedElement : BaseElement
    {
        public List<MappedElement> Children { get; set; }
        public bool IsInput { get; set; }

        public MappedElement(FrameworkElement element)
            : base(element)
        {
            Children = new List<MappedElement>();
        }
    }
}
