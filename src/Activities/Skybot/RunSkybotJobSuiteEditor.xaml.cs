/*
 * Edits the run-job-suite activity in a property pane. Switching to an activity makes the host's
 * binder the DataContext and loads the session control. Before a change, the session control is
 * saved and then the binder writes the change parameters. Validation needs a valid session and a
 * non-empty job suite name. A browse button opens a modal SkybotBrowser whose chosen name is
 * written into the name box.
 */
namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    using AutoMate.Plugins.BrareRa.Activities.Skybot;
    using AutoMate.Plugins.BrareRa.Binders.Skybot;
    using AutoMate.Plugins.UI;
    using AutoMate.Plugins.UI.WPF;
    using AutoMate.Plugins.UI.WPF.Controls;
    using AutoMate.Resources.Plugins.BrareRa;

    [ActivityPresentation(Presents = typeof(RunSkybotJobSuiteActivity), AutowireBinder = true)]
    public partial class RunSkybotJobSuiteEditor : ActivityPropertyPane
    {
        public RunSkybotJobSuiteEditor()
        {
            // InitializeComponent creates the named controls used by the handlers subscribed
            // below.
            InitializeComponent();

            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }

        private RunSkybotJobSuiteBinder Binder
        {
            // Evaluates to null if the DataContext is not this binder type.
            get { return this.DataContext as RunSkybotJobSuiteBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(Object sender, ActivityValidateEventArgs args)
        {
            // Invalid unless every check passes; the first failing check returns early and skips
            // the rest.
            args.IsValid = false;
            if (!this.sessionControl.Validate(this)) return;
            // Both null and empty text are rejected, while whitespace is not.
            if (!this.Validate(this.txtJobSuiteName, !String.IsNullOrEmpty(this.txtJobSuiteName.Text), R.ErrorJobSuiteNameEmpty)) return;
            args.IsValid = true;
        }

        private void Editor_ActivityChanging(Object sender, ActivityChangingEventArgs args)
        {
            // The session control is saved before the binder fills args.Parameters.
            this.sessionControl.Save();
            this.Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(Object sender, ActivityChangedEventArgs args)
        {
            // Set before sessionControl.Load so the new binder is already in place as DataContext.
            this.Binder = args.Binder as RunSkybotJobSuiteBinder;
            this.sessionControl.Load();
            this.expGeneral.IsExpanded = true;
        }

        private void txtJobSuiteName_FileBrowserButtonClicked(Object sender, FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                Controls.SkybotBrowser dialog = new AutoMate.Plugins.BrareRa.UI.Controls.SkybotBrowser();
                dialog.Owner = this.ActionWindow;
                dialog.ActivityPane = this;
                dialog.FetchData = "JobSuite";
                dialog.skybotBrowserHandler += new Controls.SkybotBrowser.SkybotBrowserHandler(this.skybotBrowser_skybotBrowserHandler);
                dialog.skybotBrowserCancel += new Controls.SkybotBrowser.SkybotBrowserCancel(this.skybotBrowser_skybotBrowserCancel);
                // Modal until closed; picks come back through skybotBrowser_skybotBrowserHandler
                // and cancels through skybotBrowser_skybotBrowserCancel.
                dialog.ShowDialog();
            }
            catch (Exception exc)
            {
                // Uses the Windows Forms MessageBox, showing only the exception message.
                System.Windows.Forms.MessageBox.Show(exc.Message);
            }
            finally
            {
                // Always runs, so the click counts as handled even after an exception.
                args.Handled = true;
            }
        }

        private void skybotBrowser_skybotBrowserCancel(Object sender)
        {
            (sender as Controls.SkybotBrowser).Close();
        }

        private void skybotBrowser_skybotBrowserHandler(String name)
        {
            // The chosen name lands in the field that validation checks for emptiness.
            this.txtJobSuiteName.Text = name;
        }
    }
}
