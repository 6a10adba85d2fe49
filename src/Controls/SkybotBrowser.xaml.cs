/*
 * Lets the user keep named scheduler connection profiles under the current user's registry,
 * connect with one of them, list names of one kind from the server and hand the chosen name back
 * through events. Each profile is a registry subkey named after the connection, and that subkey
 * holds an encrypted "Tagline" value containing the saved logon markup. Connecting decrypts that
 * markup, builds a session from it, and fills a sorted collection that the name list is bound to.
 * FetchData decides which kind of name is listed. ActivityPane must be set before Edit, Save or
 * Connect are used, since encryption, decryption and the parameter template all come from it. The
 * window's size is written on every close and restored in the constructor.
 */
using AutoMate.Plugins.BrareRa.Actions;
using AutoMate.Plugins.BrareRa.SkybotClient;
using AutoMate.Plugins.UI.WPF;
using AutoMate.Plugins.UI.WPF.Controls;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using AutoMate.Utilities.v11;

namespace AutoMate.Plugins.BrareRa.UI.Controls
{
    public partial class SkybotBrowser : Window
    {
        /// <summary>
        /// Receives the single name the user picked from the list.
        /// </summary>
        public delegate void SkybotBrowserHandler(string name);

        /// <summary>
        /// Raised right after a name is delivered, with the browser as sender; the window does not
        /// close itself.
        /// </summary>
        public delegate void SkybotBrowserCancel(object sender);

        public event SkybotBrowserHandler skybotBrowserHandler;
        public event SkybotBrowserCancel skybotBrowserCancel;

        /// <summary>
        /// Session built at connect time from the stored tagline and passed to every list request;
        /// it is only reassigned when a non-empty tagline is found.
        /// </summary>
        SkybotSessionConstruct skybotSession;
        ActivityPropertyPane _ActivityPane;

        /// <summary>
        /// Chooses the list loaded on connect; the values "Job", "JobSuite", "Variable",
        /// "NotificationList" and "Agent" are compared case-sensitively, and any other value loads
        /// nothing.
        /// </summary>
        public string FetchData { get; set; }

        /// <summary>
        /// Setting the pane also passes it to the logon control.
        /// </summary>
        public ActivityPropertyPane ActivityPane
        {
            get { return _ActivityPane; }
            set
            {
                _ActivityPane = value;
                loginSkybotProperty.ActivePane = _ActivityPane;
            }
        }

        /// <summary>
        /// Backing store for the name list; every loader clears it and then refills it.
        /// </summary>
        ObservableCollection<SkybotData> SkybotDataCollection = new ObservableCollection<SkybotData>();

        public SkybotBrowser()
        {
            InitializeComponent();

            // The list binds to a CollectionViewSource over the collection rather than to the
            // collection itself, so the Name ascending sort added below applies to every item
            // added later.
            CollectionViewSource viewSource = new CollectionViewSource();
            viewSource.Source = SkybotDataCollection;

            Binding binding = new Binding();
            binding.Source = viewSource;

            BindingOperations.SetBinding(skybotNameList, SortableListView.ItemsSourceProperty, binding);

            viewSource.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));

            // The list stays disabled until a connection succeeds.
            listViewPanel.IsEnabled = false;

            // The connection combo is filled before the first entry is selected, so that selection
            // enables Edit and Delete; the saved size is restored last.
            GetSiteNames();
            if (cboConnections.Items.Count > 0)
                cboConnections.SelectedIndex = 0;
            RestoreHeightAndWidth();
        }

        /// <summary>
        /// Writes the current Height and Width to the connections key, opened writable and created
        /// if absent. Called from Window_Closing.
        /// </summary>
        private void SaveHeightAndWidth()
        {
            RegistryKey rkConnection = Registry.CurrentUser.OpenSubKey(InfoManager.GetSkybotConnectionRegistryPath(), true);
            if (rkConnection == null)
            {
                rkConnection = Registry.CurrentUser.CreateSubKey(InfoManager.GetSkybotConnectionRegistryPath());
            }
            rkConnection.SetValue("Height", this.Height);
            rkConnection.SetValue("Width", this.Width);
            rkConnection.Close();
        }

        /// <summary>
        /// Restores the size saved at the last close. Both values must be present; the doubles were
        /// stored as text and are parsed back, e.g. "612.5" becomes 612.5.
        /// </summary>
        private void RestoreHeightAndWidth()
        {
            RegistryKey rkConnection = Registry.CurrentUser.OpenSubKey(InfoManager.GetSkybotConnectionRegistryPath());
            if (rkConnection == null)
            {
                rkConnection = Registry.CurrentUser.CreateSubKey(InfoManager.GetSkybotConnectionRegistryPath());
            }
            object height = rkConnection.GetValue("Height");
            object width = rkConnection.GetValue("Width");
            rkConnection.Close();

            if (height != null && width != null)
            {
                this.Height = Convert.ToDouble(height.ToString());
                this.Width = Convert.ToDouble(width.ToString());
            }
        }

        private void Reset()
        {
            loginSkybotProperty.HideExpressionBuilder();
            loginSkybotProperty.Reset();
        }

        /// <summary>
        /// Every direct subkey of the connections key is one saved profile, and its name is what
        /// appears in the combo.
        /// </summary>
        private void GetSiteNames()
        {
            cboConnections.Items.Clear();
            RegistryKey rkConnection = Registry.CurrentUser.OpenSubKey(InfoManager.GetSkybotConnectionRegistryPath());
            if (rkConnection == null)
            {
                rkConnection = Registry.CurrentUser.CreateSubKey(InfoManager.GetSkybotConnectionRegistryPath());
            }
            foreach (string subKeyName in rkConnection.GetSubKeyNames())
            {
                cboConnections.Items.Add(subKeyName);
            }
            rkConnection.Close();
        }

        public void SendSkybotBrowserData(string name)
        {
            if (skybotBrowserHandler != null)
            {
                skybotBrowserHandler(name);
            }
        }

        /// <summary>
        /// Acts only when exactly one item is selected. It sends the name, then raises the cancel
        /// event, and any exception is shown to the user.
        /// </summary>
        private void SkybotBrowserData()
        {
            try
            {
                if (skybotNameList.SelectedItems.Count == 1)
                {
                    SkybotData selectedItem = skybotNameList.SelectedItems[0] as SkybotData;
                    string name = selectedItem.Name;
                    SendSkybotBrowserData(name);

                    if (skybotBrowserCancel != null)
                    {
                        skybotBrowserCancel(this);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }

        }

        /// <summary>
        /// Reads the profile named by the combo text. A missing value gives an empty string, and
        /// blank strings are returned without decryption.
        /// </summary>
        private string GetSkybotTagline()
        {

            string tagline;
            RegistryKey rkConnection = Registry.CurrentUser.OpenSubKey(InfoManager.GetSkybotConnectionRegistryPath() + cboConnections.Text);
            if (rkConnection == null)
            {
                rkConnection = Registry.CurrentUser.CreateSubKey(InfoManager.GetSkybotConnectionRegistryPath() + cboConnections.Text);
            }
            if (rkConnection.GetValue("Tagline") != null)
                tagline = (String)rkConnection.GetValue("Tagline");
            else
                tagline = String.Empty;
            rkConnection.Close();

            if (!string.IsNullOrWhiteSpace(tagline))
                tagline = ActivityPane.Decrypt(tagline);

            return tagline;
        }

        /// <summary>
        /// Writes to the subkey named by the site name typed into the logon control, not by the
        /// combo text. A profile edited under a new name therefore goes to a new subkey, and the
        /// old one stays listed. Blank taglines are stored without encryption.
        /// </summary>
        private void SaveSkybotTagline(string tagline)
        {
            RegistryKey rkConnection = Registry.CurrentUser.OpenSubKey(InfoManager.GetSkybotConnectionRegistryPath() + loginSkybotProperty.txtSkybotSiteName.Text, true);
            if (rkConnection == null)
            {
                rkConnection = Registry.CurrentUser.CreateSubKey(InfoManager.GetSkybotConnectionRegistryPath() + loginSkybotProperty.txtSkybotSiteName.Text);
            }

            if (!string.IsNullOrWhiteSpace(tagline))
                tagline = ActivityPane.Encrypt(tagline);

            rkConnection.SetValue("Tagline", tagline);
            rkConnection.Close();
        }

        private void ChangeButtonState(bool enabled)
        {
            newColumn.IsEnabled = enabled;
            editColumn.IsEnabled = enabled;
            deleteColumn.IsEnabled = enabled;
        }

        /// <summary>
        /// Opens the outer Server tab and then its inner Connection tab (index 1) for editing a
        /// profile.
        /// </summary>
        private void ChangeTabView()
        {
            ChangeButtonState(false);
            tabServerOutput.SelectedIndex = 0;
            tabctrlFill.SelectedIndex = 1;
        }

        /// <summary>
        /// Each loader clears the collection and asks the client for every name of its kind, using
        /// an empty field filter and the current session. The result's Value is cast to
        /// List&lt;string&gt;, and a failed cast or call propagates to lnkConnect_Click.
        /// </summary>
        private void GetSkybotJobNameList()
        {
            SkybotDataCollection.Clear();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            SkybotResultConstruct resultObject = new SkybotClient.SkybotClient().GetListOfJobs(fields, skybotSession);
            List<string> nameList = (List<string>)resultObject.Value;
            foreach (string name in nameList)
            {
                SkybotData skybotData = new SkybotData();
                skybotData.Name = name;
                SkybotDataCollection.Add(skybotData);
            }
        }

        /// <summary>
        /// Same pattern as the job list, for job suites.
        /// </summary>
        private void GetSkybotJobSuiteNameList()
        {
            SkybotDataCollection.Clear();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            SkybotResultConstruct resultObject = new SkybotClient.SkybotClient().GetListOfJobSuites(fields, skybotSession);
            List<string> nameList = (List<string>)resultObject.Value;
            foreach (string name in nameList)
            {
                SkybotData skybotData = new SkybotData();
                skybotData.Name = name;
                SkybotDataCollection.Add(skybotData);
            }
        }

        /// <summary>
        /// Same pattern, for variables.
        /// </summary>
        private void GetSkybotVariablesList()
        {
            SkybotDataCollection.Clear();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            SkybotResultConstruct resultObject = new SkybotClient.SkybotClient().GetListOfVariables(fields, skybotSession);
            List<string> nameList = (List<string>)resultObject.Value;
            foreach (string name in nameList)
            {
                SkybotData skybotData = new SkybotData();
                skybotData.Name = name;
                SkybotDataCollection.Add(skybotData);
            }
        }

        /// <summary>
        /// Same pattern, for notification lists.
        /// </summary>
        private void GetSkybotNotificationList()
        {
            SkybotDataCollection.Clear();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            SkybotResultConstruct resultObject = new SkybotClient.SkybotClient().GetListOfNotificationLists(fields, skybotSession);
            List<string> nameList = (List<string>)resultObject.Value;
            foreach (string name in nameList)
            {
                SkybotData skybotData = new SkybotData();
                skybotData.Name = name;
                SkybotDataCollection.Add(skybotData);
            }
        }

        /// <summary>
        /// Same pattern, for agents.
        /// </summary>
        private void GetSkybotAgentsList()
        {
            SkybotDataCollection.Clear();
            Dictionary<string, string> fields = new Dictionary<string, string>();
            SkybotResultConstruct resultObject = new SkybotClient.SkybotClient().GetListOfAgents(fields, skybotSession);
            List<string> nameList = (List<string>)resultObject.Value;
            foreach (string name in nameList)
            {
                SkybotData skybotData = new SkybotData();
                skybotData.Name = name;
                SkybotDataCollection.Add(skybotData);
            }
        }

        /// <summary>
        /// Saves the size on every close, whatever way the window is closed.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            SaveHeightAndWidth();
        }

        private void skybotNameList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Select is usable only with exactly one selected name, which matches the check in
            // SkybotBrowserData.
            btnSelect.IsEnabled = skybotNameList.SelectedItems.Count == 1;
        }

        private void skybotNameList_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SkybotBrowserData();
        }

        /// <summary>
        /// Edit and Delete act on the selected profile, so they are enabled only when one is
        /// selected.
        /// </summary>
        private void cboConnections_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cboConnections.SelectedIndex > -1)
            {
                btnEdit.IsEnabled = true;
                btnDelete.IsEnabled = true;
            }
            else
            {
                btnEdit.IsEnabled = false;
                btnDelete.IsEnabled = false;
            }
        }

        /// <summary>
        /// Connects with the profile named in the combo. It swaps the link for "Authenticating...",
        /// blocks New, enables the list, builds the session from the decrypted markup and loads the
        /// list chosen by FetchData. Any exception, including a failed session or list call, resets
        /// the controls through the disconnect handler and shows the message.
        /// </summary>
        private void lnkConnect_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(cboConnections.Text))
                {
                    txtConnect.Visibility = Visibility.Hidden;
                    txtAuthenticating.Visibility = Visibility.Visible;
                    btnNew.IsEnabled = false;
                    listViewPanel.IsEnabled = true;

                    string tagline = GetSkybotTagline();
                    if (!string.IsNullOrEmpty(tagline))
                    {
                        skybotSession = Utilities.GetSkybotSession(AmPluginComponent.CreateParam(tagline), ActivityPane);
                    }

                    if (FetchData.Equals("Job"))
                        GetSkybotJobNameList();
                    else if (FetchData.Equals("JobSuite"))
                        GetSkybotJobSuiteNameList();
                    else if (FetchData.Equals("Variable"))
                        GetSkybotVariablesList();
                    else if (FetchData.Equals("NotificationList"))
                        GetSkybotNotificationList();
                    else if (FetchData.Equals("Agent"))
                        GetSkybotAgentsList();

                    txtAuthenticating.Visibility = Visibility.Hidden;
                    txtDisconnect.Visibility = Visibility.Visible;
                }
                else
                {
                    MessageBox.Show("Not connected!!!");
                }

            }
            catch (Exception exception)
            {
                // The disconnect handler ignores its arguments, so passing nulls is enough to
                // restore the disconnected state.
                lnkDisconnect_Click(null, null);
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Only resets the controls to the disconnected state; the session field and the listed
        /// names are left as they are.
        /// </summary>
        private void lnkDisconnect_Click(object sender, RoutedEventArgs e)
        {
            btnNew.IsEnabled = true;
            txtAuthenticating.Visibility = Visibility.Hidden;
            txtDisconnect.Visibility = Visibility.Hidden;
            txtConnect.Visibility = Visibility.Visible;
            listViewPanel.IsEnabled = false;
        }

        /// <summary>
        /// Index 1 is the Connection editing tab, and while it is shown the connection bar is
        /// disabled. The handler reads tabctrlFill.SelectedIndex instead of the event args, so
        /// selection events bubbling up from the name list keep the state that matches the current
        /// tab.
        /// </summary>
        private void tabctrlFill_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabctrlFill.SelectedIndex == 1)
            {
                spTopLeft.IsEnabled = false;
            }
            else
            {
                spTopLeft.IsEnabled = true;
                spTopLeft.Visibility = Visibility.Visible;
            }
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            // Clears the logon control before showing it, so no values from an earlier edit
            // remain.
            Reset();
            ChangeTabView();
        }

        /// <summary>
        /// Loads the combo's stored profile into the logon control; a profile with no tagline opens
        /// empty.
        /// </summary>
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            Reset();

            string tagline = GetSkybotTagline();
            if (!String.IsNullOrEmpty(tagline))
            {
                var aml = AmPluginComponent.CreateParam(tagline);
                loginSkybotProperty.Load(aml);
            }

            ChangeTabView();
        }

        /// <summary>
        /// Removes the selected profile's whole subkey if it exists, then reloads the combo. If no
        /// profiles remain, nothing is selected, and Edit and Delete become disabled.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            RegistryKey rkConnection = Registry.CurrentUser.OpenSubKey(InfoManager.GetSkybotConnectionRegistryPath() + cboConnections.Text);
            if (rkConnection != null)
            {
                rkConnection.Close();
                Registry.CurrentUser.DeleteSubKeyTree(InfoManager.GetSkybotConnectionRegistryPath() + cboConnections.Text);
            }

            GetSiteNames();

            if (cboConnections.Items.Count > 0)
            {
                cboConnections.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// An exception from Validate counts as failed validation; in that case nothing is saved
        /// and the Connection tab stays open.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            bool validationState = false;
            try
            {
                validationState = loginSkybotProperty.Validate();
            }
            catch
            {
            }

            if (validationState)
            {
                // The logon control writes into a parameter created from the pane's Info, and the
                // resulting markup is encrypted and stored as the profile's tagline.
                var aml = AmPluginComponent.CreateParam(ActivityPane.Info);
                loginSkybotProperty.Save(aml);
                SaveSkybotTagline(aml.Markup);
                tabctrlFill.SelectedIndex = 0;

                // After the combo is reloaded, the saved profile is reselected by its site name;
                // if that name is not found, the selection is left as is.
                GetSiteNames();
                if (cboConnections.Items.Count > 0)
                {
                    int index = cboConnections.Items.IndexOf(loginSkybotProperty.txtSkybotSiteName.Text);
                    if (index >= 0)
                    {
                        cboConnections.SelectedIndex = index;
                    }
                }

                ChangeButtonState(true);
            }
        }

        /// <summary>
        /// Returns to the list without saving anything the logon control holds.
        /// </summary>
        private void btnBack_Click(object sender, RoutedEventArgs e)
        {
            ChangeButtonState(true);
            tabctrlFill.SelectedIndex = 0;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            SkybotBrowserData();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            ActivityPane.DisplayBrowserHelp(44);
        }
    }
}
