using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ORCA_Bridge;
using ORCA_Bridge.Models;
using ORCA_Bridge.Utilities;
using Xunit;
using static Bridge.Tests.AppFixture;

namespace Bridge.Tests
{
    [Collection("App")]
    public class ConnectApiTests
    {
        private readonly AppFixture _app;

        public ConnectApiTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public async Task Refused_connections_and_wrong_credentials_give_null_or_false()
        {
            // Nothing is expected to listen on port 1 of localhost, so each of the next three
            // calls takes the connection-failure path.
            var closed = "http://localhost:1";
            Assert.Null(await ConnectAPI.CallAPIJapanCode<xmlio2>(closed + "/api01rv2/system01lstv2", "<data/>"));
            Assert.Null(await ConnectAPI.GetAPIPassword(closed + "/licence/1", "user", "pass"));
            Assert.False(await ConnectAPI.TestAPI<object>("", "", AppInfo.API_USER, AppInfo.API_KEY, closed, new data { appointlst2req = new appointlst2req() }));

            var server = "http://localhost:" + _app.Port;
            // Same server, user and request as the next line, with only the key different, so the
            // False here and the True below isolate the credential check.
            Assert.False(await ConnectAPI.TestAPI<object>("", "", AppInfo.API_USER, "wrong", server, new data { appointlst2req = new appointlst2req() }));
            Assert.True(await ConnectAPI.TestAPI<object>("", "", AppInfo.API_USER, AppInfo.API_KEY, server, new data { appointlst2req = new appointlst2req() }));
            Assert.Null(await ConnectAPI.GetAPIPassword(AppInfo.URL_ZALLEVEX_ORCARE + "JPN000000000000", AppInfo.USER_NAME_ZALLEVEX_ORCARE, AppInfo.PASS_ACTIVE));
        }

        [Fact]
        public async Task Unknown_patient_gives_a_result_code_and_no_patient()
        {
            // Id 99999 is the patient the tests treat as unknown; OutputTests relies on the same
            // id to get an empty file name.
            var reply = await ConnectAPI.CallAPIFromServer<ApiPatientInformation>($"http://localhost:{_app.Port}/api01rv2/patientgetv2?id=99999&format=json", null);
            Assert.NotEqual("00", reply.patientinfores.Api_Result);
            Assert.Null(reply.patientinfores.Patient_Information);
        }

        /// <summary>
        /// A thread that has shown a message box posts its continuations to the UI thread, which
        /// the start and the daily activation check block while they wait for an API call.
        /// </summary>
        [Fact]
        public void An_api_call_on_a_thread_that_has_shown_a_message_box_ends_while_the_ui_thread_waits()
        {
            // GetAPIPatienInfo is private, so it is found by reflection and invoked on the
            // fixture's menu instance; it returns a Task.
            var fetch = typeof(frmMenu).GetMethod("GetAPIPatienInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            var go = new ManualResetEvent(false);
            var started = new ManualResetEvent(false);
            Task call = null;
            // The message box is shown on this thread before the call, giving the thread the state
            // under test. go holds the call back until the UI thread is inside the block below,
            // and started tells it the Task now exists.
            var push = new Thread(() =>
            {
                MessageBox.Show("CSV出力に失敗しました。ファイル名称が空です。", "ORCA_Bridge");
                go.WaitOne();
                call = (Task)fetch.Invoke(_app.Menu, new object[] { "99999" });
                started.Set();
            });
            push.Start();
            // Answering OK lets MessageBox.Show return so the thread moves on to go.WaitOne.
            Answer(DialogResult.OK);
            bool ended = false;
            _app.Ui(() =>
            {
                go.Set();
                started.WaitOne();
                // Blocks the UI thread for up to 10 seconds; if the call's continuation needed
                // this thread, Wait would time out and ended would stay false.
                ended = call.Wait(10000);
            });
            Assert.True(ended);
        }

        [Fact]
        public void Push_socket_reconnects_after_the_server_comes_back()
        {
            _app.StopStandIn();
            WaitFor(() => !Connected());
            _app.StartStandIn();
            WaitFor(Connected, 30);

            var dir = Path.Combine(_app.Root, Guid.NewGuid().ToString("N"));
            // The screen writes only Patient_ID into after.csv in a fresh folder, so finding 00012
            // there proves that a push sent after the reconnect was handled.
            _app.Control("patient", OutputTests.Patient);
            OutputTests.Screens(OutputTests.Screen("2", "CSV", dir, "after.csv", "{Patient_ID}", 65001, new PARAM("Patient_ID", "")));
            _app.Push(AppInfo.PUSH_API_EVENT_PATIENT_INFORMATION, "{\"Patient_Mode\":\"add\",\"Patient_ID\":\"00012\"}");
            Assert.Contains("00012", OutputTests.Written(Path.Combine(dir, "after.csv")));
        }
    }
}
