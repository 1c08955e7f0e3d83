/*
 * Checks three parts of ImageUtils. Save crops, scales and writes an image, and
 * AdjustCropRectangle fits a rectangle to the virtual screen. The format and extension lookups map
 * four formats both ways and reject any other format or extension with ArgumentException.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using myDesktop_Online;

public class ImageUtilsTests
{
	[Fact]
	public void SaveWritesTheScaledCrop()
	{
		Bitmap source = new Bitmap(40, 30);
		using (Graphics g = Graphics.FromImage(source))
		{
			g.Clear(Color.Blue);
			// The red block covers exactly the crop rectangle, so every pixel of the crop should
			// be red.
			g.FillRectangle(Brushes.Red, 10, 5, 20, 10);
		}
		Rectangle crop = new Rectangle(10, 5, 20, 10);
		string png = Path.Combine(Path.GetTempPath(), "crop_test.png");
		string jpg = Path.Combine(Path.GetTempPath(), "crop_test.jpg");

		Image saved = ImageUtils.Save(source, png, ImageFormat.Png, 90, crop, 0.5);
		// The 20x10 crop at scale 0.5 gives 10x5, and the returned image has the same size as the
		// file that was written.
		Assert.Equal(new Size(10, 5), saved.Size);
		using (Bitmap written = new Bitmap(png))
		{
			Assert.Equal(ImageFormat.Png, written.RawFormat);
			Assert.Equal(new Size(10, 5), written.Size);
			// Pixel (5,2) lies in the middle of the 10x5 output.
			Assert.Equal(Color.Red.ToArgb(), written.GetPixel(5, 2).ToArgb());
		}

		// Scale 0.01 would give 0.2x0.1, yet the result is 1x1, so Save keeps each side at least
		// one pixel.
		Assert.Equal(new Size(1, 1), ImageUtils.Save(source, jpg, ImageFormat.Jpeg, 90, crop, 0.01).Size);
		using (Bitmap written = new Bitmap(jpg))
		{
			Assert.Equal(ImageFormat.Jpeg, written.RawFormat);
			Assert.Equal(new Size(1, 1), written.Size);
		}
	}

	[Fact]
	public void AdjustCropRectanglePinsTheRectangleToTheScreen()
	{
		Size screen = SystemInformation.VirtualScreen.Size;
		Rectangle across = new Rectangle(screen.Width - 10, screen.Height - 20, 50, 50);
		ImageUtils.AdjustCropRectangle(ref across);
		// Starting 10 and 20 pixels before the far edges, the 50x50 rectangle is cut to the 10x20
		// part that lies on the screen.
		Assert.Equal(new Rectangle(screen.Width - 10, screen.Height - 20, 10, 20), across);

		Rectangle outside = new Rectangle(screen.Width + 5, screen.Height + 5, 1, 1);
		ImageUtils.AdjustCropRectangle(ref outside);
		// A rectangle wholly beyond the screen keeps its 1x1 size and is moved onto the last
		// pixel.
		Assert.Equal(new Rectangle(screen.Width - 1, screen.Height - 1, 1, 1), outside);

		Rectangle inside = new Rectangle(1, 2, 30, 40);
		ImageUtils.AdjustCropRectangle(ref inside);
		Assert.Equal(new Rectangle(1, 2, 30, 40), inside);
	}

	[Fact]
	public void FormatsMapToExtensionsAndBack()
	{
		ImageFormat[] formats = { ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Png };
		string[] extensions = { ".bmp", ".jpg", ".gif", ".png" };
		for (int i = 0; i < formats.Length; i++)
		{
			Assert.Equal(extensions[i], ImageUtils.GetFileExtensionFromImageFormat(formats[i]));
			Assert.Equal(formats[i], ImageUtils.GetImageFormatFromExtension(extensions[i]));
		}
		// Both error messages name the rejected format or extension.
		Assert.Equal("Unsupported image format: " + ImageFormat.Tiff,
			Assert.Throws<ArgumentException>(() => ImageUtils.GetFileExtensionFromImageFormat(ImageFormat.Tiff)).Message);
		Assert.Equal("Unsupported image extension: .tif",
			Assert.Throws<ArgumentException>(() => ImageUtils.GetImageFormatFromExtension(".tif")).Message);
	}
}
