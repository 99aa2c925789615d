/*
 * Exercises covers end to end: building a cover from a format, filling and clearing parts with the
 * events they raise, centred cropping, quarter turns and the printed page. Formats either come
 * from a fresh inventory file or are built in place, and pictures are drawn in memory from solid
 * colours so that single pixels can be checked.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using pelvimex.dvdcover.core.image;
using Xunit;

namespace pelvimex.dvdcover.core.Tests
{
    public class CoverTests
    {
        /// <summary>
        /// Seeds a throwaway inventory file and keeps its first format, whose Main part the tests
        /// below use; the file can go once the format has been read.
        /// </summary>
        private static Format Dvd()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db4o");
            Format dvd = new FormatInventory(file)[0];
            File.Delete(file);
            return dvd;
        }

        /// <summary>
        /// A picture whose four quarters are red, green (top right), blue (bottom left) and yellow.
        /// </summary>
        private static Bitmap Quarters(int width, int height)
        {
            Bitmap picture = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.FillRectangle(Brushes.Red, 0, 0, width / 2, height / 2);
                g.FillRectangle(Brushes.Lime, width / 2, 0, width / 2, height / 2);
                g.FillRectangle(Brushes.Blue, 0, height / 2, width / 2, height / 2);
                g.FillRectangle(Brushes.Yellow, width / 2, height / 2, width / 2, height / 2);
            }
            return picture;
        }

        /// <summary>
        /// Compares ARGB values because Color equality also compares names, so a known colour never
        /// equals the same value read back by GetPixel.
        /// </summary>
        private static void AssertColour(Color expected, Bitmap picture, int x, int y)
        {
            Assert.Equal(expected.ToArgb(), picture.GetPixel(x, y).ToArgb());
        }

        [Fact]
        public void CoverHoldsTheFormatsPartsAndCuttingLines()
        {
            Format format = new Format(184, 273, "CD", PageOrientation.Portrait, PaperKind.A4);
            format.AddPart(new Part(new PointF(0, 0), "Front", 120, 120));
            format.AddPart(new Part(new PointF(0, 130), "Back", 151, 120));
            format.AddDefaultCuttingLines();

            Cover cover = new Cover(format);

            Assert.Equal(2, cover.Parts.Count);
            foreach (Part part in format.Parts.Values)
            {
                Assert.True(cover.Parts[part.Name].EqualMembers(part));
            }
            Assert.Equal(format.CuttingLines, cover.CuttingLines);
        }

        [Fact]
        public void FillAndClearTellListenersTheImage()
        {
            CoverPart part = new Cover(Dvd()).Parts["Main"];
            string file = Path.GetTempFileName();
            Quarters(20, 10).Save(file);
            CoverImage fromFile = new CoverImage(part, file);
            Assert.Equal(new Size(20, 10), fromFile.Image.Size);
            PartImageChangedEventArgs last = null;
            // last keeps only the most recent event, so each assertion below checks the event
            // raised by the call just before it.
            part.OnPartImageChanged += (sender, e) => last = e;

            part.Fill(new CoverImage(part, Quarters(20, 10)));
            Assert.Same(part.Image, last.NewImage);
            Assert.True(last.ValidImage);

            part.Clear();
            Assert.Null(part.Image);
            Assert.Null(last.NewImage);
            Assert.False(last.ValidImage);
            File.Delete(file);
        }

        [Fact]
        public void ResizeCropsTheCentreToThePartsRatio()
        {
            // The part's ratio is 150 / 100 = 1.5 and the picture's is 1000 / 500 = 2, so the crop
            // keeps all 500 rows and 500 * 1.5 = 750 columns, starting at (1000 - 750) / 2 = 125.
            // That is exactly the red band drawn below, so both far corners of the crop must be
            // red.
            CoverPart part = new CoverPart(new Part(new PointF(0, 0), "Wide", 150, 100));
            Bitmap original = new Bitmap(1000, 500);
            using (Graphics g = Graphics.FromImage(original))
            {
                g.Clear(Color.Blue);
                g.FillRectangle(Brushes.Red, 125, 0, 750, 500);
            }
            CoverImage image = new CoverImage(part, original);
            part.Fill(image);
            Bitmap shown = null;
            int partEvents = 0;
            image.OnImageChanged += (sender, e) => shown = e.NewImage;
            // The part was filled before these handlers were added, so partEvents counts only what
            // the resize raises: one event.
            part.OnPartImageChanged += (sender, e) => partEvents++;

            image.Resize(new CenterResizeStyle());
            Bitmap cropped = image.Image;
            Assert.Equal(new Size(750, 500), image.Image.Size);
            Assert.Same(image.Image, shown);
            Assert.Equal(1, partEvents);
            AssertColour(Color.Red, image.Image, 0, 0);
            AssertColour(Color.Red, image.Image, 749, 499);

            // Undoing the transform hands back the very bitmap that was passed in and raises the
            // image event again.
            image.ResetTransform();
            Assert.Same(original, image.Image);
            Assert.Same(original, shown);

            // Disposing frees the crop too, and an image made without a bitmap has none to free.
            image.Dispose();
            Assert.Throws<ArgumentException>(() => cropped.Width);
            Assert.Throws<ArgumentException>(() => original.Width);
            new CoverImage(part).Dispose();
        }

        [Fact]
        public void CropKeepsTheLargestCentredSizeForEveryRatio()
        {
            // The ratio is width over height. At 2.5, a 1000 x 500 picture keeps its full width
            // and 1000 / 2.5 = 400 rows. At 0.5, it keeps its full height and 500 * 0.5 = 250
            // columns. At 0.8, a 500 x 1000 picture keeps its width and 500 / 0.8 = 625 rows.
            Bitmap cropped;
            CenterResizeStyle style = new CenterResizeStyle();
            style.Resize(new Bitmap(1000, 500), 2.5f, out cropped);
            Assert.Equal(new Size(1000, 400), cropped.Size);
            style.Resize(new Bitmap(1000, 500), 0.5f, out cropped);
            Assert.Equal(new Size(250, 500), cropped.Size);
            style.Resize(new Bitmap(500, 1000), 0.8f, out cropped);
            Assert.Equal(new Size(500, 625), cropped.Size);
            style.Resize(new Bitmap(500, 1000), 1f, out cropped);
            Assert.Equal(new Size(500, 500), cropped.Size);
        }

        [Fact]
        public void QuarterTurnsFillTheSwappedBitmap()
        {
            Bitmap turned;
            // Clockwise brings the blue bottom-left quarter to the top left and red to the top
            // right; counter-clockwise brings lime there instead.
            new ClockWise().Rotate(Quarters(40, 20), out turned);
            AssertCorners(turned, Color.Blue, Color.Red, Color.Lime, Color.Yellow);

            new CounterClockWise().Rotate(Quarters(40, 20), out turned);
            AssertCorners(turned, Color.Lime, Color.Yellow, Color.Blue, Color.Red);
        }

        /// <summary>
        /// Checks a turned 40 x 20 picture: 20 x 40, with the given colours at its top-left,
        /// top-right, bottom-right and bottom-left corners.
        /// </summary>
        private static void AssertCorners(Bitmap turned, Color topLeft, Color topRight, Color bottomRight, Color bottomLeft)
        {
            Assert.Equal(new Size(20, 40), turned.Size);
            AssertColour(topLeft, turned, 1, 1);
            AssertColour(topRight, turned, 18, 1);
            AssertColour(bottomRight, turned, 18, 38);
            AssertColour(bottomLeft, turned, 1, 38);
        }

        [Fact]
        public void PrintsPictureAndCuttingLinesOnTheFormatsPaper()
        {
            Cover cover = new Cover(Dvd());
            CoverPart main = cover.Parts["Main"];
            // Same 274 by 184 size as the Main part, which spans the whole DVD sheet.
            Bitmap picture = new Bitmap(274, 184);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.Red);
            }
            main.Fill(new CoverImage(main, picture));

            CoverPrintDocument document = cover.GeneratePrintDocument();
            Assert.Equal(PaperKind.A4, document.PaperKind);
            Assert.True(document.DefaultPageSettings.Landscape);

            // The preview controller renders pages to bitmaps instead of sending them to a
            // printer, so the output can be read pixel by pixel.
            PreviewPrintController preview = new PreviewPrintController();
            document.PrintController = preview;
            document.Print();
            Bitmap page = (Bitmap)preview.GetPreviewPageInfo()[0].Image;
            // (400, 400) falls on the sheet and so in the red Main part, while (400, 900) lies
            // below the sheet's bottom edge, where the page stays white.
            AssertColour(Color.Red, page, 400, 400);
            AssertColour(Color.White, page, 400, 900);
            // The sheet's bottom edge lies at 184 mm, 724 hundredths of an inch, and its left
            // edge at 0: both are dashed gray lines.
            int bottom = (int)(184 * 3.937008f);
            AssertDashed(Pixels(page.Width, x => page.GetPixel(x, bottom)));
            AssertDashed(Pixels(bottom, y => page.GetPixel(0, y)));
        }

        private static Color[] Pixels(int count, Func<int, Color> pixel)
        {
            Color[] pixels = new Color[count];
            for (int i = 0; i < count; i++)
            {
                pixels[i] = pixel(i);
            }
            return pixels;
        }

        /// <summary>
        /// A dashed gray line has both dark gray pixels and others along it.
        /// </summary>
        private static void AssertDashed(Color[] line)
        {
            Assert.Contains(line, c => c.ToArgb() == Color.DarkGray.ToArgb());
            // The first check fails when no line was drawn and this one fails for a solid line.
            Assert.Contains(line, c => c.ToArgb() != Color.DarkGray.ToArgb());
        }
    }
}
