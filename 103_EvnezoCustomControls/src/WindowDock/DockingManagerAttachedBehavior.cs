/*
 * Turns a guide border into a docking target. When the mouse is released over the border, the side
 * is read from the border's Tag and the docking manager is asked to dock its current floating
 * window there. The MouseUp handler is attached once, in the constructor.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Evnezo.CustomControls.WindowDock
{
    public class DockingManagerAttachedBehavior
    {
        private readonly Border _associatedElement;
        private readonly DockingManager _dockingManager;

        public DockingManagerAttachedBehavior(Border border, DockingManager dockingManager)
        {
            _associatedElement = border;
            _associatedElement.MouseUp += Border_MouseUp;
            _dockingManager = dockingManager;
        }

        /// <summary>
        /// Only the exact spellings Top/top, Left/left, Right/right and Bottom/bottom match. Any
        /// other Tag, such as "TOP", a non-string or null, falls through to Dock.Bottom.
        /// </summary>
        private Dock GetDockValue()
        {
            switch (_associatedElement.Tag as string)
            {
                case "Top" :
                case "top" :
                    {
                        return Dock.Top;
                    }

                case "Left" :
                case "left":
                    {
                        return Dock.Left;
                    }

                case "Right" :
                case "right":
                    {
                        return Dock.Right;
                    }

                case "Bottom" :
                case "bottom":
                    {
                        return Dock.Bottom;
                    }
            }

            return Dock.Bottom;
        }

        private void Border_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var dock = GetDockValue();
            _dockingManager.DockCurrentFlotingWindow(dock);
        }
    }
}
