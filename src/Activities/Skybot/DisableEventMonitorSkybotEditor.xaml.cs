/*
 * Property pane for the disable-event-monitor activity, with no browse dialog. Loading an activity
 * sets the binder as DataContext, loads the session control and expands the general section.
 * Validation needs a valid session and a non-empty event monitor name, and saving writes the
 * session first and then the binder values into the activity parameters.
 */
using System.Windows;

using AutoMate.Plugins;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.BrareRa.UI.Controls;
using R = AutoMate.Resources.Plugins.BrareRa.R;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    [ActivityPresentation(AutowireBinder = true, Presents = typeof(AutoMate.Plugins.BrareRa.Activities.Skybot.DisableEventMonitorSkybotActivity))]
    public partial class DisableEventMonitorSkybotEditor : ActivityPropertyPane
    {
        #region Contructors
        public DisableEventMonitorSkybotEditor()
        {
            InitializeComponent();

            this.ActivityChanged += new ActivityChangedEventHandler(Editor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(Editor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(Editor_ActivityValidating);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Null whenever DataContext is not a DisableEventMonitorSkybotBinder, because of the as
        /// cast.
        /// </summary>
        private DisableEventMonitorSkybotBinder Binder
        {
            get { return this.DataContext as DisableEventMonitorSkybotBinder; }
            set { this.DataContext = value; }
        }
        #endregion

        #region Methods
        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Rejects by default; only passing both the session check and the non-empty event
            // monitor check reaches the line that accepts.
            args.IsValid = false;


            if (!sessionControl.Validate(this)) return;

            if (!this.Validate(this.txtEventMonitor, !string.IsNullOrEmpty(this.txtEventMonitor.Text)
                , R.ErrorEventMoniterEmpty)) return;


            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Session values are saved before the binder writes args.Parameters.
            this.sessionControl.Save();
            this.Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The binder goes into DataContext first, so it is in place when the session control
            // loads.
            this.Binder = args.Binder as DisableEventMonitorSkybotBinder;

            this.sessionControl.Load();
            this.expGeneral.IsExpanded = true;
        }
        #endregion
    }
}
