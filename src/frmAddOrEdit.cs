/*
 * Edits one M12_IMPORT entry held in the shared LST_REGISTER_USER, in add mode when _isAddOrEdit
 * is true and in edit mode otherwise. Load copies an existing entry into the controls, the buttons
 * move picked keys into the grid, and Save validates, rebuilds the entry from the controls, writes
 * both XML files and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using ORCA_Bridge.Models;

namespace ORCA_Bridge
{
    /// <summary>
    /// Adds or edits one output setting of a notice category: the program or file, its templates
    /// and the picked keys with their formats. Both XML files are written through frmRegisterUser.
    /// </summary>
    public partial class frmAddOrEdit : Form
    {
        private static readonly ILog Log4Net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Read by both Load and Save, so the caller must set it before the form is shown; true
        /// means add, false means edit the entry found by screen and category ID.
        /// </summary>
        public bool _isAddOrEdit = false;
        private readonly int _intMaxScreenID;
        private readonly string _strScreenID;
        private readonly string _strCategoryID;
        private readonly LST_REGISTER_USER _lstRegisterUser;

        /// <summary>
        /// Add-mode constructor: chains with an empty screen ID and keeps the largest existing ID
        /// so Save can number the new entry.
        /// </summary>
        public frmAddOrEdit(string categoryName, int maxScreenId, LST_REGISTER_USER lstRegisterUser, string categoryId)
            : this(categoryName, "", lstRegisterUser, categoryId)
        {
            _intMaxScreenID = maxScreenId;
        }

        public frmAddOrEdit(string categoryName, string screenId, LST_REGISTER_USER lstRegisterUser, string categoryId)
        {
            InitializeComponent();
            lblCategoryName.Text = categoryName;
            _strScreenID = screenId;
            _lstRegisterUser = lstRegisterUser;
            _strCategoryID = categoryId;
            // Defaults select CSV, 932 and write mode 1; in edit mode Load overrides them.
            cboExtend.Items.AddRange(new object[] { "EXE", "CSV", "TXT", "XML" });
            cboEncoding.Items.AddRange(new object[] { "932", "65001" });
            cboWriteMode.Items.AddRange(new object[] { "1", "2" });
            cboExtend.SelectedIndex = 1;
            cboEncoding.SelectedIndex = 0;
            cboWriteMode.SelectedIndex = 0;
            chkStatus.Checked = true;
            lstKeys.DataSource = PatientInformationAPI.LoadKeyPatientInformationReservation().Select(t => t.KEY).ToList();
        }

        private M12_IMPORT FindEntry()
        {
            // Returns null when no entry matches both IDs.
            return _lstRegisterUser.lstM12_IMPORT.FirstOrDefault(t => t.SCREEN_ID == _strScreenID && t.CATEGORIES_ID == _strCategoryID);
        }

        private void frmAddOrEdit_Load(object sender, EventArgs e)
        {
            // In add mode the lookup is skipped, so the constructor defaults stay.
            var entry = _isAddOrEdit ? null : FindEntry();
            if (entry == null)
            {
                return;
            }
            txtScreenName.Text = entry.SCREEN_NAME;
            cboExtend.SelectedItem = entry.EXTEND;
            cboEncoding.SelectedItem = entry.ENCODING.ToString();
            cboWriteMode.SelectedItem = entry.WRITE_MODE.ToString();
            chkStatus.Checked = string.Equals(entry.STATUS_CHECK, "true", StringComparison.OrdinalIgnoreCase);
            txtNameFile.Text = entry.NAME_FILE;
            if (entry.EXTEND == "EXE")
            {
                // An EXE entry is shown as one program path, and its arguments are what remains of
                // SCRIPT_FILE once that path is removed: PATH "C:\tools\", NAME "run.exe" and
                // SCRIPT_FILE "C:\tools\run.exe -a" give "C:\tools\run.exe" and "-a".
                txtPath.Text = entry.DATA.PATH + entry.DATA.NAME;
                txtFormat.Text = entry.SCRIPT_FILE.Replace(txtPath.Text, "").Trim();
            }
            else
            {
                txtPath.Text = entry.DATA.PATH;
                txtFormat.Text = entry.FORMAT_CSV;
            }
            // Rows follow the numeric ORDER_ITEM; a non-numeric value sorts as 0, ahead of the
            // numbered rows.
            foreach (var item in entry.lstDB_M12_Detail_Select_Item.OrderBy(t => int.TryParse(t.ORDER_ITEM, out int order) ? order : 0))
            {
                grdItems.Rows.Add(item.KEY, item.KEY_FORMAT);
            }
        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            if (lstKeys.SelectedItem != null)
            {
                // The same key can be added more than once; its format starts empty.
                grdItems.Rows.Add(lstKeys.SelectedItem.ToString(), "");
            }
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            if (grdItems.CurrentRow != null)
            {
                grdItems.Rows.Remove(grdItems.CurrentRow);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Commits a format cell still being edited so the value read below is current.
            grdItems.EndEdit();
            bool isExe = cboExtend.Text == "EXE";
            string path = txtPath.Text.Trim();
            string message = null;
            // Checks run in order and only the first failure is shown.
            if (string.IsNullOrWhiteSpace(txtScreenName.Text))
            {
                message = "名称を入力してください。";
            }
            else if (path.Length == 0)
            {
                message = isExe ? "プログラムを入力してください。" : "出力フォルダを入力してください。";
            }
            else if (!isExe && string.IsNullOrWhiteSpace(txtNameFile.Text))
            {
                message = "ファイル名を入力してください。";
            }
            if (message != null)
            {
                MessageBox.Show(message, "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A new entry takes the next ID, so a largest ID of 7 gives "8".
            var entry = _isAddOrEdit ? new M12_IMPORT { SCREEN_ID = (_intMaxScreenID + 1).ToString(), CATEGORIES_ID = _strCategoryID } : FindEntry();
            var picked = grdItems.Rows.Cast<DataGridViewRow>().Select(r => new PARAM(r.Cells[0].Value?.ToString(), r.Cells[1].Value?.ToString() ?? "")).ToList();
            string nameFile = isExe ? "" : txtNameFile.Text.Trim();
            // Index just past the last slash of either kind: "C:\tools\run.exe" gives 9, splitting
            // into "C:\tools\" and "run.exe"; with no slash it is 0, so the whole text becomes the
            // name.
            int split = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/')) + 1;
            entry.SCREEN_NAME = txtScreenName.Text.Trim();
            entry.EXTEND = cboExtend.Text;
            entry.NAME_FILE = nameFile;
            entry.FORMAT_CSV = isExe ? "" : txtFormat.Text;
            // Both combos are drop-down lists filled only with numeric strings, so Parse receives
            // one of those.
            entry.ENCODING = int.Parse(cboEncoding.Text);
            entry.WRITE_MODE = int.Parse(cboWriteMode.Text);
            entry.STATUS_CHECK = chkStatus.Checked.ToString();
            entry.DATA = new DATA
            {
                PATH = isExe ? path.Substring(0, split) : path,
                NAME = isExe ? path.Substring(split) : nameFile,
                PARAMS = picked
            };
            // In memory a file entry holds the folder joined with the file name, as
            // frmRegisterUser's loader makes it; an EXE entry holds the program and its arguments.
            entry.SCRIPT_FILE = isExe ? (path + " " + txtFormat.Text.Trim()).Trim() : (path.Length > 3 ? path + "\\" + nameFile : path + nameFile);
            // ORDER_ITEM is 1-based in grid order, which Load sorts back by.
            entry.lstDB_M12_Detail_Select_Item = picked.Select((t, i) => new DB_M12_Detail_Select_Item
            {
                SCREEN_ID = entry.SCREEN_ID,
                ORDER_ITEM = (i + 1).ToString(),
                KEY = t.KEY,
                DESCRIPTION = "",
                KEY_FORMAT = t.FORMAT
            }).ToList();
            // Only a new entry is appended; in edit mode the found entry was changed in place.
            if (_isAddOrEdit)
            {
                _lstRegisterUser.lstM12_IMPORT.Add(entry);
            }

            // Both files are rewritten from the whole list, not only this entry.
            frmRegisterUser.SaveListScreenToXml(_lstRegisterUser, AppInfo.PATH_XML_M12_DETAIL);
            frmRegisterUser.SaveListDetailSelectItemToXml(_lstRegisterUser, AppInfo.PATH_XML_M12_DETAIL_SELECT_ITEM);
            Log4Net.Info($"Form {Name} -btnSave_Click: " + entry.SCREEN_ID);
            // Setting DialogResult closes the modal form and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
