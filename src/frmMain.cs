using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace ORCA_Bridge
{
    /// <summary>
    /// The work window: shows the settings or the registration screen inside itself, opens the
    /// insurance mapping, and brings the menu back when it closes.
    /// </summary>
    public partial class frmMain : Form
    {
        private static readonly ILog Log4Net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public static bool _activated = false;
        private Form _currentForm;
        private readonly string _formName;

        public frmMain(string formName, string active)
        {
            InitializeComponent();
            if (active == "True")
            {
                _activated = true;
            }
            _formName = formName;
        }

        /// <summary>
        /// The first screen is made once the window is shown: under Mono, ShowDialog disables
        /// every form that exists before it, the embedded one too.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            ShowScreen(_formName);
        }

        /// <summary>
        /// Enables the buttons that need activation.
        /// </summary>
        public void EnableButton(bool status)
        {
            btnRegister.Enabled = status;
            btnInsurrance.Enabled = status;
        }

        private void ShowScreen(string formName)
        {
            if (_currentForm != null)
            {
                _currentForm.Close();
                _currentForm.Dispose();
            }
            _currentForm = formName == "frmRegisterUser" ? (Form)new frmRegisterUser() : new frmConnectAPI();
            _currentForm.TopLevel = false;
            _currentForm.FormBorderStyle = FormBorderStyle.None;
            _currentForm.Dock = DockStyle.Fill;
            pnlContent.Controls.Add(_currentForm);
            _currentForm.Show();
            Log4Net.Info($"Form {Name} -ShowScreen: " + formName);
        }

        private void btnSetting_Click(object sender, EventArgs e)
        {
            ShowScreen("frmConnectAPI");
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            ShowScreen("frmRegisterUser");
        }

        private void btnInsurrance_Click(object sender, EventArgs e)
        {
            using (var f = new frmInsuarranceRegister())
            {
                f.ShowDialog();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.OpenForms.OfType<frmMenu>().FirstOrDefault()?.Show();
        }
    }
}
