using System;
using System.Collections.ObjectModel;

namespace AutoMate.Plugins.BrareRa.Binders
{
	/// <summary>
	/// One filter row of a list step: the field it filters on and the value it must have.
	/// </summary>
	public class ParametersBinder : ICloneable
	{
		public string VariableNames { get; set; }
		public string VariableValues { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}

	/// <summary>
	/// A list step's filter rows, as ObjectsEditor edits them.
	/// </summary>
	public interface IMultiObjectBinder
	{
		ObservableCollection<ParametersBinder> ParamBinder { get; }
	}
}
