namespace AutoMate.Plugins.BrareRa.Actions
{
	/// <summary>
	/// The job scheduler action, whose activities drive a scheduler server; SkybotPresentation
	/// presents it.
	/// </summary>
	public class SkybotAction
	{
	}

	public static class InfoManager
	{
		/// <summary>
		/// The current user's registry key under which each saved scheduler connection profile is
		/// a subkey; it ends with a backslash, so a profile name can be appended.
		/// </summary>
		public static string GetSkybotConnectionRegistryPath()
		{
			return @"Software\BrareRa\SchedulerConnections\";
		}
	}
}
