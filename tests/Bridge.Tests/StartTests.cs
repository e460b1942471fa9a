/*
 * Checks the menu's state right after start and reruns the private LoadInitConfig on the menu by
 * reflection with altered settings. The test answers the message it shows and then restores the
 * settings file.
 */
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ORCA_Bridge;
using Xunit;
using static Bridge.Tests.AppFixture;

namespace Bridge.Tests
{
    [Collection("App")]
    public class StartTests
    {
        private readonly AppFixture _app;

        public StartTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void Menu_opens_from_the_shipped_files_with_registration_disabled_until_activated()
        {
            _app.Ui(() =>
            {
                Assert.True(Find<Button>(_app.Menu, "btnActivition").Visible);
                Assert.True(Find<Button>(_app.Menu, "btnSetAPI").Enabled);
                Assert.False(Find<Button>(_app.Menu, "btnRegister").Enabled);
                Assert.Equal("閉じる", Find<Button>(_app.Menu, "btnExit").Text);
            });
            Assert.Equal(_app.Port.ToString(), AppInfo.API_PORT);
            // Five format configs are loaded at start from the shipped files.
            Assert.Equal(5, AppInfo._lstConfigFormatDTOs.Count);
            Assert.True(Connected());
        }

        [Fact]
        public void A_connection_test_that_throws_on_settings_without_the_onpremise_flag_is_reported_and_the_start_goes_on()
        {
            var settings = File.ReadAllText(AppInfo.PATH_XML_M12_SETTING_API);
            var load = typeof(frmMenu).GetMethod("LoadInitConfig", BindingFlags.NonPublic | BindingFlags.Instance);
            // Removing the WEBORCA_ONPRE element makes the connection test throw. UiModal lets the
            // test answer the resulting message while LoadInitConfig waits on it.
            File.WriteAllText(AppInfo.PATH_XML_M12_SETTING_API, Regex.Replace(settings, "<WEBORCA_ONPRE>.*</WEBORCA_ONPRE>", ""));
            _app.UiModal(() => load.Invoke(_app.Menu, null));
            Assert.StartsWith("Path file xml Settting API", Answer(DialogResult.OK));

            File.WriteAllText(AppInfo.PATH_XML_M12_SETTING_API, settings);
            // With the original file back, the rerun shows no message, so a plain Ui call is
            // enough, and WEBORCA_ONPRE reads False.
            _app.Ui(() => load.Invoke(_app.Menu, null));
            Assert.Equal("False", AppInfo.WEBORCA_ONPRE);
        }
    }
}
