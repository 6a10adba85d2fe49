// Stands in for the host program's SDK: its editable combo box.
using System.Collections;
using System.Windows;
using System.Windows.Data;

namespace AutoMate.Plugins.UI.WPF.Controls
{
	/// <summary>
	/// Wraps an editable WPF combo box. Its items follow ItemsSource, and its selected item and
	/// typed text bind two-way to this control, so each keystroke clears the validation mark.
	/// </summary>
	public class ComboBox : ValidatingControl
	{
		public static readonly DependencyProperty TextProperty = RegisterText(typeof(ComboBox), "Text");
		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ComboBox));
		public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(object),
			typeof(ComboBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public ComboBox() : this(new System.Windows.Controls.ComboBox { IsEditable = true })
		{
		}

		private ComboBox(System.Windows.Controls.ComboBox input) : base(input)
		{
			input.SetBinding(System.Windows.Controls.ComboBox.ItemsSourceProperty, new Binding("ItemsSource") { Source = this });
			input.SetBinding(System.Windows.Controls.ComboBox.SelectedItemProperty,
				new Binding("SelectedItem") { Source = this, Mode = BindingMode.TwoWay });
			input.SetBinding(System.Windows.Controls.ComboBox.TextProperty,
				new Binding("Text") { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			Content = input;
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}
	}
}
