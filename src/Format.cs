/*
 * Describes a cover layout: its size, the empty parts that images go into, cutting lines, a
 * description, a page orientation and a paper kind. Cover copies these parts and lines when it is
 * built from a format, so later changes here reach only covers built afterwards.
 */
using System.Drawing;

namespace pelvimex.dvdcover.core
{
    /// <summary>
    /// Doesn't contain images, but parts without images.
    /// Also cuttinglines
    /// </summary>
    public class Format : CoverBase<Part>
    {
        public Format(float width, float height, string description, PageOrientation pageOrientation, System.Drawing.Printing.PaperKind paperkind) : base (width, height)
        {
            PageOrientation = pageOrientation;
            PaperKind = paperkind;
            Description = description;
        }

        private string mDescription;

        public string Description
        {
            get { return mDescription; }
            set { mDescription = value; }
        }

        private PageOrientation mPageOrientation;

        public PageOrientation PageOrientation
        {
            get { return mPageOrientation; }
            set { mPageOrientation = value; }
        }

        private System.Drawing.Printing.PaperKind mPaperKind;

        public System.Drawing.Printing.PaperKind PaperKind
        {
            get { return mPaperKind; }
            set { mPaperKind = value; }
        }
        /// <summary>
        /// Adds the four edges in the order left, top, bottom, right. For 274 by 184 they run
        /// (0,0)-(0,184), (0,0)-(274,0), (0,184)-(274,184) and (274,0)-(274,184). Calling it again
        /// adds the same lines a second time.
        /// </summary>
        public void AddDefaultCuttingLines()
        {
            CuttingLines.Add(new CuttingLine(new PointF(0, 0), new PointF(0, Height)));
            CuttingLines.Add(new CuttingLine(new PointF(0, 0), new PointF(Width, 0)));
            CuttingLines.Add(new CuttingLine(new PointF(0, Height), new PointF(Width, Height)));
            CuttingLines.Add(new CuttingLine(new PointF(Width, 0), new PointF(Width, Height)));
        }
   }
}
