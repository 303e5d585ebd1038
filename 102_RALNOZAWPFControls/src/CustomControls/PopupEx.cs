namespace RALNOZA.WPF.Controls.CustomControls
{
    using System;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;

    /// <summary>
    /// This class is use to hide the Popup window which is display the Splash screen.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.Primitives.Popup" />
    public class PopupEx : Popup
    {
        /// <summary>
        /// The second
        /// </summary>
        private int seconds = 5;

        /// <summary>
        /// Initializes a new instance of the <see cref="PopupEx" /> class.
        /// </summary>
        public PopupEx()
        {
            // The timer starts on Opened rather than in Show, so the countdown begins only once
            // the popup is actually open.
            this.Opened += this.Popupex_Opened;
        }

        /// <summary>
        /// Popups the ex opened.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Popupex_Opened(object sender, EventArgs e)
        {
            // A new timer is made on every opening and stops itself after its first tick.
            DispatcherTimer time = new DispatcherTimer();
            time.Interval = TimeSpan.FromSeconds(this.seconds);
            time.Start();
            time.Tick += (param0, param1) =>
            {
                this.IsOpen = false;
                time.Stop();
            };
        }

        /// <summary>
        /// Shows the specified seconds.
        /// </summary>
        /// <param name="seconds">The seconds.</param>
        public void Show(int seconds)
        {
            // Must be set before IsOpen, because opening raises the handler that reads this value.
            this.seconds = seconds;
            this.IsOpen = true;
        }
    }
}
