using System.IO;
using System.Windows.Forms;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// The engineer's advanced options: the feature settings of Feature.config beside the
    /// program; OK writes the file, which the next start reads.
    /// </summary>
    public class FeatureConfigDialog : InputDialog
    {
        private readonly FeatureConfig featureConfig = new FeatureConfig(true);

        public FeatureConfigDialog() : base("Advanced Options")
        {
            ClientSize = new System.Drawing.Size(480, 60);
            AddField(null, new PropertyGrid { Height = 360 }).SelectedObject = featureConfig;
            AddButtons("OK");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                FeatureConfig.SerializeBinObject(featureConfig, Path.GetDirectoryName(Application.ExecutablePath) + @"\Feature.config");
            base.OnFormClosing(e);
        }
    }
}
