/*
 * Property pane for cloning a job suite, with the same lifecycle as the other clone editors. On
 * ActivityChanged it takes a CloneSkybotJobSuiteBinder as DataContext and loads the session
 * control. On ActivityValidating it requires a valid session plus non-empty source and new suite
 * names. On ActivityChanging it saves the session control and then lets the binder copy the pane
 * into the activity parameters. Browsing opens a SkybotBrowser for job suites, which feeds its
 * pick back into the source name box.
 */
using System;
using System.Windows;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.BrareRa.UI.Controls;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    /// <summary>
    /// Interaction logic for CloneSkybotJobSuiteEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BrareRa.Activities.Skybot.CloneSkybotJobSuiteActivity), AutowireBinder = true)]
    public partial class CloneSkybotJobSuiteEditor : ActivityPropertyPane
    {
        public CloneSkybotJobSuiteEditor()
        {
            InitializeComponent();

            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }

        private CloneSkybotJobSuiteBinder Binder
        {
            get { return this.DataContext as CloneSkybotJobSuiteBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Defaults to invalid; each failed check returns at once, leaving that state and
            // surfacing only the first error found.
            args.IsValid = false;

            if (!sessionControl.Validate(this))
                return;

            // An empty string or null text fails here, so a suite must be named before the new
            // name is even checked.
            if (!Validate(txtJobSuiteName, !string.IsNullOrEmpty(txtJobSuiteName.Text), AutoMate.Resources.Plugins.BrareRa.R.ErrorJobSuiteNameEmpty))
                return;

            if (!Validate(txtJobSuiteNewName, !string.IsNullOrEmpty(txtJobSuiteNewName.Text), AutoMate.Resources.Plugins.BrareRa.R.ErrorJobSuiteNewNameEmpty))
                return;
           
            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Session values are stored first, then Binder.Save writes the pane's values into
            // args.Parameters.
            sessionControl.Save();
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // If the host passes a binder of another type, the cast sets null as the DataContext.
            this.Binder = args.Binder as CloneSkybotJobSuiteBinder;

            sessionControl.Load();
            expGeneral.IsExpanded = true;
        }

        private void txtJobSuiteName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                SkybotBrowser skybotBrowser = new SkybotBrowser();
                skybotBrowser.Owner = ActionWindow;
                skybotBrowser.ActivityPane = this;
                // Asks the browser to list job suites instead of jobs, variables or notification
                // lists.
                skybotBrowser.FetchData = "JobSuite";
                skybotBrowser.skybotBrowserHandler += new SkybotBrowser.SkybotBrowserHandler(skybotBrowser_skybotBrowserHandler);
                skybotBrowser.skybotBrowserCancel += new SkybotBrowser.SkybotBrowserCancel (skybotBrowser_skybotBrowserCancel);

                // Blocks until the browser closes. A selection fills txtJobSuiteName through the
                // handler, and cancelling closes the window through the cancel callback.
                skybotBrowser.ShowDialog();
            }
            catch (Exception Ex)
            {
                // Errors from creating or showing the dialog end up as a plain message box.
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                // Runs even after an exception, so the browse click is always consumed.
                args.Handled = true;
            }
        }

        private void skybotBrowser_skybotBrowserCancel(object sender)
        {
            (sender as SkybotBrowser).Close();
        }

        private void skybotBrowser_skybotBrowserHandler(string name)
        {
            txtJobSuiteName.Text = name;
        }
    }
}
