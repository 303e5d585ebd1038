/*
 * Tooltip styled in code at construction: size-10 white text on a dark background brush parsed
 * from a hex string, with a half-opaque black drop shadow one unit deep. These are local values,
 * so they override style setters.
 */
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace RALNOZA.WPF.Controls
{
    public class QToolTip : System.Windows.Controls.ToolTip
    {
        public QToolTip()
        {
            Customize();
        }

        private void Customize()
        {
            FontSize = 10;
            Foreground = Brushes.White;
            Background = (SolidColorBrush)(new BrushConverter().ConvertFromString("#313232"));

            var shadow = new DropShadowEffect 
            { 
                Color = Color.FromArgb(255, 0, 0, 0), Opacity = .5, ShadowDepth = 1, Direction = 145 
            };
                
            Effect = shadow;
        }
    }
}
