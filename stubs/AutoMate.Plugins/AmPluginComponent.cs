// Stands in for the host program's SDK: creates step parameters from markup.
using System.Xml.Linq;

namespace AutoMate.Plugins
{
	public static class AmPluginComponent
	{
		/// <summary>
		/// Parses a step's markup; blank markup gives an empty step.
		/// </summary>
		public static AmlParam CreateParam(string markup)
		{
			return new AmlParam(string.IsNullOrWhiteSpace(markup) ? new XElement("AMPARAM") : XElement.Parse(markup));
		}
	}
}
