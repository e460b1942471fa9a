/*
 * btnActive_Click gets the institution id from frmMenu.GetAPIJapanCode, passes it with
 * AppInfo.PASS_ACTIVE to frmMenu.GetAPIPassword, and compares the reply, with its newlines
 * removed, to the typed password. On a match it writes the encrypted activation mark and password
 * for the current mode into the account file and keeps the other mode's fields. It then sets
 * frmMain._activated and DialogResult OK; btnExit sets DialogResult No.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using log4net;
using ORCA_Bridge.Utilities;

namespace ORCA_Bridge
{
    /// <summary>
    /// Asks for the activation password and checks it with the licence server, as
    /// frmMenu.ActiveApp does; only a match stores the activation in the account file.
    /// </summary>
    public partial class frmActivation : Form
    {
        private static readonly ILog Log4Net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly frmMenu _frmMenu;

        public frmActivation(frmMenu menu)
        {
            InitializeComponent();
            _frmMenu = menu;
        }

        private async void btnActive_Click(object sender, EventArgs e)
        {
            // The button stays disabled during the awaits, so a second click cannot start a second
            // check; it is enabled again whatever the outcome.
            btnActive.Enabled = false;
            string password = txtPassword.Text;
            string passText = null;
            try
            {
                var japanCode = await _frmMenu.GetAPIJapanCode("04");
                var jpCode = japanCode?.system1001res?.Medical_Information?.Institution_Id;
                // With no id or an empty password, passText stays null, which fails the check
                // below without a password request.
                if (!string.IsNullOrEmpty(jpCode) && !string.IsNullOrEmpty(password))
                {
                    passText = await _frmMenu.GetAPIPassword(jpCode, AppInfo.PASS_ACTIVE);
                }
            }
            catch (Exception ex)
            {
                Log4Net.Error($"Form {Name} -btnActive_Click: " + ex.ToString());
            }
            btnActive.Enabled = true;

            // Newlines are removed from the reply first; e.g. a reply "abc\n" matches a typed abc.
            if (passText == null || passText.Replace("\n", "") != password)
            {
                Log4Net.Error($"Form {Name} -btnActive_Click: Activation failed");
                MessageBox.Show("アクティベーションに失敗しました。", "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The file is read again so that the other mode's stored values survive the rewrite.
            var objAccount = Helpers.GetAccount();
            if (AppInfo.CLOUD_LOCAL == "True")
            {
                objAccount.ACTIVE_CLOUD = Helpers.Encrypt(AppInfo.KEY_ACTIVE, true);
                objAccount.PASS_CLOUD = Helpers.Encrypt(password, true);
            }
            else
            {
                objAccount.ACTIVE_LOCAL = Helpers.Encrypt(AppInfo.KEY_ACTIVE, true);
                objAccount.PASS_LOCAL = Helpers.Encrypt(password, true);
            }
            // Code page 65001 is UTF-8, and the whole file is overwritten.
            using (TextWriter writer = new StreamWriter(AppInfo.PATH_XML_ACCOUNT, false, Encoding.GetEncoding(65001)))
            {
                new XmlSerializer(objAccount.GetType()).Serialize(writer, objAccount);
            }
            frmMain._activated = true;
            Log4Net.Info($"Form {Name} -btnActive_Click: Activation OK");
            DialogResult = DialogResult.OK;
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }
    }
}
