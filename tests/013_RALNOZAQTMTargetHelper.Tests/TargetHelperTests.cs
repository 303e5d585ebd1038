using System;
using RALNOZA.QTMTargetHelper;
using Xunit;

namespace QTMTargetHelper.Tests
{
    public class TargetHelperTests
    {
        [Fact]
        public void RelaysTargetMessagesToTheHost()
        {
            Assert.False(TargetHelper.OnTargetMessage(this, new TargetMessageEventsArg(TargetMessages.LoadDLL, "a.dll")));

            TargetMessageEventsArg received = null;
            TargetMessageDelegate host = (sender, e) => { received = e; e.Result = "loaded"; return true; };
            TargetMessageDelegate failing = (sender, e) => { throw new InvalidOperationException(); };
            TargetHelper.TargetMessageReceived += host;
            try
            {
                TargetMessageEventsArg message = new TargetMessageEventsArg(TargetMessages.LoadDLL, "a.dll");
                Assert.True(TargetHelper.OnTargetMessage(this, message));
                Assert.Same(message, received);
                Assert.Equal("loaded", message.Result);

                TargetHelper.TargetMessageReceived += failing;
                Assert.False(TargetHelper.OnTargetMessage(this, message));
            }
            finally
            {
                TargetHelper.TargetMessageReceived -= host;
                TargetHelper.TargetMessageReceived -= failing;
            }
        }
    }
}
