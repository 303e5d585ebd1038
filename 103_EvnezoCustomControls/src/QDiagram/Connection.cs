/*
 * Draws a link between two Connector controls by subscribing to each connector's PositionUpdated
 * event and copying its Position into the SourceConnectorPosition and DestinationConnectorPosition
 * dependency properties. When the template is applied, those two properties are bound to the Start
 * and End of the template part PART_Arrow, so the arrow follows the connectors as they are laid
 * out. A connector assigned through SourceConnector or DestinationConnector pushes its current
 * position at once, and later moves arrive through the event. Connector also sets both positions
 * directly while a link is being dragged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;

namespace Evnezo.CustomControls.QDiagram
{
    public class Connection : Control
    {
        private Connector _sourceConnector;
        private Connector _destinationConnector;

        /// <summary>
        /// A dependency property so the bindings made in OnApplyTemplate see every change, whether
        /// it comes from a connector event or from a direct assignment.
        /// </summary>
        public static readonly DependencyProperty SourceConnectorPositionProperty = DependencyProperty.Register("SourceConnectorPosition", typeof(Point), typeof(Connection));

        public static readonly DependencyProperty DestinationConnectorPositionProperty = DependencyProperty.Register("DestinationConnectorPosition", typeof(Point), typeof(Connection));

        static Connection()
        {
            // Makes WPF look up the default style keyed by this type, which supplies the template
            // holding PART_Arrow.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Connection), new FrameworkPropertyMetadata(typeof(Connection)));
        }
        
        public Connector SourceConnector
        {
            get { return this._sourceConnector; }
            set
            {
                // Reassigning the same connector returns here, so the handler is never subscribed
                // twice.
                if (this._sourceConnector == value)
                {
                    return;
                }

                if (this._sourceConnector != null)
                {
                    // Unsubscribing the old connector stops its later moves from changing this end
                    // of the link.
                    this._sourceConnector.PositionUpdated -= this.SourceConnector_PositionUpdated;
                }

                this._sourceConnector = value;
                if (this._sourceConnector != null)
                {
                    this._sourceConnector.PositionUpdated += this.SourceConnector_PositionUpdated;
                    // PositionUpdated fires only on later layout passes, so the current position
                    // is copied now; assigning null leaves the last position in place.
                    this.SourceConnectorPosition = this._sourceConnector.Position;
                }
            }
        }

        public Connector DestinationConnector
        {
            get { return this._destinationConnector; }
            set
            {
                if (this._destinationConnector == value)
                {
                    return;
                }

                if (this._destinationConnector != null)
                {
                    this._destinationConnector.PositionUpdated -= this.DestinationConnector_PositionUpdated;
                }

                this._destinationConnector = value;
                if (this._destinationConnector != null)
                {
                    this._destinationConnector.PositionUpdated += this.DestinationConnector_PositionUpdated;
                    this.DestinationConnectorPosition = this._destinationConnector.Position;
                }
            }
        }

        public Point SourceConnectorPosition
        {
            get { return (Point)GetValue(SourceConnectorPositionProperty); }
            set { SetValue(SourceConnectorPositionProperty, value); }
        }
        
        public Point DestinationConnectorPosition
        {
            get { return (Point)GetValue(DestinationConnectorPositionProperty); }
            set { SetValue(DestinationConnectorPositionProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            Shape shape = GetTemplateChild("PART_Arrow") as Shape;
            if (shape == null)
            {
                return;
            }

            // Binding with this control as Source makes the arrow independent of any DataContext.
            Binding startBinding = new Binding("SourceConnectorPosition");
            startBinding.Source = this;
            shape.SetBinding(Arrow.StartProperty, startBinding);

            Binding endBinding = new Binding("DestinationConnectorPosition");
            endBinding.Source = this;
            shape.SetBinding(Arrow.EndProperty, endBinding);
        }

        private void SourceConnector_PositionUpdated(object sender, EventArgs e)
        {
            this.SourceConnectorPosition = this.SourceConnector.Position;
        }

        private void DestinationConnector_PositionUpdated(object sender, EventArgs e)
        {
            this.DestinationConnectorPosition = this.DestinationConnector.Position;
        }
    }
}
