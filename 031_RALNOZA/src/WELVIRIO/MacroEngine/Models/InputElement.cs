/*
 * Adds no members to BaseElement; it only makes the protected constructor public.
 */
using System.Windows;

namespace RALNOZA.QRCT.MacroEngine.Models
{
    public class InputElement : BaseElement
    {
        public InputElement(FrameworkElement element)
            : base(element)
        {
        }
    }
}
