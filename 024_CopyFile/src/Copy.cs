using System;
using System.IO;

namespace CopyFile
{
    class Copy
    {
        static void Main(string[] args)
        {
            // Missing arguments throw here and are caught below, where the error is reported
            // and a failure exit code is set.
            try
            {
                bool fileExist = System.IO.File.Exists(args[0]);
                if (fileExist)
                {
                    // Passing false makes Copy throw when the destination exists, so nothing is
                    // overwritten.
                    System.IO.File.Copy(args[0], args[1], false);
                }
            }
            catch (Exception ex)
            {
                string msg = ex.Message;
                Console.Error.WriteLine(msg);
                Environment.ExitCode = 1;
            }
        }
    }
}
