namespace AutoMate.Plugins.BrareRa
{
	/// <summary>
	/// The plug-in as the host knows it; BrareRaPluginPresentation presents it.
	/// </summary>
	public class BrareRaPlugin
	{
	}
}
