// Stands in for the host program's SDK: the contracts between the host, a plug-in's binders and
// its property panes, and the plug-in attributes.
using System;

namespace AutoMate.Plugins
{
	/// <summary>
	/// What a binder needs of the property pane that edits it: the host's encryption.
	/// </summary>
	public interface IActivityPane
	{
		string Encrypt(string text);
		string Decrypt(string text);
	}

	/// <summary>
	/// A binder that the host creates for a step and loads from the step's parameters before it
	/// hands it to the step's editor.
	/// </summary>
	public interface IActivityBinder
	{
		void Load(AmlParam p, IActivityPane pane);
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class PluginAttribute : Attribute
	{
		public Type DefinedBy { get; set; }
	}
}
