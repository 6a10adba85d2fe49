/*
 * Another empty activity property pane: its constructor runs no code and its XAML holds no child
 * elements.
 */
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.BrareRa.UI.Controls;
using AutoMate.Plugins.UI.WPF;

namespace AutoMate.Plugins.BrareRa.UI.Activities.UniversalConnector
{
	/// <summary>
	/// Interaction logic for GetInterfaceEditor.xaml
	/// </summary>
	public partial class GetInterfaceEditor
	{
		public GetInterfaceEditor()
		{
		}
	}
}
