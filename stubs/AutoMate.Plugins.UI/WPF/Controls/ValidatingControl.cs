// Stands in for the host program's SDK: the host's input controls, each a UserControl around one
// WPF input that a failed check marks in red with the message as its tool tip.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AutoMate.Plugins.UI.WPF.Controls
{
	public interface IValidatingControl
	{
		void FailValidation(string errorMessage);
	}

	public abstract class ValidatingControl : UserControl, IValidatingControl
	{
		private readonly Control input;

		protected ValidatingControl(Control input)
		{
			this.input = input;
		}

		public void FailValidation(string errorMessage)
		{
			input.BorderBrush = Brushes.Red;
			input.ToolTip = errorMessage;
			input.Focus();
		}

		protected void ClearValidation()
		{
			input.ClearValue(BorderBrushProperty);
			input.ToolTip = null;
		}

		/// <summary>
		/// A text property that binds two-way by default and updates its source as it changes.
		/// </summary>
		protected static DependencyProperty RegisterText(Type owner, string name)
		{
			return DependencyProperty.Register(name, typeof(string), owner, new FrameworkPropertyMetadata(string.Empty,
				FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((ValidatingControl)d).ClearValidation(), null, false,
				System.Windows.Data.UpdateSourceTrigger.PropertyChanged));
		}
	}
}
