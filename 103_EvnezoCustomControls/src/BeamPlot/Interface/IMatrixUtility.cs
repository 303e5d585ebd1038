/*
 * Matrix helpers over flat float arrays for projection, frustum, identity, translation,
 * multiplication and rotation; the render transforms and shader utility factories both receive
 * one.
 */
namespace EVNEZO.CustomControls.BeamPlot.Interface
{
    public interface IMatrixUtility
    {
        float[] GetPerspective(float fovy, float aspect, float near, float far);

        float[] GetFrustum(float left, float right, float bottom, float top, float near, float far);

        float[] GetIdentity();

        float[] GetTrans(float[] a, float[] vec); 

        float[] Multiply(float[] a, float[] b);

        float[] Rotate(float[] A, double angle, float[] axis);
    }
}
