/*
 * Prints one page of a Cover: each part holding an image is drawn into its rectangle, then every
 * cutting line is drawn over them as a dashed gray line. Cover coordinates are multiplied by
 * scalingFactor to get page units. The paper size comes from the printer's own list when it offers
 * the requested kind, and the page is turned to landscape when the format asks for it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

namespace pelvimex.dvdcover.core
{
    public class CoverPrintDocument : PrintDocument
    {
        public CoverPrintDocument(Cover cover, PaperKind paperKind)
        {
            mCover = cover;
            PaperKind = paperKind;
            //Landscape matters afterwards.
            DefaultPageSettings.Landscape = (cover.Format.PageOrientation == PageOrientation.Landscape);
        }

        /// <summary>
        /// Example: a part 274 wide becomes (int)(274 * 3.937008) = 1078 page units.
        /// </summary>
        private const float scalingFactor = 3.937008f;

        private Cover mCover;

        /// <summary>
        /// Tell the document what paper kind to use during printing.
        /// </summary>

        public PaperKind PaperKind
        {
            get { return DefaultPageSettings.PaperSize.Kind; }
            set
            {
                DefaultPageSettings.PaperSize = GetPaperSize(value);
            }
        }

        /// <summary>
        /// Scans every size the printer reports, so the last match wins; with no match the current
        /// default size is kept, and PaperKind then reads back that size's kind rather than the one
        /// requested.
        /// </summary>
        private PaperSize GetPaperSize(PaperKind kind)
        {
            PaperSize originalPaperSize = null;
            for (int i = 0; i < PrinterSettings.PaperSizes.Count; i++)
            {
                if (PrinterSettings.PaperSizes[i].Kind == kind)
                {
                    originalPaperSize = PrinterSettings.PaperSizes[i];
                }
            }
            if (originalPaperSize != null)
            {
                return originalPaperSize;
            }
            else
            {
                return DefaultPageSettings.PaperSize;
            }
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // Raises the PrintPage event for any outside handlers before the cover is drawn.
            base.OnPrintPage(e);
            Graphics graph = e.Graphics;

            Rectangle rect;

            foreach (KeyValuePair<string, CoverPart> p in mCover.Parts)
            {
                // Coordinates are truncated to whole units after scaling.
                rect = new Rectangle(new Point((int)(p.Value.Location.X * scalingFactor),
                                               (int)(p.Value.Location.Y * scalingFactor)), 
                                     new Size((int)(p.Value.Width * scalingFactor), 
                                              (int)(p.Value.Height * scalingFactor)));
                
                // Parts not yet filled leave their area blank.
                if (p.Value.Image != null)
                {
                    graph.DrawImage(p.Value.Image.Image, rect);
                }
            }

            // Drawn after the images so the lines stay visible over them.
            foreach (CuttingLine line in mCover.CuttingLines)
            {
                PointF startPoint = line.Point1;
                startPoint.X *= scalingFactor;
                startPoint.Y *= scalingFactor;
                PointF endPoint = line.Point2;
                endPoint.X *= scalingFactor;
                endPoint.Y *= scalingFactor;

                // A new dashed gray pen of width 1 is made and freed for every line.
                Pen pen = new Pen(Brushes.DarkGray);
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                pen.Width = 1;

                graph.DrawLine(pen, startPoint, endPoint);
                pen.Dispose();
            }
        }
    }
}
