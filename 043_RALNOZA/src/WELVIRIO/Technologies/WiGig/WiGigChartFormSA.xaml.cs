/*
 * Reads a recorded two-column signal from a CSV file, turns it into a dB spectrum through the
 * Complex FFT helpers, and plots it on QGraph.WiGigChart against a frequency axis. demoFFT does
 * the whole chain: openRecordFile fills the shared record arrays, and the spectrum is computed,
 * its halves are reordered, it is written one value per line to a second file and then charted.
 * demoFFT_fromFile skips the computation and only reads that second file and charts it. The
 * RecordSignal button runs only the from-file path.
 */
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Helpers;
using RALNOZA.QRCT.ModuleLib.Targets;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Forms.DataVisualization.Charting;
using WiGigRecordingSignal;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigChartFormSA.xaml
    /// </summary>
    public partial class WiGigChartFormSA : Window
    {
        /// <summary>
        /// The fixed length of 32768 sets the FFT size and the number of chart points, because
        /// demoFFT takes the whole recordImRe array as input.
        /// </summary>
        public double[] recordIm = new double[32768];
        public double[] recordRe = new double[32768];
        Complex[] recordImRe = new Complex[32768];
        public WiGigChartFormSA()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The first 12 lines are skipped as a header, so line 13 fills index 0. Each later row
        /// needs at least two comma-separated numbers, and Double.Parse reads them with the invariant
        /// culture, so the decimal separator is a dot.
        /// </summary>
        private void openRecordFile(string nameFile)
        {
            int countLoop = 1;
            string[] richiamaValori;
            foreach (var lines in File.ReadLines(nameFile))
            {
                // A file with more than 32780 lines overruns the 32768 slots and throws
                // IndexOutOfRangeException; with fewer lines, the slots past the last row keep
                // their earlier values.
                if (countLoop > 12)
                {
                    richiamaValori = lines.Split(',');
                    recordIm[countLoop - 13] = Double.Parse(richiamaValori[0], CultureInfo.InvariantCulture);
                    recordRe[countLoop - 13] = Double.Parse(richiamaValori[1], CultureInfo.InvariantCulture);
                    // The Complex is built from column 0 then column 1, so it gets the same values
                    // just stored in recordIm and recordRe.
                    recordImRe[countLoop - 13] = new Complex(recordIm[countLoop - 13], recordRe[countLoop - 13]);
                }
                countLoop++;
            }
        }

        public void demoFFT()
        {
            String pathFile = "C:\\Users\\jdoe\\OneDrive - Contoso\\Desktop\\Record file100_500.csv";
            //Read demo 
            openRecordFile(pathFile);
            Complex[] inComplex = recordImRe;

            // The transform's output is split into separate imaginary and real arrays because
            // Complex.FFT and Complex.ConvertFFTTo take them that way, by ref and by array.
            Complex[] CtabFFT = Complex.RecursiveFFT(inComplex); //FFT
            int sizeArray = inComplex.Length; //Lenght
            double[] Cim = new double[sizeArray]; //IM
            double[] Cre = new double[sizeArray]; //RE

            int loopArray = 0;

            //Get Im and Real value
            foreach (Complex value in CtabFFT)
            {
                Cim[loopArray] = value.imaginary;
                Cre[loopArray] = value.real;
                loopArray++;
            }

            //Convert...
            Complex.FFT(Complex.TypeFFT.dB, -1, 2, ref Cim, ref Cre);

            double[] CfinalValue = new double[sizeArray]; //Array finale
            // CfinalValue is an out argument, so the array allocated on the line above is replaced
            // by the one ConvertFFTTo returns.
            Complex.ConvertFFTTo(Complex.TypeFFT.dB, Cim, Cre, out CfinalValue);

            double[] arrayCentrale = new double[CfinalValue.Length / 2];
            double[] arrayPositivi = new double[CfinalValue.Length / 2];
            //Inverti la parte negativa
            //Creo delle variabili per altezza e la distribuzione in frequeenza
            Array.Copy(CfinalValue, 0, arrayCentrale, 0, (CfinalValue.Length / 2));
            // Each half is reversed on its own and then written back in its original position, so
            // for a length of 4, [a,b,c,d] becomes [b,a,d,c].
            Array.Reverse(arrayCentrale);

            Array.Copy(CfinalValue, (CfinalValue.Length / 2), arrayPositivi, 0, (CfinalValue.Length / 2));
            Array.Reverse(arrayPositivi);

            Array.Copy(arrayCentrale, 0, CfinalValue, 0, arrayCentrale.Length);
            Array.Copy(arrayPositivi, 0, CfinalValue, arrayCentrale.Length, arrayCentrale.Length);
            //Allinea
            string stringCharts = "";
            foreach (double item in arrayCentrale)
            {
                stringCharts = stringCharts + item + "\r\n";   //qui stato aggiunto \r\n
            }
            foreach (double item in arrayPositivi)
            {
                stringCharts = stringCharts + item + "\r\n";
            }
            // The text is built with the current culture's double.ToString and a \r\n after every
            // value, which is the format demoFFT_fromFile reads back with Double.Parse.
            string stringCharts_1 = ""; //Questa variabile e la stessa di sopra in alcuni test viene sostituita per problemi col MATLAB
            for (int loopString = 0; loopString < (arrayCentrale.Length + arrayPositivi.Length); loopString++)
            {
                if (loopString < arrayCentrale.Length)
                {
                    stringCharts_1 = stringCharts_1 + arrayCentrale[loopString].ToString() + "\r\n";      //sosi nel MATLAB aggiungi solo / per terminare alla linea 
                }
                else
                {
                    stringCharts_1 = stringCharts_1 + arrayPositivi[loopString - arrayCentrale.Length].ToString() + "\r\n"; //sosi nel MATLAB aggiungi solo / per terminare alla linea 
                }
            }
            // The output file is overwritten on every call, and it is the file demoFFT_fromFile
            // reads.
            System.IO.File.WriteAllText("C:\\Users\\jdoe\\OneDrive - Contoso\\Desktop\\Record file100_500_To_Chart.csv", stringCharts_1);

            WiGigChartControl myGraph = new WiGigChartControl();
            // The settings go to QGraph.WiGigChart, the chart declared in the XAML.
            QGraph.WiGigChart.ShowLegend = true;
            QGraph.WiGigChart.XAxisGridInterval = 5;
            QGraph.WiGigChart.YAxisGridInterval = 10;
            //Paramatri per individuare..
            double fC = 6.048 * 1E+10;
            double fSpan = 2.64 * 1E+9;
            // With 32768 points the step is 2.64e9 / 32768, about 80566, and the axis starts at
            // 6.048e10 - 1.32e9 = 5.916e10.
            double stepXAxis = fSpan / CfinalValue.Length; //Calcola aumento
            double startXAxis = fC - fSpan / 2;
            // Each x value is divided by 1E+9 and rounded to two decimals, so index 0 plots at
            // 59.16 and the last index at about 61.8.
            double[] arrayXAxis = Enumerable.Range(0, CfinalValue.Length).Select(i => Math.Round((startXAxis + i * stepXAxis) / 1E+9, 2)).ToArray();

            var collection = new List<EVNEZO.CustomControls.QChart.Model.Concrete.QChartPointData>();
            for (int loop = 0; loop < CfinalValue.Length; loop++)
            {
                collection.Add(new EVNEZO.CustomControls.QChart.Model.Concrete.QChartPointData(arrayXAxis[loop], CfinalValue[loop]));
            }
            //Add Chart...
            EVNEZO.CustomControls.QChart.Model.Concrete.QChartCollection QChartCollectionValue = new EVNEZO.CustomControls.QChart.Model.Concrete.QChartCollection(collection, Brushes.Blue, "Record");
            //ADd..
            ObservableCollection<EVNEZO.CustomControls.QChart.Model.Concrete.QChartCollection> collection_row = new ObservableCollection<EVNEZO.CustomControls.QChart.Model.Concrete.QChartCollection>();
            // The chart takes a collection of series, so the single "Record" series is wrapped in
            // a one-item ObservableCollection.
            collection_row.Add(QChartCollectionValue);
            //Set collection...
            QGraph.WiGigChart.ItemsSource = collection_row;

        }

        public void demoFFT_fromFile()
        {
            // The buffer is fixed at 32768 entries, so a file with more lines throws
            // IndexOutOfRangeException, and with fewer lines the rest stay 0 and are still
            // plotted.
            double[] CfinalValue = new Double[32768];

            //Parte aggiunta per MATLAB, invece che leggere dall'array leggo dal file
            int indexArray = 0; //contatore cicli arrya
            string FileName = "C:\\Users\\jdoe\\OneDrive - Contoso\\Desktop\\Record file100_500_To_Chart.csv";

            foreach (var lines in File.ReadLines(FileName))
            {
                // Double.Parse uses the current culture here, unlike openRecordFile, so the file
                // must come from the same culture that wrote it. A blank or non-numeric line
                // throws FormatException.
                CfinalValue[indexArray] = Double.Parse(lines);
                indexArray++;
            }
            WiGigChartControl myGraph = new WiGigChartControl();
            QGraph.WiGigChart.ShowLegend = true;
            QGraph.WiGigChart.XAxisGridInterval = 5;
            QGraph.WiGigChart.YAxisGridInterval = 10;
            //Paramatri per individuare..
            double fC = 6.048 * 1E+10;
            double fSpan = 2.64 * 1E+9;
            // The axis is computed exactly as in demoFFT, so both paths place the same index at
            // the same x value.
            double stepXAxis = fSpan / CfinalValue.Length; //Calcola aumento
            double startXAxis = fC - fSpan / 2;
            double[] arrayXAxis = Enumerable.Range(0, CfinalValue.Length).Select(i => Math.Round((startXAxis + i * stepXAxis) / 1E+9, 2)).ToArray();

            var collection = new List<EVNEZO.CustomControls.QChart.Model.Concrete.QChartPointData>();
            for (int loop = 0; loop < CfinalValue.Length; loop++)
            {
                collection.Add(new EVNEZO.CustomControls.QChart.Model.Concrete.QChartPointData(arrayXAxis[loop], CfinalValue[loop]));
            }
            //Add Chart...
            EVNEZO.CustomControls.QChart.Model.Concrete.QChartCollection QChartCollectionValue = new EVNEZO.CustomControls.QChart.Model.Concrete.QChartCollection(collection, Brushes.Blue, "Record");
            //ADd..
            ObservableCollection<EVNEZO.CustomControls.QChart.Model.Concrete.QChartCollection> collection_row = new ObservableCollection<EVNEZO.CustomControls.QChart.Model.Concrete.QChartCollection>();
            collection_row.Add(QChartCollectionValue);
            //Set collection...
            QGraph.WiGigChart.ItemsSource = collection_row;
        }

        /// <summary>
        /// Nothing in this window calls demoFFT, so the spectrum file must already exist when the
        /// button is clicked, or File.ReadLines throws.
        /// </summary>
        private void RecordSignal_Click(object sender, RoutedEventArgs e)
        {
            demoFFT_fromFile();
        }
    }
}
