/*
 * Builds a 2D Delaunay triangulation of the vertices, treating Theta as x and Phi as y, and
 * returns a flat array in which each group of three entries holds the vertex indexes of one
 * triangle. GetTriangles first seeds a triangle near the centre of the bounding box. It then sorts
 * the points by distance from that triangle's circumcentre and adds them one at a time to a convex
 * hull kept as a circular linked list of INode. A hash keyed by direction around the circumcentre
 * finds a hull node near each new point. New triangles are linked through the halfedges array, and
 * Legalize flips edges until the Delaunay condition holds.
 */
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EVNEZO.CustomControls.BeamPlot.Triangulation
{
    public class Delaunator
    {
        private List<ISphericalCords> vertices;
        private ISphericalCordsFactory sphericalCordsFactory;
        /// <summary>
        /// Theta and Phi of vertex k sit at indexes 2k and 2k+1; Legalize and the sort read
        /// positions from here.
        /// </summary>
        private double[] coordinates;
        /// <summary>
        /// Circumcentre of the seed triangle; GenerateHash measures directions around this point.
        /// </summary>
        private double _cx;
        private double _cy;
        /// <summary>
        /// Bucket count for the hull hash, the ceiling of the square root of the point count; 10
        /// points give 4.
        /// </summary>
        private int _hashSize;
        private Dictionary<int, INode> hash;
        /// <summary>
        /// Three vertex indexes per triangle; entry e is the start vertex of halfedge e.
        /// </summary>
        private int[] triangles;
        /// <summary>
        /// For each halfedge, the index of its twin in the neighbouring triangle, or -1 when the
        /// edge lies on the hull.
        /// </summary>
        private int[] halfedges;
        private int trianglesLength;

        public Delaunator(List<ISphericalCords> vertices, ISphericalCordsFactory sphericalCordsFactory)
        {
            this.vertices = vertices;
            this.sphericalCordsFactory = sphericalCordsFactory;
        }

        public int[] GetTriangles()
        {
            int vertexCount = vertices.Count;
            coordinates = new double[vertexCount * 2];
            int i = 0;
            foreach (ISphericalCords vertex in vertices)
            {
                coordinates[2 * i] = vertex.Theta;
                coordinates[2 * i + 1] = vertex.Phi;
                i++;
            }


            double minX = double.PositiveInfinity;
            double minY = double.PositiveInfinity;
            double maxX = double.NegativeInfinity;
            double maxY = double.NegativeInfinity;

            int n = coordinates.Length >> 1;

            int[] ids = new int[n];
            for (int k = 0; k < n; k++)
            {
                ids[k] = k;
            }

            // LINQ Min and Max throw on an empty sequence, so an empty vertex list fails here.
            minX = vertices.Min((item) => { return item.Theta; });
            maxX = vertices.Max((item) => { return item.Theta; });
            minY = vertices.Min((item) => { return item.Phi; });
            maxY = vertices.Max((item) => { return item.Phi; });
            double midX = (minX + maxX) / 2;
            double midY = (minY + maxY) / 2;
            double minDist = double.PositiveInfinity;
            int ip0 = 0;
            int ip1 = 0;
            int ip2 = 0;
            // The first seed is the point nearest the bounding-box centre by squared distance.
            for (int k = 0; k < n; k++)
            {
                double dist = Distance(midX, midY, vertices[k].Theta, vertices[k].Phi);
                if (dist < minDist)
                {
                    ip0 = k;
                    minDist = dist;
                }
            }

            minDist = double.PositiveInfinity;
            for (int k = 0; k < n; k++)
            {
                if (k != ip0)
                {
                    double dist = Distance(vertices[ip0].Theta, vertices[ip0].Phi, vertices[k].Theta, vertices[k].Phi);
                    // The dist > 0 test skips points lying on the first seed, so the second seed
                    // is the nearest distinct point.
                    if (dist < minDist && dist > 0)
                    {
                        ip1 = k;
                        minDist = dist;
                    }
                }
            }

            double minRadius = double.PositiveInfinity;
            // pick a third point which forms the smallest circumcircle with the first two
            for (int k = 0; k < n; k++)
            {
                if (k != ip0 && k != ip1)
                {
                    double r = CircumRadius(vertices[ip0].Theta, vertices[ip0].Phi,
                        vertices[ip1].Theta, vertices[ip1].Phi,
                        vertices[k].Theta, vertices[k].Phi);

                    if (r < minRadius)
                    {
                        ip2 = k;
                        minRadius = r;
                    }
                }
            }

            // CircumRadius returns infinity for coincident or collinear triples, so infinity here
            // means every candidate was degenerate, for example all points on one line.
            if (minRadius.Equals(double.PositiveInfinity))
            {
                throw new Exception("No Delaunay triangulation exists for this input");
            }

            // The sign of Area gives the turn direction of the three seeds; a negative value swaps
            // the last two so the seed triangle has the winding the later Area tests expect.
            if (Area(vertices[ip0].Theta, vertices[ip0].Phi,
                vertices[ip1].Theta, vertices[ip1].Phi,
                vertices[ip2].Theta, vertices[ip2].Phi) < 0)
            {
                int tmp = ip1;
                ip1 = ip2;
                ip2 = tmp;
            }

            ISphericalCords c = CircumCenter(vertices[ip0].Theta, vertices[ip0].Phi,
                vertices[ip1].Theta, vertices[ip1].Phi,
                vertices[ip2].Theta, vertices[ip2].Phi);

            _cx = c.Theta;
            _cy = c.Phi;

            // Only ids is reordered, nearest the circumcentre first; coincident points compare as
            // equal and end up adjacent.
            Quicksort(ids, coordinates, 0, ids.Length - 1, c.Theta, c.Phi);

            _hashSize = (int)Math.Ceiling(Math.Sqrt(n));
            hash = new Dictionary<int, INode>();

            // The hull starts as the cycle ip0, ip1, ip2. Each node's Index is the halfedge of the
            // hull edge leaving it, here halfedges 0, 1 and 2 of the first triangle added below.
            INode node0 = CreateNode(vertices[ip0].Theta, vertices[ip0].Phi, ip0, null);
            InsertNode(node0);
            node0.Index = 0;
            INode node1 = CreateNode(vertices[ip1].Theta, vertices[ip1].Phi, ip1, node0);
            InsertNode(node1);
            node1.Index = 1;
            INode node2 = CreateNode(vertices[ip2].Theta, vertices[ip2].Phi, ip2, node1);
            InsertNode(node2);
            node2.Index = 2;

            // Upper bound of 2n − 5 triangles; 4 points give room for 3 triangles, or 9 entries.
            int maxTriangles = n < 3 ? 1 : 2 * n - 5;
            triangles = new int[maxTriangles * 3];
            halfedges = new int[maxTriangles * 3];
            trianglesLength = 0;
            AddTriangle(ip0, ip1, ip2, -1, -1, -1);
            // Coordinates of the previous point; because the sort puts identical points side by
            // side, a repeat of the previous point is skipped.
            double xp = double.PositiveInfinity;
            double yp = double.PositiveInfinity;
            for (int index = 0; index < ids.Length; index++)
            {
                int i0 = ids[index];
                double x = vertices[i0].Theta;
                double y = vertices[i0].Phi;
                if (x.Equals(xp) && y.Equals(yp)) continue;
                xp = x;
                yp = y;

                if (x.Equals(vertices[ip0].Theta) && y.Equals(vertices[ip0].Phi))
                {
                    continue;
                }
                if (x.Equals(vertices[ip1].Theta) && y.Equals(vertices[ip1].Phi))
                {
                    continue;
                }
                if (x.Equals(vertices[ip2].Theta) && y.Equals(vertices[ip2].Phi))
                {
                    continue;
                }
                // Probes buckets upward from the point's own key, wrapping modulo _hashSize, until
                // a live hull node turns up or every bucket has been tried.
                int key = GenerateHash(x, y);
                int key2 = key;
                INode node = null;
                do
                {
                    node = GetNode(key2);
                    key2 = (key2 + 1) % _hashSize;
                }
                while ((node == null || node.Removed) && key2 != key);
                // Walks forward until the edge from start to its successor is visible from the
                // point, that is, Area is negative. Coming back round to the first node means no
                // edge is visible, and the input is rejected.
                INode start = node;
                while (Area(x, y, start.X, start.Y, start.Next.X, start.Next.Y) >= 0)
                {
                    start = start.Next;
                    if (start == node)
                    {
                        throw new Exception("Wrong input");
                    }
                }
                // duplicate is set only when the visible edge began at the hashed node itself;
                // only then does the backward walk below run.
                INode duplicate = null;
                if (start == node)
                {
                    duplicate = node;
                }



                // The new triangle sits on the visible edge, with its third halfedge twinned to
                // that hull edge. The hull then runs start, new point, old successor; start
                // records halfedge t, and the new node records the halfedge Legalize returns.
                int t = AddTriangle(start.Id, i0, start.Next.Id, -1, -1, start.Index);
                start.Index = t;
                start = CreateNode(vertices[i0].Theta, vertices[i0].Phi, i0, start);
                start.Index = Legalize(t + 2);
                if (start.Previous.Previous.Index == halfedges[t + 1])
                {
                    start.Previous.Previous.Index = t + 2;
                }
                node = start.Next;
                // Keeps fanning forward: each further hull edge visible from the point gets a
                // triangle, and its start node leaves the hull.
                while (Area(x, y, node.X, node.Y, node.Next.X, node.Next.Y) < 0)
                {
                    t = AddTriangle(node.Id, i0, node.Next.Id, node.Previous.Index, -1, node.Index);
                    node.Previous.Index = Legalize(t + 2);
                    RemoveNode(node);
                    // RemoveNode leaves the removed node's own Next intact, so the walk continues
                    // from it.
                    node = node.Next;
                }

                if (duplicate != null)
                {
                    node = start.Previous;
                    while (Area(x, y, node.Previous.X, node.Previous.Y, node.X, node.Y) < 0)
                    {
                        t = AddTriangle(node.Previous.Id, i0, node.Id, -1, node.Index, node.Previous.Index);
                        Legalize(t + 2);
                        node.Previous.Index = t;
                        RemoveNode(node);
                        node = node.Previous;
                    }
                }
                // Registers the new node and its predecessor in the hash so later lookups at these
                // directions land on live nodes.
                InsertNode(start);
                InsertNode(start.Previous);
            }

            int[] trianglesResult = new int[trianglesLength];
            Array.Copy(triangles, trianglesResult, trianglesLength);

            return trianglesResult;
        }

        /// <summary>
        /// Flips the edge at halfedge a when the point p1 across it lies inside the circumcircle of
        /// p0, pr and pl. A flip rewrites one vertex in each of the two triangles, relinks the
        /// affected halfedges and re-legalizes the two outer edges recursively. A hull edge (twin
        /// -1) is never flipped. The return value ar is the halfedge the caller records on the
        /// hull.
        /// </summary>
        private int Legalize(int a)
        {
            int[] triangles = this.triangles;
            double[] coordinates = this.coordinates;
            int[] halfedges = this.halfedges;

            int b = halfedges[a];
            int a0 = a - a % 3;
            int b0 = b - b % 3;

            int al = a0 + (a + 1) % 3;
            int ar = a0 + (a + 2) % 3;
            int bl = b0 + (b + 2) % 3;
            if (b == -1)
            {
                return ar;
            }

            int p0 = triangles[ar];
            int pr = triangles[a];
            int pl = triangles[al];
            int p1 = triangles[bl];

            bool illegal = InCircle(
                coordinates[2 * p0], coordinates[2 * p0 + 1],
                coordinates[2 * pr], coordinates[2 * pr + 1],
                coordinates[2 * pl], coordinates[2 * pl + 1],
                coordinates[2 * p1], coordinates[2 * p1 + 1]);

            if (illegal)
            {
                triangles[a] = p1;
                triangles[b] = p0;

                int hbl = halfedges[bl];

                Link(a, hbl);
                Link(b, halfedges[ar]);
                Link(ar, bl);

                int br = b0 + (b + 1) % 3;

                Legalize(a);
                return Legalize(br);
            }
            return ar;
        }

        private INode GetNode(int key)
        {
            if (!hash.ContainsKey(key))
            {
                return null;
            }
            return hash[key];
        }

        /// <summary>
        /// Overwrites any node already in the bucket, so each bucket holds the last node stored
        /// there.
        /// </summary>
        private void InsertNode(INode node)
        {
            int key = GenerateHash(node.X, node.Y);
            if (!hash.ContainsKey(key))
            {
                hash.Add(key, node);
                return;
            }
            hash[key] = node;
        }


        /// <summary>
        /// With no predecessor, the node forms a one-node cycle; otherwise it is spliced in
        /// directly after previousNode.
        /// </summary>
        private INode CreateNode(double x, double y, int id, INode previousNode)
        {
            INode newNode = new Node(id, x, y, 0);
            if (previousNode == null)
            {
                newNode.Previous = newNode;
                newNode.Next = newNode;
                return newNode;
            }
            newNode.Next = previousNode.Next;
            newNode.Previous = previousNode;
            previousNode.Next.Previous = newNode;
            previousNode.Next = newNode;
            return newNode;
        }

        /// <summary>
        /// Unlinks the node from the hull and marks it Removed so hash probes pass over it; returns
        /// the predecessor.
        /// </summary>
        private INode RemoveNode(INode node)
        {
            node.Previous.Next = node.Next;
            node.Next.Previous = node.Previous;
            node.Removed = true;
            return node.Previous;
        }
        /// <summary>
        /// p runs from 0 to 2 as dx/(|dx|+|dy|) goes from 1 to -1, and the sign of dy spreads it
        /// over -2..2, so (2+ndy)/4 lies in 0..1. A point straight right of the centre gets p = 0,
        /// which is key 2 with 4 buckets.
        /// </summary>
        private int GenerateHash(double x, double y)
        {
            double dx = x - _cx;
            double dy = y - _cy;
            double p = 1 - (dx / (Math.Abs(dx) + Math.Abs(dy)));
            double ndy = dy < 0 ? -p : p;
            return (int)Math.Floor(((2 + ndy) / 4) * _hashSize);

        }
        /// <summary>
        /// Writes the triangle at the end of triangles and links halfedges t, t+1 and t+2 to a, b
        /// and c (-1 for none). Returns t, so the triangle number is t/3.
        /// </summary>
        private int AddTriangle(int i0, int i1, int i2, int a, int b, int c)
        {
            int t = trianglesLength;
            triangles[t] = i0;
            triangles[t + 1] = i1;
            triangles[t + 2] = i2;
            Link(t, a);
            Link(t + 1, b);
            Link(t + 2, c);
            trianglesLength += 3;

            return t;
        }

        /// <summary>
        /// Records the twin relation in both directions; -1 marks a hull edge and gets no back
        /// link.
        /// </summary>
        private void Link(int a, int b)
        {
            halfedges[a] = b;
            if (b != -1)
            {
                halfedges[b] = a;
            }
        }
        private double Distance(double ax, double ay, double bx, double by)
        {
            return Math.Pow(ax - bx, 2) + Math.Pow(ay - by, 2);
        }

        /// <summary>
        /// Twice the signed area of p, q, r; its sign gives the turn direction, and zero means
        /// collinear.
        /// </summary>
        private double Area(double px, double py, double qx, double qy, double rx, double ry)
        {
            return (qy - py) * (rx - qx) - (qx - px) * (ry - qy);
        }

        /// <summary>
        /// Determinant with coordinates taken relative to p; a negative result reports p inside the
        /// circle through a, b and c for the winding the triangles use.
        /// </summary>
        private bool InCircle(double ax, double ay, double bx, double by,
            double cx, double cy, double px, double py)
        {
            double dx = ax - px;
            double dy = ay - py;
            double ex = bx - px;
            double ey = by - py;
            double fx = cx - px;
            double fy = cy - py;

            var ap = dx * dx + dy * dy;
            var bp = ex * ex + ey * ey;
            var cp = fx * fx + fy * fy;

            double result = dx * (ey * cp - bp * fy) -
                                 dy * (ex * cp - bp * fx) +
                                 ap * (ex * fy - ey * fx);
            return result < 0;
        }

        /// <summary>
        /// Squared radius of the circle through the three points. Dividing by zero in doubles gives
        /// infinity or NaN rather than throwing, and the check afterwards turns coincident or
        /// collinear input into infinity.
        /// </summary>
        private double CircumRadius(double ax, double ay, double bx, double by, double cx, double cy)
        {
            double dx = bx - ax;
            double dy = by - ay;
            double ex = cx - ax;
            double ey = cy - ay;

            double bl = dx * dx + dy * dy;
            double cl = ex * ex + ey * ey;
            double d = dx * ey - dy * ex;

            double x = (ey * bl - dy * cl) * 0.5 / d;
            double y = (dx * cl - ex * bl) * 0.5 / d;

            if (bl != 0 && cl != 0 && d != 0)
            {
                return x * x + y * y;
            }

            return double.PositiveInfinity;
        }

        /// <summary>
        /// Same formula as CircumRadius with a added back, giving the centre's absolute position;
        /// it is passed to the factory with 0 as the third argument.
        /// </summary>
        private ISphericalCords CircumCenter(double ax, double ay, double bx, double by, double cx, double cy)
        {
            double dx = bx - ax;
            double dy = by - ay;
            double ex = cx - ax;
            double ey = cy - ay;

            double bl = dx * dx + dy * dy;
            double cl = ex * ex + ey * ey;
            double d = dx * ey - dy * ex;

            double x = ax + (ey * bl - dy * cl) * 0.5 / d;
            double y = ay + (dx * cl - ex * bl) * 0.5 / d;

            return sphericalCordsFactory.GetSphericalCords(x, y, 0);
        }

        /// <summary>
        /// Orders ids by squared distance from (minX, minY); Dictionary.Add throws if an id
        /// repeats.
        /// </summary>
        private int[] Sort(int[] ids, double minX, double minY)
        {
            Dictionary<int, double> dict = new Dictionary<int, double>();
            foreach (int id in ids)
            {
                double dist = Distance(vertices[id].Theta, vertices[id].Phi, minX, minY);
                dict.Add(id, dist);
            }
            return (from d in dict.OrderBy((item) => { return item.Value; }) select d.Key).ToArray();
        }

        /// <summary>
        /// Ranges of up to 21 entries use insertion sort. Larger ranges put a median-of-three pivot
        /// at left+1, partition by scanning from both ends, then recurse on both sides.
        /// </summary>
        private void Quicksort(int[] ids, double[] coords, int left, int right, double cx, double cy)
        {
            if (right - left <= 20)
            {
                for (int i = left + 1; i <= right; i++)
                {
                    int temp = ids[i];
                    int j = i - 1;
                    while (j >= left && Compare(coords, ids[j], temp, cx, cy) > 0)
                    {
                        ids[j + 1] = ids[j];
                        j--;
                    }
                    ids[j + 1] = temp;
                }
                return;
            }

            int median = (left + right) >> 1;
            int i2 = left + 1;
            int j2 = right;

            Swap(ids, median, i2);
            if (Compare(coords, ids[left], ids[right], cx, cy) > 0) Swap(ids, left, right);
            if (Compare(coords, ids[i2], ids[right], cx, cy) > 0) Swap(ids, i2, right);
            if (Compare(coords, ids[left], ids[i2], cx, cy) > 0) Swap(ids, left, i2);

            int temp2 = ids[i2];
            while (true)
            {
                i2++;
                if (Compare(coords, ids[i2], temp2, cx, cy) < 0) continue;
                do j2--; while (Compare(coords, ids[j2], temp2, cx, cy) > 0);
                if (j2 < i2) break;
                Swap(ids, i2, j2);
            }
            ids[left + 1] = ids[j2];
            ids[j2] = temp2;

            if (right - i2 + 1 >= j2 - left)
            {
                Quicksort(ids, coords, i2, right, cx, cy);
                Quicksort(ids, coords, left, j2 - 1, cx, cy);
            }
            else
            {
                Quicksort(ids, coords, left, j2 - 1, cx, cy);
                Quicksort(ids, coords, i2, right, cx, cy);
            }
        }

        /// <summary>
        /// Orders by squared distance to (cx, cy), then by x, then by y; returns 0 only for
        /// identical coordinates.
        /// </summary>
        private double Compare(double[] coords, int i, int j, double cx, double cy)
        {
            double d1 = Distance(coords[2 * i], coords[2 * i + 1], cx, cy);
            double d2 = Distance(coords[2 * j], coords[2 * j + 1], cx, cy);
            double diff1 = 0;
            if (!(d1 - d2).Equals(0))
            {
                diff1 = d1 - d2;
            }
            else if (!(coords[2 * i] - coords[2 * j]).Equals(0))
            {
                diff1 = coords[2 * i] - coords[2 * j];
            }
            else if (!(coords[2 * i + 1] - coords[2 * j + 1]).Equals(0))
            {
                diff1 = coords[2 * i + 1] - coords[2 * j + 1];
            }

            return diff1;
        }

        private void Swap(int[] arr, int i, int j)
        {
            int tmp = arr[i];
            arr[i] = arr[j];
            arr[j] = tmp;
        }




    }
}
