using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using System.Xml;

namespace Evnezo.CustomControls.WindowDock
{
    public static class UIElementExtension
    {
        /// <summary>
        /// Returns obj itself when it is already a T, otherwise the nearest visual ancestor of type
        /// T, or null when none exists.
        /// </summary>
        public static T GetVisualParent<T>(this DependencyObject obj) where T : DependencyObject
        {
            while (obj != null && !(obj is T))
            {
                obj = VisualTreeHelper.GetParent(obj);
            }

            return obj as T;
        }

        /// <summary>
        /// Copies an element by saving it to a XAML string and loading it back; event handlers are
        /// not carried over, and the result is null if the loaded object is not a UIElement.
        /// </summary>
        public static UIElement CloneElement(this UIElement element)
        {
            string s = XamlWriter.Save(element);
            StringReader stringReader = new StringReader(s);
            XmlReader xmlReader = new XmlTextReader(stringReader);
            UIElement resultElement = XamlReader.Load(xmlReader) as UIElement;
            return resultElement;
        }
    }
}
