/*
 * Sends a single email through an SMTP server as a QTM test step. The host sets the input
 * properties, calls SendEmail and then reads ErrorString, which is empty after a successful send
 * and otherwise holds the message of the exception that stopped it.
 */
#region Using directives

using System;
using System.IO;
using System.Net.Mail;
using RALNOZA.QTMDotNetKernelInterface;

#endregion //Using directives.

namespace RALNOZA.QTMToolKit.Tools
{
    /// <summary>
    /// A class to send email
    /// </summary>
    [QTMTestClass]
    public class SendMailTool
    {
        /// <summary>
        /// Backing fields for the QTM parameters below. SendEmail reads them only when it runs, and
        /// the from and to values must hold valid addresses by then, since MailAddress throws
        /// otherwise.
        /// </summary>
        private string fromAddress;
        private string toAddress;
        private string message;
        private string subject;
        private string smtpServer;
        private string attachments;

        private string errMsg;

        [QTMParameter(ParameterIOType.Input, TestList = "SendEmail", DefaultValue = "", Description = "")]
        public string FromAddress
        {
            get { return this.fromAddress; }
            set { this.fromAddress = value; }
        }

        [QTMParameter(ParameterIOType.Input, TestList = "SendEmail", DefaultValue = "", Description = "")]
        public string ToAddress
        {
            get { return this.toAddress; }
            set { this.toAddress = value; }
        }

        [QTMParameter(ParameterIOType.Input, TestList = "SendEmail", DefaultValue = "", Description = "Email message")]
        public string MessageBody
        {
            get { return this.message; }
            set { this.message = value; }
        }

        [QTMParameter(ParameterIOType.Input, TestList = "SendEmail", DefaultValue = "From QSPR")]
        public string Subject
        {
            get { return this.subject; }
            set { this.subject = value; }
        }

         [QTMParameter(ParameterIOType.Input, TestList = "SendEmail", DefaultValue = "smtprelay.example", Description = "The SMTP mail server")]
        public string SMTPServerName
        {
            get { return this.smtpServer; }
            set { this.smtpServer = value; }
        }

        [QTMParameter(ParameterIOType.Input, TestList = "SendEmail", Description = "Semi-colon separated list of files to attach to the email")]
        public string Attachments
        {
            get { return this.attachments; }
            set { this.attachments = value; }
        }

        [QTMParameter(ParameterIOType.Output, TestList = "SendEmail")]
        public string ErrorString
        {
            get
            {
                return this.errMsg;
            }

            set
            {
                this.errMsg = value;
            }
        }

        /// <summary>
        /// Builds the message, adds each listed attachment that exists, and sends it with
        /// SmtpClient to the given server. A bad address, an unreadable attachment or a failed send
        /// is reported through errMsg and a false result.
        /// </summary>
        [QTMTest(Description = "Send an email", CanAddToTestPlan = true)]
        public bool SendEmail()
        {
            try
            {
                MailAddress fromMailAddress = new MailAddress(FromAddress);
                MailAddress toMailAddress = new MailAddress(ToAddress);
                MailMessage mailMessage = new MailMessage(fromMailAddress, toMailAddress);

                mailMessage.Subject = this.Subject;
                mailMessage.Body = this.MessageBody;

                if (!string.IsNullOrEmpty(attachments))
                {
                    // Each ';'-separated entry may be wrapped in double quotes; entries that name
                    // no existing file are skipped without error.
                    string[] attachmentFileNames = this.attachments.Split(';');
                    foreach (string attachmentFileName in attachmentFileNames)
                    {
                        // Only quotes are trimmed, so spaces around a ';' stay part of the path;
                        // 'a.txt;"b c.txt"' yields a.txt and b c.txt.
                        string attachmentFullPath = attachmentFileName.Trim('\"');
                        if (File.Exists(attachmentFullPath))
                        {
                            mailMessage.Attachments.Add(new Attachment(attachmentFullPath));
                        }
                    }
                }

                try
                {
                    // Open a new SMTP Client object from the server name given                    
                    SmtpClient foSMTPClient = new SmtpClient(this.SMTPServerName);
                    // Send the email
                    foSMTPClient.Send(mailMessage);
                    // Cleared on success so that a value left by an earlier failed call on this
                    // instance is not reported again.
                    errMsg = "";
                    return true;
                }
                catch (System.Net.HttpListenerException ex)
                {
                    // Something failed. Return FALSE and save the error message.
                    errMsg = ex.Message;
                    return false;
                }
            }

            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }
    }


}
