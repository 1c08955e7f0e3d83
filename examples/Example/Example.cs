/*
 * Builds a crop rectangle from the command-line arguments, pins it to the screen and saves a
 * scaled crop of the source image in the format that the output file's extension selects. It then
 * round-trips the text argument through Encryption. Last, it reads a date from the current user's
 * registry and shows FormDonate when no date is stored or the date has passed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using myDesktop_Online;

namespace Example
{
	class Example
	{
		const string KEY = @"SOFTWARE\myDesktop Online\myDesktop Online";

		// Usage: Example SOURCE_IMAGE OUTPUT_FILE X Y WIDTH HEIGHT SCALE TEXT
		[STAThread]
		static int Main(string[] args)
		{
			Rectangle rect = new Rectangle(int.Parse(args[2]), int.Parse(args[3]), int.Parse(args[4]), int.Parse(args[5]));
			ImageUtils.AdjustCropRectangle(ref rect);
			ImageFormat format;
			try
			{
				// An unsupported extension throws ArgumentException, which ends the run with exit
				// code 1 before the source image is read.
				format = ImageUtils.GetImageFormatFromExtension(Path.GetExtension(args[1]));
			}
			catch(ArgumentException ex)
			{
				Console.WriteLine(ex.Message);
				return 1;
			}
			Image saved = ImageUtils.Save(Image.FromFile(args[0]), args[1], format, 90, rect, double.Parse(args[6], CultureInfo.InvariantCulture));
			Console.WriteLine("Crop rectangle: " + rect + ", saved " + args[1] + ": " + saved.Size);

			string encrypted = Encryption.Encrypt(args[7]);
			Console.WriteLine("Encrypted: " + encrypted + ", decrypted: " + Encryption.decrypt(encrypted));

			string next;
			// CreateSubKey also creates the key on a first run, so key is never null here and a
			// missing value reads as null.
			using(RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY))
				next = (string)key.GetValue("Donate Message");
			if(next == null || DateTime.Parse(next, CultureInfo.CurrentCulture) <= DateTime.Now)
			{
				new FormDonate().ShowDialog();
				// The key is opened again after the dialog closes so that the value the dialog
				// just wrote is printed.
				using(RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY))
					Console.WriteLine("Donate Message: " + key.GetValue("Donate Message"));
			}
			else
				Console.WriteLine("The donation prompt is due again on " + next);
			return 0;
		}
	}
}
