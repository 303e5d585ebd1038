/*
 * Shows a message box whose message and caption may embed global-variable values written as
 * <name>, optionally looping a WAV file until the user answers. When the global variable RunByApp
 * holds a value, no box is shown. Instead the prompt is handed to an outside application through
 * global variables, and the test polls until that application answers. Either way the answer ends
 * up in Result as the integer value of a DialogResult. BuildMessageFromGV does the placeholder
 * substitution and is also exposed as a test on its own.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Media;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMDotNetKernelInterface.Environment;

namespace RALNOZA.QTMToolKit
{
    [QTMTestClass]
    internal class MessageBoxWithStringBuilderInput : QSPRTest
    {
        private string message = "";
        [QTMParameter(ParameterIOType.Input, DefaultValue = "String Builder Message",Description="Message displayed on the Message Box.  Use <GV> format to embed GV values in your message" ,TestList="QMessageBoxWithStringBuilder")]
        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        private string caption = "";
        [QTMParameter(ParameterIOType.Input, DefaultValue = "QSPR",Description="Caption the Message Box.Use <GV> format to embed GV values in your message" ,TestList = "QMessageBoxWithStringBuilder")]
        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        private MessageBoxButtons buttons;
        [QTMParameter(ParameterIOType.Input, DefaultValue = "OK",Description="Message Box Buttons" ,TestList="QMessageBoxWithStringBuilder")]
        public MessageBoxButtons Buttons
        {
            get { return buttons; }
            set { buttons = value; }
        }

        private int result;
        /// <summary>
        /// These numbers match DialogResult's underlying integer values, which is why the cast
        /// below stays in this range.
        /// </summary>
        [QTMParameter(ParameterIOType.Output, DefaultValue = "0", UpperLimit = "7", LowerLimit = "0",Description="OK=1,Cancel=2,Abort=3,Retry=4,Ignore=5,Yes=6,No=7" ,TestList="QMessageBoxWithStringBuilder")]
        public int Result
        {
            get { return result; }
            set { result = value; }
        }

        private string wavfilename;
        [QTMParameter(ParameterIOType.Input, DefaultValue = @"c:\windows\media\chimes.wav", DisplayHint = DisplayHints.FILE ,TestList="QMessageBoxWithStringBuilder")]
        public string WavFileName
        {
            get { return wavfilename; }
            set { wavfilename = value; }
        }

        private bool enableSound;
        [QTMParameter(ParameterIOType.Input, DefaultValue = "True" ,TestList="QMessageBoxWithStringBuilder" )]
        public bool EnableSound
        {
            get { return enableSound; }
            set { enableSound = value; }
        }

        public MessageBoxWithStringBuilderInput(QSPREnvironment qsprEnv)
            : base(qsprEnv)
        { }

        [QTMTest(Description = "Creates a messagebox where caption and message can be built using values of global vbles. Also, plays sound till a button is pressed in the message box.", CanAddToTestPlan = true)]
        public bool QMessageBoxWithStringBuilder()
        {
            string mymessage = "";
            string mycaption;
            MessageBoxIcon icon = MessageBoxIcon.None;
       
            // A lone OK button gets the information icon and the Yes/No and OK/Cancel sets get the
            // question icon. The abort/retry sets get the error icon, and any other value keeps
            // None.
            switch (buttons)
            {
                case MessageBoxButtons.OK: icon = MessageBoxIcon.Asterisk; break;              
                case MessageBoxButtons.OKCancel:
                case MessageBoxButtons.YesNo:
                case MessageBoxButtons.YesNoCancel: icon = MessageBoxIcon.Question; break;
                case MessageBoxButtons.AbortRetryIgnore:
                case MessageBoxButtons.RetryCancel: icon = MessageBoxIcon.Hand; break;
            }

            // Allow user to use \n on CYNENIA script to do a line break.
            message = message.Replace(@"\n", "\n");
            
            // The \n replacement above is stored back into the Message property. Only the message
            // gets it, so a literal \n in the caption stays as typed.
            BuildMessageFromGV(message, out mymessage);
            BuildMessageFromGV(caption, out mycaption);

            SoundPlayer myplayer = new SoundPlayer();

            // The player is created even when sound is off, and it is stopped at the end in every
            // case except a failed start.
            if (enableSound && wavfilename.Trim() != "")
            {
                try
                {
                    myplayer.SoundLocation = wavfilename;
                    myplayer.PlayLooping();
                }
                catch
                {
                    // Clearing the player after a failed load or play makes the Stop call at the
                    // end skip it.
                    myplayer = null;
                }
            }

            string runApp = "";
            // Any non-empty RunByApp value switches from a local message box to the application
            // hand-off below.
            Env.GlobalVariable.GetGlobalVariable("RunByApp", out runApp);

            if (string.IsNullOrEmpty(runApp))
            {
                DialogResult retval = MessageBox.Show(mymessage, mycaption, buttons, icon);
                result = (int)retval;
            }
            else
            {
                // This starts the handshake: WaitingForApp set to "1" and the prompt text in
                // AppMSG signal the application. It is expected to replace AppMSG with the numeric
                // answer and then set WaitingForApp to anything other than "1".
                Env.GlobalVariable.SetGlobalVariable("WaitingForApp", "1");
                Env.GlobalVariable.SetGlobalVariable("AppMSG", mymessage);

                // Now we wait until the Web App clear this up.
                // Wait till App updates
                string waitForApp = "1";
                while (waitForApp.Equals("1"))
                {
                    // The test polls every 200 ms and does not continue until the application
                    // changes WaitingForApp.
                    Thread.Sleep(200);
                    Env.GlobalVariable.GetGlobalVariable("WaitingForApp", out waitForApp);
                }
                
                // Try to get user response
                string userMsg = "";
                Env.GlobalVariable.GetGlobalVariable("AppMSG", out userMsg);
                // AppMSG must hold an integer here, such as 6 for Yes, because it is parsed
                // straight into Result.
                result = int.Parse(userMsg);
            }
            if (myplayer != null)
                myplayer.Stop();
            return true;
        }

        // Convert all the <GV> into String
        [QTMTest(CanAddToTestPlan=true)]
        public bool BuildMessageFromGV(string message, out string FinalMessage)
        {
            FinalMessage = "";

            // Text without '<' is returned unchanged.
            if (message.Contains("<"))
            {
                // Example: "Unit <SN> done" splits into "Unit " and "SN> done". The first part has
                // no '>' and is copied as is. The second yields the value of global variable SN
                // followed by " done".
                string[] EachSec = message.Split('<');

                foreach (string ss in EachSec)
                {
                    if (ss.Contains(">"))
                    {
                        string[] GVSec = ss.Split('>');
                        string xx = "";
                        Env.GlobalVariable.GetGlobalVariable(GVSec[0], out xx);   // turn into values
                        FinalMessage += xx;
                        if (GVSec.GetLength(0) > 1) FinalMessage += GVSec[1];   // after >
                    }
                    else
                    {
                        FinalMessage += ss;
                    }
                }
            }
            else
            {
                FinalMessage = message;
            }

            // The method reports true whatever the input.
            return true;
        }
    }
}
