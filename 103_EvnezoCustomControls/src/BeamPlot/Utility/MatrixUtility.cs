using System;
using EVNEZO.CustomControls.BeamPlot.Interface;

namespace EVNEZO.CustomControls.BeamPlot.Utility
{
    /// <summary>
    /// Builds 4x4 matrices as 16-float arrays in column-major order, ready to pass untransposed to
    /// glUniformMatrix4fv.
    /// </summary>
    public class MatrixUtility : IMatrixUtility
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public MatrixUtility()
        {

        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Calculates the perspective matrix.
        /// </summary>
        /// <param name="fovy">The Field of View Y Axis.</param>
        /// <param name="aspect">Aspect ratio of window.</param>
        /// <param name="near">Near Z Plane</param>
        /// <param name="far">Far Z Plate</param>
        public float[] GetPerspective(float fovy, float aspect, float near, float far)
        {
            //Do some pre-calculations
            float top = (float)(near * Math.Tan(fovy * Math.PI / 360));
            // Dividing by aspect later, the frustum width is twice the height when aspect is 2.
            float right = top * aspect;

            // A symmetric frustum, so the third-column offsets in GetFrustum come out zero.
            return GetFrustum(-right, right, -top, top, near, far);
        }

        /// <summary>
        /// Calculates the Frustum-Type Perspective.
        /// </summary>
        /// <param name="left">Left Plane</param>
        /// <param name="right">Right Plane</param>
        /// <param name="bottom">Bottom Plane</param>
        /// <param name="top">Top Plane</param>
        /// <param name="near">Near Plane</param>
        /// <param name="far">Far Plane</param>
        public float[] GetFrustum(float left, float right, float bottom, float top, float near, float far)
        {
            //Do some pre-calculations
            float width = right - left;
            float height = top - bottom;
            float distance = far - near;

            // The -1 at index 11 copies -z into w, which gives the perspective divide; near and
            // far must both be positive for the depth mapping to hold.
            return new float[] { (near * 2) / width, 0, 0, 0,
                                0, (near * 2) / height, 0, 0,
                                (right + left) / width, (top + bottom) / height, -(far + near) / distance, -1,
                                0, 0, -(far * near * 2) / distance, 0 };
        }

        /// <summary>
        /// Generate an array representing an Identity array.
        /// </summary>
        public float[] GetIdentity()
        {
            return new float[] {1, 0, 0, 0,
                                0, 1, 0, 0,
                                0, 0, 1, 0,
                                0, 0, 0, 1};
        }

        /// <summary>
        /// Transforms a matrix into a translated matrix.
        /// </summary>
        /// <param name="A">The Matrix</param>
        /// <param name="vec">The vector translation</param>
        public float[] GetTrans(float[] A, float[] vec)
        {
            float vecX = vec[0], vecY = vec[1], vecZ = vec[2];

            float[] result = new float[16];

            //First copy the matrix over
            float a11 = A[0], a12 = A[1], a13 = A[2], a14 = A[3],
                a21 = A[4], a22 = A[5], a23 = A[6], a24 = A[7],
                a31 = A[8], a32 = A[9], a33 = A[10], a34 = A[11];


            result[0] = a11;
            result[1] = a12;
            result[2] = a13;
            result[3] = a14;
            result[4] = a21;
            result[5] = a22;
            result[6] = a23;
            result[7] = a24;
            result[8] = a31;
            result[9] = a32;
            result[10] = a33;
            result[11] = a34;
            result[12] = a11 * vecX + a21 * vecY + a31 * vecZ + A[12];
            result[13] = a12 * vecX + a22 * vecY + a32 * vecZ + A[13];
            result[14] = a13 * vecX + a23 * vecY + a33 * vecZ + A[14];
            result[15] = a14 * vecX + a24 * vecY + a34 * vecZ + A[15];

            return result;
        }

       /* Matrix.Multiply(A, B) =  
        *  B0  B1  B2  B3                 A0  A1  A2  A3
        *  B4  B5  B6  B7    dot     A4  A5  A6  A7
        *  B8  B9 B10 B11                 A8  A9 A10 A11
        * B12 B13 B14 B15                A12 A13 A14 A15
        */

        /// <summary>
        /// Multiplies two matrices together.
        /// </summary>
        /// <param name="A">Matrix A.</param>
        /// <param name="B">Matrix B</param>
        public float[] Multiply(float[] A, float[] B)
        {
            float[] result = new float[16];
            result[0] = B[0] * A[0] + B[1] * A[4] + B[2] * A[8] + B[3] * A[12];
            result[1] = B[0] * A[1] + B[1] * A[5] + B[2] * A[9] + B[3] * A[13];
            result[2] = B[0] * A[2] + B[1] * A[6] + B[2] * A[10] + B[3] * A[14];
            result[3] = B[0] * A[3] + B[1] * A[7] + B[2] * A[11] + B[3] * A[15];
            result[4] = B[4] * A[0] + B[5] * A[4] + B[6] * A[8] + B[7] * A[12];
            result[5] = B[4] * A[1] + B[5] * A[5] + B[6] * A[9] + B[7] * A[13];
            result[6] = B[4] * A[2] + B[5] * A[6] + B[6] * A[10] + B[7] * A[14];
            result[7] = B[4] * A[3] + B[5] * A[7] + B[6] * A[11] + B[7] * A[15];
            result[8] = B[8] * A[0] + B[9] * A[4] + B[10] * A[8] + B[11] * A[12];
            result[9] = B[8] * A[1] + B[9] * A[5] + B[10] * A[9] + B[11] * A[13];
            result[10] = B[8] * A[2] + B[9] * A[6] + B[10] * A[10] + B[11] * A[14];
            result[11] = B[8] * A[3] + B[9] * A[7] + B[10] * A[11] + B[11] * A[15];
            result[12] = B[12] * A[0] + B[13] * A[4] + B[14] * A[8] + B[15] * A[12];
            result[13] = B[12] * A[1] + B[13] * A[5] + B[14] * A[9] + B[15] * A[13];
            result[14] = B[12] * A[2] + B[13] * A[6] + B[14] * A[10] + B[15] * A[14];
            result[15] = B[12] * A[3] + B[13] * A[7] + B[14] * A[11] + B[15] * A[15];

            return result;
        }

        /// <summary>
        /// Rotates a matrix.
        /// </summary>
        /// <param name="A">The matrix</param>
        /// <param name="angle">Angle in radians</param>
        /// <param name="axis">The axis to rotate around</param>
        public float[] Rotate(float[] A, double angle, float[] axis)
        {
            float x = axis[0], y = axis[1], z = axis[2];
            float len = (float)Math.Sqrt(x * x + y * y + z * z);
            // A zero-length axis makes len infinite here and fills the result with NaN.
            if (!len.Equals(1))
            {
                len = 1 / len;
                x *= len;
                y *= len;
                z *= len;
            }

            float s = (float)Math.Sin(angle);
            float c = (float)Math.Cos(angle);
            float t = 1.0f - c;

            float a00 = A[0], a01 = A[1], a02 = A[2], a03 = A[3],
            a10 = A[4], a11 = A[5], a12 = A[6], a13 = A[7],
            a20 = A[8], a21 = A[9], a22 = A[10], a23 = A[11];

            // Construct the elements of the rotation matrix
            float b00 = x * x * t + c, b01 = y * x * t + z * s, b02 = z * x * t - y * s;
            float b10 = x * y * t - z * s, b11 = y * y * t + c, b12 = z * y * t + x * s;
            float b20 = x * z * t + y * s, b21 = y * z * t - x * s, b22 = z * z * t + c;

            return new float[] {a00 * b00 + a10 * b01 + a20 * b02,
                               a01 * b00 + a11 * b01 + a21 * b02,
                               a02 * b00 + a12 * b01 + a22 * b02,
                               a03 * b00 + a13 * b01 + a23 * b02,
                               a00 * b10 + a10 * b11 + a20 * b12,
                               a01 * b10 + a11 * b11 + a21 * b12,
                               a02 * b10 + a12 * b11 + a22 * b12,
                               a03 * b10 + a13 * b11 + a23 * b12,
                               a00 * b20 + a10 * b21 + a20 * b22,
                               a01 * b20 + a11 * b21 + a21 * b22,
                               a02 * b20 + a12 * b21 + a22 * b22,
                               a03 * b20 + a13 * b21 + a23 * b22,
                               A[12], A[13], A[14], A[15]};
        }
        #endregion
    }
}
