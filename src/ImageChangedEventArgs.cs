/*
 * Carries the bitmap a CoverImage now shows, which is null when no image was loaded.
 */
using System.Drawing;

namespace pelvimex.dvdcover.core
{
    public class ImageChangedEventArgs : System.EventArgs
    {
        public ImageChangedEventArgs(Bitmap newImage)
        {
            mNewImage = newImage;
        }

        private Bitmap mNewImage;

        public Bitmap NewImage
        {
            get { return mNewImage; }
        }
    }
}
