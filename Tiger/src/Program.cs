/*
 * Sends all log4net output to Tiger.log in the log folder, with date, level, logger, message and
 * any exception on each entry, then runs the main window until it closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace Tiger
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			PatternLayout layout = new PatternLayout("%date %-5level %logger - %message%newline%exception");
			layout.ActivateOptions();
			FileAppender appender = new FileAppender();
			appender.File = Path.Combine(Configuration.Folders.LogRoot, "Tiger.log");
			appender.Layout = layout;
			appender.ActivateOptions();
			// The layout and appender are activated first so their settings are in force when
			// log4net takes the appender.
			BasicConfigurator.Configure(appender);

			Application.EnableVisualStyles();
			Application.Run(new FormMain());
		}
	}
}
