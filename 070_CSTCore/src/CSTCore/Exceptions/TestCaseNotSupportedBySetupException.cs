/*
 * Marks a test case the setup cannot run; Message is overridden to return the constructor's text,
 * which is empty by default.
 */
using System;

namespace CSTCore.Exceptions
{
    public class TestCaseNotSupportedBySetupException : Exception
    {
        string message;

        public override string Message
        {
            get
            {
                return this.message;
            }
        }

        public TestCaseNotSupportedBySetupException(string message = "")
        {
            this.message = message;
        }
    }
}
