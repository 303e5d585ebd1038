/*
 * Holds a 2D point with an id and an index, plus a Removed flag that starts false. Next and
 * Previous links let nodes be joined into a chain that can be walked in both directions.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class Node : INode
    {
        public Node(int id, double x, double y, int index)
        {
            Id = id;
            X = x;
            Y = y;
            Index = index;
            Removed = false;
        }

        public int Id { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public int Index { get; set; }
        public bool Removed { get; set; }

        public INode Next { get; set; }
        public INode Previous { get; set; }
    }
}
