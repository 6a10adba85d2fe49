/*
 * Declares the COM-visible presentation class for the BrareRa plugin. The Plugin attribute ties it
 * to BrareRaPlugin, and it is shown through the WPF UI type. It adds no members.
 */
using System;
using System.Runtime.InteropServices;
using AutoMate.Plugins;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;

namespace AutoMate.Plugins.BrareRa.UI
{

    #region COM Visible Plugin

    [Guid("847F3911-AC1C-4BB1-8296-33C781652DE3")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Plugin(DefinedBy = typeof(BrareRaPlugin))]
    [PluginPresentation(Ui = typeof(AutoMate.Plugins.UI.WPF.WpfUi))]
    public class BrareRaPluginPresentation : AmPresentation
    {
    }
    #endregion

}
