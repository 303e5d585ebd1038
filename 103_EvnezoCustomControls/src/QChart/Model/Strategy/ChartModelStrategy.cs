/*
 * Selects the chart model for a chart type and announces it. When SetInitialChartType or
 * ChartTypeChange arrives on the communicator, the type is looked up through the per-type
 * singleton factories and the resulting model is broadcast as SetChartModel. The subscriptions are
 * made in the constructor, so messages sent before construction are not seen. Each factory returns
 * the same model while it is given the same communicator, so switching back to a type yields the
 * earlier instance.
 */
namespace EVNEZO.CustomControls.QChart.Model.Strategy
{
    using System;
    using EVNEZO.CustomControls.QChart.Enums;
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QChart.Model.Factory;
    using EVNEZO.CustomControls.QCommunicator;

    public class ChartModelStrategy : IChartModelStrategy
    {
        private readonly QCommunicatorBase communicator;

        public ChartModelStrategy(QCommunicatorBase communicator)
        {
            this.communicator = communicator;
            // Both messages take the same path through SetChartModel. Their payload must be a
            // boxed ChartType, or the cast in the handler throws.
            this.communicator.Subscribe(BroadCastMessage.SetInitialChartType, this.OnSetInitialChartType);
            this.communicator.Subscribe(BroadCastMessage.ChartTypeChange, this.OnChartTypeChange);
        }

        public ChartModelBase GetChartModel(ChartType type)
        {
            dynamic dynamicChart;
            switch (type)
            {
                case ChartType.Line:
                    dynamicChart = LineChartModelFactory.Instance.GetLineChart(this.communicator);
                    break;
                case ChartType.Scatter:
                    dynamicChart = ScatterChartModelFactory.Instance.GetScatterChart(this.communicator);
                    break;
                case ChartType.HeatMap:
                    dynamicChart = HeatMapModelFactory.Instance.GetHeatMap(this.communicator);
                    break;
                case ChartType.Bar:
                    dynamicChart = BarChartModelFactory.Instance.GetBarChart(this.communicator);
                    break;
                default:
                    // An unlisted type yields null, and SetChartModel still broadcasts that null.
                    dynamicChart = null;
                    break;
            }

            return dynamicChart;
        }

        private void OnChartTypeChange(object chartType)
        {
            ChartType type = (ChartType)chartType;
            this.SetChartModel(type);
        }
        
        private void OnSetInitialChartType(object chartType)
        {
            ChartType type = (ChartType)chartType;
            this.SetChartModel(type);
        }

        private void SetChartModel(ChartType type)
        {
            ChartModelBase dynamicChart = this.GetChartModel(type);
            this.communicator.Broadcast(BroadCastMessage.SetChartModel, dynamicChart);
        }
    }
}
