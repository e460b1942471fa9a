/*
 * Drives the registration forms through their controls and checks the XML files they save. A test
 * opens a work window, finds the register form in it, and acts through Click, On and ClickCell. It
 * answers each message box, asserts its text, and reads results back from the screen list and
 * select-item files with XmlSerializer. One test walks a single entry through add, run, edit,
 * disable, enable and delete. Others cover a status click across a category change, missing or
 * unwritable files, and the insurance mapping grid with its 100-row limit. Tests that damage a
 * shared file write its content back before they end.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using ORCA_Bridge;
using ORCA_Bridge.Models;
using Xunit;
using static Bridge.Tests.AppFixture;

namespace Bridge.Tests
{
    [Collection("App")]
    public class RegisterTests
    {
        private readonly AppFixture _app;

        public RegisterTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// Deserializes the whole file into T; the reader is disposed before the result is
        /// returned.
        /// </summary>
        private static T Read<T>(string path)
        {
            using (var reader = new StreamReader(path))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Single throws unless exactly one entry exists, so every call also checks that add or
        /// edit left no duplicate.
        /// </summary>
        private static M12_SCREEN Entry() => Read<LST_M12_SCREEN>(AppInfo.PATH_XML_M12_DETAIL).lstM12_SCREEN.Single();

        /// <summary>Clicks a cell of the grid's button or checkbox columns, as frmRegisterUser handles it.</summary>
        private static void ClickCell(Form register, string column)
        {
            // BeginInvoke queues the handler on the form's thread and returns at once, so the
            // caller can go on to answer any message box the handler shows. A plain Invoke would
            // block until that modal box closed.
            register.BeginInvoke((Action)(() =>
            {
                var grid = Find<DataGridView>(register, "grdList");
                // The private grdList_CellContentClick handler is called by reflection with the
                // grid as sender and a cell in row 0 of the named column, as a real click would
                // raise it.
                typeof(frmRegisterUser).GetMethod("grdList_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(register, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, 0) });
            }));
        }

        private static void SetStatusAndRegister(Form register, string status)
        {
            // Writes the status straight into the first row's cell before saving, then confirms
            // the save prompt.
            On(register, () => Find<DataGridView>(register, "grdList").Rows[0].Cells["colStatus"].Value = status);
            Click(register, "btnRegister");
            Assert.Equal("登録します。よろしいですか？", Answer(DialogResult.OK));
            // Read as text: the file may be read while the program is writing it.
            WaitFor(() => File.ReadAllText(AppInfo.PATH_XML_M12_DETAIL).Contains("<STATUS_CHECK>" + status + "</STATUS_CHECK>"));
        }

        [Fact]
        public void An_entry_is_added_run_edited_disabled_enabled_and_deleted_through_the_forms()
        {
            // Starts from an empty screen list, so the new entry is the only one and gets id 1.
            OutputTests.Screens();
            var dir = Path.Combine(_app.Root, Guid.NewGuid().ToString("N"));
            var main = _app.OpenWorkWindow("frmRegisterUser");
            var register = Find<Form>(main, "frmRegisterUser");

            Click(register, "btnAddNew");
            var add = WaitForForm(f => f is frmAddOrEdit);
            // Saving before a name is entered must be refused with a message and must leave the
            // form open.
            Click(add, "btnSave");
            Assert.Equal("名称を入力してください。", Answer(DialogResult.OK));
            On(add, () =>
            {
                Find<TextBox>(add, "txtScreenName").Text = "患者CSV";
                Find<TextBox>(add, "txtPath").Text = dir;
                Find<TextBox>(add, "txtNameFile").Text = "{Patient_ID}.csv";
                Find<TextBox>(add, "txtFormat").Text = "{Patient_ID},{WholeName}";
                Find<ComboBox>(add, "cboEncoding").SelectedItem = "65001";
                foreach (var key in new[] { "Patient_ID", "WholeName" })
                {
                    // Each key is selected in lstKeys and added in turn, so Patient_ID becomes
                    // item 1 and WholeName item 2.
                    Find<ListBox>(add, "lstKeys").SelectedItem = key;
                    Find<Button>(add, "btnAddItem").PerformClick();
                }
            });
            Click(add, "btnSave");
            WaitFor(() => !add.Visible);

            var entry = Entry();
            // The new entry has SCREEN_ID 1, category 2, the folder in SCRIPT_FILE, and status
            // True.
            Assert.Equal(new[] { "1", "2", dir, "True" }, new[] { entry.SCREEN_ID, entry.CATEGORIES_ID, entry.SCRIPT_FILE, entry.STATUS_CHECK });
            // Each select item is shown as screen id, order and key, for example "1:2:WholeName".
            Assert.Equal(new[] { "1:1:Patient_ID", "1:2:WholeName" }, Read<LST_M12_Detail_Select_Item>(AppInfo.PATH_XML_M12_DETAIL_SELECT_ITEM).lstM12_Detail_Select_Item.Select(t => t.SCREEN_ID + ":" + t.ORDER_ITEM + ":" + t.KEY));
            On(register, () => Assert.Equal("患者CSV", Find<DataGridView>(register, "grdList").Rows[0].Cells["colName"].Value));

            _app.Control("patient", OutputTests.Patient);
            _app.Push(AppInfo.PUSH_API_EVENT_PATIENT_INFORMATION, "{\"Patient_Mode\":\"add\",\"Patient_ID\":\"00012\"}");
            // Running the new entry through a push shows that the saved entry takes effect while
            // the menu keeps running.
            Assert.Contains("00012,山田 太郎", OutputTests.Written(Path.Combine(dir, "00012.csv")));

            ClickCell(register, "colButton");
            var edit = WaitForForm(f => f is frmAddOrEdit);
            On(edit, () =>
            {
                // The edit form loads the two items saved with the entry.
                Assert.Equal(2, Find<DataGridView>(edit, "grdItems").Rows.Count);
                Find<TextBox>(edit, "txtScreenName").Text = "患者CSV2";
            });
            Click(edit, "btnSave");
            WaitFor(() => !edit.Visible);
            // After the edit the id stays 1 and only the name changes; Single inside Entry
            // confirms that no second entry was added.
            Assert.Equal("1:患者CSV2", Entry().SCREEN_ID + ":" + Entry().SCREEN_NAME);

            // Disables and then re-enables the entry; each call waits until the file shows the new
            // status.
            SetStatusAndRegister(register, "False");
            SetStatusAndRegister(register, "True");

            ClickCell(register, "btnDelete");
            Assert.Equal("削除します。よろしいですか？", Answer(DialogResult.Yes));
            Assert.Equal("削除しました。", Answer(DialogResult.OK));
            // Deleting removes both the entry and its select items.
            Assert.Empty(Read<LST_M12_SCREEN>(AppInfo.PATH_XML_M12_DETAIL).lstM12_SCREEN);
            Assert.Empty(Read<LST_M12_Detail_Select_Item>(AppInfo.PATH_XML_M12_DETAIL_SELECT_ITEM).lstM12_Detail_Select_Item);

            CloseWorkWindow(main);
        }

        [Fact]
        public void A_status_click_is_kept_for_the_clicked_entry_when_the_category_changes()
        {
            // Two entries in categories 1 and 2, and no status has been clicked yet.
            OutputTests.Screens(OutputTests.Screen("1", "CSV", _app.Root, "a.csv", "", 65001), OutputTests.Screen("2", "CSV", _app.Root, "b.csv", "", 65001));
            var main = _app.OpenWorkWindow("frmRegisterUser");
            var register = Find<Form>(main, "frmRegisterUser");

            // Row 0 is clicked before cboScreens is switched to index 0. The final assertion shows
            // that the clicked entry is the second one, saved as "false", while the first keeps
            // "True".
            ClickCell(register, "colStatus");
            On(register, () => Find<ComboBox>(register, "cboScreens").SelectedIndex = 0);
            Click(register, "btnRegister");
            Assert.Equal("登録します。よろしいですか？", Answer(DialogResult.OK));
            // Runs nothing on the register form's thread; it is only a step that lets earlier
            // queued UI work finish before the file is read.
            On(register, () => { });
            Assert.Equal(new[] { "True", "false" }, Read<LST_M12_SCREEN>(AppInfo.PATH_XML_M12_DETAIL).lstM12_SCREEN.Select(t => t.STATUS_CHECK));

            CloseWorkWindow(main);
        }

        [Fact]
        public void Register_screen_lists_entries_without_the_select_item_file_and_reports_a_delete_it_could_not_save()
        {
            // Kept so the select-item file can be written back after the test deletes it.
            var items = File.ReadAllText(AppInfo.PATH_XML_M12_DETAIL_SELECT_ITEM);
            OutputTests.Screens(OutputTests.Screen("2", "CSV", _app.Root, "a.csv", "", 65001));
            File.Delete(AppInfo.PATH_XML_M12_DETAIL_SELECT_ITEM);
            var main = _app.OpenWorkWindow("frmRegisterUser");
            var register = Find<Form>(main, "frmRegisterUser");
            // The grid still lists the entry by name when the select-item file is missing.
            On(register, () => Assert.Equal("CSV", Find<DataGridView>(register, "grdList").Rows[0].Cells["colName"].Value));

            // A directory at the screen file's path makes the save after the delete fail, which
            // must end in a message instead of an exception.
            File.Delete(AppInfo.PATH_XML_M12_DETAIL);
            Directory.CreateDirectory(AppInfo.PATH_XML_M12_DETAIL);
            ClickCell(register, "btnDelete");
            Assert.Equal("削除します。よろしいですか？", Answer(DialogResult.Yes));
            Assert.Equal("ファイルに保存できませんでした。", Answer(DialogResult.OK));

            // Restores an empty screen file and the original select-item file for later tests.
            Directory.Delete(AppInfo.PATH_XML_M12_DETAIL);
            OutputTests.Screens();
            File.WriteAllText(AppInfo.PATH_XML_M12_DETAIL_SELECT_ITEM, items);
            CloseWorkWindow(main);
        }

        [Fact]
        public void Insurance_mapping_registers_rows_refuses_an_empty_cell_and_more_than_100_rows_and_deletes_with_renumbering()
        {
            // Kept so the mapping file can be restored at the end.
            var original = File.ReadAllText(AppInfo.PATH_XML_INSURRANCE);
            var main = _app.OpenWorkWindow("frmConnectAPI");
            Click(main, "btnInsurrance");
            var mapping = WaitForForm(f => f is frmInsuarranceRegister);
            DataTable table = null;
            On(mapping, () => table = (DataTable)Find<DataGridView>(mapping, "dgInsuarrance").DataSource);
            // Clicks register and confirms. expected is the second message the save should show;
            // null means the test waits for no second message.
            void Register(string expected)
            {
                Click(mapping, "btnRegister");
                Assert.Equal("登録します。よろしいですか？", Answer(DialogResult.OK));
                if (expected != null)
                {
                    Assert.Equal(expected, Answer(DialogResult.OK));
                }
            }
            // Counts occurrences of text in the mapping file: splitting on n occurrences yields n
            // + 1 pieces.
            int Count(string text) => File.ReadAllText(AppInfo.PATH_XML_INSURRANCE).Split(new[] { text }, StringSplitOptions.None).Length - 1;
            int Groups() => Count("<GROUP>");

            // As a row added in the grid, with the hidden type column left empty.
            On(mapping, () => table.Rows.Add("", "", null, ""));
            // Row 4 follows the four rows already present. Each save reports the first empty cell
            // it finds, so filling GROUP_CODE moves the message on to the next cell, and filling
            // GROUP_NAME lets the save through.
            Register("行4セル0に入力してください。");
            On(mapping, () => table.Rows[4]["GROUP_CODE"] = "970");
            Register("行4セル2に入力してください。");
            On(mapping, () => table.Rows[4]["GROUP_NAME"] = "労災");
            Register(null);
            WaitFor(() => File.ReadAllText(AppInfo.PATH_XML_INSURRANCE).Contains("<GROUP_CODE>970</GROUP_CODE>"));
            // The empty type cell is saved as NONE, so all five rows now carry NONE.
            Assert.Equal(5, Count("<GROUP_TYPE>NONE</GROUP_TYPE>"));

            On(mapping, () =>
            {
                // Fills the table up to exactly 100 rows, the most a save accepts.
                for (int i = table.Rows.Count; i < 100; i++)
                {
                    table.Rows.Add("", "種別" + i, "NONE", "C" + i);
                }
            });
            Register(null);
            WaitFor(() => Groups() == 100);
            On(mapping, () => table.Rows.Add("", "種別100", "NONE", "C100"));
            // The 101st row is refused and the file keeps its 100 groups.
            Register("件数が100を超えています");
            Assert.Equal(100, Groups());

            // Invokes the private cell handler with a null sender on column 4 of row 0, which asks
            // to delete that row.
            mapping.BeginInvoke((Action)(() => typeof(frmInsuarranceRegister).GetMethod("dgInsuarrance_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(mapping, new object[] { null, new DataGridViewCellEventArgs(4, 0) })));
            Assert.Equal("削除します。よろしいですか？", Answer(DialogResult.Yes));
            Assert.Equal("削除しました。", Answer(DialogResult.OK));
            Assert.Equal(99, Groups());
            // After the delete the groups are renumbered, so the highest GROUP_NUMBER is 99, and
            // code 060, held by the removed row, is gone.
            Assert.Contains("<GROUP_NUMBER>99</GROUP_NUMBER>", File.ReadAllText(AppInfo.PATH_XML_INSURRANCE));
            Assert.DoesNotContain("<GROUP_CODE>060</GROUP_CODE>", File.ReadAllText(AppInfo.PATH_XML_INSURRANCE));

            // Restores the mapping file before leaving the form.
            File.WriteAllText(AppInfo.PATH_XML_INSURRANCE, original);
            Click(mapping, "btnBack");
            WaitFor(() => !mapping.Visible);
            CloseWorkWindow(main);
        }
    }
}
