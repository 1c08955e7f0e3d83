/*
 * Checks that Encrypt changes the text and gives the same output for the same input, and that
 * decrypt restores it.
 */
using System;
using Xunit;
using myDesktop_Online;

public class EncryptionTests
{
	[Fact]
	public void EncryptThenDecryptGivesTheTextBack()
	{
		foreach (string text in new[] { "secret", "myDesktop Online 2.0 settings" })
		{
			string encrypted = Encryption.Encrypt(text);
			Assert.NotEqual(text, encrypted);
			Assert.Equal(encrypted, Encryption.Encrypt(text));
			Assert.Equal(text, Encryption.decrypt(encrypted));
		}
		// Input that is not valid Base64 fails with FormatException.
		Assert.Throws<FormatException>(() => Encryption.decrypt("not base64!"));
	}
}
