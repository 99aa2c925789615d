/*
 * Bitmap helpers behind the rotate and resize styles. Rotate draws a copy of the source turned by
 * a quarter into a bitmap with width and height swapped. CalculateNewDimensions finds the largest
 * size of a given aspect ratio inside an image, and CenterExtractImage cuts a region of that size
 * from the image's centre; CenterResizeStyle calls them in that order. Rotate and
 * CenterExtractImage return new bitmaps that the caller must dispose.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace pelvimex.dvdcover.core.image
{
    internal static class ImageProcessing
    {
        public static void Rotate(Bitmap sourceImage, 
                                  RotationDirection direction, 
                                  out Bitmap destinationImage)
        {
            Bitmap source = new Bitmap(sourceImage);
            destinationImage = new Bitmap(source.Height, source.Width);

            Graphics g = Graphics.FromImage(destinationImage);
            // Moves the origin to the centre of the destination, rotates about it, then shifts
            // back by half the source size so the source's centre lands there. Example: a 400 by
            // 300 source gives a 300 by 400 target, rotated about (150, 200).
            g.TranslateTransform(source.Height / 2f, source.Width / 2f);
            g.RotateTransform(90f * (int)(direction));
            g.TranslateTransform(-source.Width / 2f, -source.Height / 2f);
            g.DrawImage(source, new Point(0, 0));
            g.Dispose();
            source.Dispose();
        }

        public static Size CalculateNewDimensions(Bitmap sourceImage, float aspectRatio)
        {
            // These starting values are kept when the ratios already match, so the image is then
            // returned at full size.
            int newHeight = sourceImage.Height;
            int newWidth = sourceImage.Width;
            float sourceAspectRatio = (float)sourceImage.Width / sourceImage.Height;

            if (aspectRatio > 1)
            {
                // A target wider than the source keeps the width and cuts the height. Example: 800
                // by 600 (1.333) to 274/184 (about 1.489) gives height (int)(800 / 1.489) = 537.
                if (aspectRatio > sourceAspectRatio)
                {
                    //Cut top and height, and make new sourceAspectRatio the destinationAspectRatio
                    newHeight = (int)(sourceImage.Width / aspectRatio);
                    newWidth = sourceImage.Width;
                }
                else if (aspectRatio < sourceAspectRatio)
                {
                    //Cut left and right, and make new sourceAspectRatio the defaultAspectRatio
                    newWidth = (int)(sourceImage.Height * aspectRatio);
                    newHeight = sourceImage.Height;
                }

            }
             else if (aspectRatio < 1)
             {
                // Same rule as above for a tall target. Example: 1000 by 500 (2.0) to 0.75 is
                // narrower, so the width becomes (int)(500 * 0.75) = 375 and the height stays 500.
                if (aspectRatio > sourceAspectRatio)
                {
                    //Cut top and height, and make new sourceAspectRatio the destinationAspectRatio
                    newHeight = (int)(sourceImage.Width / aspectRatio);
                    newWidth = sourceImage.Width;
                }
                else if (aspectRatio < sourceAspectRatio)
                {
                    //Cut left and right, and make new sourceAspectRatio the defaultAspectRatio
                    newWidth = (int)(sourceImage.Height * aspectRatio);
                    newHeight = sourceImage.Height;
                }
             }
             else if (aspectRatio == 1)
             {
                // A square target takes the shorter side, e.g. 800 by 600 gives 600 by 600.
                if (sourceImage.Height > sourceImage.Width)
                {
                    newWidth = sourceImage.Width;
                    newHeight = sourceImage.Width;
                }
                else
                {
                    newWidth = sourceImage.Height;
                    newHeight = sourceImage.Height;
                }
             }

             return new Size(newWidth, newHeight);
        }


        public static Bitmap CenterExtractImage(Bitmap sourceImage, Size newDimensions)
        {
            // Half the leftover goes on each side, rounded down by integer division; e.g. cutting
            // 800 by 600 to 800 by 537 starts at y = (600 - 537) / 2 = 31.
            int y = (sourceImage.Height - newDimensions.Height) / 2;
            int x = (sourceImage.Width - newDimensions.Width) / 2;

            Rectangle srcRect = new Rectangle(new Point(x, y), newDimensions);
            Bitmap destinationImage = new Bitmap(newDimensions.Width, newDimensions.Height);

            Graphics g = Graphics.FromImage(destinationImage);
            // Source and target rectangles have the same size, so the region is copied without
            // being stretched.
            g.InterpolationMode = InterpolationMode.Bilinear;
            g.DrawImage(sourceImage, new Rectangle(0, 0, newDimensions.Width, newDimensions.Height), srcRect, GraphicsUnit.Pixel);
            g.Dispose();
            return destinationImage;
        }
    }
}
