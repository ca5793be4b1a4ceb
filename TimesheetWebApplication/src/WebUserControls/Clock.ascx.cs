/*
 * User control that writes a GIF of an analogue clock, showing the server's current hour and
 * minute, straight to the response. Page_Load reads the geometry and colour properties and paints
 * two concentric circles into a square bitmap twice the outer radius wide. It then draws each hand
 * as a line from CenterPoint to a point that RotatePoint turns clockwise. Properties must be set
 * before Page_Load runs, because the image is produced there.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace TimesheetWebApplication.WebUserControls
{
    public class Clock : System.Web.UI.UserControl
    {
        /// <summary>
        /// These defaults give a 120 by 120 image with a 10-pixel ring between the two radii.
        /// </summary>
        private int outerRadius = 60;      // outer clock radius
        private int innerRadius = 50;       // inner clock radius
        private Color fillColour = Color.Blue;    // fill colour of innner clock radius
        private Color borderColour = Color.Red;  // border colour between inner & outer radius
        private Color backgroundColour = Color.Transparent;         // colour outside the clock
        /// <summary>
        /// Both hands default to 40 pixels long, so by default they differ only in angle.
        /// </summary>
        private int hourDialHeight = 40;        // height of the hour hand rotationg from the center
        private int hourDialWidth = 10;     // width of the hour hand
        private Color hourDialColour = Color.Black;  // colour of the hour hand
        private int minDialHeight = 40;        // height of the min hand rotationg from the center
        private int minDialWidth = 10;     // width of the min hand
        private Color minDialColour = Color.Black;  // colour of the min hand

        #region Properties

        public int InnerRadius
        {
            get { return innerRadius; }
            set
            {
                // The check uses the current outer radius, so the order of changes matters. To go
                // from 50/60 to 70/80, set OuterRadius first, because setting InnerRadius to 70
                // first throws. Equal radii are allowed and leave no ring.
                if (value > this.OuterRadius)
                {
                    throw new ArgumentOutOfRangeException();
                }

                innerRadius = value;
            }
        }

        public int OuterRadius
        {
            get { return outerRadius; }
            set
            {
                // Mirror of the InnerRadius check, so to shrink both radii, set InnerRadius first.
                if (value < this.InnerRadius)
                {
                    throw new ArgumentOutOfRangeException();
                }

                outerRadius = value;
            }
        }

        public System.Drawing.Color BorderColour
        {
            get { return borderColour; }
            set { borderColour = value; }
        }

        public System.Drawing.Color BackgroundColour
        {
            get { return backgroundColour; }
            set { backgroundColour = value; }
        }

        public System.Drawing.Color FillColour
        {
            get { return fillColour; }
            set { fillColour = value; }
        }

        public System.Drawing.Point CenterPoint
        {
            get
            {
                Point center = new Point();
                // The bitmap is 2 × OuterRadius square, so (OuterRadius, OuterRadius) is its
                // middle, for example (60, 60).
                center.X = this.OuterRadius;
                center.Y = this.OuterRadius;
                return center;
            }
        }

        public int HourDialHeight
        {
            get { return hourDialHeight; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                hourDialHeight = value;
            }
        }

        public int HourDialWidth
        {
            get { return hourDialWidth; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                hourDialWidth = value;
            }
        }

        public System.Drawing.Color HourDialColour
        {
            get { return hourDialColour; }
            set { hourDialColour = value; }
        }

        public int MinDialHeight
        {
            get { return minDialHeight; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                minDialHeight = value;
            }
        }

        public int MinDialWidth
        {
            get { return minDialWidth; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException();
                }
                minDialWidth = value;
            }
        }

        public System.Drawing.Color MinDialColour
        {
            get { return minDialColour; }
            set { minDialColour = value; }
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            Context.Response.ContentType = "image/gif";
            Bitmap bmp = new Bitmap(outerRadius * 2, outerRadius * 2);
            Graphics graphics = Graphics.FromImage(bmp);
            graphics.Clear(this.BackgroundColour);
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // This is the offset of the inner circle's bounding box. With radii 60 and 50 it is
            // 10, so the inner circle spans 10 to 110 and the outer fill shows only as the ring.
            int differenceRadius = this.OuterRadius - this.InnerRadius;
            using (SolidBrush borderBrush = new SolidBrush(borderColour))
                graphics.FillEllipse(borderBrush, 0, 0, outerRadius * 2, outerRadius * 2);
            using (SolidBrush fillBrush = new SolidBrush(this.FillColour))
                graphics.FillEllipse(fillBrush, differenceRadius, differenceRadius, innerRadius * 2, innerRadius * 2);

            //Get the current hour & minute
            DateTime dnow = DateTime.Now;
            // Maps 13–23 to 1–11. Hours 0 and 12 stay as they are and give the same angle, because
            // 12 × 60 × 0.5 = 360 degrees.
            int hour = (dnow.Hour > 12) ? (dnow.Hour - 12) : dnow.Hour;
            double hourHandDegreesPerMinute = 0.5;
            // Half a degree per minute keeps the hour hand moving between hours. At 15:30, hour 3
            // gives 0.5 × (180 + 30) = 105 degrees.
            double hourHandAngle = hourHandDegreesPerMinute * (hour * 60 + dnow.Minute);
            double hourHandRadians = Math.PI / 180 * hourHandAngle;

            // The hand starts straight up from the centre, at 12 o'clock, because image y grows
            // downward. With the defaults that is (60, 20), which at 105 degrees rotates to (98,
            // 70).
            Point hourHandStart = new Point(CenterPoint.X, CenterPoint.Y - HourDialHeight);
            Point hourHandEnd = RotatePoint(hourHandStart, this.CenterPoint, hourHandRadians);
            Point[] hourHandPoints = new Point[2];
            hourHandPoints[0] = this.CenterPoint;
            hourHandPoints[1] = hourHandEnd;
            Pen hourHandPen = new Pen(this.HourDialColour, this.HourDialWidth);
            graphics.DrawLines(hourHandPen, hourHandPoints);
            hourHandPen.Dispose();

            double minuteHandDegreesPerMinute = 6;
            // Six degrees per minute with no seconds, so the hand jumps once a minute. For
            // example, 30 minutes gives 180 degrees, pointing down.
            double minuteHandAngle = minuteHandDegreesPerMinute * (dnow.Minute);
            double minuteHandRadians = Math.PI / 180 * minuteHandAngle;

            Point minuteHandStart = new Point(CenterPoint.X, CenterPoint.Y - MinDialHeight);

            Point minuteHandEnd = RotatePoint(minuteHandStart, CenterPoint, minuteHandRadians);
            Point[] minuteHandPoints = new Point[2];
            minuteHandPoints[0] = CenterPoint;
            minuteHandPoints[1] = minuteHandEnd;
            Pen minuteHandPen = new Pen(MinDialColour, MinDialWidth);
            graphics.DrawLines(minuteHandPen, minuteHandPoints);
            minuteHandPen.Dispose();
            graphics.Dispose();
            // Output as GIF 
            bmp.Save(Response.OutputStream, ImageFormat.Gif);
            bmp.Dispose();
        }

        /// <summary>
        /// Turns the point clockwise about rotationPoint and returns it in image coordinates.
        /// Fractions in the result are truncated toward zero by the int cast.
        /// </summary>
        private System.Drawing.Point RotatePoint(System.Drawing.Point pointToRotate, System.Drawing.Point rotationPoint, double angle)
        {
            // Example: centre (60, 60), point (60, 20) and a quarter turn (π/2) give x = 60 + 40 ×
            // 1 = 100 and y = 60 − (40 × 0 − 0) = 60. That is 3 o'clock, so the turn is clockwise
            // on screen.
            double x = rotationPoint.X + (((pointToRotate.X - rotationPoint.X) * Math.Cos(angle)) + ((rotationPoint.Y - pointToRotate.Y) * Math.Sin(angle)));
            double y = rotationPoint.Y - (((rotationPoint.Y - pointToRotate.Y) * Math.Cos(angle)) - ((pointToRotate.X - rotationPoint.X) * Math.Sin(angle)));

            return new Point((int)x, (int)y);
        }
    }
}
