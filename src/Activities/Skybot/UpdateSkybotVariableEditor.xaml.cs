/*
 * Property pane for the update-variable activity, wired to the host the same way as the
 * delete-variable pane. ActivityChanged binds the incoming binder, loads the session control and
 * expands the general section. ActivityValidating needs a valid session and a non-empty variable
 * name. ActivityChanging saves the session and then lets the binder fill the activity parameters.
 * A browse button on the variable box opens a modal SkybotBrowser whose selection callback writes
 * the chosen name back into the box.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using AutoMate.Plugins;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.BrareRa.UI.Controls;
using R = AutoMate.Resources.Plugins.BrareRa.R;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    [ActivityPresentation(AutowireBinder = true, Presents = typeof(AutoMate.Plugins.BrareRa.Activities.Skybot.UpdateSkybotVariableActivity))]
    public partial class UpdateSkybotVariableEditor : ActivityPropertyPane
    {
        #region Contructors
        public UpdateSkybotVariableEditor()
        {
            InitializeComponent();

            this.ActivityChanged += new ActivityChangedEventHandler(Editor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(Editor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(Editor_ActivityValidating);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Typed access to DataContext; the as cast gives null for any other DataContext type.
        /// </summary>
        private UpdateSkybotVariableBinder Binder
        {
            get { return this.DataContext as UpdateSkybotVariableBinder; }
            set { this.DataContext = value; }
        }
        #endregion

        #region Methods
        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // The activity stays invalid unless both checks pass; the session check runs first,
            // and a failure there skips the variable name check.
            args.IsValid = false;


            if (!sessionControl.Validate(this)) return;

            if (!this.Validate(this.txtVariable, !string.IsNullOrEmpty(this.txtVariable.Text)
                , R.ErrorVariableNameEmpty)) return;

            
            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // The session control is saved before the binder writes its values into
            // args.Parameters.
            this.sessionControl.Save();
            this.Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The new binder is placed in DataContext ahead of the session control's Load.
            this.Binder = args.Binder as UpdateSkybotVariableBinder;

            this.sessionControl.Load();
            this.expGeneral.IsExpanded = true;
        }
        #endregion

        private void txtVariable_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                // Modal and owned by the action window, with FetchData set to "Variable". Any
                // exception is reported only by its message, and the finally block marks the
                // browse click handled on every path.
                SkybotBrowser dlg = new SkybotBrowser();
                dlg.Owner = base.ActionWindow;
                dlg.ActivityPane = this;
                dlg.FetchData = "Variable";
                dlg.skybotBrowserHandler += new Controls.SkybotBrowser.SkybotBrowserHandler(skybotBrowser_skybotBrowserHandler);
                dlg.skybotBrowserCancel += new Controls.SkybotBrowser.SkybotBrowserCancel(skybotBrowser_skybotBrowserCancel);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                args.Handled = true;
            }
        }

        /// <summary>
        /// Closing the dialog that raised cancel ends ShowDialog in the browse handler.
        /// </summary>
        private void skybotBrowser_skybotBrowserCancel(object sender)
        {
            (sender as SkybotBrowser).Close();
        }

        /// <summary>
        /// Writes the selected name into the variable box without closing the dialog.
        /// </summary>
        private void skybotBrowser_skybotBrowserHandler(string name)
        {
            this.txtVariable.Text = name;
        }
    }
}
