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
            Assert.Equal(5, AppInfo._lstConfigFormatDTOs.Count);
            Assert.True(Connected());
        }
    }
}
