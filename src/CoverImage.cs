/*
 * Wraps a bitmap shown in one cover part, keeping the loaded original and one crop made to the
 * part's aspect ratio. Image returns the crop after Resize and the original again after
 * ResetTransform; both calls raise OnImageChanged with that bitmap, which CoverPart forwards to
 * its own listeners. The object owns both bitmaps and frees them in Dispose.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using pelvimex.dvdcover.core.image;

namespace pelvimex.dvdcover.core
{
    public class CoverImage : IDisposable
    {
        public event EventHandler<ImageChangedEventArgs> OnImageChanged;
        
        private Bitmap mOriginalImage;
        private Bitmap mTransformedImage;
        private bool mIsTransformed;

        public Bitmap Image
        {
            get
            {
                if (mIsTransformed)
                    return mTransformedImage;
                return mOriginalImage;
            }
        }

        private CoverPart mPart;

        public CoverPart Part
        {
            get { return mPart; }
        }

        /// <summary>
        /// A null part throws here, since Resize later reads the part's aspect ratio.
        /// </summary>
        public CoverImage(CoverPart part)
        {
            if (part == null)
            {
                throw new ArgumentNullException();
            }
            mPart = part;
            mIsTransformed = false;
        }

        public CoverImage(CoverPart part, Bitmap image) : this(part)
        {
            mOriginalImage = image;
        }

        /// <summary>
        /// The file is read through Bitmap.FromFile and the result is cast to Bitmap.
        /// </summary>
        public CoverImage(CoverPart part, string filename)
            : this(part)
        {
            mOriginalImage = (Bitmap)Bitmap.FromFile(filename);
        }

        /// <summary>
        /// Always crops from the image currently shown, then notifies listeners with the new
        /// result and frees the previous crop.
        /// </summary>
        public void Resize(IResizeStyle style)
        {
            // Kept aside so the old crop is freed only after listeners have been given the new
            // one.
            Bitmap previous = mTransformedImage;
            style.Resize(Image, this.Part.AspectRatio, out mTransformedImage);
            mIsTransformed = true;

            EventTrigger<ImageChangedEventArgs>.Invoke(OnImageChanged, this, new ImageChangedEventArgs(Image)); 
            if (previous != null)
                previous.Dispose();
        }

        public void ResetTransform()
        {
            // The crop is not freed here; it stays until the next Resize or Dispose.
            mIsTransformed = false;
            EventTrigger<ImageChangedEventArgs>.Invoke(OnImageChanged, this, new ImageChangedEventArgs(Image));
        }

        /// <summary>
        /// Disposes the original and the cropped bitmap, where there are any.
        /// </summary>
        public void Dispose()
        {
            if (mOriginalImage != null)
                mOriginalImage.Dispose();
            if (mTransformedImage != null)
                mTransformedImage.Dispose();
        }
    }
}
