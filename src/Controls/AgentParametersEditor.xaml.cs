/*
 * A modal dialog for one agent parameter, bound to the AgentParametersBinder given through Param,
 * which is simply its DataContext. The variable-name combo offers two fixed names. OK closes with
 * DialogResult true only once the value box holds non-whitespace text. Cancel closes without
 * setting DialogResult, so ShowDialog returns false and the caller leaves its list unchanged.
 */
using System.Windows;
using System.Collections.ObjectModel;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Actions;
using AutoMate.Resources.Plugins.BrareRa;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
namespace AutoMate.Plugins.BrareRa.UI.Controls
{
    /// <summary>
    /// Interaction logic for AgentParametersEditor.xaml
    /// </summary>
    public partial class AgentParametersEditor : Window
    {
        ObservableCollection<string> _FieldNames { get; set; }

        public void Init()
        {
            _FieldNames = new ObservableCollection<string>();
            _FieldNames.Add("Name");
            _FieldNames.Add("OperatingSystem");
            cmbVariableName.ItemsSource = _FieldNames;
        }

        public AgentParametersEditor()
        {
            InitializeComponent();
            // Init must run after InitializeComponent, because it assigns the combo created by the
            // markup.
            Init();
        }

        public AgentParametersBinder Param { get { return (AgentParametersBinder)DataContext; } set { DataContext = value; } }

        public ActivityPropertyPane Editor { get; set; }

        public ActionPresentation Action { get; set; }

        public AgentIMultiObjectBinder Binder { get; set; }

        /// <summary>
        /// Returns true at once when the check passed. Otherwise it scrolls the control into view,
        /// forces a layout pass and shows the error through FailValidation. If the control isn't a
        /// UserControl, it fails without showing a message.
        /// </summary>
        bool Validate(IValidatingControl control, bool validationPassed, string errorMessage)
        {
            if (validationPassed)
                return true;

            var uc = control as System.Windows.Controls.UserControl;
            if (uc == null)
                return false;

            uc.BringIntoView();
            uc.UpdateLayout();
            control.FailValidation(errorMessage);
            return false;
        }

        public bool Validate()
        {
            if (!Validate(txtVarValue, !string.IsNullOrWhiteSpace(txtVarValue.Text), R.ErrorValueEmpty)) { return false; }

            return true;
        }

        public void OK_Click(object sender, RoutedEventArgs e)
        {
            if (Validate())
            {
                DialogResult = true;
                Close();
            }
        }

        public void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TextBox_ButtonClick(object sender, RoutedEventArgs e)
        {
            // Editor has to be set by whoever opens the dialog, since it is called here without a
            // null check.
            Editor.LaunchExpressionBuilder(sender);
        }
    }
}
