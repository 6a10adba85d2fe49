/*
 * Property pane for the list-notification-list activity, which names a dataset and also carries an
 * oeEditor control. The host's ActivityChanged, ActivityValidating and ActivityChanging events
 * drive load, check and save. Validation runs three checks in order: the session control, a
 * non-empty dataset name, then oeEditor. Saving stores the session before the binder fills the
 * activity parameters.
 */
using System.Windows;

using AutoMate.Plugins;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.BrareRa.UI.Controls;
using R = AutoMate.Resources.Plugins.BrareRa.R;
using AutoMate.Plugins.UI.WPF.Controls;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    [ActivityPresentation(AutowireBinder = true, Presents = typeof(AutoMate.Plugins.BrareRa.Activities.Skybot.ListSkybotNotificationListActivity))]
    public partial class ListSkybotNotificationListEditor : ActivityPropertyPane
    {
        #region Contructors
        public ListSkybotNotificationListEditor()
        {
            InitializeComponent();

            this.ActivityChanged += new ActivityChangedEventHandler(Editor_ActivityChanged);
            this.ActivityChanging += new ActivityChangingEventHandler(Editor_ActivityChanging);
            this.ActivityValidating += new ActivityValidateEventHandler(Editor_ActivityValidating);
        }
        #endregion

        #region Properties
        /// <summary>
        /// As-cast view of DataContext; reads null if another type was assigned.
        /// </summary>
        private ListSkybotNotificationListBinder Binder
        {
            get { return this.DataContext as ListSkybotNotificationListBinder; }
            set { this.DataContext = value; }
        }
        #endregion

        #region Methods
        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Invalid until all three checks pass; a failure in the session or dataset check means
            // oeEditor is never validated.
            args.IsValid = false;

            if (!sessionControl.Validate(this)) return;

            if (!this.Validate(this.txtDataset, !string.IsNullOrEmpty(this.txtDataset.Text)
                , R.ErrorDatasetEmpty)) return;

            if (!this.oeEditor.Validate(this)) return;

            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // Session control saves before the binder writes into args.Parameters.
            this.sessionControl.Save();
            this.Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // Sets DataContext to the new binder before the session control loads and the general
            // expander opens.
            this.Binder = args.Binder as ListSkybotNotificationListBinder;

            this.sessionControl.Load();
            this.expGeneral.IsExpanded = true;
        }
        #endregion
    }
}
