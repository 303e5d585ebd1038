/*
 * Builds the GLSL program used for plotting and loads the per-frame matrices into it.
 * InitializeShader compiles the vertex and fragment sources and links them into a program. On a
 * successful link, it records attribute and uniform locations on the IShader passed to the
 * constructor; DataMarkers.Draw reads those fields when given that shader. PopulateShader comes
 * after that, once per frame. It clears the colour buffer, makes the program current, and uploads
 * a perspective matrix from IMatrixUtility and a model-view matrix built from the render
 * transforms.
 */
using System;
using System.Text;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.Q3DControl.Interface;
using EVNEZO.CustomControls.BeamPlot.Resources;
using EVNEZO.CustomControls.Q3DControl;

namespace EVNEZO.CustomControls.BeamPlot.Utility
{
    public class ShaderUtility : IShaderUtility
    {
        /// <summary>
        /// InitializeShader writes the program ID and all locations into this object, and
        /// PopulateShader reads them back.
        /// </summary>
        private IShader shader;
        private IMatrixUtility matrixUtility;
        private IRenderTransforms renderTransforms;

        /// <summary>
        /// No GL calls happen here. They start in InitializeShader, which needs a current OpenGL
        /// context.
        /// </summary>
        public ShaderUtility(IShader shader, IMatrixUtility matrixUtility, IRenderTransforms renderTransforms)
        {
            this.shader = shader;
            this.matrixUtility = matrixUtility;
            this.renderTransforms = renderTransforms;
        }

        public void InitializeShader()
        {
            //Create and compile the shaders
            uint vertexShader = CreateShader(OpenGL.GL_VERTEX_SHADER, ShaderSource.VertexShader);
            uint fragmentShader = CreateShader(OpenGL.GL_FRAGMENT_SHADER, ShaderSource.FragmentShader);

            //Create the shader program, attach the shaders and link
            shader.ID = OpenGL.glCreateProgram();
            OpenGL.glAttachShader(shader.ID, vertexShader);
            OpenGL.glAttachShader(shader.ID, fragmentShader);
            OpenGL.glLinkProgram(shader.ID);

            // If the link fails, the shader's locations are left unchanged, but the shaders are
            // still detached and deleted below.
            if (GetShaderLinkStatus(shader.ID))
            {
                //Get the attribute and unform locations
                shader.aVertexPosition = OpenGL.glGetAttribLocation(shader.ID, "aVertexPosition");
                // The attribute arrays are enabled once here. After that, DataMarkers.Draw only
                // has to bind buffers and set pointers for each draw.
                OpenGL.glEnableVertexAttribArray((uint)shader.aVertexPosition);

                shader.aVertexColor = OpenGL.glGetAttribLocation(shader.ID, "aVertexColor");
                OpenGL.glEnableVertexAttribArray((uint)shader.aVertexColor);

                // A uniform name the linked program does not use gets location -1. GL ignores
                // glUniform calls on -1, so such a uniform is simply skipped.
                shader.uPMatrix = OpenGL.glGetUniformLocation(shader.ID, "uPMatrix");
                shader.uMVMatrix = OpenGL.glGetUniformLocation(shader.ID, "uMVMatrix");
                shader.pointSize = OpenGL.glGetUniformLocation(shader.ID, "pointSize");
                shader.contourLevel = OpenGL.glGetUniformLocation(shader.ID, "contourLevel");
                shader.crossSectionNormal_0 = OpenGL.glGetUniformLocation(shader.ID, "crossSectionNormal_0");
                shader.crossSectionNormal_1 = OpenGL.glGetUniformLocation(shader.ID, "crossSectionNormal_1");
                shader.plotType = OpenGL.glGetUniformLocation(shader.ID, "plotType");
                shader.colorPick = OpenGL.glGetUniformLocation(shader.ID, "colorPick");
            }

            //Deatch the shaders after linking
            OpenGL.glDetachShader(shader.ID, vertexShader);
            // Detaching and deleting the shader objects after linking is allowed because the
            // linked program keeps its compiled code, so it stays usable.
            OpenGL.glDetachShader(shader.ID, fragmentShader);

            //Delete the shaders - no longer need them
            OpenGL.glDeleteShader(vertexShader);
            OpenGL.glDeleteShader(fragmentShader);
        }

        /// <summary>
        /// Call once per frame after InitializeShader. It clears only the colour buffer, then makes
        /// the program current, because glUniform calls target the current program.
        /// </summary>
        public void PopulateShader(IPerspectiveSettings perspectiveSettings)
        {
            //Clear the buffer
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT);

            //Use the shader program
            OpenGL.glUseProgram(shader.ID);

            //Calculate and load the perspective
            float fovy = (float)perspectiveSettings.Fovy;
            float aspect = (float)perspectiveSettings.Aspect;
            float zNear = (float)perspectiveSettings.ZNear;
            float zFar = (float)perspectiveSettings.ZFar;

            // The perspective matrix is rebuilt on every call, so changes to Fovy, Aspect, ZNear
            // or ZFar take effect on the next frame.
            float[] mPerspectiveMatrix = matrixUtility.GetPerspective(fovy, aspect, zNear, zFar);
            // In column-major terms, Multiply returns TranslateMatrix times RotateMatrix. Vertices
            // are therefore rotated first and translated afterwards.
            float[] mModelViewMatrix = matrixUtility.Multiply(renderTransforms.TranslateMatrix, renderTransforms.RotateMatrix);

            //Set the matrices being used in the shader
            OpenGL.glUniformMatrix4fv(shader.uPMatrix, 1, false, mPerspectiveMatrix);
            // With transpose false, both 16-float arrays are read in column-major order, which is
            // the layout MatrixUtility produces.
            OpenGL.glUniformMatrix4fv(shader.uMVMatrix, 1, false, mModelViewMatrix);
        }

        #region Private Methods
        /// <summary>
        /// Returns true only when GL_LINK_STATUS is non-zero, because Convert.ToBoolean turns any
        /// non-zero int into true.
        /// </summary>
        private bool GetShaderLinkStatus(uint shaderId)
        {
            int nResult = 0;
            OpenGL.glGetProgramiv(shaderId, OpenGL.GL_LINK_STATUS, ref nResult);
            if (nResult == 0)
            {
                int[] length = new int[1];
                OpenGL.glGetShaderiv(shaderId, OpenGL.GL_INFO_LOG_LENGTH, length);
                int capacity = length[0];
                StringBuilder stringBuilder = new StringBuilder(capacity);
                OpenGL.glGetShaderInfoLog(shaderId, capacity, IntPtr.Zero, stringBuilder);
            }

            return Convert.ToBoolean(nResult);
        }

        /// <summary>
        /// Creates an OpenGL Shader
        /// </summary>
        /// <param name="shaderType">The type of shader to create.</param>
        /// <param name="source">The source for the shader.</param>
        /// <returns>The shader that was created.</returns>
        private uint CreateShader(uint shaderType, string source)
        {
            //Create a shader object and load the shader source.
            uint shader = OpenGL.glCreateShader(shaderType);
            // One source string is passed with its explicit length, so GL reads exactly
            // source.Length characters and needs no terminator.
            OpenGL.glShaderSource(shader, 1, new string[] { source }, new int[] { source.Length });

            //Compile the shader
            OpenGL.glCompileShader(shader);

            //Check for compilation errors, if there are any, read the info log.
            bool compileStatus = true;
            // compileStatus starts as true and only becomes false if the query writes false into
            // it.
            OpenGL.glGetShaderbv(shader, OpenGL.GL_COMPILE_STATUS, ref compileStatus);
            
            if (!compileStatus)
            {
                int[] length = new int[1];
                OpenGL.glGetShaderiv(shader, OpenGL.GL_INFO_LOG_LENGTH, length);
                int capacity = length[0];
                StringBuilder stringBuilder = new StringBuilder(capacity);
                OpenGL.glGetShaderInfoLog(shader, capacity, IntPtr.Zero, stringBuilder);
            }

            // The handle is returned whether or not compilation succeeded. A failed compile then
            // shows up as a failed link in InitializeShader.
            return shader;
        }
        #endregion
    }
}
