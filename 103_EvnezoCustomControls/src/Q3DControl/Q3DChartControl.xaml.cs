/*
 * Hosts OpenGL drawing in a WPF control by rendering into a hidden ShadowWinControl and showing
 * snapshots of it in WpfImage. Callers pass a list of drawing actions to Draw. The next layout
 * passes replay them inside the shadow window's context, swap buffers and read the frame back
 * through ImageUtility. The frame is published both as WpfImage.Source and as the read-only
 * ImgSource property, which raises OnImageSourceChanged. Every GL call here is bracketed by
 * SetCurrentContext and ReleaseCurrentContext on that window, including the pixel queries that
 * turn mouse points into framebuffer colours.
 */
using EVNEZO.CustomControls.BeamPlot.Utility;
using EVNEZO.CustomControls.Q3DControl.Factory;
using EVNEZO.CustomControls.Q3DControl.Interface;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace EVNEZO.CustomControls.Q3DControl
{
    /// <summary>
    /// Intraction logic for Q3DControl.xaml
    /// </summary>
    public partial class Q3DChartControl
    {
        #region Initialization

        /// <summary>
        /// Counts layout passes redrawn since the last Draw or resize; OpenGLControl_LayoutUpdated
        /// stops listening once it reaches 2.
        /// </summary>
        private int count;
        /// <summary>
        /// Kept by reference and replayed on every redraw, so later changes to the caller's list
        /// appear in later frames; null means nothing is drawn.
        /// </summary>
        private List<Action> drawActsList;
        IPerspectiveSettingsFactory perspectiveSettingsFactory;

        protected ShadowWinControl shadowWinControl;
        protected ImageUtility imageUtility;

        #endregion Initialization

        #region  Routed Event

        public delegate void ImageSourceDlg(object sender, ImageSource imageSource);

        public event ImageSourceDlg OnImageSourceChanged;

        public delegate void PerspectiveStructDlg(object sender, IPerspectiveSettings settings);

        public event PerspectiveStructDlg OnPerspectiveSettingsChanged;

        #endregion Routed Event

        #region  DependencyProperty

        public static readonly DependencyPropertyKey ImgSourcePropertyKey = DependencyProperty.RegisterReadOnly(
         "ImgSource",
         typeof(ImageSource),
         typeof(Q3DChartControl),
         new PropertyMetadata(null, OnImgSourceChanged));

        public static readonly DependencyProperty ImgSourceProperty = ImgSourcePropertyKey.DependencyProperty;

        public static readonly DependencyPropertyKey PerspectiveSettingsPropertyKey = DependencyProperty.RegisterReadOnly(
         "PerspectiveSettings",
         typeof(IPerspectiveSettings),
         typeof(Q3DChartControl),
         new PropertyMetadata(null, OnPerspectiveChanged));

        public static readonly DependencyProperty PerspectiveSettingsProperty = PerspectiveSettingsPropertyKey.DependencyProperty;

        public ImageSource ImgSource
        {
            get
            { return (ImageSource)GetValue(ImgSourceProperty); }
            set { SetValue(ImgSourcePropertyKey, value); }
        }

        public IPerspectiveSettings PerspectiveSettings
        {
            get
            { return ((IPerspectiveSettings)GetValue(PerspectiveSettingsProperty)); }
            protected set { SetValue(PerspectiveSettingsPropertyKey, value); }
        }

        private static void OnImgSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Q3DChartControl instance = d as Q3DChartControl;
            ImageSource data = e.NewValue as ImageSource;
            if (instance == null)
                return;
            // Subscribers receive the control as sender and the new image, which can be null
            // during the reset in GetImageSource.
            instance.OnImageSourceChanged?.Invoke(d, data);
        }

        private static void OnPerspectiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Q3DChartControl instance = d as Q3DChartControl;
            IPerspectiveSettings data = e.NewValue as IPerspectiveSettings;
            if (instance == null)
                return;
            instance.OnPerspectiveSettingsChanged?.Invoke(d, data);
        }

        #endregion  DependencyProperty

        #region Constructor

        public Q3DChartControl()
        {
            InitializeComponent();
            Loaded += Q3DChartControl_Loaded;
            imageUtility = new ImageUtility();
            shadowWinControl = new ShadowWinControl();
            shadowWinControl.Visible = false;
            Dispatcher.ShutdownStarted += Dispatcher_ShutdownStarted;
            perspectiveSettingsFactory = new PerspectiveSettingsFactory();
        }

        #endregion Constructor

        #region Public Method

        /// <summary>
        /// Draws OpenGL calls present in the Actions.
        /// </summary>
        public void Draw(List<Action> actions)
        {
            count = 0;
            // Removing the handler before adding it keeps it subscribed only once, however often
            // Draw is called.
            LayoutUpdated -= OpenGLControl_LayoutUpdated;
            drawActsList = actions;
            // Invalidating the image brings a layout pass, which fires LayoutUpdated and starts
            // the redraw cycle with count at 0.
            WpfImage.InvalidateVisual();
            LayoutUpdated += OpenGLControl_LayoutUpdated;
        }

        /// <summary>
        /// Initialize Shader Delegate
        /// </summary>
        public void InitializeShader(Action action)
        {
            // The action's GL calls reach the shadow window only while its context is current, so
            // the action runs between set and release.
            SetCurrentContext();
            action.Invoke();
            ReleaseCurrentContext();
        }

        public void BuildFont(System.Drawing.FontFamily fontFamily, float fontSize, System.Drawing.FontStyle fontStyle)
        {
            shadowWinControl.BuildFont(fontFamily, fontSize, fontStyle);
        }

        public float[] GetViewPortCoordinate(Point mouseCoordinate)
        {
            return OnMouseClick(mouseCoordinate);
        }

        public byte[] GetSelectedPointPixelData(Point mouseCoordinate)
        {
            return GetPixelData(mouseCoordinate);
        }

        public byte[] GetPixelData(float x, float y)
        {
            return GetPixelDataForGivenXY(x, y);
        }

        public int[] GetViewPortCoordinates()
        {
            return GetViewPort();
        }

        public void SetPerspectiveSettings(IPerspectiveSettings settings)
        {
            // settings must not be null: the property is assigned first, so a null would clear it
            // and then throw when Fovy is read.
            PerspectiveSettings = settings;
            shadowWinControl.SetPerspective(settings.Fovy, settings.Aspect, settings.ZNear, settings.ZFar);
        }

        public void SetViewPortSize(double width, double height)
        {
            shadowWinControl.SetViewPortSize(width, height);
        }

        public void DisplayText(string text)
        {
            shadowWinControl.glPrint(text);
        }

        #endregion Public Method

        #region Event Handler

        private void Q3DChartControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Only stores the default settings and raises OnPerspectiveSettingsChanged; this call
            // itself does not pass them to shadowWinControl as SetPerspectiveSettings does.
            PerspectiveSettings = perspectiveSettingsFactory.GetPerspectiveSettings(30, 1, 0.1, 100);
        }

        #region Private Method

        #region Draw OpenGl

        /// <summary>
        /// Draw values as per given actions
        /// </summary>
        private void Draw()
        {
            if (drawActsList != null)
            {
                SetCurrentContext();

                InitializeOpenGLDraw();

                // Actions run after the setup in InitializeOpenGLDraw, so they draw into a freshly
                // cleared frame with the model-view matrix moved 6 units back.
                foreach (Action drawAct in drawActsList)
                {
                    drawAct.Invoke();
                }

                // glFinish blocks until every queued GL command completes, so the frame is
                // finished before the swap and before GetImageSource reads it back.
                EndOpengLDraw();

                SwapBuffers();

                ReleaseCurrentContext();
            }
        }

        private void EndOpengLDraw()
        {
            OpenGL.glFlush();
            OpenGL.glFinish();
        }

        private void InitializeOpenGLDraw()
        {
            OpenGL.glMatrixMode(OpenGL.GL_MODELVIEW);
            OpenGL.glLoadIdentity();

            OpenGL.glShadeModel(OpenGL.GL_SMOOTH);

            // The background clears to white, and the LEQUAL depth test lets a fragment at equal
            // depth overwrite an earlier one.
            OpenGL.glClearColor(1f, 1f, 1f, 0.5f);
            OpenGL.glClearDepth(1.0);

            OpenGL.glEnable(OpenGL.GL_DEPTH_TEST);
            OpenGL.glDepthFunc(OpenGL.GL_LEQUAL);

            OpenGL.glHint(OpenGL.GL_PERSPECTIVE_CORRECTION_HINT, OpenGL.GL_NICEST);
            OpenGL.glClear(OpenGL.GL_COLOR_BUFFER_BIT | OpenGL.GL_DEPTH_BUFFER_BIT);
            OpenGL.glLoadIdentity();

            // Moves the scene 6 units along negative z, so geometry near the origin lies in front
            // of the viewer.
            OpenGL.glTranslatef(0f, 0f, -6f);
            OpenGL.glRotatef(0f, 0f, 0f, 0f);
        }

        private void SwapBuffers()
        {
            shadowWinControl.SwapBuffers();
        }

        #endregion Draw OpenGl

        private void SetCurrentContext()
        {
            shadowWinControl.SetCurrentContext();
        }

        private void ReleaseCurrentContext()
        {
            shadowWinControl.ReleaseCurrentContext();
        }

        private int[] GetViewPort()
        {
            var viewport = new int[4];
            SetCurrentContext();

            OpenGL.glGetIntegerv(OpenGL.GL_VIEWPORT, viewport);

            ReleaseCurrentContext();
            return viewport;
        }

        private byte[] GetPixelDataForGivenXY(float x, float y)
        {
            WpfImage.UpdateLayout();

            SetCurrentContext();

            var pixel = new byte[4];
            // Coordinates are taken as GL window coordinates with the origin at bottom-left, with
            // no Y inversion unlike GetPixelData; fractions are truncated.
            OpenGL.glReadPixels((int)x, (int)y, 1, 1, OpenGL.GL_RGBA, OpenGL.GL_UNSIGNED_BYTE, pixel);

            ReleaseCurrentContext();
            return pixel;
        }

        private byte[] GetPixelData(Point p)
        {
            WpfImage.UpdateLayout();

            SetCurrentContext();

            var viewport = new int[4];
            OpenGL.glGetIntegerv(OpenGL.GL_VIEWPORT, viewport);

            //Get IntPoint from p
            double x = p.X;
            double y = p.Y;

            //Invert Y value from Graphic Point
            float realY = viewport[3] - (float)y;

            // Example: with a viewport 480 pixels high, a WPF point at y = 10 reads GL row 470,
            // because WPF counts rows from the top and GL from the bottom.
            var pixel = new byte[4];
            OpenGL.glReadPixels((int)x, (int)realY, 1, 1, OpenGL.GL_RGBA, OpenGL.GL_UNSIGNED_BYTE, pixel);

            ReleaseCurrentContext();
            return pixel;
        }

        private float[] OnMouseClick(Point p)
        {
            WpfImage.UpdateLayout();

            SetCurrentContext();

            var viewport = new int[4];
            OpenGL.glGetIntegerv(OpenGL.GL_VIEWPORT, viewport);

            //Get IntPoint from p
            double x = p.X;
            double y = p.Y;

            //Invert Y value from Graphic Point
            float realY = viewport[3] - (float)y;

            var pixel = new byte[4];
            OpenGL.glReadPixels((int)x, (int)realY, 1, 1, OpenGL.GL_RGBA, OpenGL.GL_UNSIGNED_BYTE, pixel);

            // The four RGBA bytes are read as an encoded position: red, green and blue each go to
            // RangeUtility.Map from 0–255 to −1..1, alpha from 0–255 to 0..1, and the results are
            // returned in that order.
            double xRatio = RangeUtility.Map(pixel[0], 0, 255, -1, 1);
            double yRatio = RangeUtility.Map(pixel[1], 0, 255, -1, 1);
            double zRatio = RangeUtility.Map(pixel[2], 0, 255, -1, 1);
            double zRange = RangeUtility.Map(pixel[3], 0, 255, 0, 1);

            ReleaseCurrentContext();
            return new float[] { (float)xRatio, (float)yRatio, (float)zRatio, (float)zRange };
        }

        #endregion Private Method

        #region WPF Control

        private void OpenGLControl_OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            count = 0;
            LayoutUpdated -= OpenGLControl_LayoutUpdated;
            // Keeps the hidden window's size in step with the control, truncating fractional WPF
            // sizes, and resets count so the following layout passes redraw at the new size.
            shadowWinControl.Size = new System.Drawing.Size((int)e.NewSize.Width, (int)e.NewSize.Height);
            LayoutUpdated += OpenGLControl_LayoutUpdated;
        }

        private void OpenGLControl_LayoutUpdated(object sender, EventArgs e)
        {
            // Example: after Draw, count goes 0 → 1 → 2 over two passes and the third pass
            // unsubscribes, so each trigger yields three redraws and readbacks.
            if (count == 2)
            {
                LayoutUpdated -= OpenGLControl_LayoutUpdated;
            }
            else
            {
                count++;
            }
            Draw();
            // Clearing Source first makes the Image drop the previous frame before the new
            // ImageSource is assigned.
            WpfImage.Source = null;
            WpfImage.Source = GetImageSource();
        }

        private void Dispatcher_ShutdownStarted(object sender, EventArgs e)
        {
            // Disposing at dispatcher shutdown frees the hidden window that every render and
            // readback depends on.
            if (shadowWinControl != null)
            {
                shadowWinControl.Dispose();
            }
        }

        #endregion WPF Control

        #endregion Event Handler

        #region Bitmap

        private ImageSource GetImageSource()
        {
            var result = imageUtility.GetDrawingAsImageSource(shadowWinControl);
            // Subscribers first see a null value whenever an earlier image was set, then the new
            // frame.
            ImgSource = null;
            ImgSource = result;
            return result;
        }

        #endregion Bitmap
    }
}
