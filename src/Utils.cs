/*
 * Static helpers for forms: one runs a delegate on a control's own thread, waiting for it to
 * finish, and one opens a link with Process.Start and shows any failure in an error box.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace myDesktop_Online
{
	public class Utils
	{
		public delegate void EmptyHandler();
		
		public static void RunInControlThread(Control c, EmptyHandler code)
		{
			if(c.InvokeRequired)
				c.Invoke(code);
			else
				code();
		}
		
		public static void OpenLink(string link, Form parent)
		{
			try
			{
				System.Diagnostics.Process.Start(link);
			}
			catch(Exception ex)
			{
				MessageBox.Show(parent, "There was a problem opening the link: \r\n\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
