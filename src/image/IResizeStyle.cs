/*
 * A way to crop or fit an image to an aspect ratio, as CoverImage.Resize uses.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelvimex.dvdcover.core.image
{
    public interface IResizeStyle
    {
        void Resize(Bitmap sourceImage, float aspectRatio, out Bitmap destinationImage);
    }
}
