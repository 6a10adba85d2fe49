// Stands in for the host program's SDK: a step's parameters. The markup is one XML element whose
// attributes are the parameters; names are case-sensitive, as in XML.
using System;
using System.Globalization;
using System.Xml.Linq;

namespace AutoMate.Plugins
{
	public class AmlParam
	{
		private readonly XElement element;

		internal AmlParam(XElement element)
		{
			this.element = element;
		}

		public string Markup
		{
			get { return element.ToString(SaveOptions.DisableFormatting); }
		}

		public bool Has(string name)
		{
			return element.Attribute(name) != null;
		}

		/// <summary>
		/// Returns null for a missing name, or throws when required is set.
		/// </summary>
		public string GetString(string name, bool required = false)
		{
			XAttribute attribute = element.Attribute(name);
			if (attribute == null && required)
				throw new ArgumentException("The step has no parameter named " + name + ".", "name");
			return attribute == null ? null : attribute.Value;
		}

		public bool GetBoolean(string name, bool defaultValue = false)
		{
			bool value;
			return bool.TryParse(GetString(name), out value) ? value : defaultValue;
		}

		public int GetInt(string name, int defaultValue)
		{
			int value;
			return int.TryParse(GetString(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Stores the value's invariant text; a null value removes the parameter.
		/// </summary>
		public void Set(string name, object value)
		{
			element.SetAttributeValue(name, value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture));
		}
	}
}
