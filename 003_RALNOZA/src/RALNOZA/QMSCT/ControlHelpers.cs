/*
 * Runs delegates on a control's UI thread, and provides a read-only multiline log text box that
 * can overlay a translucent coloured banner on its text. A caller starts the banner and then keeps
 * calling one of the UpdateBanner overloads, which move the shared _posBanner offset and
 * invalidate the control. OnPaint renders the text into an off-screen bitmap, draws the banner
 * over it when running, and copies the result to the screen. Input and text changes invalidate the
 * control so the composite is redrawn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Windows.Forms;
using System.IO.Compression;

namespace RALNOZA.QMSCT
{
    public static class UIHelper
    {
        /// <summary>
        /// Runs the delegate directly when already on the control's thread; otherwise Invoke blocks
        /// until the UI thread has run it.
        /// </summary>
        public static void InvokeOnUIifRequired(Control control, MethodInvoker code)
        {
            if (control.InvokeRequired)
                control.Invoke(code);
            else
                code();
        }
    }
}
namespace Talvavan.GUI.Controls
{
    public class LogTextBox : TextBox
    {
        /// <summary>
        /// Banner offset in pixels from the centred position, kept between minus and plus the
        /// tested size; 0 means centred.
        /// </summary>
        int _posBanner = 0;
        /// <summary>
        /// Step per UpdateBanner call; its sign is the direction and is flipped at each bound.
        /// </summary>
        int _inc = 3;
        Font _fontBanner = null;
        Color _colorBanner = Color.Blue;
        bool _bBannerRunning = false;
        bool _bMouseIsDown = false;
        string _strBanner = "";
        public string BannerText { get { return this._strBanner; } set { this._strBanner = value; } }
        public Color BannerColor { get { return this._colorBanner; } set { this._colorBanner = value; } }

        bool setScrollbar = false;
        public bool SetScrollBar {
            get { return setScrollbar; }
            set { setScrollbar = value;
            if (setScrollbar) this.ScrollBars = ScrollBars.Both;
            else this.ScrollBars = ScrollBars.None;
            }
        }
        /// <summary>
        /// The getter relies on the constructor having already created a font; the setter always
        /// uses Arial at the given size.
        /// </summary>
        public float BannerFontSize { get { return _fontBanner.Size; } set { _fontBanner = new Font("Arial", value); } }
        public LogTextBox()
            : base()
        {
            _fontBanner = new Font("Arial", 70);
            // UserPaint routes painting to OnPaint, where the text and banner are composed
            // together.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.ScrollBars = ScrollBars.None;
            this.Multiline = true;
            this.ReadOnly = true;
            this.BackColor = Color.White;
        }

        bool moveBannerVertical = false;
        public bool MoveBannerVertical { get { return moveBannerVertical; } set { moveBannerVertical = value; } }

        public void StartBanner(string BannerText, Color BannerColor)
        {
            _colorBanner = BannerColor;
            StartBanner(BannerText);
        }

        public void StartBanner(string BannerText)
        {
            _strBanner = BannerText;
            StartBanner();
        }

        public void StartBanner()
        {
            // Restarting from offset 0 puts the banner centred at its most opaque alpha of 230.
            _bBannerRunning = true;
            _posBanner = 0;
            this.Invalidate();
        }

        public void StopBanner()
        {
            _bBannerRunning = false;
            this.Invalidate();
        }

        /// <summary>
        /// A negative rate starts the banner moving the other way, and zero holds it still.
        /// </summary>
        public void SetBannerRate(int Rate)
        {
            _inc = Rate;
        }

        public void UpdateBanner()
        {
            if (!_bBannerRunning)
                return;

            int sizeToTest = this.Width;

            if (moveBannerVertical)
            {
                sizeToTest = this.Height;

                // Vertical travel is at least 100 pixels, so the divisor in DrawBanner is never
                // zero in this mode.
                if (sizeToTest < 100) sizeToTest = 100;
            }

            _posBanner += _inc;

            // Bounces at the edges: with width 300 and rate 3, the offset climbs to 300, then
            // falls to -300, then climbs again.
            if (_posBanner >= sizeToTest && _inc > 0)
                _inc *= -1;

            if (_posBanner <= -sizeToTest && _inc < 0)
                _inc *= -1;

            this.Invalidate();
        }

        public void UpdateBanner(uint Counter)
        {
            if (!_bBannerRunning)
                return;

            int sizeToTest = this.Width;

            if (moveBannerVertical)
            {
                sizeToTest = this.Height;

                if (sizeToTest < 100) sizeToTest = 100;
            }

            // Folds the counter into a triangle wave with period 400, scaled to ±size: with
            // counter 250 and size 300, 250 becomes 150, then 50, then 150 pixels.
            _posBanner = (int)(Counter % 400);
            if (_posBanner > 200)
                _posBanner = 400 - _posBanner;
            _posBanner -= 100;
            _posBanner = _posBanner * sizeToTest / 100;

            this.Invalidate();
        }

        /// <summary>
        /// Text changes must repaint because the control draws its own text image in OnPaint.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            this.Invalidate();
            WindowsMessaging.ScrollToBottom(this);
            base.OnTextChanged(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.Invalidate();
            base.OnMouseDown(e);
            _bMouseIsDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.Invalidate();
            base.OnMouseUp(e);
            _bMouseIsDown = false;
        }

        /// <summary>
        /// Repaints only while a button is held, so drag selections are redrawn but plain hovering
        /// does not repaint.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (_bMouseIsDown)
                this.Invalidate();
            base.OnMouseMove(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            this.Invalidate();
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Paints the text through a message into a bitmap the size of the client area, adds the
        /// banner, then copies the bitmap to the screen in one draw.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            this.SetStyle(ControlStyles.UserPaint, false);

            // Draw textbox as image
            Bitmap bmp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);
            Graphics g = Graphics.FromImage(bmp);
            IntPtr hDC = g.GetHdc();
            IntPtr lParam = (IntPtr)4;
            WindowsMessaging.PostMessageToControl(this,791,hDC, lParam);
            this.SetStyle(ControlStyles.UserPaint, true);
            g.ReleaseHdc(hDC);

            if (_bBannerRunning)
                DrawBanner(ref g);

            e.Graphics.DrawImageUnscaled(bmp, 0, 0);
            g.Dispose();
            bmp.Dispose();
        }

        private void DrawBanner(ref Graphics g)
        {
            int sizeToTest = this.Width;

            if (moveBannerVertical)
            {
                sizeToTest = this.Height;

                if (sizeToTest < 100) sizeToTest = 100;
            }

            // Alpha fades linearly with distance from centre: with offset 150 and size 300, 230 -
            // 115 gives 115; it reaches 0 at either bound.
            int translucency = 230 - Math.Abs(_posBanner) * 230 / sizeToTest;
            if (translucency < 0)
                translucency = 0;

            SizeF stringSize = g.MeasureString(_strBanner, _fontBanner);
            int x = (int)((this.Width / 2) - stringSize.Width / 2);
            int y = (int)((this.Height / 2) - stringSize.Height / 2);

            Brush textColor = new SolidBrush(Color.FromArgb(translucency, 255, 255, 255));
            Brush backColor = new SolidBrush(Color.FromArgb(translucency, _colorBanner.R, _colorBanner.G, _colorBanner.B));

            // Vertically, a full-width band as tall as the travel size moves down and up, with the
            // text centred in it; horizontally, a band the size of the control slides sideways.
            if (moveBannerVertical)
            {
                y = (int)((sizeToTest / 2) - stringSize.Height / 2);
                g.FillRectangle(backColor, 0, _posBanner, this.Width, sizeToTest);
                g.DrawString(_strBanner, _fontBanner, textColor, new PointF(x, _posBanner + y));
            }
            else
            {
                g.FillRectangle(backColor, _posBanner, 0, this.Width, this.Height);
                g.DrawString(_strBanner, _fontBanner, textColor, new PointF(_posBanner + x, y));
            }
        }
    }
}
