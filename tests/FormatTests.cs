/*
 * Checks how formats are defined and stored: adding, deleting and bounds-checking parts, default
 * cutting lines, the Parts property, size validation, and an inventory file that is seeded, saved
 * and read back. Tests build their own 100 x 50 A5 format or their own temporary file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using Xunit;

namespace pelvimex.dvdcover.core.Tests
{
    public class FormatTests
    {
        private static Format NewFormat()
        {
            return new Format(100, 50, "Test", PageOrientation.Portrait, PaperKind.A5);
        }

        [Fact]
        public void DefinesFormatWithPartsAndCuttingLines()
        {
            Format format = NewFormat();
            Part left = new Part(new PointF(0, 0), "Left", 50, 50);
            format.AddPart(left);
            format.AddPart(new Part(new PointF(50, 0), "Right", 50, 50));
            // A part at x 60 that is 50 wide reaches x 110, past the 100-wide cover, so the check
            // fails.
            Assert.False(format.CheckPartInCoverBase(new Part(new PointF(60, 0), "Wide", 50, 50)));

            Assert.True(format.DeletePart(left));
            Assert.Equal(new[] { "Right" }, format.Parts.Keys);

            format.AddDefaultCuttingLines();
            Assert.Equal(4, format.CuttingLines.Count);
            Assert.Contains(format.CuttingLines, l => l.Point1 == new PointF(100, 0) && l.Point2 == new PointF(100, 50));
        }

        [Fact]
        public void InventorySeedsSavesAndLoadsFormats()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db4o");
            // A file that does not exist yet is created and filled with the two built-in formats.
            FormatInventory seeded = new FormatInventory(file);
            Assert.True(File.Exists(file));
            Assert.Equal(2, seeded.Count);

            Format added = NewFormat();
            added.AddPart(new Part(new PointF(10, 5), "Only", 20, 30));
            seeded.Add(added);
            seeded.Save();

            // A second inventory on the same file must see the saved format next to the two seeded
            // ones, with its parts and paper settings intact.
            FormatInventory loaded = new FormatInventory(file);
            Assert.Equal(3, loaded.Count);
            // The built-in formats are told apart by width: 274 for the landscape DVD sheet with
            // four cutting lines, 184 for the portrait CD one with none.
            Format dvd = loaded.Find(f => f.Width == 274);
            Assert.Equal(184, dvd.Height);
            Assert.Equal(PageOrientation.Landscape, dvd.PageOrientation);
            Assert.Equal(PaperKind.A4, dvd.PaperKind);
            Assert.Equal(4, dvd.CuttingLines.Count);
            Assert.True(dvd.Parts["Main"].EqualMembers(new Part(new PointF(0, 0), "Main", 274, 184)));
            Format cd = loaded.Find(f => f.Width == 184);
            Assert.Equal(PageOrientation.Portrait, cd.PageOrientation);
            Assert.True(cd.Parts["Back"].EqualMembers(new Part(new PointF(0, 130), "Back", 151, 120)));
            Assert.Empty(cd.CuttingLines);
            Format back = loaded.Find(f => f.Description == "Test");
            Assert.Equal(PaperKind.A5, back.PaperKind);
            Assert.True(back.Parts["Only"].EqualMembers(new Part(new PointF(10, 5), "Only", 20, 30)));
            File.Delete(file);
        }

        [Fact]
        public void EmptyInventoryFileFallsBackToBuiltInFormats()
        {
            string file = Path.GetTempFileName();
            // An existing but empty file falls back to the same two formats.
            Assert.Equal(2, new FormatInventory(file).Count);
            File.Delete(file);
        }

        [Fact]
        public void AddPartRejectsPartsOutsideTakenNamesAndNull()
        {
            Format format = NewFormat();
            format.AddPart(new Part(new PointF(0, 0), "A", 100, 50));
            // Starting at y 1 with height 50, B would end at 51, beyond the 50-high cover.
            Assert.Throws<ArgumentOutOfRangeException>(() => format.AddPart(new Part(new PointF(0, 1), "B", 100, 50)));
            // A duplicate name is refused with ArgumentNullException, and no refused call may
            // leave a part behind.
            Assert.Throws<ArgumentNullException>(() => format.AddPart(new Part(new PointF(0, 0), "A", 10, 10)));
            Assert.Throws<ArgumentNullException>(() => format.AddPart(null));
            Assert.Single(format.Parts);
        }

        [Fact]
        public void SizesMustBePositive()
        {
            Assert.Throws<ArgumentException>(() => new Part(new PointF(0, 0), "A", 0, 10));
            Assert.Throws<ArgumentException>(() => new Format(10, -1, "Bad", PageOrientation.Portrait, PaperKind.A4));
        }

        [Fact]
        public void PartsSetterReplacesChecksAndCopies()
        {
            Format format = NewFormat();
            format.AddPart(new Part(new PointF(0, 0), "A", 10, 10));

            // The getter hands out a copy, so clearing it leaves A in place; assigning an empty
            // dictionary also keeps A, while a non-empty one replaces the parts.
            format.Parts.Clear();
            format.Parts = new Dictionary<string, Part>();
            Assert.Equal(new[] { "A" }, format.Parts.Keys);

            format.Parts = new Dictionary<string, Part> { { "B", new Part(new PointF(5, 5), "B", 10, 10) } };
            Assert.Equal(new[] { "B" }, format.Parts.Keys);

            // Null is refused, and so is a part that runs to 95 + 10 = 105, past the cover's
            // width.
            Assert.Throws<ArgumentNullException>(() => format.Parts = null);
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                format.Parts = new Dictionary<string, Part> { { "C", new Part(new PointF(95, 0), "C", 10, 10) } });
        }
    }
}
