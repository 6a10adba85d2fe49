/*
 * An activity property pane with no fields of its own. The constructor runs no code and the XAML
 * declares only the pane element, so nothing is shown or checked here.
 */
#region

using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.UI.Controls;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.BrareRa;
using AutoMate.Utilities.v11;

#endregion

namespace AutoMate.Plugins.BrareRa.UI.Activities.UniversalConnector
{
	/// <summary>
	/// Interaction logic for CreateSessionEditor.xaml
	/// </summary>
	public partial class CreateSessionEditor
	{
		public CreateSessionEditor()
		{
		}
	}
}
