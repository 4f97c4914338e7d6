using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Zentevik.GALNENIA.SpeechExec.Common.Constants;
using Zentevik.GALNENIA.SpeechExec.Common.Enums;
using Zentevik.GALNENIA.SpeechExec.Common.EventHandling;
using Zentevik.GALNENIA.SpeechExec.Common.UserSettings;
using Zentevik.GALNENIA.SpeechExec.DeviceConfigurationWizard;
using Zentevik.GALNENIA.SpeechExec.Worklist.Controllers;

namespace Zentevik.GALNENIA.SpeechExec.Worklist.Forms.NewUserWizard
{
    /// <summary>
    /// The pages of the new-user wizard: a welcome; the name the user's dictations are shown
    /// under, the Windows user name or one of the user's own; and, when one foot control is
    /// connected, its pedal style (the device wizard's foot control page). ApplyChanges stores
    /// the name in SettingsObject and saves the user's settings; SetFootControlPedalStyle writes
    /// the pedal style to the foot control.
    /// </summary>
    public partial class NewUserWizard : UserControl
    {
        // Help topics of the pages
        private const int HELP_ID_NEW_USER = 140;
        private const int HELP_ID_FOOT_CONTROL = 141;

        private readonly UltraTabControl m_pages = new UltraTabControl { Dock = DockStyle.Fill, Style = UltraTabControlStyle.Wizard };
        private readonly UltraTab m_tabUserName;
        private readonly UltraTab m_tabFootControl;
        private readonly RadioButton m_rbWindowsUserName = new RadioButton { AutoSize = true, Checked = true, Location = new Point(16, 50) };
        private readonly RadioButton m_rbCustomUserName = new RadioButton { Text = "Use this name:", AutoSize = true, Location = new Point(16, 80) };
        private readonly TextBox m_txtUserName = new TextBox { Enabled = false, Location = new Point(36, 106), Width = 300 };
        private readonly FootControlWizard m_footControlWizard = new FootControlWizard { Dock = DockStyle.Fill };
        private int m_pageIndex;

        public event EventHandler OnUserNameTextChanged;
        public event EventHandler OnUseWindowsUserNameRadioButtonCheckedChanged;

        /// <summary>
        /// Would tell, with true, that no Dragon user was found to choose from; the wizard has no
        /// page of Dragon users, as no speech recognition engine lists its users here.
        /// </summary>
        public event TemplatedVoidDelegate<bool> SelectedDragonUserChanged;

        public NewUserWizard()
        {
            UltraTabPageControl welcomePage = new UltraTabPageControl { Name = "tpWelcome" };
            welcomePage.Controls.Add(new Label { Text = "This wizard sets up the worklist for you. Click Next to continue.", Location = new Point(16, 16), Size = new Size(540, 60) });

            m_rbWindowsUserName.Text = "Use the Windows user name (" + System.Environment.UserName + ")";
            m_rbWindowsUserName.CheckedChanged += (sender, e) =>
            {
                m_txtUserName.Enabled = !m_rbWindowsUserName.Checked;
                OnUseWindowsUserNameRadioButtonCheckedChanged?.Invoke(this, e);
            };
            m_txtUserName.TextChanged += (sender, e) => OnUserNameTextChanged?.Invoke(this, e);
            UltraTabPageControl userNamePage = new UltraTabPageControl { Name = "tpUserName" };
            userNamePage.Controls.AddRange(new Control[]
            {
                new Label { Text = "Your dictations are shown under this name:", Location = new Point(16, 16), AutoSize = true },
                m_rbWindowsUserName, m_rbCustomUserName, m_txtUserName
            });

            m_tabUserName = new UltraTab { Key = userNamePage.Name, TabPage = userNamePage, Text = "User name" };
            m_pages.Tabs.AddRange(new[] { new UltraTab { Key = welcomePage.Name, TabPage = welcomePage, Text = "Welcome" }, m_tabUserName });

            // The foot control page, on its pedal style, when one foot control of ours is connected.
            if (m_footControlWizard.GetDeviceInfo() == enDevConfWizResult.Success && m_footControlWizard.LoadWizard())
            {
                m_footControlWizard.ShowNextPage();
                UltraTabPageControl footControlPage = new UltraTabPageControl { Name = "tpFootControl" };
                footControlPage.Controls.Add(m_footControlWizard);
                m_tabFootControl = new UltraTab { Key = footControlPage.Name, TabPage = footControlPage, Text = "Foot control" };
                m_pages.Tabs.Add(m_tabFootControl);
            }
            Controls.Add(m_pages);
        }

        /// <summary>
        /// The user's settings the wizard reads and writes.
        /// </summary>
        public UserSettingsBase SettingsObject { get; set; }

        // What the host shows the wizard for; the pages are the same for all.
        public WorklistAppType AppType { get; set; }
        public enWorklistUserRoleEnum UserRole { get; set; }
        public SettingsWorkingStyleEnum WorkingStyle { get; set; }

        public string UserNameText
        {
            get { return m_txtUserName.Text; }
            set { m_txtUserName.Text = value; }
        }

        public bool UseCustomUserNameRadioButtonChecked
        {
            get { return m_rbCustomUserName.Checked; }
        }

        /// <summary>
        /// The help topic of the page shown.
        /// </summary>
        public int HelpID
        {
            get { return IsFootControlWizardPage ? HELP_ID_FOOT_CONTROL : HELP_ID_NEW_USER; }
        }

        public bool IsFirstPage
        {
            get { return m_pageIndex == 0; }
        }

        public bool IsLastPage
        {
            get { return m_pageIndex == m_pages.Tabs.Count - 1; }
        }

        public bool IsUserNamePage
        {
            get { return m_pages.Tabs[m_pageIndex] == m_tabUserName; }
        }

        public bool IsFootControlWizardPage
        {
            get { return m_pages.Tabs[m_pageIndex] == m_tabFootControl; }
        }

        /// <summary>
        /// Shows the next page (the last one stays) and returns its title.
        /// </summary>
        public string ShowNextPage()
        {
            Trace.LogEnter("NewUserWizard", "ShowNextPage");
            return showPage(Math.Min(m_pageIndex + 1, m_pages.Tabs.Count - 1));
        }

        /// <summary>
        /// Shows the previous page (the first one stays) and returns its title.
        /// </summary>
        public string ShowPreviousPage()
        {
            Trace.LogEnter("NewUserWizard", "ShowPreviousPage");
            return showPage(Math.Max(m_pageIndex - 1, 0));
        }

        private string showPage(int index)
        {
            m_pageIndex = index;
            m_pages.SelectedTab = m_pages.Tabs[index];
            return m_pages.Tabs[index].Text;
        }

        /// <summary>
        /// Shows the settings: a stored name other than the Windows user name selects the user's own
        /// name.
        /// </summary>
        public void transferSettingsToControls()
        {
            Trace.LogEnter("NewUserWizard", "transferSettingsToControls");

            string name = SettingsObject.getItem(SettingIDs.User_DisplayedName, (int)UserRole)?.ValueText ?? "";
            m_rbCustomUserName.Checked = name != "" && name != System.Environment.UserName;
            m_rbWindowsUserName.Checked = !m_rbCustomUserName.Checked;
            UserNameText = name;
        }

        /// <summary>
        /// Stores the chosen name (the Windows user name, or the one entered) and saves the settings.
        /// </summary>
        public void ApplyChanges()
        {
            Trace.LogEnter("NewUserWizard", "ApplyChanges");

            SettingsObject.setItem(SettingIDs.User_DisplayedName, UseCustomUserNameRadioButtonChecked ? UserNameText.Trim() : System.Environment.UserName);
            UserSettController.I.save();
        }

        /// <summary>
        /// Writes the pedal style chosen on the foot control page to the foot control.
        /// </summary>
        public void SetFootControlPedalStyle()
        {
            Trace.LogEnter("NewUserWizard", "SetFootControlPedalStyle");
            m_footControlWizard.UploadDeviceSettings();
        }
    }
}
