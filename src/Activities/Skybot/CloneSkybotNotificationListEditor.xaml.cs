/*
 * Property pane for cloning a notification list. Construction wires three pane events.
 * ActivityChanged installs a CloneSkybotNotificationListBinder as DataContext, loads the session
 * control and expands the general section. ActivityValidating passes only when the session control
 * validates and both the source and new list names are filled in. ActivityChanging saves the
 * session control, then the binder writes into the activity parameters. The source name can also
 * be picked from a SkybotBrowser set to list notification lists; the browser's callback writes the
 * choice into the name box.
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
    /// Interaction logic for CloneSkybotNotificationListEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BrareRa.Activities.Skybot.CloneSkybotNotificationListActivity), AutowireBinder = true)]
    public partial class CloneSkybotNotificationListEditor : ActivityPropertyPane
    {
        public CloneSkybotNotificationListEditor()
        {
            InitializeComponent();

            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }

        private CloneSkybotNotificationListBinder Binder
        {
            get { return this.DataContext as CloneSkybotNotificationListBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Invalid unless every check below passes; the first failing Validate call returns and
            // leaves it false.
            args.IsValid = false;

            if (!sessionControl.Validate(this))
                return;

            // A null or empty source list name fails with its own resource message before the new
            // name is looked at.
            if (!Validate(txtNotificationListName, !string.IsNullOrEmpty(txtNotificationListName.Text), AutoMate.Resources.Plugins.BrareRa.R.ErrorNotificationlistEmpty))
                return;

            if (!Validate(txtNotificationListNewName, !string.IsNullOrEmpty(txtNotificationListNewName.Text), AutoMate.Resources.Plugins.BrareRa.R.ErrorNotificationListNewNameEmpty))
                return;
           
            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Saving the session control comes before the binder copies values into
            // args.Parameters.
            sessionControl.Save();
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // A binder of any other type is cast to null here and becomes the DataContext.
            this.Binder = args.Binder as CloneSkybotNotificationListBinder;

            sessionControl.Load();
            expGeneral.IsExpanded = true;
        }

        private void txtNotificationListName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                SkybotBrowser skybotBrowser = new SkybotBrowser();
                skybotBrowser.Owner = ActionWindow;
                skybotBrowser.ActivityPane = this;
                // The kind string tells the browser to fetch notification lists.
                skybotBrowser.FetchData = "NotificationList";
                skybotBrowser.skybotBrowserHandler += new SkybotBrowser.SkybotBrowserHandler(skybotBrowser_skybotBrowserHandler);
                skybotBrowser.skybotBrowserCancel += new SkybotBrowser.SkybotBrowserCancel (skybotBrowser_skybotBrowserCancel);
                // Modal; the selection handler fills txtNotificationListName while the window is
                // open, and the cancel handler closes it.
                skybotBrowser.ShowDialog();
            }
            catch (Exception Ex)
            {
                // Exceptions from opening the browser are shown to the user and not rethrown.
                MessageBox.Show(Ex.Message);
            }
            finally
            {
                // Set in finally so the click counts as handled even when opening the browser
                // failed.
                args.Handled = true;
            }
        }

        private void skybotBrowser_skybotBrowserCancel(object sender)
        {
            (sender as SkybotBrowser).Close();
        }

        private void skybotBrowser_skybotBrowserHandler(string name)
        {
            txtNotificationListName.Text = name;
        }
    }
}
