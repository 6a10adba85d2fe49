/*
 * Edits the activity that lists Skybot agents into a dataset. When the host switches activity, the
 * incoming binder becomes the DataContext and the session control reloads. On commit the session
 * control saves first, then the binder writes the pane into the activity parameters. Validation
 * checks the session control, then the dataset name, then the oeEditor control.
 */
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.BrareRa;
using System.Windows;
using System.Windows.Controls;

namespace AutoMate.Plugins.BrareRa.UI.Activities.Skybot
{
    /// <summary>
    /// Interaction logic for ListSkybotAgentEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(BrareRa.Activities.Skybot.ListSkybotAgentActivity), AutowireBinder = true)]
    public partial class ListSkybotAgentEditor : ActivityPropertyPane
    {
        public ListSkybotAgentEditor()
            : base()
        {
            InitializeComponent();
            this.ActivityChanged += Editor_ActivityChanged;
            this.ActivityChanging += Editor_ActivityChanging;
            this.ActivityValidating += Editor_ActivityValidating;
           
        }

        /// <summary>
        /// Backed by DataContext; a DataContext of another type makes this null, and Save in
        /// Editor_ActivityChanging would then throw.
        /// </summary>
        ListSkybotAgentBinder Binder
        {
            get { return this.DataContext as ListSkybotAgentBinder; }
            set { this.DataContext = value; }
        }

        private void Editor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Checks stop at the first failure, so oeEditor is validated only after the session
            // control passes and the dataset name is non-empty.
            args.IsValid = false;
            if (!this.sessionControl.Validate(this)) return;
            if (!Validate(txtDataset, !string.IsNullOrEmpty(txtDataset.Text), R.ErrorDatasetEmpty)) return;
            if (!oeEditor.Validate(this)) return;
            args.IsValid = true;
        }

        void Editor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            this.sessionControl.Save();
            this.Binder.Save(args.Parameters, this);
        }

        void Editor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            this.Binder = args.Binder as ListSkybotAgentBinder;
            sessionControl.Load();
            this.expGeneral.IsExpanded = true;
        }
    }
}
