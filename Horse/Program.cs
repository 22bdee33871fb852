/*
 * Starts the Windows Forms application with MainForm as its main window and registers a handler
 * that logs any unhandled exception that ends the process.
 */
using System;
using System.Windows.Forms;
using HorseRacing.Common.Helpers;

namespace Horse
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			AppDomain currentDomain = AppDomain.CurrentDomain;

            // Handler for unhandled exceptions.
			currentDomain.UnhandledException += new UnhandledExceptionEventHandler(GlobalUnhandledExceptionHandler);
			
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new MainForm());
		}

		static void GlobalUnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
		{
			// Notifications that do not end the process are not logged.
			if (e.IsTerminating)
			{
				Logger.Log(e.ExceptionObject.ToString());
			}
		}

	}

}
