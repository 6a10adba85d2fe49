using AutoMate.Utilities.v11;

namespace AutoMate.Plugins.BrareRa.Binders
{
	/// <summary>
	/// The fields of a direct connection to the scheduler server, saved under the keys that
	/// LogonControl writes and Utilities.GetSkybotSession reads. The proxy server and port count
	/// only for a custom proxy, and the proxy user and password only when it authenticates.
	/// </summary>
	public abstract class ConnectionBinder : GenericBinder, IActivityBinder
	{
		public string IP { get; set; }
		public string Port { get; set; }
		public string UserName { get; set; }
		public string Password { get; set; }
		public string SessionName { get; set; }
		public bool UseAuth { get; set; }
		public string ProxyServer { get; set; }
		public string ProxyPort { get; set; }
		public string ProxyUser { get; set; }
		public string ProxyPassword { get; set; }

		protected abstract bool IsCustomProxy { get; }

		public abstract void Load(AmlParam p, IActivityPane pane);

		public abstract void Save(AmlParam p, IActivityPane pane);

		/// <summary>
		/// Call this after the proxy type is loaded. The proxy password is loaded only with a
		/// stored proxy user, as LogonControl.Load does.
		/// </summary>
		protected void LoadHost(AmlParam p, IActivityPane pane)
		{
			IP = p.GetString("IP");
			Port = p.GetString("PORT");
			UserName = p.GetString("UserName");
			if (p.Has("Password"))
				Password = LoadPasswordField(p, p.GetString("Password"), pane);
			if (!IsCustomProxy)
				return;
			ProxyServer = p.GetString("PROXYSERVER");
			ProxyPort = p.GetString("PROXYPORT");
			UseAuth = p.Has("PROXYUSERNAME") && p.Has("PROXYPASSWORD");
			if (UseAuth)
			{
				ProxyUser = p.GetString("PROXYUSERNAME");
				ProxyPassword = LoadPasswordField(p, p.GetString("PROXYPASSWORD"), pane);
			}
		}

		protected void SaveHost(AmlParam p, IActivityPane pane, object proxyType)
		{
			p.Set("IP", IP);
			p.Set("PORT", Port);
			p.Set("UserName", UserName);
			SetPasswordField(p, Password, "Password", pane);
			p.Set("PROXYTYPE", proxyType);
			if (!IsCustomProxy)
				return;
			p.Set("PROXYSERVER", ProxyServer);
			p.Set("PROXYPORT", ProxyPort);
			if (UseAuth)
			{
				p.Set("PROXYUSERNAME", ProxyUser);
				SetPasswordField(p, ProxyPassword, "PROXYPASSWORD", pane);
			}
		}
	}

	/// <summary>
	/// The session part of every scheduler step but Create and End session (SessionControl):
	/// either a direct connection or the name of a session that an earlier step created.
	/// </summary>
	public class SessionBinder : ConnectionBinder
	{
		public HostTypeConnection HostTypeConnection { get; set; }
		public ProxyType ProxyType { get; set; }

		public ProxyType[] ProxyTypes
		{
			get { return (ProxyType[])System.Enum.GetValues(typeof(ProxyType)); }
		}

		protected override bool IsCustomProxy
		{
			get { return ProxyType == ProxyType.Custom; }
		}

		public override void Load(AmlParam p, IActivityPane pane)
		{
			HostTypeConnection = p.GetString("CONNECTION").StringToEnum(HostTypeConnection.URLPort);
			if (HostTypeConnection == HostTypeConnection.Session)
			{
				SessionName = p.GetString("SESSION");
				return;
			}
			ProxyType = p.GetString("PROXYTYPE").StringToEnum(ProxyType.Default);
			LoadHost(p, pane);
		}

		public override void Save(AmlParam p, IActivityPane pane)
		{
			p.Set("CONNECTION", HostTypeConnection);
			if (HostTypeConnection == HostTypeConnection.Session)
				p.Set("SESSION", SessionName);
			else
				SaveHost(p, pane, ProxyType);
		}
	}
}
