/*
 * Checks the settings, work-window, activation and push-URL screens through the running menu. Each
 * test opens its form from the menu or the fixture, acts through Find, Click and On, and answers
 * message boxes by their expected text. Afterwards it puts shared state back: the API port returns
 * to the fixture's port, the push URL is restored, and the push socket is waited on until it
 * connects again.
 */
using System.IO;
using System.Windows.Forms;
using ORCA_Bridge;
using Xunit;
using static Bridge.Tests.AppFixture;

namespace Bridge.Tests
{
    [Collection("App")]
    public class ScreenTests
    {
        private readonly AppFixture _app;

        public ScreenTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Fills in server and port on the settings form, saves, and asserts the message the save
        /// shows.
        /// </summary>
        private void SaveSettings(Form main, string server, string port, string expected)
        {
            On(main, () =>
            {
                Find<TextBox>(main, "txtApiServer").Text = server;
                Find<TextBox>(main, "txtApiPort").Text = port;
            });
            Click(main, "btnSave");
            Assert.Equal(expected, Answer(DialogResult.OK));
        }

        [Fact]
        public void Settings_are_saved_and_applied_an_empty_server_is_refused_and_back_shows_the_menu()
        {
            _app.UiModal(() => Find<Button>(_app.Menu, "btnSetAPI").PerformClick());
            var main = WaitForForm(f => f is frmMain);
            // Waits until exactly one txtApiPort exists in main before typing into it. The menu is
            // hidden while main is shown.
            WaitFor(() => main.Controls.Find("txtApiPort", true).Length == 1);
            Assert.False(_app.Menu.Visible);
            // The current server is kept so that each save below differs only in the port or in
            // the empty server.
            var server = AppInfo.SERVER_API;

            SaveSettings(main, server, "18090", "保存しました。");
            // A successful save updates AppInfo.API_PORT in memory as well as in the settings
            // file.
            Assert.Equal("18090", AppInfo.API_PORT);
            Assert.Contains("<API_PORT>18090</API_PORT>", File.ReadAllText(AppInfo.PATH_XML_M12_SETTING_API));

            SaveSettings(main, "", "18091", "プッシュ通知URL、APIサーバー、ポートを入力してください。");
            // The refused save leaves the file at 18090.
            Assert.Contains("<API_PORT>18090</API_PORT>", File.ReadAllText(AppInfo.PATH_XML_M12_SETTING_API));

            SaveSettings(main, server, _app.Port.ToString(), "保存しました。");
            Click(main, "btnBack");
            WaitFor(() => _app.Menu.Visible && !main.Visible);
            WaitFor(Connected, 30);
        }

        [Fact]
        public void Work_window_opened_as_activated_shows_the_register_screen_with_its_buttons_enabled()
        {
            var main = _app.OpenWorkWindow("frmRegisterUser");
            On(main, () =>
            {
                // The register button sits inside pnlMenu. Clicking the settings button replaces
                // the grid with the settings controls.
                Assert.True(Find<Button>(Find<Panel>(main, "pnlMenu"), "btnRegister").Enabled);
                Assert.True(Find<Button>(main, "btnInsurrance").Enabled);
                Find<Button>(main, "btnSetting").PerformClick();
                Assert.Empty(main.Controls.Find("grdList", true));
                Assert.Single(main.Controls.Find("txtApiPort", true));
            });
            CloseWorkWindow(main);
        }

        [Fact]
        public void Activation_refused_by_the_licence_server_leaves_the_account_and_the_buttons_as_they_were()
        {
            // Kept to compare with the file after the refused activation.
            var account = File.ReadAllText(AppInfo.PATH_XML_ACCOUNT);
            _app.UiModal(() => Find<Button>(_app.Menu, "btnActivition").PerformClick());
            var activation = WaitForForm(f => f is frmActivation);
            On(activation, () => Find<TextBox>(activation, "txtPassword").Text = "secret");
            Click(activation, "btnActive");
            Assert.Equal("アクティベーションに失敗しました。", Answer(DialogResult.OK));
            // Closes the activation dialog by setting its DialogResult on its own thread.
            On(activation, () => activation.DialogResult = DialogResult.Cancel);

            Assert.Equal(account, File.ReadAllText(AppInfo.PATH_XML_ACCOUNT));
            // _activated stays false and registration stays disabled.
            Assert.False(frmMain._activated);
            _app.Ui(() => Assert.False(Find<Button>(_app.Menu, "btnRegister").Enabled));
        }

        [Fact]
        public void Invalid_push_url_shows_the_warning_dialog()
        {
            var url = AppInfo.WS_SERVER;
            // An invalid push URL combined with closing the socket leads to the warning dialog.
            // The real URL is put back before the dialog is dismissed, so the socket can connect
            // again.
            AppInfo.WS_SERVER = "invalid";
            AppInfo._websocket.Close();
            var dialog = WaitForForm(f => f is frmMessageDialog, 20);
            AppInfo.WS_SERVER = url;
            On(dialog, () =>
            {
                Assert.Equal("警告", dialog.Text);
                Assert.Equal("URLは無効になりました。", Find<Label>(dialog, "lblMessage").Text);
                dialog.AcceptButton.PerformClick();
            });
            WaitFor(Connected, 30);
        }
    }
}
