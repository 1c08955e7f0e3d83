/*
 * Static helpers for writing images to files. Save crops a region from a source image, scales it,
 * writes it in a chosen format and uses GetEncoderInfo to find the JPEG codec when a quality level
 * applies. AdjustCropRectangle trims a rectangle to the virtual screen size before it is used as a
 * crop region. The two extension methods map BMP, JPEG, GIF and PNG to lower-case file extensions
 * and back, throwing ArgumentException for anything else.
 */
using System;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace myDesktop_Online
{
    public class ImageUtils
    {
        //##################################################################
        // Methods
        //##################################################################

        private ImageUtils() 
        { }

        /// <summary>
        /// Returns the scaled image, which the caller then owns, after disposing the intermediate
        /// crop. FileMode.Create overwrites any existing file with the same name.
        /// </summary>
        public static Image Save(Image srcBmp, String fileName, ImageFormat Format, int Quality, Rectangle cropRectangle, double scale)
        {
            // This is a resized copy of the whole source at the crop size, which the DrawImage
            // call below then fully overdraws with the cropped region.
            Image thumbnail = new Bitmap(srcBmp, cropRectangle.Width, cropRectangle.Height);
            Stream thumbStream = new FileStream(fileName, FileMode.Create);

            Graphics graphics = Graphics.FromImage(thumbnail);
            graphics.DrawImage(srcBmp, new Rectangle(0, 0, cropRectangle.Width, cropRectangle.Height), cropRectangle, GraphicsUnit.Pixel);
            graphics.Dispose();
            // Keeps the crop bitmap reachable so it can still be disposed after thumbnail is
            // reassigned to the scaled copy.
            Image cropped = thumbnail;
            // Each side is scaled and truncated but kept at 1 or more. For example, an 800x600
            // crop at scale 0.25 gives 200x150, and at scale 0.001 gives 1x1.
            thumbnail = thumbnail.GetThumbnailImage(Math.Max(1, (int)(thumbnail.Width*scale)), Math.Max(1, (int)(thumbnail.Height*scale)), null, IntPtr.Zero);
            cropped.Dispose();


            if (Format != ImageFormat.Jpeg)
            {
                thumbnail.Save(thumbStream, Format);
            }
            else
            {
                EncoderParameters encParams = new EncoderParameters(1);
                // Quality feeds the JPEG encoder's quality setting, and other formats ignore it.
                encParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Quality);

                thumbnail.Save(thumbStream, GetEncoderInfo("image/jpeg"), encParams);
            }

            thumbStream.Close();

            return thumbnail;
        }

        //--------------------------------------------------------

        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            
            encoders = ImageCodecInfo.GetImageEncoders();
            // Scans linearly and returns the first encoder whose MIME type matches exactly, or
            // null if none does.
            for(j = 0; j < encoders.Length; ++j)
            {
                if( encoders[j].MimeType == mimeType )
                    return encoders[j];
            }
            return null;
        }

        //--------------------------------------------------------

        /// <summary>
        /// Pins a Rectangle to the screen boundaries if it extends beyond them.
        /// </summary>
        /// <param name="rect">The Rectangle to resize.</param>
        public static void AdjustCropRectangle(ref Rectangle rect)
        {
            // Only the virtual screen's width and height are compared, not its origin, so a
            // negative X or Y is left as it is.
            Rectangle virtualScreen = SystemInformation.VirtualScreen;

            if (rect.X >= virtualScreen.Width)
            {
                // On a 1920x1080 screen, an X of 2000 becomes 1919, and a Width of 300 is then cut
                // to 1. An X of 1800 with Width 300 keeps its X and gets a Width of 120.
                rect.X = virtualScreen.Width - 1;
            }

            if (rect.Y >= virtualScreen.Height)
            {
                rect.Y = virtualScreen.Height - 1;
            }

            if (rect.X + rect.Width > virtualScreen.Width)
            {
                rect.Width = virtualScreen.Width - rect.X;
            }

            if (rect.Y + rect.Height > virtualScreen.Height)
            {
                rect.Height = virtualScreen.Height - rect.Y;
            }
        }

        public static String GetFileExtensionFromImageFormat(ImageFormat format)
        {
            if (format == ImageFormat.Bmp)
            {
                return ".bmp";
            }
            else if (format == ImageFormat.Jpeg)
            {
                return ".jpg";
            }
            else if (format == ImageFormat.Gif)
            {
                return ".gif";
            }
            else if (format == ImageFormat.Png)
            {
                return ".png";
            }
            else
            {
                throw new ArgumentException("Unsupported image format: " + format.ToString());
            }
        }

        /// <summary>
        /// Matching is exact, so ".jpeg", ".PNG" or null all throw ArgumentException.
        /// </summary>
        public static ImageFormat GetImageFormatFromExtension(String extension)
        {
            if (extension == ".bmp")
            {
                return ImageFormat.Bmp;
            }
            else if (extension == ".jpg")
            {
                return ImageFormat.Jpeg;
            }
            else if (extension == ".gif")
            {
                return ImageFormat.Gif;
            }
            else if (extension == ".png")
            {
                return ImageFormat.Png;
            }
            else
            {
                throw new ArgumentException("Unsupported image extension: " + extension);
            }
        }
    }
}
