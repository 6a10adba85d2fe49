/*
 * Modal dialog whose DataContext is the parameter being added or edited. OK closes it with
 * DialogResult true only when the value field is not blank, and the owning list then reads Param.
 */
#region

using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.BrareRa;

#endregion

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
	/// <summary>
	/// Interaction logic for ParametersEditor.xaml
	/// </summary>
	public partial class ParametersEditor
	{
		public ParametersEditor()
		{
			InitializeComponent();
		}

		public ParametersBinder Param
		{
			get { return (ParametersBinder)DataContext; }
			set { DataContext = value; }
		}

		public ActivityPropertyPane Editor { get; set; }
		public ActionPresentation Action { get; set; }
		public IMultiObjectBinder Binder { get; set; }

		/// <summary>
		/// Returns true at once when the check passed. Otherwise it scrolls a UserControl into
		/// view, marks it with the message and returns false; any other control gets false with no
		/// message.
		/// </summary>
		private bool Validate(IValidatingControl control, bool validationPassed, string errorMessage)
		{
			if( validationPassed ) return true;
			if( !( control is UserControl controlObj ) ) return false;
			controlObj.BringIntoView();
			controlObj.UpdateLayout();
			control.FailValidation(errorMessage);
			return false;
		}

		public bool Validate()
		{
			// Only the value is required, and whitespace counts as empty; the name is not checked.
			if( !Validate(txtVarValue, !string.IsNullOrWhiteSpace(txtVarValue.Text), R.ErrorValueEmpty) )
				return false;
			return true;
		}

		public void OK_Click(object sender, RoutedEventArgs e)
		{
			if(Validate())
			{
				DialogResult = true;
				Close();
			}
		}

		public void Cancel_Click(object sender, RoutedEventArgs e)
		{
			// Closing without setting DialogResult makes ShowDialog return false, so the caller
			// drops the edit.
			Close();
		}

		private void TextBox_ButtonClick(object sender, RoutedEventArgs e)
		{
			// Editor must be set before these buttons are used.
			Editor.LaunchExpressionBuilder(sender);
		}
	}
}
