/*
 * Extension methods that search a WPF visual tree below a given element. FindChildByName searches
 * all branches depth-first, while FindVisualChild follows only the first child at each level.
 */
using System.Windows;
using System.Windows.Media;

namespace RALNOZA.QRCT.UI.Mvvm
{
    public static class VisualTreeHelperExtensions
    {
        /// <summary>
        /// Returns the first descendant of type T whose Name equals childName, or the first T of
        /// any name when childName is null or empty; returns null if nothing matches or parent is
        /// null.
        /// </summary>
        public static T FindChildByName<T>(this DependencyObject parent, string childName)
           where T : DependencyObject
        {
            if (parent == null) return null;

            T foundChild = null;

            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var childType = child as T;
                // Only children that are not T are searched further; a T with a different name is
                // skipped, and its own children are never searched.
                if (childType == null)
                {
                    foundChild = FindChildByName<T>(child, childName);
                    if (foundChild != null)
                    {
                        break;
                    }
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    var frameworkElement = child as FrameworkElement;
                    // A T that is not a FrameworkElement has no Name to compare, so it never
                    // matches a non-empty name.
                    if (frameworkElement != null && frameworkElement.Name == childName)
                    {
                        foundChild = (T)child;
                        break;
                    }
                }
                else
                {
                    // With no name given, the first T reached in depth-first order wins.
                    foundChild = (T)child;
                    break;
                }
            }

            return foundChild;
        }

		/// <summary>
		/// Matches the exact runtime type, not subclasses, and only along the chain of first
		/// children; for example, a T that is the root's second child is never found.
		/// </summary>
		public static DependencyObject FindVisualChild<T>(this DependencyObject rootObject)
		{
			if (VisualTreeHelper.GetChildrenCount(rootObject) == 0)
				return null;

			DependencyObject child = VisualTreeHelper.GetChild(rootObject, 0);
			if (child == null)
				return null;

			if (child.GetType() == typeof(T))
                return child;
			else
				return FindVisualChild<T>(child);
		}
	}
}
