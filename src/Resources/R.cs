/*
 * The plug-in's own resources: the messages its editors show when a check fails, and the action's
 * icon, a blank placeholder with 16, 32, 48 and 64 pixel images.
 */
using System.Drawing;

namespace AutoMate.Resources.Plugins.BrareRa
{
	public static class R
	{
		public const string ErrorAgentNameEmpty = "Enter the name of the agent.";
		public const string ErrorDatasetEmpty = "Enter the name of the dataset.";
		public const string ErrorEventMoniterEmpty = "Enter the name of the event monitor.";
		public const string ErrorInstanceIDEmpty = "Enter the instance ID.";
		public const string ErrorJobNameEmpty = "Enter the name of the job.";
		public const string ErrorJobNewNameEmpty = "Enter the new name of the job.";
		public const string ErrorJobSuiteNameEmpty = "Enter the name of the job suite.";
		public const string ErrorJobSuiteNewNameEmpty = "Enter the new name of the job suite.";
		public const string ErrorMissingProxyPassword = "Enter the proxy password.";
		public const string ErrorMissingProxyPort = "Enter the proxy port.";
		public const string ErrorMissingProxyServer = "Enter the proxy server.";
		public const string ErrorMissingProxyUsername = "Enter the proxy user name.";
		public const string ErrorNotificationListNewNameEmpty = "Enter the new name of the notification list.";
		public const string ErrorNotificationlistEmpty = "Enter the name of the notification list.";
		public const string ErrorPasswordEmpty = "Enter the password.";
		public const string ErrorPortEmpty = "Enter the port of the server.";
		public const string ErrorResultVariableEmpty = "Choose the variable that receives the result.";
		public const string ErrorSessionEmpty = "Enter the name of the session.";
		public const string ErrorSiteNameEmpty = "Enter a name for the connection.";
		public const string ErrorTimeOutEmpty = "Enter the timeout.";
		public const string ErrorURLEmpty = "Enter the address of the server.";
		public const string ErrorUserNameEmpty = "Enter the user name.";
		public const string ErrorValueEmpty = "Enter a value.";
		public const string ErrorVariableNameEmpty = "Enter the name of the variable.";
		public const string ErrorVariableNewNameEmpty = "Enter the new name of the variable.";

		public static Icon ActionSkybot
		{
			get { return new Icon(typeof(R).Assembly.GetManifestResourceStream("AutoMate.Resources.Plugins.BrareRa.ActionSkybot.ico")); }
		}
	}
}
