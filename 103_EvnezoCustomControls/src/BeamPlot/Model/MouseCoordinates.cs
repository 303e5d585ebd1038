/*
 * Tracks one mouse drag: whether it is under way and its start and current points, which Clear
 * resets to (0, 0).
 */
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class MouseCoordinates : IMouseCoordinates
    {
        public MouseCoordinates()
        {
            Initialize();
        }

        public void Clear()
        {
            Initialize();
        }

        public ICoordinates StartCords { get; set; }

        public ICoordinates CurrentCords { get; set; }

        public bool InDrag { get; set; }

        /// <summary>
        /// Both the constructor and Clear call this, so a cleared instance matches a new one, with
        /// fresh Coordinates objects.
        /// </summary>
        private void Initialize()
        {
            InDrag = false;
            StartCords = new Coordinates(0, 0);
            CurrentCords = new Coordinates(0, 0);
        }
    }
}
