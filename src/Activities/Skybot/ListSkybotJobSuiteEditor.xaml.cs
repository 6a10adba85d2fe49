/*
 * Edits the list-Skybot-job-suite activity. The pane takes the host's binder as DataContext and
 * loads the session control whenever the activity changes. Before the activity is left, it saves
 * session values and then the binder into the parameters. Validation demands a valid session, a
 * non-empty dataset and a passing oeEditor check.
 */
namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    using System;

    using AutoMate.Plugins.BrareRa.Activities.Skybot;
    using AutoMate.Plugins.BrareRa.Binders.Skybot;
    using AutoMate.Plugins.UI;
    using AutoMate.Plugins.UI.WPF;
    using AutoMate.Resources.Plugins.BrareRa;

    [ActivityPresentation(Presents = typeof(ListSkybotJobSuiteActivity), AutowireBinder = true)]
    public partial class ListSkybotJobSuiteEditor : ActivityPropertyPane
    {
        public ListSkybotJobSuiteEditor()
        {
            // Named controls are created here, before any handler below can reference them.
            InitializeComponent();

            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
        }

        private ListSkybotJobSuiteBinder Binder
        {
            get { return this.DataContext as ListSkybotJobSuiteBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(Object sender, ActivityValidateEventArgs args)
        {
            // Starts false so any early return rejects the activity; checks run session, dataset,
            // oeEditor, stopping at the first failure.
            args.IsValid = false;
            if (!this.sessionControl.Validate(this)) return;
            // Null or "" fails; the oeEditor check is then skipped.
            if (!this.Validate(this.txtDataset, !String.IsNullOrEmpty(this.txtDataset.Text), R.ErrorDatasetEmpty)) return;
            if (!this.oeEditor.Validate(this)) return;
            args.IsValid = true;
        }

        private void Editor_ActivityChanging(Object sender, ActivityChangingEventArgs args)
        {
            // Session control saves first, then the binder writes args.Parameters.
            this.sessionControl.Save();
            this.Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(Object sender, ActivityChangedEventArgs args)
        {
            // Null if the host passes another binder type; assigned before Load so the session
            // control sees the new DataContext.
            this.Binder = args.Binder as ListSkybotJobSuiteBinder;
            this.sessionControl.Load();
            this.expGeneral.IsExpanded = true;
        }
    }
}
