/*
 * Edits connection settings held in a SessionBinder. In URL/port mode it requires server, port,
 * user name and password. A custom proxy also needs proxy server and port, and proxy credentials
 * when authentication is on. In the other mode only a session name is required. The password boxes
 * have no binding, so Load copies the stored passwords in and Save copies them back.
 */
#region

using System.Windows;
using System.Windows.Controls;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using AutoMate.Resources.Plugins.BrareRa;

#endregion

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
	/// <summary>
	/// Interaction logic for SessionControl.xaml
	/// </summary>
	public partial class SessionControl
	{
		public SessionControl()
		{
			InitializeComponent();
		}

		public SessionBinder Binder
		{
			get { return (SessionBinder)DataContext; }
			set { DataContext = value; }
		}

		/// <summary>
		/// Checks run in order and stop at the first failure, so only one field is flagged at a
		/// time.
		/// </summary>
		public bool Validate(ActivityPropertyPane parent)
		{
			if( Binder.HostTypeConnection == HostTypeConnection.URLPort )
			{
				if( !parent.Validate(txtIP, !string.IsNullOrEmpty(txtIP.Text), R.ErrorURLEmpty) ) return false;
				if( !parent.Validate(txtPort, !string.IsNullOrEmpty(txtPort.Text), R.ErrorPortEmpty ) ) return false;
				if(!parent.Validate(txtUserName, !string.IsNullOrEmpty(txtUserName.Text), R.ErrorUserNameEmpty ) ) return false;
				if( !parent.Validate(txtPassword, !string.IsNullOrEmpty(txtPassword.Password), R.ErrorPasswordEmpty) )
				    return false;
				if( Binder.ProxyType == ProxyType.Custom )
				{
					if(!parent.Validate(txtProxyServer, !string.IsNullOrEmpty(txtProxyServer.Text), R.ErrorMissingProxyServer)) return false;
					if(!parent.Validate(txtProxyPort, !string.IsNullOrEmpty(txtProxyPort.Text), R.ErrorMissingProxyPort)) return false;
					if( Binder.UseAuth )
					{
						if( !parent.Validate(txtProxyUsername, !string.IsNullOrEmpty(txtProxyUsername.Text), R.ErrorMissingProxyUsername)) return false;
						if( !parent.Validate(txtProxyPassword, !string.IsNullOrEmpty(txtProxyPassword.Password), R.ErrorMissingProxyPassword)) return false;
					}
				}
			}
			else
			{
				if( !parent.Validate(cmbSession, !string.IsNullOrEmpty(cmbSession.Text), R.ErrorSessionEmpty) )
					return false;
			}
			return true;
		}

		/// <summary>
		/// Call this after the binder is set. The proxy password is filled in only for a custom
		/// proxy that has both a stored user and a stored password.
		/// </summary>
		public void Load()
		{
			if( Binder.HostTypeConnection == HostTypeConnection.URLPort )
			{
				txtPassword.Password = Binder.Password;
				if( Binder.ProxyType == ProxyType.Custom )
				{
					if( !string.IsNullOrEmpty(Binder.ProxyUser) && !string.IsNullOrEmpty(Binder.ProxyPassword) )
					{
						txtProxyPassword.Password = Binder.ProxyPassword;
					}
				}
			}
			
		}

		/// <summary>
		/// The proxy password is written only for a custom proxy with authentication on; in every
		/// other case the binder keeps its earlier value.
		/// </summary>
		public void Save()
		{
			if( Binder.HostTypeConnection == HostTypeConnection.URLPort )
			{
				Binder.Password = txtPassword.Password;
				if( Binder.ProxyType != ProxyType.None )
				{
					if( Binder.ProxyType == ProxyType.Custom )
					{
						if( Binder.UseAuth )
						{
							Binder.ProxyPassword = txtProxyPassword.Password;
						}
					}
				}
			}
		}
	}
}
