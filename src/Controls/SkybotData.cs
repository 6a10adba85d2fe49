/*
 * Holds one settable Name string and nothing else.
 */
namespace AutoMate.Plugins.BrareRa.UI.Controls
{
	internal class SkybotData
	{
		public string Name { get; set; }
	}
}
