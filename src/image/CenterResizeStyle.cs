/*
 * Crops an image to a target aspect ratio by keeping its middle: the largest size of that ratio
 * inside the image is worked out, then cut from the centre.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using pelvimex.dvdcover.core.image;

namespace pelvimex.dvdcover.core.image
{
    public class CenterResizeStyle : IResizeStyle
    {
        public void Resize(Bitmap sourceImage, float aspectRatio, out Bitmap destinationImage)
        {
            Size newDimensions = ImageProcessing.CalculateNewDimensions(sourceImage, aspectRatio);
            destinationImage = ImageProcessing.CenterExtractImage(sourceImage, newDimensions);
        }
    }
}
