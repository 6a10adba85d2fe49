// Stands in for the host program's SDK: the property pane that an activity's editor derives
// from, and the events the host raises on it. Help and the expression builder belong to the host
// program and are not rebuilt here: the pane only says so.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.UI.WPF.Controls;

namespace AutoMate.Plugins.UI.WPF
{
	public delegate void ActivityChangedEventHandler(object sender, ActivityChangedEventArgs args);
	public delegate void ActivityChangingEventHandler(object sender, ActivityChangingEventArgs args);
	public delegate void ActivityValidateEventHandler(object sender, ActivityValidateEventArgs args);

	/// <summary>The host hands the step's loaded binder to the editor.</summary>
	public class ActivityChangedEventArgs : System.EventArgs
	{
		public object Binder { get; set; }
	}

	/// <summary>The editor saves the step into Parameters.</summary>
	public class ActivityChangingEventArgs : System.EventArgs
	{
		public AmlParam Parameters { get; set; }
	}

	/// <summary>The editor says whether its fields are valid.</summary>
	public class ActivityValidateEventArgs : System.EventArgs
	{
		public bool IsValid { get; set; }
	}

	/// <summary>A host text box's browse button was clicked.</summary>
	public class FileBrowserButtonClickedEventArgs : System.EventArgs
	{
		public bool Handled { get; set; }
	}

	/// <summary>Marks a plug-in whose user interface is WPF.</summary>
	public class WpfUi
	{
	}

	public class ActivityPropertyPane : UserControl, IActivityPane
	{
		public event ActivityChangedEventHandler ActivityChanged;
		public event ActivityChangingEventHandler ActivityChanging;
		public event ActivityValidateEventHandler ActivityValidating;

		/// <summary>The action the pane belongs to; the host sets it.</summary>
		public AmAction Action { get; set; }

		/// <summary>The markup of an empty step of this action; the host sets it.</summary>
		public string Info { get; set; }

		/// <summary>The names of the host's stored credentials; the host sets it.</summary>
		public IEnumerable<string> CredentialVariables { get; set; }

		/// <summary>The window that shows the pane; the host sets it.</summary>
		public Window ActionWindow { get; set; }

		public string Encrypt(string text)
		{
			return Action.Encrypt(text);
		}

		public string Decrypt(string text)
		{
			return Action.Decrypt(text);
		}

		/// <summary>
		/// Marks the control with the message when the check failed, and returns the check.
		/// </summary>
		public bool Validate(IValidatingControl control, bool validationPassed, string errorMessage)
		{
			if (!validationPassed)
				control.FailValidation(errorMessage);
			return validationPassed;
		}

		public void DisplayBrowserHelp(int topic)
		{
			MessageBox.Show("Help topic " + topic + " is shown by the host program.", "Help");
		}

		public void LaunchExpressionBuilder(object sender)
		{
			MessageBox.Show("The expression builder is part of the host program.", "Expression builder");
		}

		/// <summary>Called by the host with the step's loaded binder.</summary>
		public void RaiseActivityChanged(object binder)
		{
			if (ActivityChanged != null)
				ActivityChanged(this, new ActivityChangedEventArgs { Binder = binder });
		}

		/// <summary>Called by the host before it saves; returns the editor's answer.</summary>
		public bool RaiseActivityValidating()
		{
			var args = new ActivityValidateEventArgs { IsValid = true };
			if (ActivityValidating != null)
				ActivityValidating(this, args);
			return args.IsValid;
		}

		/// <summary>Called by the host to have the editor save the step into parameters.</summary>
		public void RaiseActivityChanging(AmlParam parameters)
		{
			if (ActivityChanging != null)
				ActivityChanging(this, new ActivityChangingEventArgs { Parameters = parameters });
		}
	}
}
