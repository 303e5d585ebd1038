using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RALNOZA.QTMApplication;
using RALNOZA.QTMApplication.Dialogs;
using RALNOZA.QTMInterface;
using Xunit;

namespace QTMApplication.Tests
{
    /// <summary>Loop values, bail-out thresholds, parameter copies and the serial-number form.</summary>
    public class LoopAndFormInputTests
    {
        /// <summary>Runs the action under a culture whose decimal separator is a comma.</summary>
        private static void InGerman(Action action)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>A range with a step of tenths lists each value up to stop, with "." as the decimal point on any culture.</summary>
        [Fact]
        public void ARangeWithAFractionStepListsEveryValueWithADecimalPoint()
        {
            InGerman(() =>
            {
                string[] result;
                string text;
                int count;
                Assert.True(LoopCondition.CalculateListOfValues("0,1,0.1", out result, out text, out count));
                Assert.Equal("0,0.1,0.2,0.3,0.4,0.5,0.6,0.7,0.8,0.9,1", text);
            });
        }

        /// <summary>A count typed in Loop Setup, its details saying no global variable gives it, stays the count.</summary>
        [Fact]
        public void ATypedLoopCountIsKeptWhenTheLoopValuesAreUpdated()
        {
            LoopCondition loop = new LoopCondition { LoopType = RALNOZA.QTMApplication.LoopTypes.BYCOUNT, OriginalValue = "5", LoopDetails = "False" + LoopCondition.LOOP_DETAILS_SEP };
            string message;
            Assert.True(loop.UpdateLoopValues(out message));
            Assert.Equal("5", loop.OriginalValue);
        }

        /// <summary>A threshold typed with a decimal point is taken as typed on a comma-decimal machine.</summary>
        [Fact]
        public void ABailOutThresholdWithADecimalPointIsTakenAsTyped()
        {
            InGerman(() =>
            {
                using (BailOutDetails dialog = new BailOutDetails(BailOutLogicSelection.TestsBailOut, 1, 1, 1, 1))
                {
                    dialog.Show();
                    dialog.Controls.Find("textBoxFixedNumber", true)[0].Text = "2.5";
                    dialog.Close();
                    Assert.Equal(2.5, dialog.BailOutLogicFixedNumber);
                }
            });
        }

        /// <summary>Copying a parameter whose data logging was switched on keeps it on.</summary>
        [Fact]
        public void CopyingAParameterKeepsItsDataLogging()
        {
            ParameterCls source = new ParameterCls("Power", DataType.Double, 1, "1", IOType.Output, "2", "0", "dBm", "", "", 0, false);
            ParameterCls target = new ParameterCls("Power", DataType.Double, 1, "1", IOType.Output, "2", "0", "dBm", "", "", 0, false);
            source.bEnableDataLogging = true;
            target.Copy(source);
            Assert.Equal(new object[] { true }, target.EnableDataLogging.Cast<object>());
        }

        /// <summary>A read-only field that is part of the unit ID is drawn once on the serial-number form.</summary>
        [Fact]
        public void AReadOnlyUnitIdFieldIsDrawnOnce()
        {
            TesterConfigurationInfo field = new TesterConfigurationInfo { Name = "Station", Value = "S1", DisplayAtGoNoGo = true, PartOfUnitID = true, Editable = false };
            using (GetSerialNo form = new GetSerialNo(new ArrayList { field }, "", false))
            {
                Assert.Single(All(form), c => c is Label && c.Text == "Station");
            }
        }

        /// <summary>In a debug grid sorted by a column, the message just added is the row selected.</summary>
        [Fact]
        public void ANewMessageInASortedDebugGridIsTheRowSelected()
        {
            using (Form form = new Form())
            {
                DebugGridWindow window = new DebugGridWindow { Dock = DockStyle.Fill };
                form.Controls.Add(window);
                form.Show();
                window.OnTextOut("Grid", PrintMsgOptions.HeaderInfo, "Name", "Value");
                window.OnTextOut("Grid", PrintMsgOptions.RowInfo, "b", "1");
                window.OnTextOut("Grid", PrintMsgOptions.RowInfo, "c", "2");
                DataGridView grid = (DataGridView)window.Controls.Find("ultraSequenceWindow", true)[0];
                grid.Sort(grid.Columns[0], System.ComponentModel.ListSortDirection.Descending);
                window.OnTextOut("Grid", PrintMsgOptions.RowInfo, "z", "3");
                Application.DoEvents();
                Assert.Equal(new object[] { "z" }, grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            }
        }
    }
}
