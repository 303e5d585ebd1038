/*
 * A content control for a diagram node that holds collections of input and output connectors. The
 * default constructor creates one Input connector at left 0, top 25 and one Output connector at
 * right 0, top 25. The copying constructor writes the source node to XAML and reads it back to get
 * a separate copy. It moves that copy's content onto the new node, copies the size, and reuses the
 * source's connector collections.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml;

namespace Evnezo.CustomControls.QDiagram
{
    public class GraphNode : ContentControl
    {
        static GraphNode()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GraphNode),
                new FrameworkPropertyMetadata(typeof(GraphNode)));
        }

        public ObservableCollection<Connector> InputConnectors { get; set; }
        public ObservableCollection<Connector> OutputConnectors { get; set; }

        public GraphNode()
        {
            // Input connector
            Connector connectorIn = new Connector(ConnectorType.Input);
            Canvas.SetLeft(connectorIn, 0);
            Canvas.SetTop(connectorIn, 25);
            InputConnectors = new ObservableCollection<Connector>();
            InputConnectors.Add(connectorIn);

            // Output connector
            Connector connectorOut = new Connector(ConnectorType.Output);
            Canvas.SetRight(connectorOut, 0);
            Canvas.SetTop(connectorOut, 25);
            OutputConnectors = new ObservableCollection<Connector>();
            OutputConnectors.Add(connectorOut);
        }

        public GraphNode(GraphNode node)
        {
            // Clone node
            GraphNode clonedNode = CloneElement(node) as GraphNode;
            clonedNode.IsHitTestVisible = false;
            object clonedContent = clonedNode.Content;
            // The content is detached from the temporary clone first, so it is not left with two
            // parent controls when it is assigned to this node.
            clonedNode.Content = null;
            Content = clonedContent;
            Height = node.Height;
            Width = node.Width;

            // These are the same collection objects as the source's, so adding or removing a
            // connector on either node shows on both.
            InputConnectors = node.InputConnectors;
            OutputConnectors = node.OutputConnectors;
        }

        private UIElement CloneElement(UIElement element)
        {
            // Writing to XAML and loading it back builds a new object tree; XamlWriter does not
            // keep event handlers.
            string stringReadWrite = XamlWriter.Save(element);
            StringReader stringReader = new StringReader(stringReadWrite);
            XmlReader xmlReader = new XmlTextReader(stringReader);
            UIElement resultElement = XamlReader.Load(xmlReader) as UIElement;
            return resultElement;
        }
    }
}
