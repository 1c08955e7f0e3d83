/*
 * Drives FormDonate through its buttons and reads back the date that each choice writes to the
 * current user's registry. "Later" asks again one day ahead, while "Don't ask Again" and the
 * accept button store DateTime.MaxValue.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using myDesktop_Online;

public class FormDonateTests
{
	// Shows the dialog, clicks the button and returns the date that it stored.
	internal static DateTime Click(Func<FormDonate, IButtonControl> button)
	{
		const string path = @"SOFTWARE\myDesktop Online\myDesktop Online";
		// Deleting the value first means the date read at the end can only come from this click.
		using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
			key.DeleteValue("Donate Message", false);
		using (FormDonate form = new FormDonate())
		{
			// Shown fires once the modal loop is running, so clicking there closes the dialog and
			// lets ShowDialog return.
			form.Shown += delegate { button(form).PerformClick(); };
			form.ShowDialog();
		}
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
			return DateTime.Parse((string)key.GetValue("Donate Message"), CultureInfo.CurrentCulture);
	}

	[Fact]
	public void LaterAsksAgainTomorrowAndNeverStopsAsking()
	{
		using (FormDonate form = new FormDonate())
		{
			Assert.Equal("Welcome!", form.Text);
			Assert.NotNull(form.Icon);
			Assert.Equal(48, form.Controls.OfType<PictureBox>().Single().Image.Width);
		}
		DateTime before = DateTime.Now;
		DateTime later = Click(form => form.CancelButton);
		// The stored date is text and can drop fractions of a second, so the lower bound allows
		// one second less.
		Assert.InRange(later, before.AddDays(1).AddSeconds(-1), DateTime.Now.AddDays(1));
		// Compared as text because the parsed date need not keep MaxValue's sub-second ticks.
		Assert.Equal(DateTime.MaxValue.ToString(), Click(form =>
			form.Controls.OfType<Button>().Single(b => b.Text == "Don't ask Again")).ToString());
	}

	[Fact]
	public void DonateStopsAskingEvenWhenTheLinkFails()
	{
		DateTime stored = DateTime.MinValue;
		// The accept button's link fails here and shows an "Error" box, which has to be closed for
		// ShowDialog to return; the date is stored all the same.
		Assert.True(UtilsTests.ClosesErrorBox(() => stored = Click(form => form.AcceptButton)));
		Assert.Equal(DateTime.MaxValue.ToString(), stored.ToString());
	}
}
