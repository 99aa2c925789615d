/*
 * Carries the image a CoverPart now holds; after Clear it is null and ValidImage is false.
 */
using System;

namespace pelvimex.dvdcover.core
{
    public class PartImageChangedEventArgs : EventArgs
    {
        public PartImageChangedEventArgs(CoverImage newImage)
        {
            mNewImage = newImage;
        }

        private CoverImage mNewImage;

        public CoverImage NewImage
        {
            get { return mNewImage; }
        }

        public bool ValidImage
        {
            get
            {
                return !(mNewImage == null);
            }
        }
    }
}
