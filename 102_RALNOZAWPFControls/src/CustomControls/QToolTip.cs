/*
 * A ToolTip at font size 10 with a soft black drop shadow. Its foreground, background and border
 * brushes are passed to Bindings.SetBindings, together with matching property names on a
 * QToolTipSkin instance that the tooltip keeps in a field.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using RALNOZA.WPF.Controls.Common.Skins;

namespace RALNOZA.WPF.Controls.CustomControls
{
    /// <summary>
    /// Custom Tool Tip
    /// </summary>
    public class QToolTip : ToolTip
    {
        private readonly QToolTipSkin _toolTipSkin;

        public QToolTip()
        {
            Customize();

            _toolTipSkin = new QToolTipSkin();
            // Each call pairs a tooltip dependency property with a skin property name given as a
            // string, so renaming a skin property means updating the matching string here.
            Bindings.SetBindings(ForegroundProperty, "ToolTipForeground", _toolTipSkin, this);
            Bindings.SetBindings(BackgroundProperty, "ToolTipBackground", _toolTipSkin, this);
            Bindings.SetBindings(BorderBrushProperty, "ToolTipBorder", _toolTipSkin, this);
        }

        private void Customize()
        {
            FontSize = 10;

            // Opaque black drawn at half opacity, offset by 1 unit at a 145-degree angle.
            var effect = new DropShadowEffect
                             {
                                 Color = Color.FromArgb(255, 0, 0, 0),
                                 Opacity = 0.5,
                                 ShadowDepth = 1,
                                 Direction = 145
                             };
            Effect = effect;
        }      
    }
}
