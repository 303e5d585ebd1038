using System.Resources;
using Xunit;

namespace QSEQTestRecordComponent.Tests
{
    /// <summary>
    /// The WPF views do not run under Mono; the texts their alerts and forms show are resource
    /// keys resolved from the component's own resources, checked here below the view.
    /// </summary>
    public class AlertTextTests
    {
        private static readonly ResourceManager Texts = new ResourceManager(
            "QSEQTestRecordComponent.Properties.Resources", System.Reflection.Assembly.Load("QSEQTestRecordComponent"));

        [Theory]
        [InlineData("alert", "Alert")]
        [InlineData("saveFileInAnotherPath", "File likely open in another application, save file in a different location.")]
        [InlineData("updateSubCarrierSpacingError", "It was not possible to update the sub carrier spacing.")]
        public void AlertKeysResolveToTheirTexts(string key, string text)
        {
            Assert.Equal(text, Texts.GetString(key));
        }
    }
}
