/*
 * Edits a CreateSkybotSessionActivity in a WPF property pane whose DataContext holds a
 * CreateSkybotSessionBinder. The three handlers wired in the constructor form a cycle.
 * ActivityChanged installs the binder and fills the password boxes. ActivityValidating checks
 * required fields in a fixed order. ActivityChanging copies the passwords back into the binder
 * before Binder.Save writes args.Parameters. This code moves the password box values in both
 * directions itself.
 */
using System.Windows;
using System.Windows.Controls;

using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.BrareRa;
namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
	[ActivityPresentation(Presents = typeof(Plugins.BrareRa.Activities.Skybot.CreateSkybotSessionActivity), AutowireBinder = true)]
    public partial class CreateSkybotSessionEditor : ActivityPropertyPane
    {
        public CreateSkybotSessionEditor()
            : base()
        {
            InitializeComponent();

            ActivityChanged += new ActivityChangedEventHandler(Editor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(Editor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(Editor_ActivityValidating);
        }

        /// <summary>
        /// Reads and writes DataContext, so setting it rebinds the whole pane. The getter yields
        /// null when DataContext holds any other type.
        /// </summary>
        private CreateSkybotSessionBinder Binder
        {
            get
            {
                return DataContext as CreateSkybotSessionBinder;
            }
            set
            {
                DataContext = value;
            }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // The pane starts invalid so that every early return below leaves it rejected. Only
            // reaching the last line marks it valid.
            args.IsValid = false;

            // The checks stop at the first field for which Validate returns false. For example,
            // with both IP and port empty, only the IP check runs.
            if (!Validate(txtIP, !string.IsNullOrEmpty(txtIP.Text),R.ErrorURLEmpty)) return;
            if (!Validate(txtPort, !string.IsNullOrEmpty(txtPort.Text), R.ErrorPortEmpty)) return;
            if (!Validate(txtUserName, !string.IsNullOrEmpty(txtUserName.Text), R.ErrorUserNameEmpty)) return;
            if (!Validate(txtPassword, !string.IsNullOrEmpty(txtPassword.Password), R.ErrorPasswordEmpty)) return;
            if (!Validate(txtSessionName, !string.IsNullOrEmpty(txtSessionName.Text), R.ErrorSessionEmpty)) return;
            // Proxy server and port are required only when the proxy type is Manual. Proxy
            // credentials are required only when UseAuth is also set.
            if (Binder.ProxyType == ProxyType.Manual)
            {
                if (!Validate(txtProxyServer, !string.IsNullOrEmpty(txtProxyServer.Text), R.ErrorMissingProxyServer)) return;
                if (!Validate(txtProxyPort, !string.IsNullOrEmpty(txtProxyPort.Text), R.ErrorMissingProxyPort)) return;
                if (Binder.UseAuth)
                {
                    if (!Validate(txtProxyUsername, !string.IsNullOrEmpty(txtProxyUsername.Text), R.ErrorMissingProxyUsername)) return;
                    if (!Validate(txtProxyPassword, !string.IsNullOrEmpty(txtProxyPassword.Password), R.ErrorMissingProxyPassword)) return;
                }
            }

            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Copies the session password from the password box before Save, so the saved
            // parameters include it.
            Binder.Password = txtPassword.Password;

            // The proxy password is copied only for Manual with UseAuth. Any other combination
            // leaves Binder.ProxyPassword as it was loaded.
            if (Binder.ProxyType != ProxyType.NoProxy)
            {
                if (Binder.ProxyType == ProxyType.Manual)
                {
                    if (Binder.UseAuth)
                    {
                        Binder.ProxyPassword = txtProxyPassword.Password;
                    }
                }
            }
            // Save runs last, so it sees the password values copied above.
            Binder.Save(args.Parameters, this);
        }

        void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {

            // The binder must be installed first, because every later line reads from it.
            Binder = args.Binder as CreateSkybotSessionBinder;
            txtPassword.Password = Binder.Password;

            if (Binder.ProxyType == ProxyType.Manual)
            {
                // The proxy password box is filled only for Manual when both proxy user and proxy
                // password are non-empty. Otherwise the box keeps its current content.
                if (!string.IsNullOrEmpty(Binder.ProxyUser) && !string.IsNullOrEmpty(Binder.ProxyPassword))
                {
                    txtProxyPassword.Password = Binder.ProxyPassword;
                }
            }
            expGeneral.IsExpanded = true;
        }
    }

}
