/*
 * An activity property pane with no content of its own: its constructor does nothing and its XAML
 * declares only the pane.
 */
using System.Windows.Controls;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.UI.Controls;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;

namespace AutoMate.Plugins.BrareRa.UI.Activities.UniversalConnector
{
	/// <summary>
	/// Interaction logic for EndSessionEditor.xaml
	/// </summary>
	public partial class EndSessionEditor
	{
		public EndSessionEditor()
		{
		}
	}
}
