/*
 * Dialog for one job parameter, bound through Param as its DataContext. The field is picked from a
 * fixed list of names in the combo, and the value is typed into a text box whose button opens the
 * expression builder. OK closes with DialogResult true only when the value is not blank.
 */
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Resources.Plugins.BrareRa;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Binders.Skybot;

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
    public partial class JobParametersEditor : Window
    {
        /// <summary>
        /// The fixed choices offered by the field combo; Init rebuilds this list each time it is
        /// called.
        /// </summary>
        private ObservableCollection<string> _FieldNames { get; set; }

        public void Init()
        {
            _FieldNames = new ObservableCollection<string>();
            _FieldNames.Add("Name");
            _FieldNames.Add("AgentName");
            _FieldNames.Add("AgentID");
            _FieldNames.Add("AgentGroupName");
            _FieldNames.Add("AgentGroupID");

            cmbVariableName.ItemsSource = _FieldNames;
        }

        public JobParametersEditor()
        {
            InitializeComponent(); Init();
        }

        public JobParametersBinder Param { get { return (JobParametersBinder)DataContext; } set { DataContext = value; } }

        public ActivityPropertyPane Editor { get; set; }
        public ActionPresentation Action { get; set; }
        public JobIMultiObjectBinder Binder { get; set; }
        /// <summary>
        /// Returns true when the check passed. Otherwise, a UserControl is scrolled into view and
        /// laid out before its failure message is shown; any other control just returns false.
        /// </summary>
        private bool Validate(IValidatingControl control, bool validationPassed, string errorMessage)
        {
            if (validationPassed) return true;

            var uc = control as UserControl;
            if (uc == null) return false;

            uc.BringIntoView();
            uc.UpdateLayout();

            control.FailValidation(errorMessage);
            return false;
        }

        /// <summary>
        /// Only the value is checked, and whitespace alone counts as empty.
        /// </summary>
        public bool Validate()
        {
            if (!Validate(txtVarValue, !string.IsNullOrWhiteSpace(txtVarValue.Text), R.ErrorValueEmpty))
            { return false; }
            return true;
        }
        public void OK_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Closing without setting DialogResult makes ShowDialog return false.
        /// </summary>
        public void Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Editor must be set before the value box's button is used.
        /// </summary>
        private void TextBox_ButtonClick(object sender, RoutedEventArgs e)
        {
            Editor.LaunchExpressionBuilder(sender);
        }

    }
}
