/*
 * Edits the activity that enables a Skybot event monitor. When the host switches activity, the
 * incoming binder becomes the pane's DataContext and the session control reloads. Before the host
 * commits changes, the session control saves and then the binder writes the pane's values into the
 * activity parameters. Validation passes only when the session control is valid and an event
 * monitor name is entered.
 */
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.BrareRa;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.UI.WPF.Controls;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    /// <summary>
    /// Interaction logic for EnableEventMonitorSkybotEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BrareRa.Activities.Skybot.EnableEventMonitorSkybotActivity), AutowireBinder = true)]
    public partial class EnableEventMonitorSkybotEditor : ActivityPropertyPane
    {
        public EnableEventMonitorSkybotEditor()
            : base()
        {
            InitializeComponent();
            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }

        /// <summary>
        /// Backed by DataContext, so the XAML bindings and this property share one object; the
        /// getter yields null whenever DataContext holds another type.
        /// </summary>
        EnableEventMonitorSkybotBinder Binder
        {
            get { return this.DataContext as EnableEventMonitorSkybotBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid so every early return leaves the activity rejected; only passing both
            // checks sets it back to true.
            args.IsValid = false;
            if (!this.sessionControl.Validate(this)) return;
            if (!Validate(txtEventMonitor, !string.IsNullOrEmpty(txtEventMonitor.Text), R.ErrorEventMoniterEmpty)) return;
            args.IsValid = true;
        }

        void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            this.sessionControl.Save();
            this.Binder.Save(args.Parameters, this);
        }

        void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // A binder of another type casts to null and clears the DataContext before the session
            // control reloads.
            this.Binder = args.Binder as EnableEventMonitorSkybotBinder;
            sessionControl.Load();
            this.expGeneral.IsExpanded = true;
        }
    }
}
