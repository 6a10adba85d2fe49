/*
 * Edits the list of agent parameter entries kept in the ParamBinder collection of this control's
 * data context. Add, edit and double-click each open an AgentParametersEditor dialog, passing it
 * this control's binder and the enclosing ActivityPropertyPane. The collection changes only when
 * the dialog returns true with a non-null Param. Delete removes the selected entry directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;
using AutoMate.Plugins;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Actions;
using AutoMate.Resources.Plugins.BrareRa;
using AutoMate.Plugins.BrareRa;
using AutoMate.Plugins.BrareRa.Binders.Skybot;

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
    /// <summary>
    /// Interaction logic for AgentObjectsEditor.xaml
    /// </summary>
    public partial class AgentObjectsEditor : UserControl
    {

        public AgentObjectsEditor()
        {
            InitializeComponent();
        }

        private void cbMustContain_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Undoes a validation marker shown through the control's tooltip and style. It collapses
        /// and closes the tooltip when there is one, then clears the local Style so the control
        /// falls back to its default look.
        /// </summary>
        public void ClearPlainValidation(Control control)
        {
            var toolTip = (ToolTip)control.ToolTip;
            if (toolTip != null)
            {
                toolTip.Visibility = Visibility.Collapsed;
                toolTip.IsOpen = false;
            }

            control.Style = null;
        }

        /// <summary>
        /// Casts the DataContext on every read, so it returns null when no context is set.
        /// </summary>
        public AgentIMultiObjectBinder Binder { get { return (AgentIMultiObjectBinder)DataContext; } }
        
        public bool Validate(AutoMate.Plugins.UI.WPF.ActivityPropertyPane parent)
        {
            return true;
        }

        /// <summary>
        /// Climbs the logical tree from the direct parent until it finds an ActivityPropertyPane.
        /// It yields null when the control sits outside any pane, and that null is then handed to
        /// the dialogs.
        /// </summary>
        private ActivityPropertyPane Editor
        {
            get
            {
                DependencyObject parent = this.Parent;
                while (parent != null && !(parent is ActivityPropertyPane))
                {
                    parent = LogicalTreeHelper.GetParent(parent);
                }

                return parent as ActivityPropertyPane;
            }
        }

        private void EditItem(AgentParametersBinder param)
        {
            if (param != null)
            {
                // The dialog works on a new binder carrying the selected entry's names and values,
                // and the listed entry is swapped out only on OK.
                var binder = new AgentParametersBinder();
                binder.VariableNames = param.VariableNames;
                binder.VariableValues = param.VariableValues;

                var editor = new AgentParametersEditor { Owner = Window.GetWindow(this), Editor = Editor, Binder = Binder, Param = binder };
                var result = editor.ShowDialog();
                if (result == true && editor.Param != null)
                {//changed, so remove & replace
                    // Removing and then inserting at the selected index keeps the entry's
                    // position, which relies on lstObjects listing ParamBinder in the same order.
                    var idx = lstObjects.SelectedIndex;
                    Binder.ParamBinder.RemoveAt(idx);
                    Binder.ParamBinder.Insert(idx, editor.Param);
                }
            }
        }
        private void Add_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                 AgentParametersEditor editor = new AgentParametersEditor { Owner = Window.GetWindow(this), Binder = Binder, Editor=Editor, Param = new AgentParametersBinder() };
                var result = editor.ShowDialog();
                if (result == true && editor.Param != null)
                    Binder.ParamBinder.Add(editor.Param);
            }
            catch (Exception ex)
            {
                // A failure while opening the dialog or adding the entry is shown as a message
                // instead of leaving the click handler.
                MessageBox.Show(ex.Message);
            }
        }
        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            EditItem(lstObjects.SelectedItem as AgentParametersBinder);
        }
        private void Delete_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected the cast yields null, and nothing is removed.
            var item = lstObjects.SelectedItem as AgentParametersBinder;
            if (item != null)
                Binder.ParamBinder.Remove(item);
        }
        protected void ListView_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            EditItem(lstObjects.SelectedItem as AgentParametersBinder);
        }

        private void ListView_LostFocus(object sender, RoutedEventArgs e)
        {
            ClearPlainValidation(lstObjects);
        }
    }
}
