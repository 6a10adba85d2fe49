/*
 * Keeps a list of job parameters bound to the DataContext's ParamBinder collection. Add, Edit,
 * Delete and double-click either open a JobParametersEditor dialog or remove the selected entry.
 * The dialog gets the nearest ActivityPropertyPane ancestor and this control's binder. The list
 * changes only when the dialog returns true with a non-null Param.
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
	/// Interaction logic for JobObjectsEditor.xaml
	/// </summary>
	public partial class JobObjectsEditor
	{
		public JobObjectsEditor()
		{
			InitializeComponent();
		}

		private void cbMustContain_LostFocus(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// The control's ToolTip must be null or a ToolTip object, or the cast throws. The ToolTip
		/// is hidden and closed, and then the local Style is cleared, which removes the validation
		/// look along with any other local styling.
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

		/// <summary>
		/// Accepts any list, so it never stops the parent pane from saving.
		/// </summary>
		public bool Validate(ActivityPropertyPane parent)
		{
			return true;
		}

		public JobIMultiObjectBinder Binder
		{
			get { return (JobIMultiObjectBinder)DataContext; }
		}

		/// <summary>
		/// Walks up the logical tree from Parent to the first ActivityPropertyPane, and returns
		/// null when there is none.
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

		private void EditItem(JobParametersBinder param)
		{
			if( param == null ) return;
			// The dialog edits a copy with the same name and value, so Cancel leaves the listed
			// item untouched.
			JobParametersBinder binder = new JobParametersBinder();
			binder.VariableNames = param.VariableNames;
			binder.VariableValues = param.VariableValues;
			var editor = new JobParametersEditor
			{
				Owner = Window.GetWindow(this),
				Editor = Editor,
				Binder = Binder,
				Param = binder
			};

			var result = editor.ShowDialog();
			if( result == true && ( editor.Param != null ) )
			{
				// param is the selected item, so its index is SelectedIndex. Removing and then
				// inserting at that index keeps the order: an edited item 2 of 4 stays at position
				// 2.
				int index = lstObjects.SelectedIndex;
				Binder.ParamBinder.RemoveAt(index);
				Binder.ParamBinder.Insert(index, editor.Param);
			}
		}

		private void Add_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				var editor = new JobParametersEditor
				{
					Owner = Window.GetWindow(this),
					Binder = Binder,
					Editor = Editor,
					Param = new JobParametersBinder()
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
			EditItem(lstObjects.SelectedItem as JobParametersBinder);
		}

		private void Delete_Click(object sender, RoutedEventArgs e)
		{
			var param = lstObjects.SelectedItem as JobParametersBinder;
			if( param != null )
				Binder.ParamBinder.Remove(param);
		}

		protected void ListView_DoubleClick(object sender, MouseButtonEventArgs e)
		{
			EditItem(lstObjects.SelectedItem as JobParametersBinder);
		}

		private void ListView_LostFocus(object sender, RoutedEventArgs e)
		{
			ClearPlainValidation(lstObjects);
		}
	}
}
