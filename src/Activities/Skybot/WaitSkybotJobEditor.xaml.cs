/*
 * Edits a Skybot wait-job activity made of a session, an instance ID, a result variable and a
 * timeout. Handlers load the binder into the DataContext along with the session control, validate
 * the fields in order, and save the session control and binder when the activity changes.
 */
using System.Windows;

using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.BrareRa.UI.Controls;
using AutoMate.Plugins.BrareRa.Activities.Skybot;
using AutoMate.Plugins.BrareRa.Binders.Skybot;

using R = AutoMate.Resources.Plugins.BrareRa.R;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    /// <summary>
    /// Interaction logic for WaitSkybotJobEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(WaitSkybotJobActivity), AutowireBinder = true)]
    public partial class WaitSkybotJobEditor : ActivityPropertyPane
    {
        #region Constructors

        /// <summary>
        /// Skybot wait job activity editor
        /// </summary>
        public WaitSkybotJobEditor()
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
        private WaitSkybotJobBinder Binder
        {
            // Null until a WaitSkybotJobBinder is in the DataContext.
            get { return DataContext as WaitSkybotJobBinder; }
            set { DataContext = value; }
        }

        #endregion
        #region Event Handlers

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts false so the first failing check rejects the activity. Each field check tests
            // only for non-empty text, and an empty instance ID stops at R.ErrorInstanceIDEmpty
            // before the variable and timeout are checked.
            args.IsValid = false;

            if (!sessionControl.Validate(this)) return;

            if (!Validate(txtInstanceID, !string.IsNullOrEmpty(txtInstanceID.Text),
                R.ErrorInstanceIDEmpty)) return;

            if (!Validate(cmbVariableName, !string.IsNullOrEmpty(cmbVariableName.Text),
                R.ErrorResultVariableEmpty)) return;

            if (!Validate(txtTimeOut, !string.IsNullOrEmpty(txtTimeOut.Text),
                R.ErrorTimeOutEmpty)) return;

            args.IsValid = true;
        }

        private void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            // The session control saves first, then the binder writes into args.Parameters.
            sessionControl.Save();
            Binder.Save(args.Parameters, this);
        }

        private void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            // Assigned before sessionControl.Load, so the new binder is already the DataContext
            // when the load runs.
            Binder = args.Binder as WaitSkybotJobBinder;

            sessionControl.Load();

            //Default which expander should be expanded
            expGeneral.IsExpanded = true;
        }
        #endregion
    }
}
