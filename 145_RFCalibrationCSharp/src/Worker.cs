/*
 * Runs the chosen calibration tests for one DUT and samples process memory while they run. DoWork
 * gives the server this DUT's serial number and index, then executes each test object in order for
 * m_iterations passes and sends progress to the form. PlotUsage samples memory each second until
 * the shared _shouldStop flag is set. DoWork clears the flag when it starts, and the flag is set
 * by RequestStop, by a test that throws and at the end of DoWork, which also ends PlotUsage's
 * loop. Both methods return at once unless SetServer and m_TestObjects have been given values.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace RFCalibration_CSharp
{
    class Worker
    {
        public string UUTID;
        public int m_DUT_Index = 1;
        public int time = 5;
        /// <summary>
        /// Marked volatile so that each loop test reads the latest value written by another method,
        /// not a cached one.
        /// </summary>
        volatile bool _shouldStop;
        RFCalServer m_rfcal;
        public MainForm m_form;
        public TestObject [] m_TestObjects;
        public int m_iterations;

        public void DoWork()
        {
            Process process = Process.GetCurrentProcess();
            if (m_rfcal != null)
            {
                // Set before any test runs so the tests can read them; in COM mode these calls
                // have no effect.
                m_rfcal.SetEnvironmentVar("SN", UUTID);
                m_rfcal.SetEnvironmentVar("DUT_INDEX", m_DUT_Index.ToString());
                m_rfcal.SetEnvironmentVar("Multi_DUT_Index", m_DUT_Index.ToString());

                if (m_TestObjects != null)
                {
                    // Cleared here, so a stop requested before DoWork starts is lost. With
                    // m_iterations 2, three tests and no stop, ExecuteTestId runs six times, on
                    // array entries 0, 1, 2, 0, 1, 2.
                    _shouldStop = false;

                    // Execute multiple iterations as per set by User, until a stop is requested
                    for (int j = 0; j < m_iterations && !_shouldStop; j++)
                    {
                        m_form.PrintMemoryUsage(m_DUT_Index, "Iteration " + j + " Started");
                        m_form.ClearLogTextBoxes();
                        // Repeat multiple tests as per set by User
                        for (int i = 0; i < m_TestObjects.Length; i++)
                        {
                            // Leaves the test loop; the iteration logs its stop and no later one
                            // starts.
                            if (_shouldStop)
                                break;
                            m_form.SetStatusText(m_DUT_Index, m_TestObjects[i].m_testName + "...");
                            Int16 returnValue;
                            try
                            {
                                returnValue = m_rfcal.ExecuteTestId(m_TestObjects[i].m_index);
                            }
                            catch (Exception e)
                            {
                                // A test call that throws ends the run: no later test or
                                // iteration starts.
                                m_form.SetStatusText(m_DUT_Index, "Error " + e.Message);
                                _shouldStop = true;
                                break;
                            }
                            m_form.SetStatusText(m_DUT_Index, "Status " + returnValue);
                        }
                        m_form.PrintMemoryUsage(m_DUT_Index, "Iteration " + j + " Stopped");
                    }

                    // Set even when all iterations finish, so PlotUsage's loop ends after its next
                    // sample.
                    _shouldStop = true;
                    // Thread is Done
                    // Enable the execute button on the main form
                    if (m_DUT_Index == 1)
                    {
                        // DUT index 1 re-enables the first execute control, and any other index
                        // re-enables the second.
                        m_form.EnableExecute(true);
                    }
                    else
                    {
                        m_form.EnableExecute2(true);
                    }
                }
            }
        }

        public void PlotUsage()
        {
            if (m_rfcal != null)
            {
                if (m_TestObjects != null)
                {
                    do
                    {
                        Thread.Sleep(1000);
                        m_form.PlotMemory(Process.GetCurrentProcess().PrivateMemorySize64, Process.GetCurrentProcess().PeakVirtualMemorySize64, Process.GetCurrentProcess().PagedSystemMemorySize64, Process.GetCurrentProcess().PagedMemorySize64, Process.GetCurrentProcess().NonpagedSystemMemorySize64);
                    }
                    while (!_shouldStop);
                    // A final sample taken after the loop, once the stop has been seen.
                    m_form.PlotMemory(Process.GetCurrentProcess().PrivateMemorySize64, Process.GetCurrentProcess().PeakVirtualMemorySize64, Process.GetCurrentProcess().PagedSystemMemorySize64, Process.GetCurrentProcess().PagedMemorySize64, Process.GetCurrentProcess().NonpagedSystemMemorySize64);
                }
            }
        }

        public void RequestStop()
        {
            _shouldStop = true;
        }

        public void SetServer(ref RFCalServer testServer)
        {
            m_rfcal = testServer;
        }

        public class TestObject
        {
            public string m_testName;
            public int m_index;
        }
    }
}
