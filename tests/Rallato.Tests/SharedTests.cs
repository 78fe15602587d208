/*
 * The shared start-up pieces: settings in Rallato.ini, and the rights of the signed-in user, which
 * the tests switch through Login/UserId (db/sample.sql: user 2 lacks PrintReport).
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
		public void SettingIsWrittenAndReadBack()
		{
			RegFuncs.WriteAppSettings("General", "UseSimpleSelectPatient", 1, true);
			Assert.Equal(1, RegFuncs.GetAppSettingsInt("General", "UseSimpleSelectPatient", 0));
			RegFuncs.WriteAppSettings("General", "UseSimpleSelectPatient", 0, true);
			Assert.Equal(0, RegFuncs.GetAppSettingsInt("General", "UseSimpleSelectPatient", 1));
			Assert.StartsWith("Server=127.0.0.1", RegFuncs.GetAppSettingsString("Database", "ConnectionString", ""));
		}

		[Fact]
		public void RightNotGrantedIsRefusedAndTheFormNotCreated()
		{
			Assert.True(Password.CheckRights(Password.EPermission.PrintReport));
			RegFuncs.WriteAppSettings("Login", "UserId", 2, true);
			Timer closer = new Timer();
			try
			{
				Assert.Equal(2, Password.GetLoggedUserId());
				Assert.False(Password.CheckRights(Password.EPermission.PrintReport));
				Assert.True(Password.CheckRights(Password.EPermission.TxPlan));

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
