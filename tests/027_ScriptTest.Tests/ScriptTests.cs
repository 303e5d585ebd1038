using System;
using Tests.Shared;
using Xunit;

namespace ScriptTest.Tests
{
    public class ScriptTests
    {
        private readonly Type program = ProgramEntry.ProgramType("027_ScriptTest", "ScriptTest.Script");

        [Theory]
        [InlineData("250", 0, "Good Power Level: 500")]
        [InlineData("750", 0, "Good Power Level: 1500")]
        [InlineData("249", -2, "Good Power Level: 498")]
        [InlineData("751", -2, "Good Power Level: 1502")]
        public void PassesWhenTwiceThePowerIsInTheWindow(string power, int expected, string printed)
        {
            var run = ProgramEntry.Run(program, null, "1", power, "5", "False");

            Assert.Equal(expected, run.ExitCode);
            Assert.Contains("Input Power: " + power, run.Output);
            Assert.Contains("Input Volts: 5", run.Output);
            Assert.Contains(printed, run.Output);
        }

        [Fact]
        public void SendFilePrintsTheShippedInputFile()
        {
            var run = ProgramEntry.Run(program, null, "0", "400", "5", "true");

            Assert.Equal(0, run.ExitCode);
            Assert.Contains("ScriptTest input file", run.Output);
        }

        [Fact]
        public void TooFewArgumentsFail()
        {
            Assert.Equal(-2, ProgramEntry.Run(program, null, "0", "400", "5").ExitCode);
        }

        [Fact]
        public void SendFlagMustBeTrueOrFalse()
        {
            Assert.Throws<FormatException>(() => ProgramEntry.Run(program, null, "0", "400", "5", "yes"));
        }
    }
}
