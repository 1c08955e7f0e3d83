/*
 * Tests Utils.RunInControlThread and Utils.OpenLink, and supplies ClosesErrorBox to the FormDonate
 * tests. The assembly attribute turns off parallel runs for every test in it.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using myDesktop_Online;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UtilsTests
{
	// Runs the action while a timer closes the "Error" box that it shows; tells whether one was shown.
	internal static bool ClosesErrorBox(Action action)
	{
		bool shown = false;
		// A Forms timer ticks on this thread's message loop, so it fires only while action pumps
		// messages, as a modal message box does.
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms)
				if (form.Text == "Error")
				{
					shown = true;
					form.Close();
					break;
				}
		};
		timer.Start();
		action();
		timer.Dispose();
		return shown;
	}

	[Fact]
	public void RunInControlThreadRunsOnTheControlsThread()
	{
		Form form = new Form();
		int uiThread = Thread.CurrentThread.ManagedThreadId, ranOn = 0, seenByCaller = 0;
		bool ranAtOnce = false;
		form.Shown += delegate
		{
			// Called on the UI thread, the delegate runs at once; ranAtOnce is asserted after the
			// loop ends.
			Utils.RunInControlThread(form, delegate { ranAtOnce = true; });
			ThreadPool.QueueUserWorkItem(delegate
			{
				Utils.RunInControlThread(form, delegate { ranOn = Thread.CurrentThread.ManagedThreadId; });
				// Reading ranOn right after the call shows that the call waits until the delegate
				// has run on the UI thread.
				seenByCaller = ranOn;
				// Close is posted to the UI thread, which ends Application.Run.
				form.BeginInvoke(new MethodInvoker(form.Close));
			});
		};
		Application.Run(form);
		Assert.True(ranAtOnce);
		Assert.Equal(uiThread, ranOn);
		Assert.Equal(uiThread, seenByCaller);
	}

	[Fact]
	public void OpenLinkShowsAFailureInsteadOfThrowing()
	{
		using (Form parent = new Form())
			Assert.True(ClosesErrorBox(() => Utils.OpenLink("http://localhost.invalid/donate", parent)));
	}
}
