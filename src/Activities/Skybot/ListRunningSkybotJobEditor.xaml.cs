/*
 * Property pane for the list-running-jobs activity. On ActivityChanged the binder supplied by the
 * host becomes the data context. ActivityValidating checks the session, a non-empty dataset name
 * and the oeEditor control. ActivityChanging saves the session and lets the binder write the
 * pane's values into the activity parameters.
 */
namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    using AutoMate.Plugins.UI;
    using AutoMate.Plugins.UI.WPF;
    using AutoMate.Plugins.UI.WPF.Controls;
    using AutoMate.Plugins.BrareRa.Activities.Skybot;
    using AutoMate.Plugins.BrareRa.Binders.Skybot;
    using AutoMate.Plugins.BrareRa.UI.Controls;
    using AutoMate.Resources.Plugins.BrareRa;

    [ActivityPresentation(Presents = typeof(ListRunningSkybotJobActivity), AutowireBinder = true)]
    public partial class ListRunningSkybotJobEditor : ActivityPropertyPane
    {
        public ListRunningSkybotJobEditor()
        {
            InitializeComponent();
            ActivityChanged += Editor_ActivityChanged;
            ActivityChanging += Editor_ActivityChanging;
            ActivityValidating += Editor_ActivityValidating;
        }

        /// <summary>
        /// Backed by DataContext, so assigning it rebinds the XAML bindings. Reading it gives null
        /// when the context is another type.
        /// </summary>
        private ListRunningSkybotJobBinder Binder
        {
            get { return DataContext as ListRunningSkybotJobBinder; }
            set { DataContext = value; }
        }

        #region event handlers
        /// <summary>
        /// Starts invalid and returns at the first failed check, so oeEditor is validated only
        /// after the session and dataset checks pass.
        /// </summary>
        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;
            if (!sessionControl.Validate(this)) return;
            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), R.ErrorDatasetEmpty)) return;
            if (!oeEditor.Validate(this)) return;
            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Session state is saved before the binder fills args.Parameters.
            sessionControl.Save();
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // The general expander is reopened on every activity change.
            Binder = args.Binder as ListRunningSkybotJobBinder;
            sessionControl.Load();
            expGeneral.IsExpanded = true;
        }
        #endregion
    }
}
