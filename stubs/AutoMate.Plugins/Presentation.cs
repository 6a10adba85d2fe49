// Stands in for the host program's SDK: the presentation side that needs no WPF.
using System;
using System.Collections.Generic;
using AutoMate.Utilities.v11;

namespace AutoMate.Plugins.UI
{
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginPresentationAttribute : Attribute
	{
		public Type Ui { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ActionPresentationAttribute : Attribute
	{
		public Type Presents { get; set; }
	}

	/// <summary>
	/// Marks a property pane as the editor of the activity it presents; with AutowireBinder the
	/// host creates and loads the activity's binder for it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ActivityPresentationAttribute : Attribute
	{
		public Type Presents { get; set; }
		public bool AutowireBinder { get; set; }
	}

	/// <summary>
	/// A plug-in's presentation; the host sets its callback.
	/// </summary>
	public class AmPresentation
	{
		public AmCallback Callback { get; set; }
	}

	/// <summary>
	/// The host's side of a plug-in: here, its credential store.
	/// </summary>
	public class AmCallback
	{
		private readonly IDictionary<string, string> credentials;

		public AmCallback(IDictionary<string, string> credentials)
		{
			this.credentials = credentials;
		}

		public IEnumerable<string> CredentialNames
		{
			get { return credentials.Keys; }
		}

		public string GetCredentialSecret(string name)
		{
			string secret;
			if (!credentials.TryGetValue(name, out secret))
				throw new KeyNotFoundException("No credential named '" + name + "' is stored.");
			return secret;
		}
	}

	/// <summary>
	/// The action that a property pane belongs to, as the host hands it over.
	/// </summary>
	public class AmAction
	{
		public AmAction(AmPresentation presentation)
		{
			Presentation = presentation;
		}

		public AmPresentation Presentation { get; private set; }

		public string Encrypt(string text)
		{
			return StringManager.EncryptWithMostAdvanced(text);
		}

		public string Decrypt(string text)
		{
			return StringManager.DecryptWithMostAdvanced(text);
		}
	}
}
