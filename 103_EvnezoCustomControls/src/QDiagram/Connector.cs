/*
 * A point on a diagram that reports its center in GraphCanvas coordinates and lets the user drag a
 * new Connection out of it. On each layout pass it recomputes Position and raises PositionUpdated,
 * which Connection listens to. A press captures the mouse, moving past DragThreshold adds a
 * Connection whose end follows the pointer, and releasing over an Input connector attaches it
 * there; otherwise the Connection is taken off the canvas. The static IsConnectorMove flag is true
 * between a press and its release.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Evnezo.CustomControls.QDiagram
{
    public class Connector : ContentControl
    {
        /// <summary>
        /// Length the pointer's offset from _lastMousePoint must exceed before a drag starts.
        /// </summary>
        private const double DragThreshold = 2;

        private double _x;
        private double _y;

        private Point _lastMousePoint;
        private bool _isDragging;
        private bool _isMouseDown;
        private Connection _connection;

        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register("Position", typeof(Point), typeof(Connector));
        
        public event EventHandler PositionUpdated;

        static Connector()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Connector), new FrameworkPropertyMetadata(typeof(Connector)));
        }

        public Connector()
        {
            this.ConnectorType = ConnectorType.Undefined;
            this.LayoutUpdated += Connector_LayoutUpdated;
        }
        
        public Connector(ConnectorType connectorType)
        {
            this.ConnectorType = connectorType;
            this.LayoutUpdated += Connector_LayoutUpdated;
        }

        /// <summary>
        /// Static, so one value covers all connectors; set on press and cleared on release.
        /// </summary>
        public static bool IsConnectorMove { get; private set; }

        public ConnectorType ConnectorType { get; }

        public double X
        {
            get { return this._x; }
            set { this._x = value; }
        }

        public double Y
        {
            get { return this._y; }
            set { this._y = value; }
        }

        public Point Position
        {
            get { return (Point)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        private void UpdatePosition()
        {
            // With no GraphCanvas ancestor, Position stays unchanged and no event is raised.
            GraphCanvas canvas = this.GetVisualParent<GraphCanvas>(this);
            if (canvas != null)
            {
                // Center in local coordinates: a 20 by 10 connector gives (10, 5), which is then
                // mapped into canvas coordinates.
                Point p = new Point(this.ActualWidth / 2, this.ActualHeight / 2);
                this.Position = this.TransformToAncestor(canvas).Transform(p);
                this.PositionUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        private void FindConnector(Point hitPoint, out Connector destinationConnector, FrameworkElement element)
        {
            destinationConnector = null;

            Connector connector = null;
            HitTestResult hitTest = null;

            // Walks the visual hits under hitPoint from the topmost down; a hit is kept only if it
            // or an ancestor is a Connector, so hits on the dragged Connection's arrow are
            // skipped.
            VisualTreeHelper.HitTest(element, null, result =>
            {
                hitTest = result;
                if (hitTest.VisualHit == null)
                {
                    hitTest = null;
                    return HitTestResultBehavior.Continue;
                }

                FrameworkElement hitElement = hitTest.VisualHit as FrameworkElement;
                if (hitElement == null)
                {
                    hitTest = null;
                    return HitTestResultBehavior.Continue;
                }

                // GetVisualParent returns the element itself when it is already a Connector.
                connector = this.GetVisualParent<Connector>(hitElement);
                if (connector == null)
                {
                    hitTest = null;
                    return HitTestResultBehavior.Continue;
                }

                return HitTestResultBehavior.Stop;
            },
            new PointHitTestParameters(hitPoint));

            if (hitTest != null && hitTest.VisualHit != null)
            {
                destinationConnector = connector;
            }
        }

        /// <summary>
        /// Walks up the visual tree starting with obj itself and returns the first node of type T,
        /// or null after passing the root.
        /// </summary>
        private T GetVisualParent<T>(DependencyObject obj) where T : DependencyObject
        {
            while (obj != null)
            {
                if (obj is T)
                {
                    return (T)obj;
                }
                obj = VisualTreeHelper.GetParent(obj);
            }

            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!this._isMouseDown)
            {
                return;
            }

            base.OnMouseMove(e);

            GraphCanvas parent = GetVisualParent<GraphCanvas>(this);
            Point position = Mouse.GetPosition(parent);
            Vector diff = position - this._lastMousePoint;

            if (!this._isDragging)
            {
                // Input and Undefined connectors never start a link.
                if (ConnectorType == ConnectorType.Input || ConnectorType == ConnectorType.Undefined)
                {
                    return;
                }

                if (Math.Abs(diff.Length) > DragThreshold)
                {
                    // The new Connection starts with both ends at this connector's center and is
                    // added to the canvas, so it is drawn as soon as its template applies.
                    this._connection = new Connection();
                    this._connection.SourceConnector = this;
                    this._connection.SourceConnectorPosition = this.Position;
                    this._connection.DestinationConnectorPosition = this.Position;
                    parent.Children.Add(this._connection);
                    this._isDragging = true;
                }
            }
            else
            {
                // The end follows the pointer only when it moved on both axes since the last
                // update, and _lastMousePoint is then advanced.
                if (diff.X != 0 && diff.Y != 0)
                {
                    this._lastMousePoint = position;
                    this._connection.DestinationConnectorPosition = position;
                }
            }

            e.Handled = true;
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);

            this._isMouseDown = false;
            IsConnectorMove = false;
            ReleaseMouseCapture();

            GraphCanvas parent = GetVisualParent<GraphCanvas>(this);
            // Capture is handed to the canvas, which then receives the following mouse events.
            Mouse.Capture(parent);

            e.Handled = true;

            if (this._isDragging)
            {
                this._isDragging = false;
                Point position = Mouse.GetPosition(parent);

                Connector destinationConnector;
                // The hit test runs over the canvas at the release point; the source is never
                // Input, so dropping back on it removes the link.
                this.FindConnector(position, out destinationConnector, parent);
                if (destinationConnector != null && destinationConnector.ConnectorType == ConnectorType.Input)
                {
                    this._connection.DestinationConnector = destinationConnector;
                }
                else
                {
                    parent.Children.Remove(this._connection);
                }
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);

            this._isMouseDown = true;
            IsConnectorMove = true;
            // Capturing on the preview press keeps mouse moves routed here after the pointer
            // leaves the connector during a drag.
            CaptureMouse();

            e.Handled = true;
        }

        private void Connector_LayoutUpdated(object sender, EventArgs e)
        {
            // LayoutUpdated fires after layout changes anywhere on the dispatcher, not only in
            // this control, so Position is refreshed often.
            this.UpdatePosition();
        }
    }
}
