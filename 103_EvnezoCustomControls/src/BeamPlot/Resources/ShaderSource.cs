/*
 * Holds the GLSL source text for the beam plot's vertex and fragment shaders as two static
 * strings. The vertex shader passes three values to the fragment shader: the raw vertex position,
 * the position actually drawn, and the raw position's length. The fragment shader does one of two
 * things. It can write a picking colour built from the drawn position and that length. Otherwise
 * it draws the interpolated vertex colour, with a black contour ring on top, cut down to thin
 * slices along one or two cross-section planes.
 */
namespace EVNEZO.CustomControls.BeamPlot.Resources
{
    /// <summary>
    /// Only the static members carry data; an instance holds no state.
    /// </summary>
    public class ShaderSource
    {
        public ShaderSource()
        {

        }

        /// <summary>
        /// With plotType equal to GLOBE, each vertex is scaled to unit length before projection, so
        /// every point lies on a sphere, and its original length travels on as eirp. For example,
        /// (0, 3, 4) is drawn at (0, 0.6, 0.8) with eirp 5. Any other plotType draws the vertex
        /// where it is and still passes its length. orgPosition always keeps the unscaled position
        /// for the contour test.
        /// </summary>
        public static readonly string VertexShader
            = @"#version 330 core
	                            #define SURF 0
	                            #define GLOBE 1
                                attribute vec3 aVertexPosition;
                                attribute vec4 aVertexColor;
                                varying vec4 vColor;
                                uniform mat4 uMVMatrix;
	                            uniform mat4 uPMatrix;
                                uniform float pointSize;
                                uniform int plotType;
                                varying vec3 finalPosition;
                                varying vec3 orgPosition;
                                varying float eirp;

                                void main()
                                {
                                    orgPosition = aVertexPosition;
                                    gl_PointSize = pointSize;
                                    vColor = aVertexColor;

                                    if(plotType == GLOBE)
                                    {
                                    	float vLen = length(aVertexPosition);
                                        eirp = vLen;
                                    	float scale = 1.0/vLen;
                                    	finalPosition = scale*aVertexPosition;
                                    	gl_Position = uPMatrix* uMVMatrix * vec4(finalPosition, 1.0);
                                    }
                                    else
                                    {
                                        finalPosition = aVertexPosition;
                                        eirp = length(aVertexPosition);
                                        gl_Position = uPMatrix* uMVMatrix * vec4(finalPosition, 1.0);
                                    }
                                }";

        /// <summary>
        /// With colorPick equal to 1, the colour is the drawn position mapped from -1..1 into 0..1,
        /// with eirp as alpha. Otherwise, a positive contourLevel paints black every fragment whose
        /// raw radius lies within 0.005 of it. A cross-section plane is active when its normal is
        /// longer than 0.005, and a fragment is kept only if 0.5*|n·p| is under 0.005; with n =
        /// (0,0,1), z = 0.004 is drawn and z = 0.02 is not. Each active plane test overwrites
        /// doNotDraw, and a fragment with doNotDraw set and no colour assigned is discarded.
        /// </summary>
        public static readonly string FragmentShader = @"#version 330 core
                                #ifdef GL_ES
	                            precision highp float;
	                            #endif
                                
                                #define EPSILON 0.005
                                #define BLACK vec4(0.0, 0.0, 0.0, 1.0)
                                varying vec4 vColor;
                                varying vec3 finalPosition;
                                varying vec3 orgPosition;
	                            varying float eirp;

                                uniform int colorPick;
                                uniform float contourLevel;
	                            uniform vec3 crossSectionNormal_0;
	                            uniform vec3 crossSectionNormal_1;

                                void main()
                                {
                                    if (colorPick == 1)
		                            {
			                            gl_FragColor = vec4((finalPosition+1.0)/2.0, eirp);
			                        }
                                    else
                                    {
                                      bool doNotDraw = false;
			                          bool colorAssigned = false;
                                      
                                      //gl_FragColor = vColor;
                                      
                                      // Draw contour line
			                          if (contourLevel > 0.0)
			                          {
			                          	float delta = abs(length(orgPosition) - contourLevel);
			                          	if (delta < EPSILON)
			                          	{
			                          		gl_FragColor = BLACK;
			                          		doNotDraw = true;
			                          		colorAssigned = true;
			                          	}
			                          }
                                      
                                      // Draw cross section 0
			                          if (length(crossSectionNormal_0) > EPSILON)
			                          {
			                          	float dist = 0.5*abs(dot(crossSectionNormal_0, finalPosition));
			                          	doNotDraw = dist >= EPSILON;
			                          	if (!doNotDraw)
			                          	{
			                          		gl_FragColor = vColor;
			                          		colorAssigned = true;
			                          	}
			                          }
                                      
                                      // Draw cross section 1
			                          if (length(crossSectionNormal_1) > EPSILON)
			                          {
				                          float dist = 0.5*abs(dot(crossSectionNormal_1, finalPosition));
				                          doNotDraw = dist >= EPSILON;
				                          if (!doNotDraw)
				                          {
					                          gl_FragColor = vColor;
					                          colorAssigned = true;
				                          }
			                          }                                    
                                      
                                      
                                      // Default case - set interpolated color
			                          if (!doNotDraw) 
			                          {
			                          	gl_FragColor = vColor;
			                          	colorAssigned = true;
			                          }
                                      
			                          if (!colorAssigned)
			                          {
			                          	discard;
			                          }
                                    }
                                }";
    }
}
