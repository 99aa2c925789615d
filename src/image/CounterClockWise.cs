/*
 * Turns an image a quarter turn counter-clockwise into a new bitmap, leaving the source untouched.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using pelvimex.dvdcover.core.image;

namespace pelvimex.dvdcover.core.image
{
    public class CounterClockWise : IRotateStyle
    {
        public void Rotate(Bitmap sourceImage, out Bitmap destinationImage)
        {
            ImageProcessing.Rotate(sourceImage, RotationDirection.CounterClockWise, out destinationImage);
        }
    }
}
