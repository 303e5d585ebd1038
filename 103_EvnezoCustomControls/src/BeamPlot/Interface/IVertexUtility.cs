namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    /// <summary>
    /// The interface class Helper class to do various mathematical operations relevant to surface plot.
    /// </summary>
    public interface IVertexUtility
    {

        /// <summary>
        /// To convert in to Cordinates to SphericalCordinates
        /// </summary>
        /// <param name="vertex">The source  Cartesian Cords</param>
        /// <returns>
        /// The Sphericall cords
        /// </returns>
        //To convert cordinates to SphericalCordinates
        ISphericalCords CartesianToSphericalCords(IVertex vertex);

        /// <summary>
        /// To convert Spherical Cordinates to cordinates
        /// </summary>
        /// <param name="coordinates">The source  Spherical Cords</param>
        /// <returns>The Cartesian Cords</returns>
        //To convert SphericalCordinates to cordinates
        IVertex SphericalToCartesianCords(ISphericalCords coordinates);

        /// <summary>
        /// Overload taking raw Cartesian components instead of a vertex.
        /// </summary>
        ISphericalCords CartesianToSphericalCords(double x, double y, double z);

        /// <summary>
        /// Overload taking raw spherical components; the order is theta, phi, magnitude.
        /// </summary>
        IVertex SphericalToCartesianCords(double theta, double phi, double magnitude);

        /// <summary>
        ///To convert Radians to Degrees 
        /// </summary>
        /// <param name="radians">The radians.</param>
        /// <returns>
        /// The angle in degrees
        /// </returns>
        double RadiansToDegrees(double radians);

        /// <summary>
        /// Degrees to radians.
        /// </summary>
        /// <param name="degrees">The angle in degrees.</param>
        /// <returns>
        /// The angle in radians
        /// </returns>
        double DegreesToRadians(double degrees);

        //To calculate subtraction of two vertices(cordinates)
        /// <summary>
        /// To get the subtract of two vertex cordinates(X, Y, Z).
        /// </summary>
        /// <param name="v1">The first vertex.</param>
        /// <param name="v2">The other vertex.</param>
        /// <returns>Returns a vertex as a result of the subtraction operation.</returns>
        IVertex Subtract(IVertex v1, IVertex v2);

        /// <summary>
        /// To cacluate the cross Product of two cordinates(vertices).
        /// </summary>
        /// <param name="v1">The first vertex.</param>
        /// <param name="v2">The second vertex</param>
        /// <returns>Returns a vertex as a result of the cross product operation</returns>
        IVertex CrossProduct(IVertex v1, IVertex v2);


        /// <summary>
        /// The magnitue of a vertex.
        /// </summary>
        /// <param name="v">The vertex.</param>
        /// <returns></returns>
        double Magnitude(IVertex v);

        /// <summary>
        /// To calculate the dot product between two vrtices.
        /// </summary>
        /// <param name="v1">The first vertex.</param>
        /// <param name="v2">The second vertex.</param>
        /// <returns></returns>
        double DotProduct(IVertex v1, IVertex v2);
    }
}
