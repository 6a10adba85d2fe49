namespace AutoMate.Plugins.BrareRa.Binders
{
	/// <summary>
	/// How a scheduler request reaches the server. Default, NoProxy and Custom are the logon
	/// proxy combo's items in that order; None means unset and is read as IE, the system's proxy.
	/// </summary>
	public enum ProxyType
	{
		Default,
		NoProxy,
		Custom,
		None,
		IE
	}

	/// <summary>
	/// Whether a step connects to a server itself (URLPort, the Host tab) or uses a session that
	/// an earlier step created (Session, the Session tab).
	/// </summary>
	public enum HostTypeConnection
	{
		URLPort,
		Session
	}
}
