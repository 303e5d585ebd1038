using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QCommunicator;
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    /// <summary>
    /// Changes the plot area size in pixel steps and counts the zoom level; a positive factor means
    /// zoomed in.
    /// </summary>
    public class Zoom : NotifyChange, IZoom
    {
        private int zoomFactor;
        private readonly QCommunicatorBase communicator;
        private readonly IChartLayout chartLayout;

        /// <summary>
        /// Initializes a new Zoom Model Object
        /// </summary>
        /// <param name="communicator">used to subscribe to the zoom controls events from the ZoomControlModel.</param>
        /// <param name="chartLayout">used to Update the Zoom Properties of the Model at runtime.</param>
        public Zoom(QCommunicatorBase communicator, IChartLayout chartLayout)
        {
            this.communicator = communicator;
            this.chartLayout = chartLayout;
            this.communicator.Subscribe(BroadCastMessage.ZoomIn, OnZoomIn);
            this.communicator.Subscribe(BroadCastMessage.ZoomOut, OnZoomOut);
            this.communicator.Subscribe(BroadCastMessage.ZoomReset, OnZoomReset);
            this.communicator.Subscribe(BroadCastMessage.ZoomFactorReset, OnZoomFactorReset);
        }


        /// <summary>
        /// Get or Set the value of Zoom Factor
        /// </summary>
        public int ZoomFactor
        {
            get
            {
                return this.zoomFactor;
            }
            set
            {
                if (this.zoomFactor != value)
                {
                    this.zoomFactor = value;
                    OnPropertyChanged("ZoomFactor");
                }
            }
        }


        /// <summary>
        /// Event that gets fired when a ZoomIn Button is triggered
        /// </summary>
        /// <param name="parameter">Increment wil be cast to an int from the parameter</param>
        public void OnZoomIn(object parameter)
        {
            // The payload must be a boxed int; any other type throws InvalidCastException here.
            int increment = (int)parameter;
            double height = this.chartLayout.Height + increment;
            // This line also writes the width to the layout before SetHeightAndWidth writes it
            // again with the same value.
            double width = this.chartLayout.Width = this.chartLayout.Width + increment;
            SetHeightAndWidth(height, width);
            SetZoomFactor(ZoomFactor + 1);
            this.communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
        }


        /// <summary>
        /// Event that gets fired when a ZoomOut Button is triggered
        /// </summary>
        /// <param name="parameter">Decrement wil be cast to an int from the parameter</param>
        public void OnZoomOut(object parameter)
        {
            int decrement = (int)parameter;
            // Nothing here keeps the size from going to zero or below after repeated zoom-out
            // steps.
            double height = this.chartLayout.Height - decrement;
            double width = this.chartLayout.Width - decrement;
            SetHeightAndWidth(height, width);
            SetZoomFactor(ZoomFactor - 1);
            this.communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
        }


        /// <summary>
        /// Event that gets fired when a ZoomReset Button is triggered
        /// </summary>
        /// <param name="parameter">null value wil be cast to an int from the parameter</param>
        public void OnZoomReset(object parameter)
        {
            // Uses the same margins as ChartLayout.OnSizeChanged, so a reset gives the size a
            // resize would have given.
            double height = this.chartLayout.ScrollControlHeight - 29;
            double width = this.chartLayout.ScrollControlWidth - 37;
            SetHeightAndWidth(height, width);
            SetZoomFactor(0);
            this.communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
        }

        /// <summary>
        /// Sets the Height and Width of the chart.
        /// </summary>
        /// <param name="height">double parameter that has to be set</param>
        /// <param name="width">double parameter that has to be set</param>
        private void SetHeightAndWidth(double height, double width)
        {
            this.chartLayout.Height = height;
            this.chartLayout.Width = width;
        }

        /// <summary>
        /// Sets the ZoomFactor.
        /// </summary>
        /// <param name="factor">int parameter that has to be set</param>
        private void SetZoomFactor(int factor)
        {
            this.ZoomFactor = factor;
        }

        /// <summary>
        /// Sent after a resize; it clears the count without changing the size, since the layout has
        /// already set it.
        /// </summary>
        private void OnZoomFactorReset(object parameter)
        {
            this.SetZoomFactor(0);
        }
    }
}
