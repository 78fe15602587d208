/*
 * The shared start-up: a module's form is created only under its right, for the user the tests
 * switch to through Login/UserId (db/sample.sql: user 2 lacks PrintReport).
 */
using System;
using System.Windows.Forms;
using Rallato.Shared.Legacy;
using Rallato.Shared.Nondb;
using Rallato.Splash;
using Xunit;

// These tests rewrite Rallato.ini, which every test reads for the connection string.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rallato.Tests
{
	public class SharedTests
	{
		[Fact]
		public void ModuleWithoutItsRightIsNotCreated()
		{
			RegFuncs.WriteAppSettings("Login", "UserId", 2, true);
			Timer closer = new Timer();
			try
			{
				// The refusal's message box is closed as soon as it is shown.
				closer.Interval = 300;
				closer.Tick += new EventHandler(OnCloserTick);
				closer.Start();
				Assert.Null(Startup.LaunchForm(EPelneroModule.TxPlanner, Password.EPermission.PrintReport, typeof(Form), new string[0]));
				Form form = Startup.LaunchForm(EPelneroModule.TxPlanner, Password.EPermission.TxPlan, typeof(Form), new string[0]);
				Assert.NotNull(form);
				form.Dispose();
			}
			finally
			{
				closer.Dispose();
				RegFuncs.WriteAppSettings("Login", "UserId", 1, true);
			}
		}

		private void OnCloserTick(object sender, EventArgs e)
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
				Application.OpenForms[i].Close();
		}
	}
}
