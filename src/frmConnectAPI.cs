/*
 * Loads the API connection settings from an XML file into this form's text boxes and check boxes,
 * and writes them back when saved. Load deserializes the file into M21_CONFIG_CONNECT_API and
 * copies each field to its control. Save first checks the three required fields, then serializes
 * the values back to the same path. Only a successful write goes on to copy them into the static
 * AppInfo fields and close AppInfo._websocket.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using log4net;
using ORCA_Bridge.Models;

namespace ORCA_Bridge
{
    /// <summary>
    /// Edits the API settings file that frmMenu.LoadInitConfig reads. Saving applies the values at
    /// once and closes the push socket, so that frmMenu's timer reconnects with them.
    /// </summary>
    public partial class frmConnectAPI : Form
    {
        private static readonly ILog Log4Net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public frmConnectAPI()
        {
            InitializeComponent();
        }

        private void frmConnectAPI_Load(object sender, EventArgs e)
        {
            try
            {
                M21_CONFIG_CONNECT_API config;
                using (var reader = new StreamReader(AppInfo.PATH_XML_M12_SETTING_API))
                {
                    config = (M21_CONFIG_CONNECT_API)new XmlSerializer(typeof(M21_CONFIG_CONNECT_API)).Deserialize(reader);
                }
                txtWsServer.Text = config.WS_SERVER;
                txtApiServer.Text = config.API_SERVER;
                txtApiPort.Text = config.API_PORT;
                txtApiUser.Text = config.API_USER;
                txtApiKey.Text = config.API_KEY;
                txtPem.Text = config.API_PEM12;
                txtPassPem.Text = config.PASS_PEM;
                txtPathJson.Text = config.PATH_JSON;
                // LOCAL_SERVER is kept as "1" or "0", and only exactly "1" checks the box. A
                // missing value or any other value shows as unchecked, and WEBORCA_ONPRE likewise
                // needs exactly "True".
                chkCloud.Checked = config.LOCAL_SERVER == "1";
                chkOnpre.Checked = config.WEBORCA_ONPRE == "True";
            }
            catch (Exception ex)
            {
                // A read or parse failure is only logged. No message is shown, and the controls
                // keep whatever they held.
                Log4Net.Error($"Form {Name} -frmConnectAPI_Load: " + ex.Message);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty. User, key, certificate, password and JSON path
            // may be left blank.
            if (string.IsNullOrWhiteSpace(txtWsServer.Text) || string.IsNullOrWhiteSpace(txtApiServer.Text) || string.IsNullOrWhiteSpace(txtApiPort.Text))
            {
                MessageBox.Show("プッシュ通知URL、APIサーバー、ポートを入力してください。", "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Only the three required values are trimmed. The others are saved exactly as typed,
            // spaces included.
            var config = new M21_CONFIG_CONNECT_API
            {
                WS_SERVER = txtWsServer.Text.Trim(),
                API_SERVER = txtApiServer.Text.Trim(),
                API_PORT = txtApiPort.Text.Trim(),
                API_USER = txtApiUser.Text,
                API_KEY = txtApiKey.Text,
                API_PEM12 = txtPem.Text,
                PASS_PEM = txtPassPem.Text,
                LOCAL_SERVER = chkCloud.Checked ? "1" : "0",
                WEBORCA_ONPRE = chkOnpre.Checked ? "True" : "False",
                PATH_JSON = txtPathJson.Text
            };
            try
            {
                // The false argument overwrites the file instead of appending, and code page 65001
                // is UTF-8.
                using (TextWriter writer = new StreamWriter(AppInfo.PATH_XML_M12_SETTING_API, false, Encoding.GetEncoding(65001)))
                {
                    new XmlSerializer(typeof(M21_CONFIG_CONNECT_API)).Serialize(writer, config);
                }
            }
            catch (Exception ex)
            {
                Log4Net.Error($"Form {Name} -btnSave_Click: " + ex.Message);
                MessageBox.Show("設定を保存できませんでした。", "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here leaves every AppInfo value and the open socket as they were, so a
                // failed write changes nothing at run time.
                return;
            }

            AppInfo.WS_SERVER = config.WS_SERVER;
            AppInfo.API_USER = config.API_USER;
            AppInfo.API_KEY = config.API_KEY;
            AppInfo.SERVER_API = config.API_SERVER;
            AppInfo.API_PORT = config.API_PORT;
            AppInfo.PATH_PEM = config.API_PEM12;
            AppInfo.PASSWORD_PEM = config.PASS_PEM;
            // The file stores "1"/"0" but AppInfo.CLOUD_LOCAL takes "True"/"False". For example, a
            // checked box is saved as "1" and set here as "True".
            AppInfo.CLOUD_LOCAL = config.LOCAL_SERVER == "1" ? "True" : "False";
            AppInfo.PATH_JSON = config.PATH_JSON;
            AppInfo.WEBORCA_ONPRE = config.WEBORCA_ONPRE;
            // The null-conditional skips this when no socket exists yet. It runs only after every
            // AppInfo field above has been set.
            AppInfo._websocket?.Close();
            Log4Net.Info($"Form {Name} -btnSave_Click: Saved");
            MessageBox.Show("保存しました。", "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
