/*
 * Edits a Skybot end-session activity. ActivityChanged puts the incoming binder into the
 * DataContext and expands the general section, ActivityValidating requires a non-empty session,
 * and ActivityChanging saves the binder into the activity parameters. Unlike the job editors, it
 * has no separate session control and no browser dialog.
 */
using System.Windows;

using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.BrareRa.Activities.Skybot;
using AutoMate.Plugins.BrareRa.Binders.Skybot;

using R = AutoMate.Resources.Plugins.BrareRa.R;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    /// <summary>
    /// Interaction logic for EndSkybotSessionEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(EndSkybotSessionActivity), AutowireBinder = true)]
    public partial class EndSkybotSessionEditor : ActivityPropertyPane
    {
        #region Constructors

        /// <summary>
        /// End skybot session editor
        /// </summary>
        public EndSkybotSessionEditor()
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
        private EndSkybotSessionBinder Binder
        {
            // Null when the DataContext holds no EndSkybotSessionBinder, for example before the
            // first ActivityChanged.
            get { return DataContext as EndSkybotSessionBinder; }
            set { DataContext = value; }
        }

        #endregion
        #region Event Handlers

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Set false first so a failed cmbSession check returns with the activity rejected;
            // empty or null session text fails that check.
            args.IsValid = false;

            if (!Validate(cmbSession, !string.IsNullOrEmpty(cmbSession.Text),
                R.ErrorSessionEmpty)) return;

            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Relies on Binder having been set by Editor_ActivityChanged beforehand.
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            Binder = args.Binder as EndSkybotSessionBinder;

            //Default which expander should be expanded
            expGeneral.IsExpanded = true;
        }
        #endregion
    }
}
