/*
 * Draws a list of marker vertices as OpenGL points. SetVertexData stores the vertex list, a colour
 * list and the draw mode. Draw is called later with a shader whose attribute and uniform locations
 * are already filled in. It flattens the vertices into float arrays, uploads them into two
 * temporary buffers, sets the point uniforms and issues one point draw. It then deletes both
 * buffers, so nothing stays on the GPU between calls.
 */
using System;
using System.Collections.Generic;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Enum;
using EVNEZO.CustomControls.Q3DControl;
using EVNEZO.CustomControls.BeamPlot.Utility;

namespace EVNEZO.CustomControls.BeamPlot.Model
{
    public class DataMarkers : IDataMarkers, IDraw
    {
        private IVertexFactory vertexFactory;
        private List<IVertex> verticesList;
        private List<IQColor> colorList;
        /// <summary>
        /// Three floats per vertex (x, y, z) and four per vertex (r, g, b, a); both arrays are
        /// rebuilt on every Draw call.
        /// </summary>
        private float[] vertices;
        private float[] colorArray;
        /// <summary>
        /// Buffer names are generated and deleted within a single Draw call, so they only hold
        /// valid values during that call.
        /// </summary>
        private uint vbo;
        private uint cbo;
        private DrawMode drawMode;

        public DataMarkers(IFactoryManager factoryManager)
        {
            vertexFactory = factoryManager.VertexFactory;
        }

        #region Public Methods
        /// <summary>
        /// Only keeps references and uploads nothing, so changes made to the lists afterwards
        /// appear in the next Draw.
        /// </summary>
        public void SetVertexData(List<IVertex> verticesList, List<IQColor> colorList, DrawMode drawMode)
        {
            this.drawMode = drawMode;
            this.verticesList = verticesList;
            this.colorList = colorList;
        }

        public void Draw(IShader shader)
        {
            //Do nothing if the lists are null
            if (verticesList != null && verticesList.Count > 0)
            {
                int vertexCount = verticesList.Count;

                // For 2 vertices, vertices holds 6 floats and colorArray holds 8. The indices i
                // and j advance by 3 and 4, so each vertex's position and colour slots line up.
                vertices = new float[vertexCount * 3];
                colorArray = new float[vertexCount * 4];
                int i = 0;
                int j = 0;
                foreach (IVertex vertex in verticesList)
                {
                    //Copy the vertex to the vertex float array
                    vertices[i] = (float)vertex.X;
                    vertices[i + 1] = (float)vertex.Y;
                    vertices[i + 2] = (float)vertex.Z;

                    i += 3;

                    //Set black in the color float array
                    colorArray[j] = 0;
                    colorArray[j + 1] = 0;
                    colorArray[j + 2] = 0;
                    colorArray[j + 3] = 1;

                    j += 4;
                }
                //Enable the program point size
                OpenGL.glEnable(OpenGL.GL_VERTEX_PROGRAM_POINT_SIZE);

                //Generate the vbo
                vbo = OpenGLUtility.GenerateBuffer(vertices, OpenGL.GL_ARRAY_BUFFER, OpenGL.GL_STATIC_DRAW);

                //Generate the cbo
                cbo = OpenGLUtility.GenerateBuffer(colorArray, OpenGL.GL_ARRAY_BUFFER, OpenGL.GL_STATIC_DRAW);

                //Setup cross-section normal
                OpenGL.glUniform1f(shader.pointSize, 10f);
                // new float[3] is all zeros, so both cross-section normals are loaded as zero
                // vectors. This replaces whatever values earlier draws left in these uniforms,
                // because uniforms keep their value in the program between draws.
                OpenGL.glUniform3fv(shader.crossSectionNormal_0, 1, new float[3]);
                OpenGL.glUniform3fv(shader.crossSectionNormal_1, 1, new float[3]);

                //Setup Plot Type
                int plotType = (drawMode != default(DrawMode)) ? 0 : 1;
                // plotType is 1 only when drawMode equals the enum's default (zero) value, and 0
                // for every other mode.
                OpenGL.glUniform1i(shader.plotType, plotType);

                //Get the vertex vbo data
                OpenGL.glBindBuffer(OpenGL.GL_ARRAY_BUFFER, vbo);
                // The attribute arrays were enabled once in ShaderUtility.InitializeShader.
                // glVertexAttribPointer captures the currently bound GL_ARRAY_BUFFER, so each
                // buffer must be bound just before its pointer is set.
                OpenGL.glVertexAttribPointer((uint)shader.aVertexPosition, 3, OpenGL.GL_FLOAT, false, 0, IntPtr.Zero);

                //Get the colour vbo data
                OpenGL.glBindBuffer(OpenGL.GL_ARRAY_BUFFER, cbo);
                OpenGL.glVertexAttribPointer((uint)shader.aVertexColor, 4, OpenGL.GL_FLOAT, false, 0, IntPtr.Zero);

                //Draw
                OpenGL.glDrawArrays(OpenGL.GL_POINTS, 0, vertexCount);

                // Leaves no array buffer bound for other drawing code; the two buffers are then
                // deleted.
                OpenGL.glBindBuffer(OpenGL.GL_ARRAY_BUFFER, 0);

                //Delete Buffers
                OpenGL.glDeleteBuffers(2, new uint[] { vbo, cbo });
            }
        }
        #endregion
    }
}
