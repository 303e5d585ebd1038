/*
 * Calls the DebugMessage API for table output, clearing, saving, a save-and-clear loop and trace
 * levels, each call taking a window name string as its first argument. Most tests wrap their calls
 * in a catch-all block that turns any exception into a false result. The trace-level and file-link
 * tests let exceptions from DebugMessage propagate.
 */
using System;
using RALNOZA.QTMDotNetKernelInterface;
using System.Diagnostics;
    namespace QTMCodingSample
    {
        [QTMTestClass]
        class DebugMessageTests
        {
            [QTMTest("Prints debug Messages in table form")]
            public bool DebugMessagesInTableForm()
            {

                try
                {
                    // The first call passes true with the column names, and the later calls pass
                    // false with row values; each array has two entries to line up with the two
                    // columns.
                    DebugMessage.PrintMessage("WindowHeader", true, new string[] { "Col1", "Col2" });
                    DebugMessage.PrintMessage("WindowHeader", false, new string[] { "test 1","test 2" });
                    DebugMessage.PrintMessage("WindowHeader", false, new string[] { "MyParam","MyParam2" });
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            [QTMTest("Clears debug messages from a given window name")]
            public bool ClearDebugMessage(string debugWindowName)
            {
                try
                {
                    // A null or empty name falls back to myDebugWindow; a name made only of spaces
                    // is not empty and is passed through as given.
                    if (string.IsNullOrEmpty(debugWindowName))
                        DebugMessage.Clear("myDebugWindow");
                    else
                        DebugMessage.Clear(debugWindowName);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            [QTMTest("Clears debug messages from all windows")]
            public bool ClearAllDebugMessage()
            {
                try
                {
                    DebugMessage.ClearAll();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            [QTMTest("Saves given debug Window's messages")]
            public bool SaveDebugMessage(string debugWindowName)
            {
                try
                {
                    // Same fallback as ClearDebugMessage, so clearing and saving with an empty
                    // name both target myDebugWindow.
                    if (string.IsNullOrEmpty(debugWindowName))
                        DebugMessage.Save("myDebugWindow", true);
                    else
                        DebugMessage.Save(debugWindowName, true);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            [QTMTest(" Save all debug messages from all windows")]
            public bool SaveAllDebugMessage()
            {
                try
                {
                    DebugMessage.SaveAll(true);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            [QTMTest("Saves and clears debug messages in a loop")]
            public bool LoopWithSave()
            {
                try
                {
                    for (int i = 0; i < 10; i++)
                    {
                        for (int j = 0; j < 5; j++)
                        {
                            DebugMessage.Write("Test", "Writig line " +i.ToString()+"  "+j.ToString());
                        }
                        // Save runs before Clear, so each save holds only the five lines of the
                        // current pass; swapping the two calls would clear the lines before they
                        // are saved.
                        DebugMessage.Save("Test",true);
                        // No space separates the text from the index, so for i = 3 the Log line
                        // reads "Done one iteration3".
                        DebugMessage.Write("Log", "Done one iteration" + i.ToString());
                        DebugMessage.Clear("Test");
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            [QTMTest("Code that explains the differnt usage of Debug trace levels. Trace Levels can be set from main menu\\Options\\EditConfiguraion\\Debug windows\\Select Trace Level")]
            public bool DebugMessagesWithTraceLevel()
            {
                // write an info message 
                DebugMessage.Write("DebugWindow", "This is an info message", TraceLevel.Info);
			
				// write a critical error message 
				DebugMessage.Write("DebugWindow","This is a critical error",TraceLevel.Error);
			    
                // write a warning message 
				DebugMessage.Write("DebugWindow","This is a warning message",TraceLevel.Warning);
			   
				DebugMessage.Write("DebugWindow", "Starting the test", TraceLevel.Info);
				// With i = 9 and j = 10 the comparison is false, so the warning below is not
				// written on any run.
				double i, j;
				i = 9 ;
				j = 10;
				if (i > j)
				{
					DebugMessage.Write("DebugWindow", "i can not be greater than j", TraceLevel.Warning);
				}

				// The exception is thrown and caught on the spot so that an Error-level message is
				// logged; the method still returns true.
				try
				{
					throw new Exception("test exception");
				}
				catch
				{
					DebugMessage.Write("DebugWindow", "Exception !!!!", TraceLevel.Error);
				}

                return true;
            }
            [QTMTest("Debug messages contains attributes such as file link")]
            public bool DebugWindowWithFileLink()
            {
                // QSPR Release notes in Win 7 
                DebugMessage.Write("DebugWindow", " QSPR release notes at (in Win 7 ) File:///C:\\Program%20Files%20(x86)\\Talvavan\\ELBERIA\\Release%20Notes\\QSPR%20Release%20Notes.docx ");
                //QSPR Release notes in Win XP 
                DebugMessage.Write("DebugWindow", " QSPR release notes at (in XP ) File:///C:\\Program%20Files\\Talvavan\\ELBERIA\\Release%20Notes\\QSPR%20Release%20Notes.docx ");
                return true;

            }
        }
    }
