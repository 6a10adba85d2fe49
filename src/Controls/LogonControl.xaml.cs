/*
 * Edits an action's connection settings: site name, notes, address, port, user name, password,
 * HTTPS flag and an optional proxy with its own credentials. Load copies values from an AmlParam
 * into the fields and Save writes them back. Both passwords go through the GenericBinder's
 * password helpers together with the active pane. Validate hands each field check to the pane.
 * ActivePane must be assigned before Validate, Load or Save, since all three call it or pass it
 * on.
 */
using System;
using AutoMate.Plugins;
using AutoMate.Plugins.BrareRa.Binders;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Resources.Plugins.BrareRa;
using System.Windows.Controls;
using AutoMate.Plugins.BrareRa.Actions;
using AutoMate.Plugins.UI.WPF.Controls;
using System.Linq;
using AutoMate.Utilities.v11;


namespace AutoMate.Plugins.BrareRa.UI.Controls
{
    /// <summary>
    /// Interaction logic for LogonControl.xaml
    /// </summary>
    public partial class LogonControl : UserControl
    {
        private ActivityPropertyPane _ActivePane;

        public LogonControl()
        {
            // The binder is set before InitializeComponent so that bindings created by the markup
            // find it as their source.
            DataContext = new GenericBinder();
            InitializeComponent();
        }

        public GenericBinder Binder
        {
            get
            {
                // Recreates a binder if the data context was cleared, so this getter does not
                // return null.
                if (DataContext == null)
                {
                    DataContext = new GenericBinder();
                }
                return (GenericBinder)DataContext;
            }
        }

        /// <summary>
        /// Gets or sets the active pane which manages this
        /// so we can determine variables, etc.
        /// </summary>
        public ActivityPropertyPane ActivePane
        {
            get { return _ActivePane; }
            set
            {
                _ActivePane = value;

                // The pane's credential variables reach both password boxes only when the pane has
                // an action; otherwise the boxes keep what they had.
                if (_ActivePane != null && _ActivePane.Action != null)
                {
                    txtPassword.CredentialVariablesExternal = _ActivePane.CredentialVariables;
                    txtProxyPassword.CredentialVariablesExternal = _ActivePane.CredentialVariables;
                }
            }
        }

        /// <summary>
        /// At the time of the Ok/Save/Done, Validate the entries in the GUI.
        /// Returns whether or not they are valid.
        /// </summary>
        /// <returns>bool</returns>
        public bool Validate()
        {
            // Checks run in a fixed order and stop at the first failure, so fields after it aren't
            // checked in that call.
            if (!ActivePane.Validate(txtSkybotSiteName, !string.IsNullOrEmpty(txtSkybotSiteName.Text), R.ErrorSiteNameEmpty))
                return false;

            if (!ActivePane.Validate(txtIP, !string.IsNullOrEmpty(txtIP.Text), R.ErrorURLEmpty))
                return false;

            if (!ActivePane.Validate(txtPort, !string.IsNullOrEmpty(txtPort.Text), R.ErrorPortEmpty))
                return false;

            if (!ActivePane.Validate(txtUserName, !string.IsNullOrEmpty(txtUserName.Text), R.ErrorUserNameEmpty))
                return false;

            if (!ActivePane.Validate(txtPassword, !string.IsNullOrEmpty(txtPassword.Password), R.ErrorPasswordEmpty))
                return false;



            // If a custom proxy has been selected, then ProxyServer and ProxyPort are required.
            //   If AuthenticationCheck has been selected, then ProxyUsername and ProxyPassword are required.
            //   Validate all.
            if (cmbProxyType.SelectedIndex == (int)ProxyType.Custom)
            {
                if (!ActivePane.Validate(txtProxyServer, !string.IsNullOrEmpty(txtProxyServer.Text), R.ErrorMissingProxyServer))
                    return false;
                if (!ActivePane.Validate(txtProxyPort, !string.IsNullOrEmpty(txtProxyPort.Text), R.ErrorMissingProxyPort))
                    return false;
                if (chbUseProxyAuth.IsChecked == true)
                {
                    if (!ActivePane.Validate(txtProxyUsername, !string.IsNullOrEmpty(txtProxyUsername.Text), R.ErrorMissingProxyUsername))
                        return false;
                    if (!ActivePane.Validate(txtProxyPassword, !string.IsNullOrEmpty(txtProxyPassword.Password), R.ErrorMissingProxyPassword))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Resets all GUI entry fields/values.
        /// </summary>
        public void Reset()
        {
            // Clears the text and password boxes but leaves the HTTPS box, proxy type and proxy
            // authentication box as they are.
            txtSkybotSiteName.Text = string.Empty;
            txtSkybotNotes.Text = string.Empty;
            txtIP.Text = string.Empty;
            txtPort.Text = string.Empty;
            txtUserName.Text = string.Empty;
            txtPassword.Password = string.Empty;
            txtProxyServer.Text = string.Empty;
            txtProxyPort.Text = string.Empty;
            txtProxyUsername.Text = string.Empty;
            txtProxyPassword.Password = string.Empty;
        }

        /// <summary>
        /// Loads up the the GUI with values from the incoming parameter.
        /// </summary>
        /// <param name="p">The parameter that holds the values.</param>
        public void Load(AmlParam p)
        {
            // The password is read only when its key exists, so a missing key leaves the password
            // box as it was.
            txtSkybotSiteName.Text = p.GetString("SkybotSiteName");
            txtSkybotNotes.Text = p.GetString("SkybotNotes");
            txtIP.Text = p.GetString("IP");
            txtPort.Text = p.GetString("PORT");
            txtUserName.Text = p.GetString("UserName");
            chUseHttps.IsChecked =(p.GetBoolean("UseHttps"));

            if (p.Has("Password"))
                txtPassword.Password = Binder.LoadPasswordField(p, p.GetString("Password"), ActivePane);
  
            // Default is passed as the fallback type. The combo index is the enum's number, so the
            // combo items must follow the ProxyType order.
            ProxyType proxy = StringUtilities.StringToEnum<ProxyType>(p.GetString("PROXYTYPE"), ProxyType.Default);
            cmbProxyType.SelectedIndex = (int)proxy;

            //the default
            txtProxyPort.Text = "808";

            //do we have proxy settings?
            if (proxy != ProxyType.NoProxy && proxy != ProxyType.Default)
            {
                // Server, port and credentials are read only for proxy types other than NoProxy
                // and Default. For those two, the port box still shows 808.
                txtProxyServer.Text = p.GetString("PROXYSERVER");
                if (p.Has("PROXYPORT"))
                    txtProxyPort.Text = p.GetString("PROXYPORT");

                //authenticate?
                if (p.Has("PROXYUSERNAME") && p.Has("PROXYPASSWORD"))
                {
                    // Authentication is ticked only when both the user name and password keys
                    // exist, matching Save, which writes the two together.
                    chbUseProxyAuth.IsChecked = true;
                    txtProxyUsername.Text = p.GetString("PROXYUSERNAME");
                    txtProxyPassword.Password = Binder.LoadPasswordField(p, p.GetString("PROXYPASSWORD"), ActivePane); 
                }
            }
        }

        /// <summary>
        /// Saves the values in the GUI fields, into the incoming parameter.
        /// </summary>
        /// <param name="p">The AmlParam incoming into which the values are to be stored.</param>
        public void Save(AmlParam p)
        {
            // Site name and notes are written only when filled in, while address, port and user
            // name are always written, even when empty. An unset HTTPS box is saved as false.
            if (!string.IsNullOrEmpty(txtSkybotSiteName.Text))  p.Set("SkybotSiteName", txtSkybotSiteName.Text);
            if (!string.IsNullOrEmpty(txtSkybotNotes.Text))     p.Set("SkybotNotes", txtSkybotNotes.Text);
            p.Set("IP",        txtIP.Text);
            p.Set("PORT",      txtPort.Text);
            p.Set("UserName",  txtUserName.Text);
            p.Set("UseHttps",  chUseHttps.IsChecked == true);
   
            // An empty password box writes no password key.
            if (!string.IsNullOrEmpty(txtPassword.Password))    Binder.SetPasswordField(p, txtPassword.Password,                                    "Password",                                ActivePane);

            // The combo index is cast straight back to ProxyType. Default writes no proxy keys,
            // which Load reads back through its Default fallback. NoProxy writes only the type.
            var proxyType=(ProxyType)cmbProxyType.SelectedIndex;
            if (proxyType != ProxyType.Default)
            {
                p.Set("PROXYTYPE", proxyType);
                if (proxyType != ProxyType.NoProxy)
                {
                    p.Set("PROXYSERVER", txtProxyServer.Text);
                    // A port of 808 is left out because Load fills in 808 when the key is missing.
                    // For example, 8080 is stored, while 808 round-trips as an absent key.
                    if (!txtProxyPort.Text.Equals("808"))
                    {
                        p.Set("PROXYPORT", txtProxyPort.Text);
                    }
                    if (chbUseProxyAuth.IsChecked == true)
                    {
                        p.Set("PROXYUSERNAME", txtProxyUsername.Text);
                        // The proxy password is written even when empty; Validate demands it only
                        // for the Custom type with authentication ticked.
                        Binder.SetPasswordField(p, txtProxyPassword.Password, "PROXYPASSWORD",                                ActivePane);
                    }
                }
            }
        }

        /// <summary>
        /// Switches off the expression builder on the site, notes, address, port, user and proxy
        /// text boxes. The two password boxes are cleared instead.
        /// </summary>
        public void HideExpressionBuilder()
        {
            txtSkybotSiteName.IsExpressionBuilderEnabled = false;
            txtSkybotNotes.IsExpressionBuilderEnabled = false;
            txtIP.IsExpressionBuilderEnabled = false;
            txtPort.IsExpressionBuilderEnabled = false;
            txtUserName.IsExpressionBuilderEnabled = false;
            txtPassword.Password = string.Empty;
            
            txtProxyServer.IsExpressionBuilderEnabled = false;
            txtProxyPort.IsExpressionBuilderEnabled = false;
            txtProxyUsername.IsExpressionBuilderEnabled = false;
            txtProxyPassword.Password = string.Empty;
        }
    }

}
