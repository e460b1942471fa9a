/*
 * Calls the formatting, insurance-type and CSV export helpers directly, without push events, and
 * checks their results against worked values. Items turns key/value pairs into ITEM rows in order.
 * The header string is passed by ref, and the formatting calls fill it with the keys of the
 * parameters.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ORCA_Bridge;
using ORCA_Bridge.Models;
using ORCA_Bridge.Utilities;
using Xunit;

namespace Bridge.Tests
{
    /// <summary>
    /// The rules the outputs rest on. The era list is the one the running frmMenu read at start.
    /// </summary>
    [Collection("App")]
    public class RulesTests
    {
        private readonly AppFixture _app;

        public RulesTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Pairs are read two at a time as KEY then DESCRIPTION; the integer division drops an odd
        /// last string.
        /// </summary>
        private static List<ITEM> Items(params string[] pairs) =>
            Enumerable.Range(0, pairs.Length / 2).Select(i => new ITEM { KEY = pairs[2 * i], DESCRIPTION = pairs[2 * i + 1] }).ToList();

        [Fact]
        public void Era_formats_take_the_era_of_the_date_with_a_two_digit_year()
        {
            // EE pads the year within the era to two digits. 2019-04-30 gives 平成31, 2019-05-01
            // with the one-letter era G gives R01, and 1989-01-07 gives 昭和64.
            var items = Items("d1", "2019-04-30", "d2", "2019-05-01", "d3", "1989-01-07");
            string header = "";
            var text = Helpers.ConvertItemToFormat(new List<PARAM> { new PARAM("d1", "GGGEE/MM/dd"), new PARAM("d2", "GEE.MM.dd"), new PARAM("d3", "GGGEE") }, "{d1} {d2} {d3}", ref header, ref items);
            Assert.Equal("平成31/04/30 R01.05.01 昭和64", text);
            // The header lists the keys in parameter order, separated by commas.
            Assert.Equal("d1,d2,d3", header);
        }

        [Fact]
        public void Txt_widths_pad_or_cut_to_bytes_of_the_files_encoding()
        {
            var items = Items("name", "山田太郎", "id", "12");
            var fields = new List<PARAM> { new PARAM("name", "5"), new PARAM("id", "4") };
            string header = "";
            // Widths count bytes. In code page 932 each kanji takes two bytes, so with width 5 the
            // name is cut to 山田 (4 bytes) plus one space, and "12" is padded to 4. In UTF-8 each
            // of these kanji takes three bytes, so width 10 holds 山田太 (9 bytes) plus one space.
            Assert.Equal("山田 |12  ", Helpers.ConvertItemToFormatTXT(fields, "{name}|{id}", 932, ref header, ref items));
            Assert.Equal("山田太 |12  ", Helpers.ConvertItemToFormatTXT(new List<PARAM> { new PARAM("name", "10"), fields[1] }, "{name}|{id}", 65001, ref header, ref items));
        }

        [Fact]
        public void Insurance_type_falls_back_to_the_rows_coded_nashi_and_igai()
        {
            string Type(string insuranceClass, string number)
            {
                // A fresh item list is filled for a patient with one combination, 0001, carrying
                // the given class, and then asked for the given combination number.
                var items = PatientInformationAPI.LoadKeyPatientInformationReservation();
                var patient = new PatientInformation
                {
                    Patient_ID = "1",
                    HealthInsurance_Information = new List<HealthInsurance_Information_child> { new HealthInsurance_Information_child { Insurance_Combination_Number = "0001", InsuranceProvider_Class = insuranceClass } }
                };
                PatientInformationAPI.GetPatientInforAndReservation(ref items, null, new patientinfores { Patient_Information = patient }, number);
                return items.Single(t => t.KEY == PatientInformationAPI.KEY_INSURANCE_TYPE).DESCRIPTION;
            }
            // Only class 060 on a combination that exists maps directly. The other three cases
            // fall back to one of two rows, shown by their expected texts.
            Assert.Equal("国保", Type("060", "0001"));
            Assert.Equal("社保", Type("999", ""));
            Assert.Equal("公費単独", Type("", "0001"));
            Assert.Equal("公費単独", Type("060", "0009"));
        }

        [Fact]
        public void Append_mode_writes_the_header_once_and_overwrite_mode_starts_anew()
        {
            var folder = Path.Combine(_app.Root, "append");
            var path = Path.Combine(folder, "a.csv");
            // Write mode 2 appends, and the header h is written only while the file is new; mode 1
            // rewrites the file as header plus the new line.
            Helpers.ExportCSV("h", "1", path, folder, 65001, 2);
            Helpers.ExportCSV("h", "2", path, folder, 65001, 2);
            Assert.Equal(new[] { "h", "1", "2" }, File.ReadAllLines(path, Encoding.UTF8));
            Helpers.ExportCSV("h", "3", path, folder, 65001, 1);
            Assert.Equal(new[] { "h", "3" }, File.ReadAllLines(path, Encoding.UTF8));
        }
    }
}
