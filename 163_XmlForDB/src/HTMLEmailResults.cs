/*
 * Converts XML test logs into HTML pages with an XSLT stylesheet, can copy the pages to a share
 * under the log copy path, and can email one of them as an HTML message.
 * CopyAndEmailTestPlanResults drives the flow. CopyLogsToFileShareAndGetDestinationPaths takes log
 * names from the EMAIL_FILE global variable, adds the XML files found in each log's matching
 * folder, converts each existing file through CreateHTMLFileFromXMLUsingStyleSheet and returns the
 * resulting paths. SendLogEmail then mails the last of those paths. The static _copiedLogFiles
 * list is shared by all instances and keeps test case logs from being converted twice until
 * ClearCopiedLogFiles empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml;
using System.Net.Mail;
using System.Security.Principal;
using RALNOZA.QTMInterface;

namespace XmlForDB
{
    public class HTMLEmailResults
    {
        /// <summary>
        /// Shared by every instance; holds logs already handled so that
        /// GetLogFileNamesIncludingTestCases leaves them out of later runs.
        /// </summary>
        private static List<string> _copiedLogFiles;
        private string _styleSheetPath;
        private string _logCopyPath;
        private string _emailTo;
        private string _trackingEmailTo;
        private string _xmlFilePath;
        private bool _sendEmail;
        private bool _copyLogs;
        private bool _emailCurrentUser = true;

        /// <summary>
        /// Raised with progress text during copying; each raise is null-checked, so subscribing is
        /// optional.
        /// </summary>
        public event TraceMessageEventHandler TraceMessage;
        public delegate void TraceMessageEventHandler(string message);

        public HTMLEmailResults(string logCopyPath, string xmlFilePath, string styleSheetPath, string emailTo, string trackingEmailTo, bool emailCurrentUser, bool sendEmail = false, bool copyLogs = false)
        {
            _emailTo = emailTo;
            _trackingEmailTo = trackingEmailTo;
            _logCopyPath = logCopyPath;
            _xmlFilePath = xmlFilePath;
            _styleSheetPath = styleSheetPath;
            _sendEmail = sendEmail;
            _copyLogs = copyLogs;
            _emailCurrentUser = emailCurrentUser;

            // Created only by the first construction, so later instances keep the entries gathered
            // so far.
            if (_copiedLogFiles == null)
            {
                _copiedLogFiles = new List<string>();
            }
        }

        /// <summary>
        /// Empties the shared list so that test case logs recorded earlier are picked up and
        /// converted again.
        /// </summary>
        public static void ClearCopiedLogFiles()
        {
            if (_copiedLogFiles == null)
            {
                _copiedLogFiles = new List<string>();
            }
            _copiedLogFiles.Clear();
        }

        /// <summary>
        /// Conversion and copying always run; mail goes out only when at least one path came back,
        /// the constructor's sendEmail was true and this argument is true. A null argument counts
        /// as false.
        /// </summary>
        public void CopyAndEmailTestPlanResults(HtmlLogData logData, bool? sendEmail = true)
        {
            List<string> logDestinationPaths = CopyLogsToFileShareAndGetDestinationPaths(logData);

            if (logDestinationPaths.Count > 0 && _sendEmail)
            {
                if (sendEmail ?? false)
                {
                    SendLogEmail(logDestinationPaths, logData);
                }
            }
        }

        /// <summary>
        /// Recipients come from logData.sendMailTo, split on semicolons or commas, trimmed, with
        /// empty entries dropped. The current Windows user can be added as well. Any exception goes
        /// back to the caller.
        /// </summary>
        private void SendLogEmail(List<string> logDestinationPaths, HtmlLogData logData)
        {
            try
            {
                string SMTP_HOST = "smtphost.corp.example";
                string QSPR_EMAIL = "qspr@corp.example";
                string message = GenerateLogEmailHTMLBody(logDestinationPaths, logData);
                MailMessage msg = new MailMessage();
                msg.From = new MailAddress(QSPR_EMAIL);
                foreach (string to in logData.sendMailTo.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!String.IsNullOrWhiteSpace(to.Trim()))
                    {
                        msg.To.Add(to.Trim());
                    }
                }

                if (_emailCurrentUser)
                {
                    string currentUser = WindowsIdentity.GetCurrent().Name;
                    currentUser = currentUser.Substring(currentUser.IndexOf("\\") + 1, currentUser.Length - (currentUser.IndexOf("\\") + 1));
                    string userEmailAddress = currentUser + "@corp.example";
                    msg.To.Add(userEmailAddress);
                }

                msg.Subject = GetMessageSubject(logData);

                msg.Body = message;
                msg.IsBodyHtml = true;
                SmtpClient smptClient = new SmtpClient(SMTP_HOST);
                smptClient.Send(msg);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private string GetMessageSubject(HtmlLogData logData)
        {
            // Counts appear in the order passed/failed/skipped/total. For example, plan "Smoke",
            // result "Passed" and counts 5, 1, 2 give "Smoke Passed (5/1/2/8) on HOST" followed by
            // a space. When reportingMetaBuild is set, "for" and the build follow that space.
            return string.Format("{0} {1} ({2}/{3}/{4}/{5}) on {6} {7}", logData.testPlanName
                                                                       , logData.result
                                                                       , logData.passed
                                                                       , logData.failed
                                                                       , logData.skipped
                                                                       , logData.passed + logData.skipped + logData.failed
                                                                       , System.Environment.MachineName
                                                                       , String.IsNullOrWhiteSpace(logData.reportingMetaBuild) ? "" : "for " + logData.reportingMetaBuild);
        }

        private string GenerateLogEmailHTMLBody(List<string> logDestinationPaths, HtmlLogData logData)
        {
            // The message body is the whole text of the last path in the list, which is the page
            // for the last log converted.
            using (StreamReader writer = new StreamReader(logDestinationPaths.Last()))
            {
                string logDestinationFirstPath = logDestinationPaths.First();
                string message = writer.ReadToEnd();

                return message;
            }
        }
        /// <summary>
        /// Returns the Value of the "TestPlanName" entry, cast to TesterConfigurationInfo. Returns
        /// an empty string when the argument is not a Hashtable or has no such key.
        /// </summary>
        private static string GetTestPlanNameFromTesterConfig(Object TesterConfiguration)
        {
            string testPlanName = String.Empty;

            if (TesterConfiguration is System.Collections.Hashtable)
            {
                if (((System.Collections.Hashtable)TesterConfiguration).ContainsKey("TestPlanName"))
                {
                    testPlanName =
                        ((TesterConfigurationInfo)
                            (((System.Collections.Hashtable)TesterConfiguration)["TestPlanName"]))
                            .Value;
                }
            }

            return testPlanName;
        }

        private List<string> CopyLogsToFileShareAndGetDestinationPaths(HtmlLogData logData)
        {
            List<string> resultsFiles = new List<string>();

            List<string> logFileNames = GetLogFileNamesIncludingTestCases();

                // The main log is the first EMAIL_FILE entry; it is appended if the gathered list
                // lacks it.
                string mainFileName = GetLogFileNameRootFromGV();
                if (!logFileNames.Contains(mainFileName))
                    logFileNames.Add(mainFileName);

                if (logFileNames.Count == 0)
                {
                    return resultsFiles;
                }

                if (TraceMessage != null)
                {
                    // A single name means only the main results page is updated. Otherwise every
                    // name but one counts as a test case detail file.
                    if (logFileNames.Count == 1)
                    {
                        TraceMessage.Invoke(String.Format("\r\n {0} Updating Testcase results page", DateTime.Now));
                    }
                    else
                    {
                        TraceMessage.Invoke(String.Format("\r\n {0} Copying {1} testcase detail file(s) to remote destination", DateTime.Now, logFileNames.Count - 1));
                    }
                }
                foreach (string logFile in logFileNames)
                {
                    // Blank names and missing files are skipped without notice. A file is recorded
                    // in the shared list before conversion, so later calls leave it out.
                    if (!string.IsNullOrWhiteSpace(logFile) && File.Exists(logFile))
                    {
                        _copiedLogFiles.Add(logFile);

                            string destinationFile = _copyLogs ? GetRemoteFileName(logFile, _logCopyPath, _xmlFilePath) : logFile;

                            // Every ".xml" in the path becomes ".html", including any in folder
                            // names.
                            destinationFile = destinationFile.Replace(".xml", ".html");


                            // Cuts the main log name at its last underscore and adds "_1.xml", so
                            // "C:\Logs\Plan_3.xml" becomes "C:\Logs\Plan_1.xml". Each page's
                            // header links to the HTML form of this file.
                            string logFileRoot = mainFileName.Substring(0, mainFileName.LastIndexOf("_")) + "_1.xml";
                            string destinationFileForMainLog = _copyLogs ? GetRemoteFileName(logFileRoot, _logCopyPath, _xmlFilePath) : logFileRoot;

                            // The HTML file is always written beside its source XML. When copying,
                            // it is then copied over the destination. Destinations whose path
                            // contains "Test Name" are copied but not returned, so they are never
                            // mailed.
                            string destinationHTMLFileName = CreateHTMLFileFromXMLUsingStyleSheet(logFile, logData, destinationFileForMainLog);
                            if (!_copyLogs)
                            {
                                resultsFiles.Add(destinationHTMLFileName);
                            }
                            else
                            {
                                File.Copy(destinationHTMLFileName, destinationFile, true);
                                if (!destinationFile.Contains("Test Name"))
                                {
                                    resultsFiles.Add(destinationFile);
                                }
                            }
                        }
                    }
                if (TraceMessage != null)
                {
                    TraceMessage.Invoke(String.Format("\r\n {0} Copy complete", DateTime.Now));
                }
                    return resultsFiles;
                }


        /// <summary>
        /// Keeps the part of the path from "TestCaseLogs" onward, strips '*' characters and
        /// rebuilds it under logCopyPath, creating the folder if needed. For example,
        /// "D:\Run\TestCaseLogs\Plan_1\case.xml" with "E:\Share" gives
        /// "E:\Share\TestCaseLogs\Plan_1\case.xml". The input path must contain "TestCaseLogs".
        /// </summary>
        public static string GetRemoteFileName(string htmlFileName, string logCopyPath, string xmlFilePath)
        {
            string destinationFile = htmlFileName.Replace(xmlFilePath, "").TrimStart(new char[] { '\\' });
            int filePathStart = htmlFileName.IndexOf("TestCaseLogs");
            destinationFile = htmlFileName.Substring(filePathStart, htmlFileName.Length - filePathStart).Trim(new char[] { '*' });

            string destinationLogPath = Path.Combine(logCopyPath, Path.GetDirectoryName(destinationFile));
            if (!Directory.Exists(destinationLogPath))
            {
                Directory.CreateDirectory(destinationLogPath);
            }
            string testCaseHTMLLogWithDestinationPath = Path.Combine(logCopyPath, destinationFile);
            return testCaseHTMLLogWithDestinationPath;
        }

            /// <summary>
            /// Builds two floated blocks. The left one holds the plan, the result and a link to the
            /// main page with ".xml" changed to ".html". The right one is a table of passed, failed
            /// and skipped counts and their sum.
            /// </summary>
            private string GetHeaderText(string mainResultsFileName, HtmlLogData logData)
        {
            string headerText= string.Format(@"<div style=""float:left; margin-right:8px;""> 
            <H1>Test Complete</H1>
            <H2>Plan:{0}</H2>
            <H2>Result:{1}</H2>
            <H2><A HREF='{2}'>{2}</A></H2>
            </DIV>",logData.testPlanName ?? "", logData.result, mainResultsFileName.Replace(".xml", ".html"));

            headerText += @"<div style=""float:right; margin-right:20px;"">";
            headerText += @"<TABLE border=""1"" cellspacing=""1"" cellpadding=""1"" style=""border-collapse:collapse;font-family:Verdana;font-size:12pt"" width=""25%"">";
            headerText += "<TR>" +
                                    "<TD>Passed</TD>" +
                                    "<TD>" + logData.passed + "</TD>" +
                                    "</TR>";
            headerText += "<TR>" +
                                    "<TD>Failed</TD>" +
                                    "<TD>" + logData.failed + "</TD>" +
                                    "</TR>";
            headerText += "<TR>" +
                                    "<TD>Skipped</TD>" +
                                    "<TD>" + logData.skipped + "</TD>" +
                                    "</TR>";
            headerText += "<TR>" +
                                    "<TD>Total</TD>" +
                                    "<TD>" + (logData.passed + logData.failed + logData.skipped) + "</TD>" +
                                    "</TR>";
            headerText += "</TABLE></DIV>";

            return headerText;
        }


        /// <summary>
        /// The HTML is written beside the input with ".xml" replaced by ".html". The destination
        /// name is used only for the header link.
        /// </summary>
        private string CreateHTMLFileFromXMLUsingStyleSheet(string inputFileName, HtmlLogData logData, string destinationFileName)
        {
            string outputFileName = inputFileName.Replace(".xml", ".html");
            destinationFileName = destinationFileName.Replace(".xml", ".html");

            using (StreamReader xmlReader = new StreamReader(inputFileName))
            {
                string outputHTML = TransformXMLToHTML(xmlReader.ReadToEnd(),GetStyleSheetText());
                string headerText = GetHeaderText(destinationFileName, logData);

                // Header insertion needs the transform output to contain a bare lowercase "<body>"
                // tag; every such tag gets the header.
                outputHTML = outputHTML.Replace("<body>", "<body>" + headerText);
                if(!logData.didTestUnitEnd)
                {
                    // This runs after the header step, so the header stays right after the tag.
                    // While the test unit is still running, the page reloads itself every 5000 ms
                    // and shows new results.
                    outputHTML = outputHTML.Replace("<body>", "<body onload='javascript:setTimeout(function(){location.reload(true);},5000);'>");
                }

                using (StreamWriter htmlWriter = new StreamWriter(outputFileName))
                {
                    htmlWriter.Write(outputHTML);
                }
            }

            return outputFileName;
        }

        private string GetStyleSheetText()
        {
            // The stylesheet is read from disk again on every conversion, so edits to it take
            // effect on the next page.
            using (StreamReader xsltTransformFilePath = new StreamReader(_styleSheetPath))
            {
                return xsltTransformFilePath.ReadToEnd();
            }
        }

        /// <summary>
        /// Compiles the XSLT on every call and runs it with no arguments. In the output, each "__"
        /// then becomes ":" and each "_ _" becomes " | ".
        /// </summary>
        public static string TransformXMLToHTML(string inputXml, string xsltString)
        {
            var transform = new XslCompiledTransform();
            using (XmlReader reader = XmlReader.Create(new StringReader(xsltString)))
            {
                transform.Load(reader);
            }
            var results = new StringWriter();
            using (XmlReader reader = XmlReader.Create(new StringReader(inputXml)))
            {
                transform.Transform(reader, null, results);
            }

            string outputStr = results.ToString();
            outputStr = outputStr.Replace("__", ":");
            outputStr = outputStr.Replace("_ _", " | ");
            return outputStr;
        }

        private static string GetLogFileNameRootFromGV()
        {
            // EMAIL_FILE is read as a comma-separated string; the first entry is taken, even when
            // it is empty.
            string emailFile = (string)GlobalInformation.GetGlobalVariable("EMAIL_FILE");
            List<string> emailFiles = emailFile.Split(',').ToList();

            return emailFiles.First();
        }

        private static string[] GetLogFileNames()
        {
            string emailFile = (string)GlobalInformation.GetGlobalVariable("EMAIL_FILE");
            List<string> emailFiles = emailFile.Split(',').ToList();

            return emailFiles.ToArray();
        }

        /// <summary>
        /// For each EMAIL_FILE entry, the folder with the same path minus ".xml" is scanned for XML
        /// files, and files already in the shared list are dropped. The returned list has test case
        /// files first, then the raw EMAIL_FILE entries.
        /// </summary>
        private static List<string> GetLogFileNamesIncludingTestCases()
        {
            string[] logFileNames = GetLogFileNames();
            List<string> allLogFileNames = new List<string>();

            foreach (var logFile in logFileNames)
            {
                if (!string.IsNullOrWhiteSpace(logFile))
                {
                    int index = logFile.LastIndexOf('_');
                    string logFileNameRoot = logFile.Substring(0, index);
                    DirectoryInfo testCaseFolder = new DirectoryInfo(logFile.Replace(".xml", ""));

                    if (testCaseFolder.Exists)
                    {
                        List<string> testCaseLogFiles = testCaseFolder.GetFiles("*.xml")
                                                                .Select(file => file.FullName)
                                                                .ToList();

                        foreach (string testCaseFileName in _copiedLogFiles)
                        {
                            if (testCaseLogFiles.Contains(testCaseFileName))
                            {
                                testCaseLogFiles.Remove(testCaseFileName);
                            }
                        }

                        allLogFileNames.AddRange(testCaseLogFiles);

                        // Walks everything gathered so far, records it in the shared list so later
                        // calls skip it, and turns each entry into a full path to match the
                        // FullName values that the scan compares against.
                        for (int i = 0; i < allLogFileNames.Count; i++)
                        {
                            _copiedLogFiles.Add(allLogFileNames[i]);
                            allLogFileNames[i] = Path.GetFullPath(allLogFileNames[i]);
                        }
                    }
                }
            }

            // Entries are appended unchanged, blanks included; the caller skips blanks and missing
            // files.
            allLogFileNames.AddRange(logFileNames);
            return allLogFileNames;
        }
    }
}
