/*
 * Edits a WaitSkybotJobSuiteActivity in a property pane whose DataContext holds a
 * WaitSkybotJobSuiteBinder. Session settings are handed to the child sessionControl.
 * ActivityChanged sets the binder and then calls sessionControl.Load. ActivityValidating checks
 * the session, then instance ID, result variable and timeout. ActivityChanging calls
 * sessionControl.Save before Binder.Save writes args.Parameters.
 */
using System.Windows;
using System.Windows.Controls;

using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.BrareRa;
namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
	[ActivityPresentation(Presents = typeof(Plugins.BrareRa.Activities.Skybot.WaitSkybotJobSuiteActivity), AutowireBinder = true)]
    public partial class WaitSkybotJobSuiteEditor : ActivityPropertyPane
    {
        public WaitSkybotJobSuiteEditor()
            : base()
        {
            InitializeComponent();

            ActivityChanged += new ActivityChangedEventHandler(Editor_ActivityChanged);
            ActivityChanging += new ActivityChangingEventHandler(Editor_ActivityChanging);
            ActivityValidating += new ActivityValidateEventHandler(Editor_ActivityValidating);
        }

        private WaitSkybotJobSuiteBinder Binder
        {
            get
            {
                return DataContext as WaitSkybotJobSuiteBinder;
            }
            set
            {
                DataContext = value;
            }
        }

        void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // The pane starts invalid, and each early return keeps it so.
            args.IsValid = false;
            // The session control is validated first, with this pane passed in. If it fails, none
            // of the field checks below run.
            if (!sessionControl.Validate(this)) return;
            if (!Validate(txtInstanceID, !string.IsNullOrEmpty(txtInstanceID.Text), R.ErrorInstanceIDEmpty)) return;
            if (!Validate(cmbVariableName, !string.IsNullOrEmpty(cmbVariableName.Text), R.ErrorResultVariableEmpty)) return;
            // Only checks that the timeout is non-empty. This handler does no numeric check.
            if (!Validate(txtTimeOut, !string.IsNullOrEmpty(txtTimeOut.Text), R.ErrorTimeOutEmpty)) return;

            args.IsValid = true;
        }
        void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // The session control saves before the binder writes args.Parameters. Keep this order.
            sessionControl.Save();
            Binder.Save(args.Parameters, this);
        }

        void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // Assigning the binder replaces DataContext before sessionControl.Load runs.
            Binder = args.Binder as WaitSkybotJobSuiteBinder;
            sessionControl.Load();
            expGeneral.IsExpanded = true;
        }

    }
}
