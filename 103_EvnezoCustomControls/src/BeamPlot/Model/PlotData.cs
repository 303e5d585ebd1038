/*
 * Turns a beam's spherical samples into renderable geometry. The constructor stores its factories
 * first and then runs CalculateIndices. That pass fixes a magnitude range and rescales the samples
 * inside it to 0..1. It picks the strongest sample as the peak, converts the samples to Cartesian
 * vertices and triangulates them. From the peak it also derives the -3 dB contour level and the
 * azimuth and elevation cross-section normals, all exposed as read-only properties for drawing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;
using EVNEZO.CustomControls.BeamPlot.Triangulation;
using EVNEZO.CustomControls.BeamPlot.Factory;
using EVNEZO.CustomControls.BeamPlot.Enum;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class PlotData : IPlotData
    {
        /// <summary>
        /// Raw samples from the beam's file data, in original magnitude units.
        /// </summary>
        List<ISphericalCords> points;
        /// <summary>
        /// Samples inside [Min, Max] rescaled to 0..1, plus a phi 360 copy of every phi 0 sample.
        /// </summary>
        List<ISphericalCords> normalizedPoints;
        public PlotData(IBeamData beamData, IFactoryManager factoryManager, IVertexUtility vertexUtility) {
            vertexFactory = factoryManager.VertexFactory;
            sphericalCordsFactory = factoryManager.SphericalCordsFactory;
            this.vertexUtility = vertexUtility;
            BeamData = beamData;
            points = BeamData.FileData.Points;
            CalculateIndices();
        }
        private readonly IVertexFactory vertexFactory;
        private readonly ISphericalCordsFactory sphericalCordsFactory;
        private readonly IVertexUtility vertexUtility;
        public IBeamData BeamData { get; private set; }
        public List<ISphericalCords> FinalPoints { get; private set; }
        public ISphericalCords Peak { get; private set; }
        public List<IVertex> Vertices { get; private set; }
        public int[] Triangles { get; private set; }
        public IVertex AzimuthNormal { get; private set; }
        public IVertex ElevationNormal { get; private set; }
        public double Negative3DB { get; private set; }
        public double Max { get; private set; }
        public double Min { get; private set; }

        /// <summary>
        /// Each step reads what the one before produced, so the order is fixed. Vertices are built
        /// one per FinalPoints entry in the same order, so triangle indices computed over
        /// FinalPoints address Vertices directly.
        /// </summary>
        public void CalculateIndices() {
            var extremes = GetMinMax(BeamData.FileData.MinRange, BeamData.FileData.MaxRange, points);
            Min = extremes.Item1;
            Max = extremes.Item2;
            normalizedPoints = NormalizeData(points, (float)Min, (float)Max);
            // Aggregate throws on an empty list, so at least one sample must lie within
            // the range.
            Peak = normalizedPoints.Aggregate((a, b) => a.Magnitude > b.Magnitude ? a : b);
            FinalPoints = RemoveDuplicates(normalizedPoints, Peak);
            Vertices = GetVertices(FinalPoints);
            var coords3 = new EVNEZO.CustomControls.BeamPlot.Triangulation.Delaunator(FinalPoints, sphericalCordsFactory);
            Triangles = coords3.GetTriangles();
            Negative3DB = calculate_neg3dB_level(Peak.Magnitude, (float)Min, (float)Max);
            AzimuthNormal = get_az_normal(Peak);
            ElevationNormal = get_el_normal(Peak);
        }

        /// <summary>
        /// The range from the file is used only when both bounds are present; if either is null,
        /// both are derived from the samples.
        /// </summary>
        private Tuple<double, double> GetMinMax(double? minGiven, double? maxGiven, List<ISphericalCords> cords) {
            if(minGiven != null && maxGiven != null) {
                return new Tuple<double, double>((double)minGiven, (double)maxGiven);
            }
            else {
                return CalculateMinMax(cords);
            }
        }

        /// <summary>
        /// Widens the range to whole numbers: min is floored and max is floored plus one, so the
        /// largest sample always lies below the top. Example: magnitudes -12.4 to 3.7 give Min -13
        /// and Max 4.
        /// </summary>
        private Tuple<double, double> CalculateMinMax(List<ISphericalCords> cords) {
            var min = cords.Min(p => p.Magnitude);
            var max = cords.Max(p => p.Magnitude);
            float minf = (float)Math.Floor(min);
            float maxf = (float)Math.Floor(max) + 1;
            return new Tuple<double, double>(minf, maxf);
        }
        private List<ISphericalCords> NormalizeData(List<ISphericalCords> data, float min, float max) {
            List<ISphericalCords> newData = new List<ISphericalCords>();
            foreach(ISphericalCords cords in data) {
                // The bounds are inclusive, so a sample equal to Min or Max is kept, including
                // the lowest sample when Min equals its floor.
                if(cords.Magnitude <= max && cords.Magnitude >= min) {

                    // Only the magnitude is rescaled, from [min, max] onto [0, 1]; theta and phi
                    // are kept.
                    var mag = RangeUtility.Map(cords.Magnitude, min, max, 0, 1);
                    newData.Add(sphericalCordsFactory.GetSphericalCords(cords.Theta, cords.Phi, mag));
                    // A phi 0 sample is repeated at phi 360 with the same magnitude, so both ends
                    // of the azimuth span carry a point.
                    if(cords.Phi.Equals(0)) {
                        newData.Add(sphericalCordsFactory.GetSphericalCords(cords.Theta, 360, mag));
                    }
                }
            }
            return newData;
        }

        /// <summary>
        /// Drops every sample at the peak's exact theta and phi whose magnitude differs from the
        /// peak's. The peak and any equal-magnitude samples there stay. Each kept sample is rebuilt
        /// as a new object through the factory.
        /// </summary>
        private List<ISphericalCords> RemoveDuplicates(List<ISphericalCords> data, ISphericalCords point) {
            List<ISphericalCords> processedData = new List<ISphericalCords>();
            foreach(var item in data) {
                if(item.Phi.Equals(point.Phi) && item.Theta.Equals(point.Theta) && !item.Magnitude.Equals(point.Magnitude)) {
                    continue;
                }
                processedData.Add(sphericalCordsFactory.GetSphericalCords(item.Theta, item.Phi, item.Magnitude));
            }
            return processedData;
        }
        private List<IVertex> GetVertices(List<ISphericalCords> data) {
            List<IVertex> processedData = new List<IVertex>();
            foreach(var item in data) {
                // Angles are in degrees: theta is measured from +Z and phi from +X in the XY
                // plane, with the normalized magnitude as radius. Example: theta 90, phi 0,
                // magnitude 1 gives about (1, 0, 0).
                var theta = (item.Theta * Math.PI / (180));
                var phi = (item.Phi * Math.PI / (180));
                var X = item.Magnitude * Math.Sin(theta) * Math.Cos(phi);
                var Y = item.Magnitude * Math.Sin(theta) * Math.Sin(phi);
                var Z = item.Magnitude * Math.Cos(theta);
                processedData.Add(vertexFactory.GetVertex(X, Y, Z));
            }
            return processedData;
        }

        /// <summary>
        /// Maps the normalized peak back to original units, clamps it to maxValue, subtracts 3 and
        /// maps the result into 0..1. If that falls below minValue, 0 is returned. With Min -13, a
        /// peak at -11 gives -14 and so 0.
        /// </summary>
        private double calculate_neg3dB_level(double mag, double minValue, double maxValue) {
            var maxrange = RangeUtility.Map(mag, 0, 1, minValue, maxValue);
            if(maxrange > maxValue) {
                maxrange = maxValue;
            }
            if(maxrange - 3 < minValue) {
                return 0.0;
            }
            return RangeUtility.Map(maxrange - 3, minValue, maxValue, 0, 1);
        }

        /// <summary>
        /// The first cross product is perpendicular to the peak and to its XY projection, so it
        /// lies horizontally. Crossing it with the peak gives a unit vector in the vertical plane
        /// through the peak, perpendicular to the peak direction.
        /// </summary>
        private IVertex get_az_normal(ISphericalCords peakItem) {
            var peakDataCart = vertexUtility.SphericalToCartesianCords(peakItem);
            //set Z component to zero to get an orthogonal azimuth cross-section
            var azCartRef = vertexFactory.GetVertex(peakDataCart.X, peakDataCart.Y, 0);
            IVertex normalCross = vertexFactory.GetVertex(0, 0, 0);
            // A peak on the Z axis has a zero XY projection, which would make the first cross
            // product vanish, so the elevation normal takes its place.
            if(Math.Abs(peakDataCart.X).Equals(0) && Math.Abs(peakDataCart.Y).Equals(0)) {
                normalCross = get_el_normal(peakItem);
            }
            else {
                normalCross = vertexUtility.CrossProduct(peakDataCart, azCartRef);
            }
            var az_normal_procedure = vertexUtility.CrossProduct(normalCross, peakDataCart);
            var t = Math.Sqrt(az_normal_procedure.X * az_normal_procedure.X + az_normal_procedure.Y * az_normal_procedure.Y + az_normal_procedure.Z * az_normal_procedure.Z);
            var returnV = vertexFactory.GetVertex(0, 0, 0);
            returnV.X = az_normal_procedure.X / t;
            returnV.Y = az_normal_procedure.Y / t;
            returnV.Z = az_normal_procedure.Z / t;
            return returnV;
        }

        /// <summary>
        /// Builds the unit direction at theta 90, in the XY plane, with phi turned 90 degrees back
        /// from the peak's azimuth. The peak's theta and magnitude play no part. Example: a peak at
        /// phi 90 gives about (1, 0, 0).
        /// </summary>
        private IVertex get_el_normal(ISphericalCords peakItem) {
            var xC = sphericalCordsFactory.GetSphericalCords(90, peakItem.Phi - 90, 1);
            var yC = vertexUtility.SphericalToCartesianCords(xC);
            return Normalize(yC);
        }
        /// <summary>
        /// Returns null for a zero-length vector rather than dividing by zero.
        /// </summary>
        private IVertex Normalize(IVertex v) {
            var norm = vertexUtility.Magnitude(v);
            if(norm.Equals(0)) {
                return null;
            }
            else {
                var Xn = v.X / norm;
                var Yn = v.Y / norm;
                var Zn = v.Z / norm;
                return vertexFactory.GetVertex(Xn, Yn, Zn);
            }
        }
    }
}
