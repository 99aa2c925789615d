/*
 * A way to rotate an image into a new bitmap.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelvimex.dvdcover.core.image
{
    public interface IRotateStyle
    {
        void Rotate(Bitmap sourceImage, out Bitmap destinationImage);
    }
}
