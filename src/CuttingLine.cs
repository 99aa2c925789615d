/*
 * A straight segment between two points in cover coordinates; the print document scales both
 * points and draws a dashed line between them.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;

namespace pelvimex.dvdcover.core
{
    /// <summary>
    /// A line that follows the borders of the cover.
    /// </summary>
    public class CuttingLine
    {
        public CuttingLine(PointF point1, PointF point2)
        {
            Point1 = point1;
            Point2 = point2;
        }
       
        #region Properties
        private PointF _point1;

        public PointF Point1
        {
            get { return _point1; }
            set { _point1=value; }
        }
        private PointF _point2;

        public PointF Point2
        {
            get { return _point2; }
            set { _point2=value; }
        }
        #endregion

        public override string ToString()
        {
            // Gives text such as "From: {X=0, Y=0} to {X=0, Y=184}".
            return "From: " + Point1.ToString() + " to " + Point2.ToString();
        }
    }
}
