/*
 * Edits a Skybot delete-job activity. Handlers on ActivityChanged, ActivityValidating and
 * ActivityChanging load a binder into the DataContext, check the session and job name, and save
 * both back. The job-name box can also be filled from a modal SkybotBrowser that is set to fetch
 * jobs and passes the picked name back through an event.
 */
using System;
using System.Windows;

using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.BrareRa.UI.Controls;
using AutoMate.Plugins.BrareRa.Activities.Skybot;
using AutoMate.Plugins.BrareRa.Binders.Skybot;

using R = AutoMate.Resources.Plugins.BrareRa.R;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    /// <summary>
    /// Interaction logic for DeleteSkybotJobEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(DeleteSkybotJobActivity), AutowireBinder = true)]
    public partial class DeleteSkybotJobEditor : ActivityPropertyPane
    {
        #region Constructors

        /// <summary>
        /// Skybot delete job activity editor
        /// </summary>
        public DeleteSkybotJobEditor()
            : base()
        {
            InitializeComponent();

            ActivityChanged += new ActivityChangedEventHandler(Editor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(Editor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(Editor_ActivityValidating);
        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets / sets data binder
        /// </summary>
        private DeleteSkybotJobBinder Binder
        {
            // Yields null when the DataContext is unset or holds another type, as it does before
            // Editor_ActivityChanged has run.
            get { return DataContext as DeleteSkybotJobBinder; }
            set { DataContext = value; }
        }

        #endregion
        #region Event Handlers

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so every early return leaves the activity rejected. Checks stop at
            // the first failure, so with a valid session and an empty job name the job-name check
            // with R.ErrorJobNameEmpty ends it.
            args.IsValid = false;

            if (!sessionControl.Validate(this)) return;

            if (!Validate(txtJobName, !string.IsNullOrEmpty(txtJobName.Text),
                R.ErrorJobNameEmpty)) return;

            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // The session control is saved before the binder, so its save is done by the time
            // Binder.Save fills args.Parameters.
            sessionControl.Save();
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // Setting Binder replaces the DataContext, so sessionControl.Load runs with the new
            // binder in place. A binder of another type leaves the DataContext null.
            Binder = args.Binder as DeleteSkybotJobBinder;

            sessionControl.Load();

            //Default which expander should be expanded
            expGeneral.IsExpanded = true;
        }
        #endregion

        private void txtJobName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                //Show the file browser.
                var skybotBrowser = new AutoMate.Plugins.BrareRa.UI.Controls.SkybotBrowser();
                // The dialog is owned by the action window and set to fetch jobs. ShowDialog
                // blocks until it closes, while the handlers below fill the job name or close it.
                skybotBrowser.Owner = ActionWindow;
                skybotBrowser.ActivityPane = this;
                skybotBrowser.FetchData = "Job";
                skybotBrowser.skybotBrowserHandler += new Controls.SkybotBrowser.SkybotBrowserHandler(skybotBrowser_skybotBrowserHandler);
                skybotBrowser.skybotBrowserCancel += new Controls.SkybotBrowser.SkybotBrowserCancel(skybotBrowser_skybotBrowserCancel);
                skybotBrowser.ShowDialog();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            finally
            {
                // Marks the click handled whether the browser ran normally or an exception was
                // shown.
                args.Handled = true;
            }
        }

        private void skybotBrowser_skybotBrowserCancel(object sender)
        {
            (sender as SkybotBrowser).Close();
        }


        private void skybotBrowser_skybotBrowserHandler(string name)
        {
            txtJobName.Text = name;
        }
    }
}
