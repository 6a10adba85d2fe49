/*
 * Joins an enum property to an index, such as a tab control's SelectedIndex: the enum's value is
 * the index.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
	public class EnumIndexConverter : IValueConverter
	{
		public static readonly EnumIndexConverter Instance = new EnumIndexConverter();

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return System.Convert.ToInt32(value);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Enum.ToObject(targetType, value);
		}
	}
}
