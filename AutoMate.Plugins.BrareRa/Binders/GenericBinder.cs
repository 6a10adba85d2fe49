using AutoMate.Utilities.v11;

namespace AutoMate.Plugins.BrareRa.Binders
{
	/// <summary>
	/// Stores passwords so that no password stands in a step as plain text. A password box that
	/// names one of the host's credentials holds "AMCredential:" and the name: the name is stored
	/// encrypted behind that prefix, and the host looks the secret up when the step runs. Any
	/// other password is encrypted through the pane.
	/// </summary>
	public class GenericBinder
	{
		private const string CredentialPrefix = "AMCredential:";

		public string LoadPasswordField(AmlParam p, string storedValue, IActivityPane pane)
		{
			if (string.IsNullOrEmpty(storedValue))
				return storedValue;
			if (storedValue.StartsWith(CredentialPrefix))
				return CredentialPrefix + StringManager.DecryptWithMostAdvanced(storedValue.Substring(CredentialPrefix.Length));
			return pane.Decrypt(storedValue);
		}

		public void SetPasswordField(AmlParam p, string password, string key, IActivityPane pane)
		{
			if (password != null && password.StartsWith(CredentialPrefix))
				p.Set(key, CredentialPrefix + StringManager.EncryptWithMostAdvanced(password.Substring(CredentialPrefix.Length)));
			else
				p.Set(key, pane.Encrypt(password ?? string.Empty));
		}
	}
}
