/*
 * Converts between Cartesian vertices and spherical coordinates given in degrees, and offers basic
 * vector arithmetic on IVertex values. New results are created through the vertex and
 * spherical-coordinate factories taken from the factory manager. Theta is the angle from the +Z
 * axis, and phi is the angle in the XY plane measured from +X.
 */
using System;
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Utility
{
    public class VertexUtility : IVertexUtility
    {
        #region Private Members
        private ISphericalCordsFactory sphericalCordsFactory;
        private IVertexFactory vertexFactory;
        #endregion

        #region Constructor
        public VertexUtility(IFactoryManager factoryManager)
        {
            sphericalCordsFactory = factoryManager.SphericalCordsFactory;
            vertexFactory = factoryManager.VertexFactory;
        }
        #endregion
        
        #region Public Methods
        public ISphericalCords CartesianToSphericalCords(IVertex vertex)
        {
            return CartesianToSphericalCords(vertex.X, vertex.Y, vertex.Z);
        }

        public IVertex SphericalToCartesianCords(ISphericalCords coordinates)
        {
            return SphericalToCartesianCords(coordinates.Theta, coordinates.Phi, coordinates.Magnitude);
        }

        public ISphericalCords CartesianToSphericalCords(double x, double y, double z)
        {
            double magnitude = Math.Sqrt(x * x + y * y + z * z);
            // Theta lies in 0..180 degrees. At the origin, magnitude is 0, so z / 0 is NaN and
            // theta comes out NaN.
            double theta = Math.Acos(z / magnitude);
            // Atan2 keeps the quadrant, giving phi in -180..180 degrees. For example, (0, -1, 0)
            // gives -90 and (1, 0, 0) gives 0.
            double phi = Math.Atan2(y, x);

            double thetaInDegrees = RadiansToDegrees(theta);
            double phiInDegrees = RadiansToDegrees(phi);

            return sphericalCordsFactory.GetSphericalCords(thetaInDegrees, phiInDegrees, magnitude);
        }

        public IVertex SphericalToCartesianCords(double theta, double phi, double magnitude)
        {
            double thetaInRadians = DegreesToRadians(theta);
            double phiInRadians = DegreesToRadians(phi);

            // This is the inverse of the conversion above. Theta 90, phi 0 and magnitude 2 give
            // (2, 0, nearly 0), because the cosine of 90 degrees in radians is not exactly zero.
            double x = magnitude * Math.Sin(thetaInRadians) * Math.Cos(phiInRadians);
            double y = magnitude * Math.Sin(thetaInRadians) * Math.Sin(phiInRadians);
            double z = magnitude * Math.Cos(thetaInRadians);

            return vertexFactory.GetVertex(x, y, z);
        }

        public double RadiansToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }

        public double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }

        public IVertex Subtract(IVertex v1, IVertex v2)
        {
            // Component-wise v1 minus v2, returned as a new vertex; neither input is changed.
            return vertexFactory.GetVertex(v1.X - v2.X, v1.Y - v2.Y, v1.Z - v2.Z);
        }

        public IVertex CrossProduct(IVertex v1, IVertex v2)
        {
            // A fresh vertex is filled in here, so neither input vertex is modified.
            IVertex temp = vertexFactory.GetVertex(0, 0, 0);
            temp.X = v1.Y * v2.Z - v1.Z * v2.Y;
            temp.Y = v1.Z * v2.X - v1.X * v2.Z;
            temp.Z = v1.X * v2.Y - v1.Y * v2.X;

            return temp;
        }

        public double Magnitude(IVertex v)
        {
            // The square root of the vertex dotted with itself; for example, (3, 4, 0) gives 5.
            return Math.Sqrt(MagnitudeSquare(v));
        }

        public double DotProduct(IVertex v1, IVertex v2)
        {
            return (v1.X * v2.X + v1.Y * v2.Y + v1.Z * v2.Z);
        }
        #endregion
        #region Private Methods
        private double MagnitudeSquare(IVertex v)
        {
            return DotProduct(v, v);
        }
        #endregion
    }
}
