/*
 * Empty property pane: the class only derives from ActivityPropertyPane, and its constructor does
 * no setup and hooks no events.
 */
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;

namespace AutoMate.Plugins.BrareRa.UI.Activities.UniversalConnector
{
    /// <summary>
    /// Interaction logic for GetRunTemplateStatusEditor.xaml
    /// </summary>
    public partial class GetRunTemplateStatusEditor : ActivityPropertyPane
    {
        public GetRunTemplateStatusEditor()
        {
        }
    }
}
