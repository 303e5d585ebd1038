using System;
using System.IO;
using System.Reflection;

namespace Tests.Shared
{
    /// <summary>
    /// Starts a program of the build the way its user does: its own Main, with the arguments
    /// given, the console's output and input redirected so a test can read what it printed.
    /// </summary>
    public static class ProgramEntry
    {
        public static (int ExitCode, string Output) Run(Type programType, string input, params string[] args)
        {
            MethodInfo main = programType.GetMethod("Main", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            TextWriter oldOut = Console.Out;
            TextReader oldIn = Console.In;
            StringWriter output = new StringWriter();
            try
            {
                Console.SetOut(output);
                Console.SetIn(new StringReader(input ?? string.Empty));
                object[] parameters = main.GetParameters().Length == 0 ? new object[0] : new object[] { args };
                object result;
                try
                {
                    result = main.Invoke(null, parameters);
                }
                catch (TargetInvocationException ex)
                {
                    throw ex.InnerException;
                }
                return (result is int code ? code : 0, output.ToString());
            }
            finally
            {
                Console.SetOut(oldOut);
                Console.SetIn(oldIn);
            }
        }

        /// <summary>
        /// Starts a built program in its own Mono process, as its user does from a shell, and
        /// returns its exit code and everything it printed.
        /// </summary>
        public static (int ExitCode, string Output) Start(string exePath, string workingDirectory, string input, params string[] args)
        {
            return StartWith(null, exePath, workingDirectory, input, args);
        }

        /// <summary>The same, with environment variables set for that process alone.</summary>
        public static (int ExitCode, string Output) StartWith(System.Collections.Generic.IDictionary<string, string> environment, string exePath, string workingDirectory, string input, params string[] args)
        {
            var start = new System.Diagnostics.ProcessStartInfo("mono")
            {
                Arguments = "\"" + exePath + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")),
                WorkingDirectory = workingDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            if (environment != null)
            {
                foreach (var variable in environment)
                {
                    start.EnvironmentVariables[variable.Key] = variable.Value;
                }
            }
            using (var process = System.Diagnostics.Process.Start(start))
            {
                process.StandardInput.Write(input ?? string.Empty);
                process.StandardInput.Close();
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output + error.Result);
            }
        }

        public static Type ProgramType(string assemblyName, string typeName)
        {
            return Assembly.Load(assemblyName).GetType(typeName, true);
        }
    }
}
