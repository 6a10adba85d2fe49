using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.BrareRa;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    /// <summary>
    /// Interaction logic for DeleteSkybotJobSuiteEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BrareRa.Activities.Skybot.DeleteSkybotJobSuiteActivity), AutowireBinder = true)]
    public partial class DeleteSkybotJobSuiteEditor : ActivityPropertyPane
    {
        public DeleteSkybotJobSuiteEditor()
            : base()
        {
            InitializeComponent();
            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }

        DeleteSkybotJobSuiteBinder Binder
        {
            get { return this.DataContext as DeleteSkybotJobSuiteBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            if (!sessionControl.Validate(this)) return;
            if (!Validate(txtJobSuiteName, !string.IsNullOrEmpty(txtJobSuiteName.Text), R.ErrorJobNameEmpty)) return;
            args.IsValid = true;
        }

        void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            this.sessionControl.Save();
            this.Binder.Save(args.Parameters, this);
        }

        void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as DeleteSkybotJobSuiteBinder;
            sessionControl.Load();
            this.expGeneral.IsExpanded = true;
        }
        #region Button Click Handlers
        /// <summary>
        /// Handles button click on the control.
        /// This will open the browser so that user can browse and select Job
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        /// <param name="args">Argument passed with event</param>
        private void txtJobSuiteName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                BrareRa.UI.Controls.SkybotBrowser skybotBrowserWindow = new BrareRa.UI.Controls.SkybotBrowser();
                skybotBrowserWindow.Owner = this.ActionWindow;
                skybotBrowserWindow.ActivityPane = this;
                skybotBrowserWindow.FetchData = "JobSuite";
                skybotBrowserWindow.skybotBrowserHandler += skybotBrowser_skybotBrowserHandler;
                skybotBrowserWindow.skybotBrowserCancel += skybotBrowser_skybotBrowserCancel;
                skybotBrowserWindow.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            finally
            {
                args.Handled = true;
            }
        }
        /// <summary>
        /// Bubbling event from SkybotBrowser window , that browsing and selection of
        /// Skybot JOb is Closed
        /// </summary>
        /// <param name="sender">Object that raised the event</param>
        private void skybotBrowser_skybotBrowserCancel(object sender)
        {
            (sender as BrareRa.UI.Controls.SkybotBrowser).Close();
        }
        /// <summary>
        /// Bubbling event from SkybotBrowser window, that selection of
        /// Job is done 
        /// </summary>
        /// <param name="name">Job Name</param>
        private void skybotBrowser_skybotBrowserHandler(string name)
        {
            txtJobSuiteName.Text = name;
        }
        #endregion
    }
}
