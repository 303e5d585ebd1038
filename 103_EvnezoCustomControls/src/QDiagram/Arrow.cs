using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Evnezo.CustomControls.QDiagram
{
    /// <summary>
    /// The shape a Connection draws between its two connectors (PART_Arrow): a line from Start to
    /// End with a head at End.
    /// </summary>
    public class Arrow : Shape
    {
        public static readonly DependencyProperty StartProperty = DependencyProperty.Register("Start", typeof(Point), typeof(Arrow),
            new FrameworkPropertyMetadata(new Point(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty EndProperty = DependencyProperty.Register("End", typeof(Point), typeof(Arrow),
            new FrameworkPropertyMetadata(new Point(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        public Point Start
        {
            get { return (Point)GetValue(StartProperty); }
            set { SetValue(StartProperty, value); }
        }

        public Point End
        {
            get { return (Point)GetValue(EndProperty); }
            set { SetValue(EndProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                var geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    context.BeginFigure(Start, false, false);
                    context.LineTo(End, true, false);
                    Vector back = Start - End;
                    if (back.Length > 0)
                    {
                        back.Normalize();
                        back *= 8;
                        Matrix rotate = Matrix.Identity;
                        rotate.Rotate(30);
                        context.BeginFigure(End + rotate.Transform(back), false, false);
                        context.LineTo(End, true, false);
                        rotate.Rotate(-60);
                        context.LineTo(End + rotate.Transform(back), true, false);
                    }
                }
                geometry.Freeze();
                return geometry;
            }
        }
    }
}
