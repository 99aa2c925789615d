using System.Drawing;
using System.Xml.Serialization;

namespace pelvimex.dvdcover.core
{
    /// <summary>
    /// Part of a real cover that can hold a picture and reports picture changes.
    /// </summary>
    public class CoverPart : Part
    {
        public event System.EventHandler<PartImageChangedEventArgs> OnPartImageChanged;

        private CoverImage mImage;

        [XmlIgnore]
        public CoverImage Image
        {
            get
            {
                return mImage;
            }
        }

        /// <summary>
        /// Should only be used to make deep copies
        /// </summary>

        public CoverPart(Part p) 
            : base(p)
        {
            
        }

        #region operations
        /// <summary>
        /// Subscribes to the new image's changes; a previous image is unsubscribed.
        /// </summary>
        public void Fill(CoverImage image)
        {
            if (mImage != null)
                mImage.OnImageChanged -= OnImageChanged;
            mImage = image;
            mImage.OnImageChanged +=OnImageChanged;
            EventTrigger<PartImageChangedEventArgs>.Invoke(OnPartImageChanged, this, new PartImageChangedEventArgs(mImage));
        }

        private void OnImageChanged(object sender, ImageChangedEventArgs e)
        {
            EventTrigger<PartImageChangedEventArgs>.Invoke(OnPartImageChanged, this, new PartImageChangedEventArgs(mImage));
        }

        /// <summary>
        /// Removes the image first, so listeners get args that carry no image.
        /// </summary>
        public void Clear()
        {
            if (mImage != null)
                mImage.OnImageChanged -= OnImageChanged;
            mImage = null;
            EventTrigger<PartImageChangedEventArgs>.Invoke(OnPartImageChanged, this, new PartImageChangedEventArgs(mImage)); 
        }
        #endregion
    }
}
