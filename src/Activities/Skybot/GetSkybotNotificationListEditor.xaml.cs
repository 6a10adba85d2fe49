/*
 * Property pane for the get-notification-list activity. On ActivityChanged the binder supplied by
 * the host becomes the data context and the session control loads. ActivityValidating checks the
 * session, the list name and the result variable. ActivityChanging writes the session and binder
 * values into the activity parameters. A browse button opens a modal browser whose pick fills the
 * list-name box.
 */
namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    using System;
    using System.Windows;
    using AutoMate.Plugins.UI;
    using AutoMate.Plugins.UI.WPF;
    using AutoMate.Plugins.UI.WPF.Controls;
    using AutoMate.Plugins.BrareRa.Activities.Skybot;
    using AutoMate.Plugins.BrareRa.Binders.Skybot;
    using AutoMate.Plugins.BrareRa.UI.Controls;
    using AutoMate.Resources.Plugins.BrareRa;

    [ActivityPresentation(Presents = typeof(GetSkybotNotificationListActivity), AutowireBinder = true)]
    public partial class GetSkybotNotificationListEditor : ActivityPropertyPane
    {
        public GetSkybotNotificationListEditor()
        {
            InitializeComponent();
            ActivityChanged += Editor_ActivityChanged;
            ActivityChanging += Editor_ActivityChanging;
            ActivityValidating += Editor_ActivityValidating;
        }

        /// <summary>
        /// Backed by DataContext, so assigning it rebinds the pane's XAML bindings to the new
        /// binder. Reading it gives null whenever the context holds any other type.
        /// </summary>
        private GetSkybotNotificationListBinder Binder
        {
            get { return DataContext as GetSkybotNotificationListBinder; }
            set { DataContext = value; }
        }

        #region event handlers
        /// <summary>
        /// IsValid starts false, so every early return leaves the activity invalid. The checks stop
        /// at the first failure: with a valid session and an empty list name, the result variable
        /// is never checked and only one error is reported.
        /// </summary>
        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            if (!sessionControl.Validate(this)) return;
            if (!Validate(txtNotificationListName, !string.IsNullOrEmpty(txtNotificationListName.Text), R.ErrorNotificationlistEmpty)) return;
            if (!Validate(cmbVariableName, !string.IsNullOrEmpty(cmbVariableName.Text), R.ErrorResultVariableEmpty)) return;
            args.IsValid = true;
        }

        /// <summary>
        /// Session state is saved first, then the binder copies the pane's values into
        /// args.Parameters.
        /// </summary>
        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            sessionControl.Save();
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The general expander is reopened on every activity change, whatever state the user
            // left it in.
            Binder = args.Binder as GetSkybotNotificationListBinder;
            sessionControl.Load();
            expGeneral.IsExpanded = true;
        }

        /// <summary>
        /// ShowDialog blocks until the browser closes, and picks and cancels arrive through the two
        /// attached handlers in the meantime. Errors show only their message, and the finally block
        /// marks the click handled in every outcome, including a failure to open the browser.
        /// </summary>
        private void txtNotificationListName_FileBrowserButtonClicked(object sender, FileBrowserButtonClickedEventArgs args)
        {
            try
            {
                SkybotBrowser skybotBrowser = new SkybotBrowser();
                skybotBrowser.Owner = ActionWindow;
                skybotBrowser.ActivityPane = this;
                skybotBrowser.FetchData = "NotificationList";
                skybotBrowser.skybotBrowserHandler += new SkybotBrowser.SkybotBrowserHandler(skybotBrowser_skybotBrowserHandler);
                skybotBrowser.skybotBrowserCancel += new SkybotBrowser.SkybotBrowserCancel(skybotBrowser_skybotBrowserCancel);
                skybotBrowser.ShowDialog();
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
        /// Closing the dialog that raised cancel ends the ShowDialog call in the click handler.
        /// </summary>
        private void skybotBrowser_skybotBrowserCancel(object sender)
        {
            (sender as SkybotBrowser).Close();
        }
        /// <summary>
        /// The picked name replaces whatever was already typed in the box.
        /// </summary>
        private void skybotBrowser_skybotBrowserHandler(string name)
        {
            txtNotificationListName.Text = name;
        }
        #endregion
    }
}
