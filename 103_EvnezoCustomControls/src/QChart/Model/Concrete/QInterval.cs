/*
 * Plain holder for an axis interval label: a position given by PointX and PointY and the text
 * shown there. It raises no change notifications, so bindings do not see later changes to these
 * values.
 */
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    public class QInterval
    {
        #region Private fields

        private double pointX;
        private double pointY;
        private string intervalText;

        #endregion

        #region Constructor 

        public QInterval(double x, double y, string intervalText)
        {
            PointX = x;
            PointY = y;
            IntervalText = intervalText;
        }
        #endregion

        #region QCollection Properties

        public double PointX
        {
            get
            {
                return this.pointX;
            }

            set
            {
                // The value is stored only when it differs; PointY and IntervalText use the same
                // check, with ordinal comparison for the text.
                if (this.pointX != value)
                {
                    this.pointX = value;
                }
            }
        }

        public double PointY
        {
            get
            {
                return this.pointY;
            }
            set
            {
                if (this.pointY != value)
                {
                    this.pointY = value;
                }
            }
        }

        public string IntervalText
        {
            get
            {
                return this.intervalText;
            }

            set
            {
                if (this.intervalText != value)
                {
                    this.intervalText = value;
                }
            }
        }
        #endregion
    }
}
