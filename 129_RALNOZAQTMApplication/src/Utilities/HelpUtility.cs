/*
 * Maps the part of the window last marked as focused to a help topic id string, using the shared
 * static CurrentFocusedControl.
 */
using System.Windows;
using System.Windows.Input;

namespace RALNOZA.QTMApplication.Utilities
{
    public class HelpUtility
    {
        public enum FocusedControl
        {
            None,
            ParameterView,
            PropertyView,
            LoopView,
            TestTree,
            TreeRegistry
        };
        /// <summary>
        /// Static, so one value is shared by every caller and window.
        /// </summary>
        public static FocusedControl CurrentFocusedControl { get; set; }
        internal static string GetHelpTopicId(DependencyObject window)
        {
            IInputElement focusedControl = FocusManager.GetFocusedElement(window);
            // The choice depends only on CurrentFocusedControl. None and any unlisted value fall
            // back to "1".
            switch (CurrentFocusedControl)
            {
                case FocusedControl.TestTree:
                    return "3";
                case FocusedControl.TreeRegistry:
                    return "5";
                case FocusedControl.LoopView:
                    return "17";
                case FocusedControl.ParameterView:
                    return "16";
                case FocusedControl.PropertyView:
                    return "13";
                default:
                    return "1";
            }
        }
    }
}
