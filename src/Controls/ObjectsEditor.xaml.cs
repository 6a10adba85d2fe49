/*
 * Runs the same list-editing flow over an IMultiObjectBinder's ParamBinder, using ParametersEditor
 * dialogs. Add appends the dialog's result, Edit replaces the selected entry in place, and Delete
 * removes it. Nothing changes unless the dialog returns true with a non-null Param.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.BrareRa.Binders.Skybot;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.BrareRa;

#endregion

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
	/// <summary>
	/// Interaction logic for ObjectsEditor.xaml
	/// </summary>
	public partial class ObjectsEditor
	{
		public ObjectsEditor()
		{
			InitializeComponent();
		}

		private void cbMustContain_LostFocus(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// The ToolTip must be null or a ToolTip instance, or the cast throws. Clearing Style drops
		/// the validation look together with any other local styling.
		/// </summary>
		public void ClearPlainValidation(Control control)
		{
			var controlToolTip = (ToolTip)control.ToolTip;
			if( controlToolTip != null )
			{
				controlToolTip.Visibility = Visibility.Collapsed;
				controlToolTip.IsOpen = false;
			}
			control.Style = null;
		}

		public bool Validate(ActivityPropertyPane parent)
		{
			return true;
		}

		/// <summary>
		/// Casts DataContext, so it throws if DataContext holds another type and yields null when
		/// DataContext is unset.
		/// </summary>
		public IMultiObjectBinder Binder
		{
			get { return (IMultiObjectBinder)DataContext; }
		}

		/// <summary>
		/// Returns the nearest ActivityPropertyPane up the logical tree, or null if there is none.
		/// The dialog receives it as its Editor.
		/// </summary>
		private ActivityPropertyPane Editor
		{
			get
			{
				DependencyObject parent = Parent;
				while( ( parent != null ) && ( parent as ActivityPropertyPane == null ) )
				{
					parent = LogicalTreeHelper.GetParent(parent);
				}

				return parent as ActivityPropertyPane;
			}
		}

		private void EditItem(ParametersBinder param)
		{
			if( param == null ) return;
			// The dialog works on a clone, so Cancel or a failed check leaves the list item as it
			// was.
			var editor = new ParametersEditor
			{
				Owner = Window.GetWindow(this),
				Editor = Editor,
				Binder = Binder,
				Param = param.Clone() as ParametersBinder
			};

			var result = editor.ShowDialog();
			if( result == true && ( editor.Param != null ) )
			{
				// Replacing the item at SelectedIndex keeps the edited entry in its original place
				// in the list.
				int index = lstObjects.SelectedIndex;
				Binder.ParamBinder.RemoveAt(index);
				Binder.ParamBinder.Insert(index, editor.Param);
			}
		}

		private void Add_Click(object sender, RoutedEventArgs e)
		{
			// Any exception from building or showing the dialog is shown in a message box instead
			// of escaping the click handler.
			try
			{
				var editor = new ParametersEditor
				{
					Owner = Window.GetWindow(this),
					Binder = Binder,
					Editor = Editor,
					Param = new ParametersBinder()
				};
				var result = editor.ShowDialog();
				if( result == true && ( editor.Param != null ) )
					Binder.ParamBinder.Add(editor.Param);
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void Edit_Click(object sender, RoutedEventArgs e)
		{
			EditItem(lstObjects.SelectedItem as ParametersBinder);
		}

		private void Delete_Click(object sender, RoutedEventArgs e)
		{
			var param = lstObjects.SelectedItem as ParametersBinder;
			if( param != null )
				Binder.ParamBinder.Remove(param);
		}

		protected void ListView_DoubleClick(object sender, MouseButtonEventArgs e)
		{
			EditItem(lstObjects.SelectedItem as ParametersBinder);
		}

		private void ListView_LostFocus(object sender, RoutedEventArgs e)
		{
			ClearPlainValidation(lstObjects);
		}
	}
}
