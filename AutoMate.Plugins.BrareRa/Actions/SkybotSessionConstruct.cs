using AutoMate.Plugins.BrareRa.Constructs;

namespace AutoMate.Plugins.BrareRa.Actions
{
	/// <summary>
	/// What a request to the scheduler server needs: where it is, who logs in, and how to get
	/// there.
	/// </summary>
	public class SkybotSessionConstruct
	{
		public string IP { get; set; }
		public string Port { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
		public bool UseHttps { get; set; }
		public ProxyConstruct Proxy { get; set; }
	}

	/// <summary>
	/// The answer of one scheduler request.
	/// </summary>
	public class SkybotResultConstruct
	{
		public object Value { get; set; }
	}
}
