/*
 * Tracks the chart's size for bindings: the full size carried by an OnSizeChanged message goes to
 * the scroll-control properties, and a size reduced by fixed margins goes to Height and Width.
 * Once a ListenToSizeChanged message has switched listening on, each size change also requests a
 * recalculation and a zoom factor reset. The setters have no change checks, so every assignment
 * raises PropertyChanged.
 */
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QCommunicator;
using System;
using System.Windows;
using EVNEZO.CustomControls.QChart.Enums;

namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class ChartLayout : NotifyChange, IChartLayout
    {
        #region Private fields

        private double height;
        private double width;
        private double scrollControlHeight;
        private double scrollControlWidth;
        private QCommunicatorBase communicator;
        /// <summary>
        /// Set only by OnListenToSizeChanged; false until the first such message, so early size
        /// changes update properties without triggering a recalculation.
        /// </summary>
        private bool listenToSizeChanged;

        #endregion

        #region Constructors
        public ChartLayout(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
            // Both subscriptions exist from construction, so size messages update the properties
            // even while listening is off.
            this.communicator.Subscribe(BroadCastMessage.OnSizeChanged, OnSizeChanged);
            this.communicator.Subscribe(BroadCastMessage.ListenToSizeChanged, OnListenToSizeChanged);
        }
        #endregion


        #region IChartLayout properties

        public double Height
        {
            get
            {
                
                return height;
            }

            set
            {
                height = value;
                OnPropertyChanged("Height");
            }
        }

        public double Width
        {
            get
            {
                
                return width;
            }

            set
            {
                width = value;
                OnPropertyChanged("Width");
            }
        }

        public double ScrollControlHeight
        {
            get
            {
                
                return scrollControlHeight;
            }

            set
            {
                scrollControlHeight = value;
                OnPropertyChanged("ScrollControlHeight");
            }
        }

        public double ScrollControlWidth
        {
            get
            {
                
                return scrollControlWidth;
            }

            set
            {
                scrollControlWidth = value;
                OnPropertyChanged("ScrollControlWidth");
            }
        }

        #endregion

        /// <summary>
        /// Responsible for subtracting the x axis values from the sizechanged event
        /// </summary>
        /// <param name="parameter">XAMLs SizeChanged events event</param>
        private void OnSizeChanged(object parameter)
        {
            try
            {
                // A payload that is not a Size throws InvalidCastException, which is caught,
                // leaving all four properties unchanged.
                Size size = (Size)parameter;
                ScrollControlHeight = size.Height;
                ScrollControlWidth = size.Width;
                // Fixed margins of 29 and 37 pixels are removed; for example a 400 by 300 size
                // gives ScrollControlWidth 400, ScrollControlHeight 300, Width 363 and Height 271.
                Height = size.Height - 29;
                Width = size.Width - 37;
                if (this.listenToSizeChanged)
                {
                    // RequestCalculate goes out first, then ZoomFactorReset; both carry no
                    // payload.
                    this.communicator.Broadcast(BroadCastMessage.RequestCalculate, null);
                    this.communicator.Broadcast(BroadCastMessage.ZoomFactorReset, null);
                }
            }
            catch (ArgumentNullException)
            {
            }
            catch (InvalidCastException)
            {
            }
        }

        /// <summary>
        /// Method to set whether the sizechanged property has to be listened to or not
        /// </summary>
        /// <param name="parameter">true/false as bool, whether the properties has to be listened to or not</param>
        private void OnListenToSizeChanged(object parameter)
        {
            // Convert.ToBoolean maps null to false and parses strings such as "True"; a payload it
            // cannot convert throws, and unlike OnSizeChanged nothing here catches it.
            bool isListenToSizeChanged = Convert.ToBoolean(parameter);
            this.listenToSizeChanged = isListenToSizeChanged;
        }
    }
}
