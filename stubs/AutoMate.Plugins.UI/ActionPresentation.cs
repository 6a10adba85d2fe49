// Stands in for the host program's SDK: how an action shows itself in the host.
using System.Drawing;

namespace AutoMate.Plugins.UI
{
	public abstract class ActionPresentation
	{
		public abstract Icon ActionIcon16 { get; }
		public abstract Icon ActionIcon32 { get; }
		public abstract Icon ActionIcon48 { get; }
		public abstract Icon ActionIcon64 { get; }
		public abstract Icon ActionIconCombo { get; }
		public abstract int DefaultWindowWidth { get; }
		public abstract int DefaultWindowHeight { get; }
		public abstract string VectorDrawingBrush { get; }
	}

	/// <summary>
	/// Picks the image of one size out of a multi-size icon.
	/// </summary>
	public static class IconHelper
	{
		public static Icon GetSize16(Icon icon) { return new Icon(icon, 16, 16); }
		public static Icon GetSize32(Icon icon) { return new Icon(icon, 32, 32); }
		public static Icon GetSize48(Icon icon) { return new Icon(icon, 48, 48); }
		public static Icon GetSize64(Icon icon) { return new Icon(icon, 64, 64); }
	}
}
