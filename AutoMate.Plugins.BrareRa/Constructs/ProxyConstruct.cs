using AutoMate.Plugins.BrareRa.Binders;

namespace AutoMate.Plugins.BrareRa.Constructs
{
	/// <summary>
	/// The proxy a scheduler request goes through. Server, Port and the credentials count only
	/// for Custom; a Custom proxy without Username is used without credentials.
	/// </summary>
	public class ProxyConstruct
	{
		public ProxyType Type { get; set; }
		public string Server { get; set; }
		public int Port { get; set; }
		public string Username { get; set; }
		public string Password { get; set; }
	}
}
