using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;

namespace EVNEZO.CustomControls.Q3DControl
{
    /// <summary>
    /// WinForms surface that owns one device context and one OpenGL rendering context. Public
    /// drawing calls make the context current on the calling thread and release it again, so other
    /// controls can use their own contexts in between.
    /// </summary>
    public class ShadowWinControl : UserControl
    {
        #region Fields

        private readonly OpenGLExtensionDlgs openGLExtensionDlgs;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The device context handle.
        /// </summary>
        private IntPtr deviceContextHandle = IntPtr.Zero;
        /// <summary>
        /// The rendering context handle.
        /// </summary>
        private IntPtr renderingContextHandle = IntPtr.Zero;
        /// <summary>
        /// The fovy.
        /// </summary>
        private float fovy = 40f;
        /// <summary>
        /// The aspect ratio.
        /// </summary>
        private float aspectRatio = 1.0f;
        /// <summary>
        /// The z near clipping.
        /// </summary>
        private float zNear = 0.1f;
        /// <summary>
        /// The z far clipping.
        /// </summary>
        private float zFar = 100f;
        /// <summary>
        /// Never read by the code shown; the bitmap font path uses display lists only.
        /// </summary>
        private OpenGL.GLYPHMETRICSFLOAT[] glyphMetrics = new OpenGL.GLYPHMETRICSFLOAT[255];
        private uint fontbase;

        #endregion Fields

        #region Constructor/Destructor

        public ShadowWinControl()
        {
            this.InitializeComponent();

            // Must be created before InitializeOpenGLContext, which calls Initialize on it while
            // the new context is current.
            this.openGLExtensionDlgs = new OpenGLExtensionDlgs();
            // Reading this.Handle while getting the device context forces the window handle to be
            // created inside the constructor.
            this.InitializeOpenGLContext();
            // Resizing raises SizeChanged, which calls SetViewPortAndProjection and so needs the
            // context already created above.
            this.Height = 1;
            this.Width = 1;
            // Called explicitly so the projection is set even when the 1x1 size caused no
            // SizeChanged.
            this.SetViewPortAndProjection();
            this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

        #endregion Constructor/Destructor

        #region Methods

        #region Public Methods

        /// <summary>
        /// The order matters: the pixel format must be set on the device context before
        /// wglCreateContext, and the context must be current before the scene setup, the font lists
        /// and the extension lookup.
        /// </summary>
        public void InitializeOpenGLContext()
        {
            try
            {
                // First, create a generic pixel format descriptor. Fill in as much detail as possible because
                // it is used to find the best matching pixel format.
                var pd = this.PixelFormatDescriptor();

                this.deviceContextHandle = this.GetDeviceContextHandle();
                var pf = this.GetPixelFormat(ref pd);

                // We know the exact pixel format (PIXELFORMATDESCRIPTOR), so set it for the device context.
                this.SetPixelFormat(pf, ref pd);

                this.renderingContextHandle = this.CreateOpenGLRenderingContext(pf, ref pd);

                // Set the current context. So all opengl commands issued from this moment, on this thread,
                // will reference this control.
                this.SetCurrentContext(this.deviceContextHandle, this.renderingContextHandle);

                // Initialize the scene.
                this.InitializeScene();

                // Display lists and extension pointers are tied to this context, so both are built
                // while it is current.
                this.BuildFont(new FontFamily("Calibri"), 10, FontStyle.Regular);
                this.openGLExtensionDlgs.Initialize();

                // Release the current opengl rendering context.
                this.ReleaseCurrentContext();
            }
            catch (System.Exception)
            {
                // Just release the rendering context so it won't leak.
                if (this.renderingContextHandle != IntPtr.Zero)
                {
                    // The handles are deleted but the fields keep their values, so a later Dispose
                    // will release them a second time.
                    OpenGL.wglDeleteContext(this.renderingContextHandle);
                }

                // Destroy the device context to avoid the resource leak.
                if (this.deviceContextHandle != IntPtr.Zero)
                {
                    OpenGL.ReleaseDC(this.Handle, this.deviceContextHandle);
                }

                // Rethrow the exception.
                throw;
            }
        }

        /// <summary>
        /// Presents the back buffer of the device context; does nothing useful after Dispose has
        /// cleared the handle.
        /// </summary>
        public void SwapBuffers()
        {
            OpenGL.SwapBuffers(deviceContextHandle);
        }

        public void SetCurrentContext()
        {
            this.SetCurrentContext(this.deviceContextHandle, this.renderingContextHandle);
        }

        public void ReleaseCurrentContext()
        {
            OpenGL.wglMakeCurrent(IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Stores the values so that later projection rebuilds on resize reuse them. The aspect
        /// ratio passed here is then replaced on the next resize.
        /// </summary>
        public void SetPerspective(double fovy, double aspectRatio, double zNear, double zFar)
        {
            this.fovy = (float)fovy;
            this.aspectRatio = (float)aspectRatio;
            this.zNear = (float)zNear;
            this.zFar = (float)zFar;

            this.SetCurrentContext();
            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            OpenGL.glLoadIdentity();
            OpenGL.gluPerspective(this.fovy, this.aspectRatio, this.zNear, this.zFar);
            this.ReleaseCurrentContext();
        }

        /// <summary>
        /// Doubles are truncated toward zero when cast to int, so a width of 300.9 gives a
        /// 300-pixel viewport.
        /// </summary>
        public void SetViewPortSize(double width, double height)
        {
            this.SetCurrentContext();
            OpenGL.glViewport(0, 0, (int)width, (int)height);
            this.ReleaseCurrentContext();
        }

        /// <summary>
        /// Needs the device context, and wglUseFontBitmaps needs a current rendering context. Each
        /// call allocates 96 new lists and does not free the previous ones.
        /// </summary>
        public void BuildFont(FontFamily fontFamily, float fontSize, FontStyle fontStyle)
        {
            // 96 lists cover characters 32 through 127, one list per character.
            this.fontbase = OpenGL.glGenLists(96);
            Font font = new Font(fontFamily.Name, fontSize, fontStyle, GraphicsUnit.Point, 0);
            IntPtr hFont = font.ToHfont();
            IntPtr oldFont = OpenGL.SelectObject(this.deviceContextHandle, hFont);
            // List n holds the glyph for character 32+n, so 'A' (65) goes into list fontbase+33.
            OpenGL.wglUseFontBitmaps(this.deviceContextHandle, 32, 96, (int)fontbase);
            OpenGL.SelectObject(this.deviceContextHandle, oldFont);
            OpenGL.DeleteObject(hFont);
        }

        public void glPrint(string text)
        {
            if (!String.IsNullOrWhiteSpace(text))
            {
                //set up the display list properties and save the current properties
                OpenGL.glPushAttrib(OpenGL.GL_LIST_BIT);
                // Offsetting the base by 32 lets raw ASCII codes be used directly as list indices:
                // 'A' (65) calls list fontbase+33.
                OpenGL.glListBase(this.fontbase - 32);
                //get the selected font list values in hex format and call the font display list
                byte[] drawtext = Encoding.ASCII.GetBytes(text);
                // Characters outside ASCII are encoded as '?', so the byte count stays equal to
                // text.Length.
                OpenGL.glCallLists(text.Length, OpenGL.GL_UNSIGNED_BYTE, drawtext);
                //reset the properties back to the saved properties
                OpenGL.glPopAttrib();
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The context must be released before it is deleted, and the rendering context is
                // deleted before its device context is released.
                this.ReleaseCurrentContext();
                this.ReleaseRenderingContext();
                this.ReleaseDeviceContext();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Runs while the new context is current during construction. Overrides that issue GL calls
        /// depend on that.
        /// </summary>
        protected virtual void InitializeScene()
        {
            OpenGL.glShadeModel(OpenGL.GL_SMOOTH);
            OpenGL.glClearColor(1.0f, 1.0f, 1.0f, 0.5f);
            OpenGL.glClearDepth(1);
            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);
            OpenGL.glHint(OpenGL.GL_PERSPECTIVE_CORRECTION_HINT, OpenGL.GL_NICEST);
        }

        protected virtual void SetViewPort()
        {
            OpenGL.glViewport(0, 0, this.Width, this.Height);
        }

        protected virtual void SetPerspective()
        {
            OpenGL.gluPerspective(this.fovy, this.aspectRatio, this.zNear, this.zFar);
        }

        /// <summary>
        /// The value from GetAspectRatio is stored in the aspectRatio field, which the projection
        /// then uses.
        /// </summary>
        protected virtual void SetProjection()
        {
            this.aspectRatio = this.GetAspectRatio();

            OpenGL.glMatrixMode(OpenGL.GL_PROJECTION);
            OpenGL.glLoadIdentity();
            OpenGL.gluPerspective(this.fovy, this.aspectRatio, this.zNear, this.zFar);
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// Always returns a value of 1 or more, long side over short side: 200x100 and 100x200 both
        /// give 2. A zero width or height gives infinity.
        /// </summary>
        private float GetAspectRatio()
        {
            if (this.Height <= this.Width)
            {
                return (float)this.Width / this.Height;
            }
            else
            {
                return (float)this.Height / this.Width;
            }
        }

        /// <summary>
        /// Releases the device context.
        /// </summary>
        private void ReleaseDeviceContext()
        {
            if (this.deviceContextHandle != IntPtr.Zero)
            {
                OpenGL.ReleaseDC(this.Handle, this.deviceContextHandle);
            }

            // Cleared unconditionally so that a repeated Dispose does not release the same handle
            // twice.
            this.deviceContextHandle = IntPtr.Zero;
        }

        private void ReleaseRenderingContext()
        {
            // just release the rendering context..
            if (this.renderingContextHandle != IntPtr.Zero)
            {
                OpenGL.wglDeleteContext(this.renderingContextHandle);
            }

            this.renderingContextHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Sets the current context.
        /// </summary>
        /// <param name="deviceContext">The device context.</param>
        /// <param name="renderingContext">The rendering context.</param>
        /// <exception cref="Win32Exception"></exception>
        private void SetCurrentContext(IntPtr deviceContext, IntPtr renderingContext)
        {
            // wglMakeCurrent returns 0 on failure; the Win32 error is read right away, before
            // another call can overwrite it.
            if (OpenGL.wglMakeCurrent(deviceContext, renderingContext) == 0)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// Creates the open gl rendering context.
        /// </summary>
        /// <param name="pixelFormat">The pixel format.</param>
        /// <param name="pixelFormatDescriptor">The pixel format descriptor.</param>
        /// <exception cref="Win32Exception">wglCreateContext failed.</exception>
        private IntPtr CreateOpenGLRenderingContext(int pixelFormat, ref OpenGL.PIXELFORMATDESCRIPTOR pixelFormatDescriptor)
        {
            var renderingContext = OpenGL.wglCreateContext(this.deviceContextHandle);
            // On failure, sets the same pixel format again and retries once. If the retry fails
            // too, the error comes from the retry.
            renderingContext = renderingContext == IntPtr.Zero ? this.RetryCreateContext(pixelFormat, ref pixelFormatDescriptor) : renderingContext;

            if (renderingContext == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return renderingContext;
        }

        /// <summary>
        /// Retry the create context.
        /// </summary>
        /// <param name="pixelFormat">The pixel format.</param>
        /// <param name="pixelFormatDescriptor">The pixel format descriptor.</param>
        private IntPtr RetryCreateContext(int pixelFormat, ref OpenGL.PIXELFORMATDESCRIPTOR pixelFormatDescriptor)
        {
            this.SetPixelFormat(pixelFormat, ref pixelFormatDescriptor);
            return OpenGL.wglCreateContext(this.deviceContextHandle);
        }

        /// <summary>
        /// Sets the pixel format.
        /// </summary>
        /// <param name="pixelFormat">The pixel format.</param>
        /// <param name="pixelFormatDescriptor">The pixel format descriptor.</param>
        /// <exception cref="Win32Exception">SetPixelFormat failed</exception>
        private void SetPixelFormat(int pixelFormat, ref OpenGL.PIXELFORMATDESCRIPTOR pixelFormatDescriptor)
        {
            if (OpenGL.SetPixelFormat(this.deviceContextHandle, pixelFormat, ref pixelFormatDescriptor) == 0)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// Gets the pixel format.
        /// </summary>
        /// <param name="pixelFormatDescriptor">The pixel format descriptor.</param>
        /// <exception cref="Win32Exception">ChoosePixelFormat failed</exception>
        private int GetPixelFormat(ref OpenGL.PIXELFORMATDESCRIPTOR pixelFormatDescriptor)
        {
            var pixelFormat = OpenGL.ChoosePixelFormat(this.deviceContextHandle, ref pixelFormatDescriptor);

            if (pixelFormat == 0)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return pixelFormat;
        }

        /// <summary>
        /// Gets the device context handle.
        /// </summary>
        /// <exception cref="Win32Exception">Could not get the device context</exception>
        private IntPtr GetDeviceContextHandle()
        {
            var deviceContext = OpenGL.GetDC(this.Handle);

            if (deviceContext == IntPtr.Zero)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }

            return deviceContext;
        }

        /// <summary>
        /// Creates the pixel format descriptor.
        /// </summary>
        private OpenGL.PIXELFORMATDESCRIPTOR PixelFormatDescriptor()
        {
            // Initialize fills in the requested format; without it the all-default struct would
            // ask for no usable buffers.
            var pfd = default(OpenGL.PIXELFORMATDESCRIPTOR);
            pfd.Initialize();
            return pfd;
        }

        /// <summary>
        /// Sets the view port and projection.
        /// </summary>
        private void SetViewPortAndProjection()
        {
            this.SetCurrentContext();
            this.SetViewPort();
            this.SetProjection();
            this.ReleaseCurrentContext();
        }

        /// <summary>
        /// Rebuilds both viewport and projection on every resize, so the projection follows the new
        /// width and height.
        /// </summary>
        private void ShadowWinControl_SizeChanged(object sender, EventArgs e)
        {
            this.SetViewPortAndProjection();
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.SizeChanged += new System.EventHandler(this.ShadowWinControl_SizeChanged);
        }

        #endregion Private Methods

        #endregion Methods
    }
}
