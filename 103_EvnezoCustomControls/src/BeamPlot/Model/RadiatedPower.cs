/*
 * Estimates total radiated power from a triangulated sphere of samples. GetTRP reads the index
 * array three entries at a time and maps each corner's magnitude from 0–1 back onto min–max. It
 * converts those values from dBm to milliwatts and averages them. The mean is weighted by the
 * triangle's area on a unit sphere divided by 4π, and the weighted sum is returned in dBm.
 */
using System;
using System.Collections.Generic;
using EVNEZO.CustomControls.BeamPlot.Utility;
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class RadiatedPower : IRadiatedPower
    {
        private readonly IVertexFactory vertexFactory;
        private readonly ISphericalCordsFactory sphericalCordsFactory;
        private readonly IVertexUtility vertexUtility;

        public RadiatedPower(
            IFactoryManager factoryManager, IVertexUtility vertexUtility)
        {
            vertexFactory = factoryManager.VertexFactory;
            sphericalCordsFactory = factoryManager.SphericalCordsFactory;
            this.vertexUtility = vertexUtility;
        }

        public double GetTRP(
            int[] triangleIndices, List<ISphericalCords> points, double max, double min)
        {
            double dPower = 0;

            // The length of triangleIndices is taken as a multiple of three, and every index must
            // lie within points.
            for (int i = 0; i < triangleIndices.Length; i+=3)
            {
                int index0 = triangleIndices[i];
                int index1 = triangleIndices[i+1];
                int index2 = triangleIndices[i+2];

                ISphericalCords v0 = points[index0];
                ISphericalCords v1 = points[index1];
                ISphericalCords v2 = points[index2];

                // Magnitudes are treated as normalised to 0–1 and stretched back onto the min–max
                // range.
                double mapped0 = RangeUtility.Map(v0.Magnitude, 0, 1, min, max);
                double mapped1 = RangeUtility.Map(v1.Magnitude, 0, 1, min, max);
                double mapped2 = RangeUtility.Map(v2.Magnitude, 0, 1, min, max);

                double meanMag = (
                    DecibelMwToMilliWatt(mapped0) +
                    DecibelMwToMilliWatt(mapped1) +
                    DecibelMwToMilliWatt(mapped2) ) / 3;

                // The radius is forced to 1 so the area is measured on the unit sphere,
                // independent of the magnitudes.
                ISphericalCords cords0 =
                    sphericalCordsFactory.GetSphericalCords(v0.Theta, v0.Phi, 1);

                ISphericalCords cords1 =
                    sphericalCordsFactory.GetSphericalCords(v1.Theta, v1.Phi, 1);

                ISphericalCords cords2 =
                    sphericalCordsFactory.GetSphericalCords(v2.Theta, v2.Phi, 1);

                IVertex cartCords0 = vertexUtility.SphericalToCartesianCords(cords0);
                IVertex cartCords1 = vertexUtility.SphericalToCartesianCords(cords1);
                IVertex cartCords2 = vertexUtility.SphericalToCartesianCords(cords2);

                IVertex vector1 = vertexUtility.Subtract(cartCords1, cartCords0);
                IVertex vector2 = vertexUtility.Subtract(cartCords2, cartCords0);

                IVertex crossProduct = vertexUtility.CrossProduct(vector1, vector2);

                double mag = vertexUtility.Magnitude(crossProduct);

                // Half the length of the cross product is the area of the flat triangle. Dividing
                // by 4π, the area of the unit sphere, gives the triangle's share of the whole
                // sphere; for example, an area of 0.01 gives about 0.000796.
                double surfaceArea =
                    (mag / 2) / (4 * Math.PI);
            
                double dPowerToAdd = meanMag * surfaceArea;

                dPower += dPowerToAdd;
            }

            // If there are no triangles, dPower stays 0 and the log of 0 makes the result negative
            // infinity.
            return MilliWattToDecibelMw( dPower );
        }

        private double DecibelMwToMilliWatt(double value)
        {
            // For example, 20 dBm gives 10^2 = 100 mW.
            return Math.Pow( 10, value / 10 );
        }

        private double MilliWattToDecibelMw(double value)
        {
            // Computes a base-10 log through natural logs; for example, 100 mW returns 20 dBm.
            return 10 * (Math.Log( value ) / Math.Log(10));
        }
    }
}
