/*
 * A chart model tagged as HeatMap that owns a ConversionUtility built on the same communicator.
 * ChartCalculations.HeatHashCalculate uses this utility to build the heat brush map when it
 * receives the model.
 */
using EVNEZO.CustomControls.QChart.Utility;
using EVNEZO.CustomControls.QCommunicator;

namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    /// <summary>
    /// Heat Map Model Class
    /// </summary>
    public class HeatMapModel : ChartModelBase
    {
        private readonly QCommunicatorBase communicator;

        public HeatMapModel(QCommunicatorBase communicator) : base(communicator)
        {
            this.Chart = Enums.ChartType.HeatMap;
            this.communicator = communicator;
            ConversionUtility = new ConversionUtility(this.communicator);
        }

        public ConversionUtility ConversionUtility { get; set; }
    }
}
