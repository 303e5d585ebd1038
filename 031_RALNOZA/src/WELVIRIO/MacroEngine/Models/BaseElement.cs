/*
 * Wraps a WPF FrameworkElement and copies its Name only when that name is not blank, so an unnamed
 * element leaves Name null.
 */
using System.Windows;

namespace RALNOZA.QRCT.MacroEngine.Models
{
    public class BaseElement
    {
        public FrameworkElement Element { get; protected set; }
        public string Name { get; protected set; }

        protected BaseElement(FrameworkElement element)
        {
            Element = element;
            if (!string.IsNullOrWhiteSpace(element.Name))
            {
                Name = element.Name;
            }
        }
    }
}
