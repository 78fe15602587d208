using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Rallato.Common
{
	/// <summary>
	/// While it lives, writes the unhandled errors of a module to &lt;module&gt;.log next to the program.
	/// </summary>
	public class GenericErrorLog : IDisposable
	{
		#region Private data
		private string m_module;
		#endregion

		#region Constructors
		public GenericErrorLog(string module)
		{
			m_module = module;
			Application.ThreadException += new ThreadExceptionEventHandler(OnThreadException);
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
		}
		#endregion

		#region Public methods
		public void Dispose()
		{
			Application.ThreadException -= new ThreadExceptionEventHandler(OnThreadException);
			AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(OnUnhandledException);
		}
		#endregion

		#region Private methods
		private void OnThreadException(object sender, ThreadExceptionEventArgs e)
		{
			string logPath = Write(e.Exception);
			MessageBox.Show(e.Exception.Message + "\n\nThe error was written to " + logPath + ".", m_module,
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			Write(e.ExceptionObject);
		}

		/// <summary>
		/// Appends the time and the error to the log; returns the log's path.
		/// </summary>
		private string Write(object error)
		{
			string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, m_module + ".log");
			try
			{
				File.AppendAllText(logPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + error.ToString() + Environment.NewLine);
			}
			catch (IOException)
			{
			}
			return logPath;
		}
		#endregion
	}
}
