/*
 * Keeps the view's rotation and translation matrices and updates them from pointer deltas.
 * Construction and Reset both restore no rotation and a pull-back of 10 units along Z.
 */
using System;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class RenderTransforms : IRenderTransforms
    {
        readonly double tGain = 0.01;
        readonly double zGain = 0.1;
        IMatrixUtility matrixUtility;
        float[] rotateMatrix;
        float[] translateMatrix;
        public RenderTransforms(IMatrixUtility matrixUtility) {
            this.matrixUtility = matrixUtility;
            Initialize();
        }
        /// <summary>
        /// The drag length is taken as degrees and converted to radians, about an axis (-dy, dx, 0)
        /// perpendicular to the drag. For example, dx 3 and dy 4 give 5 degrees, about 0.087 rad.
        /// Each step is multiplied in front of the stored rotation, so turns accumulate.
        /// </summary>
        public void OnRotation(double dx, double dy) {
            var distance = Math.Sqrt(dx * dx + dy * dy);
            distance = (distance * Math.PI / 180);
            var rotation = matrixUtility.Rotate(matrixUtility.GetIdentity(), distance, new float[] { (float)-dy, (float)dx, 0 });
            RotateMatrix = matrixUtility.Multiply(rotation, RotateMatrix);
        }
        /// <summary>
        /// Each unit of delta moves 0.01, so dx 100 shifts the view by 1. Zoom moves only along Z,
        /// by dy times 0.1, and ignores dx.
        /// </summary>
        public void OnTranslate(double dx, double dy) {
            TranslateMatrix = matrixUtility.GetTrans(TranslateMatrix, new float[] { (float)(dx * tGain), (float)(dy * tGain), 0 });
        }
        public void OnZoom(double dx, double dy) {
            TranslateMatrix = matrixUtility.GetTrans(TranslateMatrix, new float[] { 0, 0, (float)(dy * zGain) });
        }
        public void Reset() {
            Initialize();
        }
        public float[] TranslateMatrix {
            get {
                return translateMatrix;
            }
            private set {
                translateMatrix = value;
            }
        }
        public float[] RotateMatrix {
            get {
                return rotateMatrix;
            }
            private set {
                rotateMatrix = value;
            }
        }

        private void Initialize() {
            var move = new float[] { 0, 0, -10 };
            TranslateMatrix = matrixUtility.GetTrans(matrixUtility.GetIdentity(), move);
            RotateMatrix = matrixUtility.GetIdentity();
        }
    }
}
