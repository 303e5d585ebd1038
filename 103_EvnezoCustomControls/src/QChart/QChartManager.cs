/*
 * Assembles one chart instance. It creates a single message communicator, builds every chart
 * component through its factory with that communicator, and exposes the components as bindable
 * properties. Each of those setters raises PropertyChanged on every assignment, even when the
 * value is unchanged. The components coordinate by broadcasting and subscribing to
 * BroadCastMessage values on the shared communicator. Nothing more happens until a CreateViewModel
 * message arrives; its handler builds the view model and broadcasts the start-up messages.
 */
namespace EVNEZO.CustomControls.QChart
{
    using System;
    using Enums;
    using Interface;
    using Model.Concrete;
    using Model.Factory;
    using Model.Strategy;
    using QCommunicator;
    using ViewModel;

    public class QChartManager : NotifyChange
    {
        private readonly IAppCommandsImplementationFactory appCommandImplementationFactory;
        private readonly IChartModelStrategy chartModelStrategy;
        private IChartInfrastructure chartInfrastructure;
        private IChartLayout chartLayout;
        private IApplicationCommands applicationCommands;
        private IGridUpdate horizontalGridUpdate;
        private IGridUpdate verticalGridUpdate;
        private IZoom zoom;
        private readonly IApplicationCommandsFactory applicationCommandsFactory;
        private readonly IChartCalculationsFactory chartCalculationsFactory;
        private readonly IChartLayoutFactory chartLayoutFactory;
        private readonly IChartInfrastructureFactory chartInfrastructureFactory;
        private readonly IZoomFactory zoomFactory;
        private readonly IScreenCaptureFactory screenCaptureFactory;
        private QGraphControlViewmodel viewModel;


        public QChartManager()
        {
            // Created first because every factory call and component below receives this same
            // instance. Assigning a new Communicator later does not change the instance that
            // already-built components were given.
            Communicator = new EVNEZO.CustomControls.QCommunicator.QCommunicator();
            chartInfrastructureFactory = new ChartInfrastructureFactory();
            chartLayoutFactory = new ChartLayoutFactory();
            chartCalculationsFactory = new ChartCalFactory();
            applicationCommandsFactory = new ApplicationCommandsFactory();
            appCommandImplementationFactory = new AppCommandImplementationFactory();
            zoomFactory = new ZoomFactory();
            screenCaptureFactory = new ScreenCaptureFactory();

            // Order matters here. ChartCalculations receives ChartInfrastructure and ChartLayout,
            // and Zoom receives ChartLayout, so both must be assigned first or those calls would
            // be handed null.
            ChartInfrastructure = chartInfrastructureFactory.GetChartInfrastructure(Communicator);
            ChartLayout = chartLayoutFactory.GetChartLayout(Communicator);
            ChartCalculations = chartCalculationsFactory.GetChartCalculations(Communicator, ChartInfrastructure, ChartLayout);
            ApplicationCommands = applicationCommandsFactory.GetApplicationCommands(Communicator, appCommandImplementationFactory);
            Zoom = zoomFactory.GetZoomObject(Communicator, ChartLayout);
            ScreenCapture = screenCaptureFactory.GetObject(Communicator);

            QChartUserControl = new QChartUserControl(Communicator);
            HorizontalGridUpdate = new HorziontalGridUpdate(Communicator);
            VerticalGridUpdate = new VerticalGridUpdate(Communicator);

            chartModelStrategy = new ChartModelStrategy(Communicator);
            // Subscribed last, once every component exists, so OnCreateViewModel can always read
            // ChartInfrastructure.GraphType.
            Communicator.Subscribe(BroadCastMessage.CreateViewModel, OnCreateViewModel);
        }

        public QCommunicatorBase Communicator { get; set; }
        public QChartUserControl QChartUserControl { get; set; }
        public IChartCalculations ChartCalculations { get; set; }

        public IChartInfrastructure ChartInfrastructure
        {
            get => chartInfrastructure;

            set
            {
                chartInfrastructure = value;
                OnPropertyChanged("ChartInfrastructure");
            }
        }

        public IChartLayout ChartLayout
        {
            get => chartLayout;

            set
            {
                chartLayout = value;
                OnPropertyChanged("ChartLayout");
            }
        }

        public IApplicationCommands ApplicationCommands
        {
            get => applicationCommands;

            set
            {
                applicationCommands = value;
                OnPropertyChanged("ApplicationCommands");
            }
        }

        public QGraphControlViewmodel ViewModel
        {
            get => viewModel;

            set
            {
                viewModel = value;
                OnPropertyChanged("ViewModel");
            }
        }

        public IGridUpdate HorizontalGridUpdate
        {
            get => horizontalGridUpdate;

            // The setter is private, unlike the other component properties, so the grid updaters
            // can only be replaced from inside this class.
            private set
            {
                horizontalGridUpdate = value;
                OnPropertyChanged("HorizontalGridUpdate");
            }
        }

        public IGridUpdate VerticalGridUpdate
        {
            get => verticalGridUpdate;

            private set
            {
                verticalGridUpdate = value;
                OnPropertyChanged("VerticalGridUpdate");
            }
        }

        public IZoom Zoom
        {
            get => zoom;

            set
            {
                zoom = value;
                OnPropertyChanged("Zoom");
            }
        }

        public IScreenCapture ScreenCapture { get; set; }



        /// <summary>
        /// The parameter is ignored. Building the view model first registers its SetChartModel and
        /// SetCurrentChartModel handlers before the start-up messages go out. Each CreateViewModel
        /// message replaces ViewModel with a new instance.
        /// </summary>
        private void OnCreateViewModel(object parameter)
        {
            ViewModel = new QGraphControlViewmodel(Communicator);
            // Initialize carries the graph type as it stands in ChartInfrastructure at this
            // moment. After it, the two true flags switch on size-change listening and then
            // property-change listening.
            Communicator.Broadcast(BroadCastMessage.Initialize, ChartInfrastructure.GraphType);
            Communicator.Broadcast(BroadCastMessage.ListenToSizeChanged, true);
            Communicator.Broadcast(BroadCastMessage.ListenToPropertyChanges, true);
        }
    }
}
