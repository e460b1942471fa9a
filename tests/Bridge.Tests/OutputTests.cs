/*
 * Drives the running menu through push events and checks the files it writes. Each test builds
 * entries with Screen, writes the list with Screens, pushes an event naming a patient, and polls
 * the output with Written. The constructor gives every test instance its own folder under the
 * fixture root and hands the Patient JSON to the fixture under the "patient" key. Screen, Screens,
 * Written and Patient are also used by the other test classes. Tests in the "App" collection share
 * one fixture, so the screen list and settings a test writes are still in place for the next one.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ORCA_Bridge;
using ORCA_Bridge.Models;
using Xunit;
using static Bridge.Tests.AppFixture;

namespace Bridge.Tests
{
    /// <summary>
    /// Push events relayed through the stand-in, handled by the running frmMenu.
    /// </summary>
    [Collection("App")]
    public class OutputTests
    {
        /// <summary>
        /// Patient 00012 has two insurance combinations: 0001 with class 060, and 0002 with class
        /// 039 and one public insurance entry, which the accept test selects. The birth date
        /// 1980-04-01 and the appointment 2026-12-15 feed the date formats.
        /// </summary>
        public const string Patient = "{\"Patient_Information\":{\"Patient_ID\":\"00012\",\"WholeName\":\"山田 太郎\",\"BirthDate\":\"1980-04-01\"," +
            "\"HealthInsurance_Information\":[{\"Insurance_Combination_Number\":\"0001\",\"InsuranceProvider_Class\":\"060\",\"InsuranceProvider_WholeName\":\"国保\"}," +
            "{\"Insurance_Combination_Number\":\"0002\",\"InsuranceProvider_Class\":\"039\",\"InsuranceProvider_WholeName\":\"後期高齢者\",\"PublicInsurance_Information\":[{\"PublicInsurance_Name\":\"難病\"}]}]}," +
            "\"Appointlst_Information\":[{\"Appointment_Date\":\"2026-12-15\",\"Appointment_Time\":\"10:30:00\"}]}";
        private readonly AppFixture _app;
        private readonly string _dir;

        public OutputTests(AppFixture app)
        {
            _app = app;
            // A new GUID-named folder per instance keeps files from separate tests apart. It is
            // not created here, so tests that need it to exist before the push create it
            // themselves.
            _dir = Path.Combine(app.Root, Guid.NewGuid().ToString("N"));
            _app.Control("patient", Patient);
        }

        /// <summary>
        /// Builds an enabled entry (STATUS_CHECK "True") with a fresh GUID id and WRITE_MODE 1, the
        /// mode that RulesTests shows rewriting the file. folder fills both SCRIPT_FILE and
        /// DATA.PATH, and extend serves as both name and extension. items become DATA.PARAMS in the
        /// given order.
        /// </summary>
        internal static M12_SCREEN Screen(string category, string extend, string folder, string nameFile, string format, int encoding, params PARAM[] items)
        {
            return new M12_SCREEN
            {
                SCREEN_ID = Guid.NewGuid().ToString("N"), CATEGORIES_ID = category, SCREEN_NAME = extend, EXTEND = extend, SCRIPT_FILE = folder,
                NAME_FILE = nameFile, STATUS_CHECK = "True", FORMAT_CSV = format, ENCODING = encoding, WRITE_MODE = 1,
                DATA = new DATA { PATH = folder, NAME = nameFile, PARAMS = items.ToList() }
            };
        }

        /// <summary>
        /// Replaces the whole screen list file; calling it with no screens writes an empty list,
        /// which RegisterTests uses to start from nothing.
        /// </summary>
        internal static void Screens(params M12_SCREEN[] screens) => WriteXml(AppInfo.PATH_XML_M12_DETAIL, new LST_M12_SCREEN { lstM12_SCREEN = screens.ToList() });

        internal static string Written(string path, int encoding = 65001)
        {
            string text = null;
            // Polls until the file exists and its text ends with a newline, so a partly written
            // file is simply read again. The assignment inside the lambda keeps the last text
            // read, decoded with the given code page (65001 by default).
            WaitFor(() => File.Exists(path) && (text = File.ReadAllText(path, Encoding.GetEncoding(encoding))).EndsWith("\n"));
            return text;
        }

        [Fact]
        public void Patient_registration_event_writes_a_csv_with_the_patients_values_and_dates()
        {
            // GGGEE年MM月dd日 turns 1980-04-01 into 昭和55年04月01日, and yyyy/MM/dd turns 2026-12-15 into
            // 2026/12/15. The file name takes the patient id through the {Patient_ID} token.
            Screens(Screen("2", "CSV", _dir, "{Patient_ID}.csv", "{Patient_ID},{WholeName},{BirthDate},{Appointment_Date}", 65001,
                new PARAM("Patient_ID", ""), new PARAM("WholeName", ""), new PARAM("BirthDate", "GGGEE年MM月dd日"), new PARAM("Appointment_Date", "yyyy/MM/dd")));
            _app.Push(AppInfo.PUSH_API_EVENT_PATIENT_INFORMATION, "{\"Patient_Mode\":\"add\",\"Patient_ID\":\"00012\"}");
            // The first line is the header of parameter keys, and line ends are compared as the
            // platform's newline.
            Assert.Equal("Patient_ID,WholeName,BirthDate,Appointment_Date\r\n00012,山田 太郎,昭和55年04月01日,2026/12/15\r\n".Replace("\r\n", Environment.NewLine),
                Written(Path.Combine(_dir, "00012.csv")));
        }

        [Fact]
        public void Accept_event_writes_a_txt_with_the_events_insurance_combination_and_its_type()
        {
            // Patient_ID has width 8, so in code page 932 "00012" is padded with three spaces to 8
            // bytes. The event names combination 0002, so the provider, type and public insurance
            // come from that entry and not from 0001.
            Screens(Screen("1", "TXT", _dir, "accept.txt", "{Patient_ID}|{InsuranceProvider_WholeName}|{Insurance_Type}|{PublicInsurance_Name}", 932,
                new PARAM("Patient_ID", "8"), new PARAM("InsuranceProvider_WholeName", ""), new PARAM("Insurance_Type", ""), new PARAM("PublicInsurance_Name", "")));
            _app.Push(AppInfo.PUSH_API_EVENT_PATIENT_ACCEPT, "{\"Patient_Mode\":\"add\",\"Patient_ID\":\"00012\",\"Insurance_Combination_Number\":\"0002\"}");
            Assert.Equal("00012   |後期高齢者|3|難病" + Environment.NewLine, Written(Path.Combine(_dir, "accept.txt"), 932));
        }

        [Fact]
        public void Account_event_writes_an_xml_with_escaped_values()
        {
            // The name holds &, < and >, which the XML output must escape.
            _app.Control("patient", "{\"Patient_Information\":{\"Patient_ID\":\"00013\",\"WholeName\":\"佐藤 & <鈴木>\"}}");
            Screens(Screen("3", "XML", _dir, "{Patient_ID}.xml", "<patient><id>{Patient_ID}</id><name>{WholeName}</name></patient>", 65001,
                new PARAM("Patient_ID", ""), new PARAM("WholeName", "")));
            _app.Push(AppInfo.PUSH_API_EVENT_PATIENT_ACCOUNT, "{\"Patient_Mode\":\"modify\",\"Patient_ID\":\"00013\"}");
            Assert.Equal("<patient><id>00013</id><name>佐藤 &amp; &lt;鈴木&gt;</name></patient>" + Environment.NewLine, Written(Path.Combine(_dir, "00013.xml")));
        }

        [Fact]
        public void Exe_entry_runs_the_program_with_the_substituted_arguments()
        {
            Directory.CreateDirectory(_dir);
            var script = Path.Combine(_dir, "run.sh");
            // The script writes its arguments, space separated, to args.txt in its own folder, so
            // the test can read back exactly what was passed.
            File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/args.txt\"\n");
            // The script is made executable with chmod, so this test needs a shell and chmod on
            // the machine.
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            var screen = Screen("2", "EXE", "", "", "", 65001, new PARAM("Patient_ID", ""), new PARAM("BirthDate", "yyyyMMdd"));
            screen.DATA.PATH = _dir + "/";
            screen.DATA.NAME = "run.sh";
            // SCRIPT_FILE holds the command line with tokens. BirthDate in yyyyMMdd gives
            // 19800401, and echo ends the line with \n, which is what Written waits for.
            screen.SCRIPT_FILE = script + " {Patient_ID} {BirthDate}";
            Screens(screen);
            _app.Push(AppInfo.PUSH_API_EVENT_PATIENT_INFORMATION, "{\"Patient_Mode\":\"add\",\"Patient_ID\":\"00012\"}");
            Assert.Equal("00012 19800401\n", Written(Path.Combine(_dir, "args.txt")));
        }

        [Fact]
        public void Print_event_saves_the_form_data_as_json_and_a_missing_folder_gives_a_message()
        {
            Directory.CreateDirectory(_dir);
            // PATH_JSON is a static setting, so the change lasts for the rest of the collection.
            // The JSON file is expected to be named starting with the Form_ID F01.
            AppInfo.PATH_JSON = _dir;
            _app.Control("formdata/D001", "{\"Form_ID\":\"F01\",\"value\":\"印刷\"}");
            var body = "[{\"Custom_ID\":\"\",\"Data_ID\":\"D001\",\"Form_ID\":\"F01\",\"Form_Name\":\"処方箋\"}]";
            _app.Push(AppInfo.PUSH_API_EVENT_PRINT001, body);
            // The file's full name is not known in advance, so the folder is polled for a match
            // before Written reads it.
            WaitFor(() => Directory.GetFiles(_dir, "F01*.json").Any());
            Assert.Contains("\"value\": \"印刷\"", Written(Directory.GetFiles(_dir, "F01*.json").Single()));

            // Pointing PATH_JSON at a folder that was never created makes the same push end in a
            // message instead of a file.
            AppInfo.PATH_JSON = Path.Combine(_dir, "missing");
            _app.Push(AppInfo.PUSH_API_EVENT_PRINT001, body);
            Assert.Equal("帳票データファイル出力パスは存在しません。", Answer(DialogResult.OK));
        }

        [Fact]
        public void Unknown_patient_gives_an_empty_file_name_message_and_writes_no_stale_values()
        {
            // Two screens react to the same event. The first names its file by Patient_ID, and the
            // second always writes last.csv with the name in brackets. For 99999 the first file
            // name comes out empty, and the second must show [] rather than the name left over
            // from 00012.
            Screens(Screen("2", "CSV", _dir, "{Patient_ID}.csv", "{Patient_ID}", 65001, new PARAM("Patient_ID", "")),
                Screen("2", "CSV", _dir, "last.csv", "[{WholeName}]", 65001, new PARAM("WholeName", "")));
            _app.Push(AppInfo.PUSH_API_EVENT_PATIENT_INFORMATION, "{\"Patient_Mode\":\"add\",\"Patient_ID\":\"00012\"}");
            Assert.Contains("[山田 太郎]", Written(Path.Combine(_dir, "last.csv")));

            _app.Push(AppInfo.PUSH_API_EVENT_PATIENT_INFORMATION, "{\"Patient_Mode\":\"add\",\"Patient_ID\":\"99999\"}");
            Assert.Equal("CSV出力に失敗しました。ファイル名称が空です。", Answer(DialogResult.OK));
            WaitFor(() => File.ReadAllText(Path.Combine(_dir, "last.csv")).Contains("[]"));
            // Besides last.csv, only 00012.csv exists, so nothing was written under the empty
            // name.
            Assert.Single(Directory.GetFiles(_dir, "*.csv"), f => !f.EndsWith("last.csv"));
        }
    }
}
