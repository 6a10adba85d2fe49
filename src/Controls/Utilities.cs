/*
 * Builds a SkybotSessionConstruct from saved activity parameters. Connection fields are read
 * directly. The password and proxy password go through GetCredentialValue, which uses the property
 * pane to reach decryption and the credential store.
 */
#region

using System;
using AutoMate.Plugins.BrareRa.Actions;
using AutoMate.Plugins.BrareRa.Constructs;
using AutoMate.Plugins.UI;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Utilities.v11;

#endregion

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
	public class Utilities
	{
        public static SkybotSessionConstruct GetSkybotSession(
			AmlParam p, ActivityPropertyPane activityPane)
		{
			SkybotSessionConstruct skybotSession = new SkybotSessionConstruct();
			skybotSession.IP = p.GetString("IP", false);
			skybotSession.Port = p.GetString("PORT", false);
			skybotSession.UserName = p.GetString("UserName", false);
			skybotSession.Password = GetCredentialValue(p.GetString("Password"), activityPane);
			skybotSession.UseHttps = p.GetBoolean("UseHttps", false);

			var proxy = new ProxyConstruct();
			// StringToEnum is given None as its fallback, and None is then replaced by IE, so the
			// returned proxy type is never None.
			proxy.Type = p.GetString("PROXYTYPE").StringToEnum<Binders.ProxyType>(Binders.ProxyType.None);
			if (proxy.Type == Binders.ProxyType.None)
				proxy.Type = Binders.ProxyType.IE;

			if (proxy.Type == Binders.ProxyType.Custom)
			{
				proxy.Server = p.GetString("PROXYSERVER", false);
				proxy.Port = p.GetInt("PROXYPORT", 808);
				// Proxy credentials are read only when both keys are stored; otherwise Username
				// and Password stay unset.
				if (p.Has("PROXYUSERNAME") && p.Has("PROXYPASSWORD"))
				{
					proxy.Username = p.GetString("PROXYUSERNAME");
					proxy.Password = GetCredentialValue(p.GetString("PROXYPASSWORD"), activityPane);
				}
			}
			skybotSession.Proxy = proxy;
			return skybotSession;
		}

        /// <summary>
        /// credentialFieldEntry must not be null. An entry starting with AMCredential: has the
        /// prefix removed and is decrypted, and the result is looked up through the callback's
        /// GetCredentialSecret. Any other entry is decrypted by the action directly.
        /// </summary>
        private static string GetCredentialValue(string credentialFieldEntry, ActivityPropertyPane activityPane)
        {
	        if (credentialFieldEntry.StartsWith("AMCredential:"))
	        {
		        credentialFieldEntry =
                    StringManager.DecryptWithMostAdvanced(credentialFieldEntry.Replace("AMCredential:", string.Empty));
		        return activityPane.Action.Presentation.Callback.GetCredentialSecret(credentialFieldEntry);
	        }

            return activityPane.Action.Decrypt(credentialFieldEntry);
        }
	}
}
