/*
 * A ListView that sorts its items by a column when that column's header is clicked, and reverses
 * the order when the same header is clicked again. A column sorts by the property its
 * DisplayMemberBinding shows.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
	public class SortableListView : ListView
	{
		public SortableListView()
		{
			AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(ColumnHeader_Click));
		}

		private void ColumnHeader_Click(object sender, RoutedEventArgs e)
		{
			var header = e.OriginalSource as GridViewColumnHeader;
			var binding = header?.Column?.DisplayMemberBinding as Binding;
			if (binding == null)
				return;

			// The order the items are in now, which may come from the items' own view.
			string property = binding.Path.Path;
			SortDescription current = Items.SortDescriptions.Count > 0 ? Items.SortDescriptions[0] : new SortDescription();
			ListSortDirection direction = current.PropertyName == property && current.Direction == ListSortDirection.Ascending
				? ListSortDirection.Descending
				: ListSortDirection.Ascending;

			Items.SortDescriptions.Clear();
			Items.SortDescriptions.Add(new SortDescription(property, direction));
		}
	}
}
