/*
 * A Canvas that lets the user move its child elements by dragging them with the left mouse button,
 * and that accepts drag-and-drop of GraphNode objects. Pressing on a child records the pointer
 * position and the child's Canvas offsets, then captures the mouse. Each later move sets the
 * child's offsets from those saved values plus the pointer's travel, and releasing the button ends
 * the drag. The drag fields below hold the state shared by these three preview handlers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evnezo.CustomControls.QDiagram
{
    public class GraphCanvas : Canvas
    {
        static GraphCanvas()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GraphCanvas),
                new FrameworkPropertyMetadata(typeof(GraphCanvas)));
        }

        public GraphCanvas()
        {
            AllowDrop = true;
            Drop += GraphCanvas_Drop;
        }

        private bool _isDragging = false;
        private Point _startPoint;
        private Point _movedElementOrigins;
        private FrameworkElement _movedElement;

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            // A press on the canvas background itself starts nothing; only a press whose source is
            // a descendant does, and the flag stops a second press from restarting a drag already
            // under way.
            if (e.Source != this && !_isDragging)
            {
                _startPoint = e.GetPosition(this);
                _movedElement = e.Source as FrameworkElement;
                // Capturing keeps move and release events coming to the canvas even when the
                // pointer leaves the dragged element or the canvas.
                CaptureMouse();
                _isDragging = true;
                _movedElementOrigins = new Point(GetLeft(_movedElement), GetTop(_movedElement));
            }
        }

        protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonUp(e);

            // The drag flag is cleared only when this canvas holds the capture.
            if (IsMouseCaptured)
            {
                _isDragging = false;
                ReleaseMouseCapture();
            }
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            // Dragging is skipped while Connector.IsConnectorMove is set, even with the mouse
            // captured.
            if (IsMouseCaptured && _isDragging && !Connector.IsConnectorMove)
            {
                Point currentPoint = e.GetPosition(this);

                // For example, with a press at (100,50), an origin of (20,30) and the pointer now
                // at (110,45), the element goes to left 30, top 25.
                double xOffset = (currentPoint.X - _startPoint.X) + _movedElementOrigins.X;
                double yOffset = (currentPoint.Y - _startPoint.Y) + _movedElementOrigins.Y;
                SetLeft(_movedElement, xOffset);
                SetTop(_movedElement, yOffset);
            }
        }

        #region Events

        private void GraphCanvas_Drop(object sender, DragEventArgs e)
        {
            if (!e.Handled)
            {
                var target = sender as Panel;
                var dropped = e.Data.GetData("Object") as GraphNode;

                // A node that is already a child of this canvas is refused, and no effect is
                // reported.
                if (target.Children.Contains(dropped))
                {
                    e.Effects = DragDropEffects.None;
                    return;
                }
                // Drop data is read under the "Object" format and is used only when it is a
                // GraphNode and the source allows Copy; a new GraphNode built from it is added,
                // with its top-left corner at the drop point.
                if (dropped != null && target != null && e.AllowedEffects.HasFlag(DragDropEffects.Copy))
                {
                    GraphNode node = new GraphNode(dropped);
                    target.Children.Add(node);
                    e.Effects = DragDropEffects.Copy;
                    SetLeft(node, e.GetPosition(this).X);
                    SetTop(node, e.GetPosition(this).Y);
                }
            }
        } 

        #endregion 
    }
}
