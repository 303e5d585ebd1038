using RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Model.Concrete;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls
{
    public class ChartMeasureModel
    {
        private readonly IQSet set;
        /// <summary>
        /// These are snapshots taken in the constructor, so changes made to the IQSet afterwards do
        /// not reach these lists or any chart built from them.
        /// </summary>
        private readonly List<double> frequency;
        private readonly List<double> fDomainData;
        private readonly List<double> time;
        private readonly List<double> timeI;
        private readonly List<double> timeQ;

        /// <summary>
        /// Cached chart models stay null until their property is first read; once built, they are
        /// never rebuilt.
        /// </summary>
        private ChartDataModel fDomainChartModel;
        private ChartDataModel iTimeChartModel;
        private ChartDataModel qTimeChartModel;
        private ChartDataModel polarChartModel;

        public ChartMeasureModel(IQSet set)
        {
            this.set = set;
            // Each ToList call enumerates the set's sequence now rather than on every chart
            // request; a null sequence makes ToList throw, so the set must supply all five.
            frequency = this.set.Frequencies.ToList();
            fDomainData = this.set.IQDataF.ToList();
            time = this.set.Time.ToList();
            timeI = this.set.IDataT.ToList();
            timeQ = this.set.QDataT.ToList();
        }

        public ChartDataModel FDomainChartModel
        {
            get
            {
                // Because of this null check, the pairing below runs only on the first read.
                if (fDomainChartModel == null)
                {
                    // Zip pairs values by index and stops at the shorter list, so 5 frequencies
                    // with 4 power values give 4 points and the extra frequency is dropped.
                    var data = frequency.Zip(fDomainData, (f, d) => new { Freq = f, Data = d });
                    var pDatas = new List<QChartPointData>();
                    foreach (var elem in data)
                    {
                        pDatas.Add(new QChartPointData(elem.Freq, elem.Data));
                    }
                    var items = GetItemsSource(pDatas, Brushes.Blue, "Frequency Domain");
                    fDomainChartModel = new ChartDataModel("Frequency(Hz)", "Power(dB)", ChartType.Line, items);
                }

                return fDomainChartModel;
            }
        }

        public ChartDataModel ITimeChartModel
        {
            get
            {
                if (iTimeChartModel == null)
                {
                    var data = time.Zip(timeI, (t, di) => new { Time = t, DataI = di });
                    var pDatas = new List<QChartPointData>();
                    foreach (var elem in data)
                    {
                        pDatas.Add(new QChartPointData(elem.Time, elem.DataI));
                    }
                    var items = GetItemsSource(pDatas, Brushes.Blue, "Time Domain I");
                    iTimeChartModel = new ChartDataModel("Time", "Time I", ChartType.Line, items);
                }

                return iTimeChartModel;
            }
        }

        public ChartDataModel QTimeChartModel
        {
            get
            {
                if (qTimeChartModel == null)
                {
                    var data = time.Zip(timeQ, (t, dq) => new { Time = t, DataQ = dq });
                    var pDatas = new List<QChartPointData>();
                    foreach (var elem in data)
                    {
                        pDatas.Add(new QChartPointData(elem.Time, elem.DataQ));
                    }
                    var items = GetItemsSource(pDatas, Brushes.Red, "Time Domain Q");
                    qTimeChartModel = new ChartDataModel("Time", "Time Q", ChartType.Line, items);
                }

                return qTimeChartModel;
            }
        }

        public ChartDataModel PolarChartModel
        {
            get
            {
                if (polarChartModel == null)
                {
                    var data = timeI.Zip(timeQ, (ti, tq) => new { TimeI = ti, TimeQ = tq });
                    var pDatas = new List<QChartPointData>();
                    foreach (var elem in data)
                    {
                        pDatas.Add(new QChartPointData(elem.TimeI, elem.TimeQ));
                    }
                    var items = GetItemsSource(pDatas, Brushes.Blue, "Polar Plot");
                    polarChartModel = new ChartDataModel("Time I", "Time Q", ChartType.Scatter, items);
                }

                return polarChartModel;
            }
        }

        /// <summary>
        /// Wraps one point list in a single named, coloured QChartCollection inside a new
        /// observable collection, which is the shape ChartDataModel.ItemsSource takes; every chart
        /// here gets exactly one series.
        /// </summary>
        private ObservableCollection<QChartCollection> GetItemsSource(List<QChartPointData> qChartPointDataCollection, Brush brush, string plotName)
        {
            var itemSource = new ObservableCollection<QChartCollection>();
            var tDomainChartCollection = new QChartCollection(qChartPointDataCollection, brush, plotName);
            itemSource.Add(tDomainChartCollection);
            return itemSource;
        }
    }
}
