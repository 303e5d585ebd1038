using Evnezo.CustomControls.QDiagram;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Evnezo.CustomControls.QDiagram
{
    /// <summary>
    /// Palette item that starts a copy drag of its GraphNode; the drop target reads it under the
    /// "Object" key.
    /// </summary>
    public class DragDropItem : ContentControl
    {
        private readonly GraphNode _graphNode;
        
        static DragDropItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DragDropItem), new FrameworkPropertyMetadata(typeof(DragDropItem)));
        }

        public DragDropItem()
        {
        }

        /// <summary>
        /// Only this constructor sets the node; with the parameterless one, the drag source and
        /// payload are null.
        /// </summary>
        public DragDropItem(GraphNode node)
        {
            this._graphNode = node;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Each mouse move with the left button held starts a drag when a node is set; DoDragDrop
            // blocks until the drop ends.
            if (e.LeftButton == MouseButtonState.Pressed && this._graphNode != null)
            {
                DataObject dataObject = new DataObject();  
                dataObject.SetData("Object", this._graphNode);
                // The GraphNode, not this item, is the drag source element.
                DragDrop.DoDragDrop(this._graphNode, dataObject, DragDropEffects.Copy);
            }
        }
    }
}
