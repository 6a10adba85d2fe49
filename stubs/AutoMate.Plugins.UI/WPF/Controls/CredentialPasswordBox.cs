// Stands in for the host program's SDK: its password box. When the host has stored credentials,
// a list beside the box picks one, and Password then names it as "AMCredential:" and its name.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace AutoMate.Plugins.UI.WPF.Controls
{
	public class CredentialPasswordBox : ValidatingControl
	{
		private readonly PasswordBox box;
		private readonly System.Windows.Controls.ComboBox credentials = new System.Windows.Controls.ComboBox { Visibility = Visibility.Collapsed };
		private IEnumerable<string> credentialVariables;

		public CredentialPasswordBox() : this(new PasswordBox())
		{
		}

		private CredentialPasswordBox(PasswordBox box) : base(box)
		{
			this.box = box;
			box.PasswordChanged += (s, e) => ClearValidation();
			credentials.SelectionChanged += (s, e) =>
			{
				if (credentials.SelectedItem != null)
					box.Password = "AMCredential:" + credentials.SelectedItem;
			};
			var panel = new DockPanel();
			DockPanel.SetDock(credentials, Dock.Right);
			panel.Children.Add(credentials);
			panel.Children.Add(box);
			Content = panel;
		}

		public string Password
		{
			get { return box.Password; }
			set { box.Password = value ?? string.Empty; }
		}

		public IEnumerable<string> CredentialVariablesExternal
		{
			get { return credentialVariables; }
			set
			{
				credentialVariables = value;
				credentials.ItemsSource = value;
				credentials.Visibility = value != null && value.Any() ? Visibility.Visible : Visibility.Collapsed;
			}
		}
	}
}
