// Stands in for the host program's SDK: its text box. The browse button shows when the
// FileBrowserButtonClicked event has a handler, the expression button when ButtonClick has one.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace AutoMate.Plugins.UI.WPF.Controls
{
	/// <summary>
	/// Docks a WPF text box beside browse and expression buttons. ShowButtons reveals each button
	/// only on Loaded or when IsExpressionBuilderEnabled is set, and only if its event has a
	/// handler at that moment; the expression button also needs the flag.
	/// </summary>
	public class TextBox : ValidatingControl
	{
		public static readonly DependencyProperty TextProperty = RegisterText(typeof(TextBox), "Text");

		private readonly Button browseButton = new Button { Content = "...", Visibility = Visibility.Collapsed };
		private readonly Button expressionButton = new Button { Content = "%", Visibility = Visibility.Collapsed };
		private bool isExpressionBuilderEnabled = true;

		public event EventHandler<FileBrowserButtonClickedEventArgs> FileBrowserButtonClicked;
		public event RoutedEventHandler ButtonClick;

		public TextBox() : this(new System.Windows.Controls.TextBox())
		{
		}

		private TextBox(System.Windows.Controls.TextBox input) : base(input)
		{
			input.SetBinding(System.Windows.Controls.TextBox.TextProperty,
				new Binding("Text") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			browseButton.Click += (s, e) => FileBrowserButtonClicked?.Invoke(this, new FileBrowserButtonClickedEventArgs());
			expressionButton.Click += (s, e) => ButtonClick?.Invoke(this, e);
			var panel = new DockPanel();
			DockPanel.SetDock(browseButton, Dock.Right);
			DockPanel.SetDock(expressionButton, Dock.Right);
			panel.Children.Add(browseButton);
			panel.Children.Add(expressionButton);
			panel.Children.Add(input);
			Content = panel;
			Loaded += (s, e) => ShowButtons();
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public bool IsExpressionBuilderEnabled
		{
			get { return isExpressionBuilderEnabled; }
			set { isExpressionBuilderEnabled = value; ShowButtons(); }
		}

		private void ShowButtons()
		{
			browseButton.Visibility = FileBrowserButtonClicked != null ? Visibility.Visible : Visibility.Collapsed;
			expressionButton.Visibility = ButtonClick != null && isExpressionBuilderEnabled ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
