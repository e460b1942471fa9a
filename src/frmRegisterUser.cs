/*
 * Lets the user view and maintain a list of screen/script entries kept in an XML file, filtered by
 * one of three categories picked in a combo box. On load it reads the select-item XML file first
 * and then the screen XML file, attaches the select items to their screens, and binds the chosen
 * category's entries to the grid. Grid buttons open an add/edit dialog or delete an entry, after
 * which the data is re-read or re-saved, and the Register button copies checkbox states into the
 * shared list and writes the screen file. All handlers share _lstRegisterUser and the
 * _lstEditingIndex list of toggled checkboxes, which is written into STATUS_CHECK before the view
 * changes. The two static save methods turn the in-memory entries back into the file format and
 * split the joined script paths again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using ORCA_Bridge.Models;
using System.Xml;
using ORCA_Bridge.Utilities;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Linq;

namespace ORCA_Bridge
{
    public partial class frmRegisterUser : Form
    {
        /// <summary>
        /// Highest numeric SCREEN_ID seen in the last screen-file load. It is reset to 0 on each
        /// load and passed to the add dialog.
        /// </summary>
        private int _intMaxScreenID = 0;
        /// <summary>
        /// Holds the combo's selected Item.Id. ReloadDataGrid compares this value with
        /// CATEGORIES_ID, so it is the category filter that voidLoadDataAndGrdListFromXML
        /// re-applies after every reload from file.
        /// </summary>
        private int _intScreenIDSelected = 0;
        /// <summary>
        /// Flat list of select items in file order. voidLoadGrdListFromXML hands it out to screens
        /// with a cursor, so it must be loaded first.
        /// </summary>
        private List<DB_M12_Detail_Select_Item> _lstM12DetailSelectItem = new List<DB_M12_Detail_Select_Item>();
        /// <summary>
        /// Shared with frmAddOrEdit, which receives this object itself. Its lstM12_IMPORT is
        /// replaced with a new list on each successful screen-file load.
        /// </summary>
        public LST_REGISTER_USER _lstRegisterUser = new LST_REGISTER_USER();
        /// <summary>
        /// Static, so the static save methods can log through it too.
        /// </summary>
        private static readonly ILog Log4Net = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds indexes into lstM12_IMPORT, so it only stays valid while that list is neither
        /// replaced nor shrunk. Every handler that reloads or removes entries clears it first or
        /// right after.
        /// </summary>
        private List<int> _lstEditingIndex = new List<int>();

        public frmRegisterUser()
        {
            // Only builds the controls. Data is read in the Load handler.
            InitializeComponent();

        }


        #region Even FORM

        private void frmRegisterUser_Load(object sender, EventArgs e)
        {
            try
            {
                // Must come before the data load, because it sets _intScreenIDSelected, which
                // picks the category shown after the load.
                LoadComboboxScreens();
                voidLoadDataAndGrdListFromXML();
                _lstEditingIndex.Clear();
            }
            catch (Exception exception)
            {
                // The error is logged and shown, and the form still opens, with whatever data was
                // loaded before the failure.
                Log4Net.Error(Name + @" - ロードファイル障害: " + exception.Message);
                MessageBox.Show(@"インポートのファイルを選択してください。" + exception.Message, @"ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Written on every open, including after a load error.
            Log4Net.Info(@"フォーム開く:" + Name);
        }

        private void btnAddNew_Click(object sender, EventArgs e)
        {
            // _lstEditingIndex holds the lstM12_IMPORT indexes of the entries whose checkbox was clicked
            // an odd number of times since the last clear. Before leaving the current view, each
            // one's STATUS_CHECK is overwritten: an empty value becomes "true" and any other value
            // becomes "false".
            foreach (var intIndex in _lstEditingIndex)
            {
                if (string.IsNullOrEmpty(_lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK))
                {
                    _lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK = @"true";
                }
                else
                {
                    _lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK = @"false";
                }
            }
            _lstEditingIndex.Clear();

            // Add mode: gets the category's display text, the highest SCREEN_ID from the last
            // load, the shared list and the category Id as a string.
            var frmAddOrEdit = new frmAddOrEdit(cboScreens.Text, _intMaxScreenID, _lstRegisterUser, cboScreens.SelectedValue.ToString())
            {
                _isAddOrEdit = true,
                WindowState = FormWindowState.Normal,
                StartPosition = FormStartPosition.CenterScreen
            };
            // Modal, so the reload below runs only after the dialog closes. The reload re-reads
            // the file, so in-memory changes survive only if they were written to it.
            frmAddOrEdit.ShowDialog();
            voidLoadDataAndGrdListFromXML();

        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Zero rows happen when the current category has no entries and ReloadDataGrid set the
            // DataSource to null.
            if (grdList.RowCount == 0)
            {
                MessageBox.Show(@"データが見つかりませんでした。", @"ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                return;
            }

            foreach (DataGridViewRow row in grdList.Rows)
            {
                DataGridViewCheckBoxCell checkCell = row.Cells["colStatus"] as DataGridViewCheckBoxCell;
                DataGridViewTextBoxCell AutoId = row.Cells["colAutoId"] as DataGridViewTextBoxCell;
                DataGridViewTextBoxCell CategoryId = row.Cells["colCategoriesId"] as DataGridViewTextBoxCell;

                // Scans the whole list, not just the visible category, and updates every entry
                // whose two IDs both match the row. Example: row SCREEN_ID "5", CATEGORIES_ID "2"
                // matches only entries with exactly "5" and "2".
                for (int i = 0; i < _lstRegisterUser.lstM12_IMPORT.Count; i++)
                {
                    if (_lstRegisterUser.lstM12_IMPORT[i].SCREEN_ID.Equals(AutoId.Value.ToString()) && _lstRegisterUser.lstM12_IMPORT[i].CATEGORIES_ID.Equals(CategoryId.Value.ToString()))
                    {
                        // The second test compares references with the empty-string literal. A
                        // null value counts as unchecked.
                        if (checkCell.Value == null || checkCell.Value == (object)"")
                        {
                            _lstRegisterUser.lstM12_IMPORT[i].STATUS_CHECK = "false";
                            continue;
                        }
                        // bool.ToString gives "True"/"False" with a capital letter. The
                        // pending-checkbox flushes in the other handlers write lower-case
                        // "true"/"false".
                        _lstRegisterUser.lstM12_IMPORT[i].STATUS_CHECK = Convert.ToBoolean(checkCell.Value).ToString();
                    }
                }
            }

            // The statuses were already copied into the list above, so Cancel leaves them changed
            // in memory but not saved to the file.
            if (MessageBox.Show(@"登録します。よろしいですか？", @"ORCA_Bridge", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return;
            }

            var strPathFileM12Detail = AppInfo.PATH_XML_M12_DETAIL;
            // Writes all categories, not only the visible one, because the whole list is
            // serialized.
            SaveListScreenToXml(_lstRegisterUser, strPathFileM12Detail);
            _lstEditingIndex.Clear();
        }


        #endregion

        #region Even Combobox Screens
        private void cboScreens_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tag is 0 while LoadComboboxScreens binds and preselects, so the events raised during
            // that setup return here, before any data exists.
            if (cboScreens.Tag.ToString() == "0") return;

            // Same pending-checkbox flush as in btnAddNew_Click, done before the grid is rebound
            // to another category.
            foreach (int intIndex in _lstEditingIndex)
            {
                if (string.IsNullOrEmpty(_lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK))
                {
                    _lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK = @"true";
                }
                else
                {
                    _lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK = @"false";
                }
            }
            _lstEditingIndex.Clear();

            var combobox = (Item)cboScreens.SelectedItem;
            // SelectedValue is the Item.Id because ValueMember is "Id", so this equals
            // combobox.Id. It is kept for later reloads from file.
            _intScreenIDSelected = int.Parse(cboScreens.SelectedValue.ToString());
            // Filters the in-memory list only. The file is not re-read here.
            ReloadDataGrid(combobox.Id);
        }

        private void grdList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // RowIndex -1 is the header row, whose clicks also raise this event.
                if (e.RowIndex == -1) return;

                DataGridView dataGridView = grdList;

                if (e.ColumnIndex < 0 || e.RowIndex < 0 || dataGridView.Columns == null)
                    return;
                // The grid lists one category only, so the clicked row is found in the whole list.
                var intListIndex = _lstRegisterUser.lstM12_IMPORT.IndexOf((M12_IMPORT)dataGridView.Rows[e.RowIndex].DataBoundItem);

                // Edit button. The three column tests are separate ifs, but a column has only one
                // name, so at most one branch runs.
                if (dataGridView.Columns[e.ColumnIndex].Name.Equals(colButton.Name))
                {
                    // Flushes pending checkbox marks as in btnAddNew_Click, except for the entry
                    // of the clicked row, which is left as it is.
                    foreach (var intIndex in _lstEditingIndex)
                    {
                        if (intIndex == intListIndex)
                            continue;
                        if (string.IsNullOrEmpty(_lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK))
                        {
                            _lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK = @"true";
                        }
                        else
                        {
                            _lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK = @"false";
                        }
                    }
                    _lstEditingIndex.Clear();

                    // The row's SCREEN_ID is passed as a string. Unlike btnAddNew_Click,
                    // _isAddOrEdit is not set here.
                    var strCellValue = dataGridView.Rows[e.RowIndex].Cells[colAutoId.Name].Value.ToString();
                    var frmAddOrEdit = new frmAddOrEdit(cboScreens.Text, strCellValue, _lstRegisterUser, cboScreens.SelectedValue.ToString())
                    {
                        WindowState = FormWindowState.Normal,
                        StartPosition = FormStartPosition.CenterScreen
                    };
                    frmAddOrEdit.ShowDialog();
                    // Rebuilds the list from the file after the dialog closes, as in
                    // btnAddNew_Click.
                    voidLoadDataAndGrdListFromXML();
                }
                // Delete button. It flushes the other pending marks the same way as the edit
                // branch.
                if (dataGridView.Columns[e.ColumnIndex].Name.Equals(btnDelete.Name))
                {
                    foreach (var intIndex in _lstEditingIndex)
                    {
                        if (intIndex == intListIndex)
                            continue;
                        if (string.IsNullOrEmpty(_lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK))
                        {
                            _lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK = @"true";
                        }
                        else
                        {
                            _lstRegisterUser.lstM12_IMPORT[intIndex].STATUS_CHECK = @"false";
                        }
                    }
                    // Cleared before Remove, so no stored index can point at an entry that the
                    // removal shifts.
                    _lstEditingIndex.Clear();

                    if (
                        MessageBox.Show(@"削除します。よろしいですか？", @"ORCA_Bridge", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        var screenId = dataGridView.Rows[e.RowIndex].Cells[colAutoId.Name].Value.ToString();
                        var categoryId = dataGridView.Rows[e.RowIndex].Cells[colCategoriesId.Name].Value.ToString();
                        // Single throws if no entry or more than one entry matches both IDs. The
                        // catch below only logs it, so nothing is removed or saved.
                        var item = _lstRegisterUser.lstM12_IMPORT.Single(r => r.SCREEN_ID.Equals(screenId) && r.CATEGORIES_ID.Equals(categoryId));
                        _lstRegisterUser.lstM12_IMPORT.Remove(item);

                        var strPathFileM12Detail = AppInfo.PATH_XML_M12_DETAIL;
                        // On failure SaveListScreenToXml has already shown a message. The entry is
                        // gone from memory but not from the file, and neither the select-item file
                        // nor the grid is updated.
                        if (!SaveListScreenToXml(_lstRegisterUser, strPathFileM12Detail))
                        {
                            return;
                        }

                        var strPathFileDetailSelectItem = AppInfo.PATH_XML_M12_DETAIL_SELECT_ITEM;
                        // Rebuilt from the remaining entries only, so the deleted screen's select
                        // items leave the file as well.
                        SaveListDetailSelectItemToXml(_lstRegisterUser, strPathFileDetailSelectItem);

                        // Example: categoryId "2" becomes 2 and the grid is refiltered from memory
                        // without re-reading the file.
                        ReloadDataGrid(Convert.ToInt16(categoryId));

                        MessageBox.Show(@"削除しました。", @"ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        return;
                    }
                }
                // Toggles membership. The first click adds the index and a second click removes
                // it, so two clicks leave nothing to flush for that entry.
                if (dataGridView.Columns[e.ColumnIndex].Name.Equals(colStatus.Name))
                {
                    if (!_lstEditingIndex.Contains(intListIndex))
                    {
                        _lstEditingIndex.Add(intListIndex);
                    }
                    else
                    {
                        _lstEditingIndex.Remove(intListIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in this handler, such as a missing cell value or the Single above,
                // is only logged. The user sees no message.
                Log4Net.Error(Name + @" " + ex.Message);
            }
        }

        private void cboScreens_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every typed character as handled, so the combo's text cannot be typed into.
            e.Handled = true;
        }

        private void cboScreens_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete is a KeyDown key rather than a KeyPress character, so it is blocked
            // separately here.
            if (e.KeyCode == Keys.Delete)
                e.SuppressKeyPress = true;
        }

        private void grdList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only errors on cells holding DBNull are cancelled. Other data errors keep the
            // event's default settings.
            if (grdList.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
                e.Cancel = true;
        }

        #endregion

        #region Create Datasource For Datagridview
        private void voidLoadDataAndGrdListFromXML()
        {
            try
            {
                string strPathFileDetailSelectItem = AppInfo.PATH_XML_M12_DETAIL_SELECT_ITEM;
                // Select items must be loaded before the screens, because voidLoadGrdListFromXML
                // hands them out while it reads each screen.
                voidLoadDetailSelectItemFromXML(strPathFileDetailSelectItem);

                string strPathXMLDBM12Detail = AppInfo.PATH_XML_M12_DETAIL;
                voidLoadGrdListFromXML(strPathXMLDBM12Detail);

                // Re-applies the current category to the freshly loaded list.
                ReloadDataGrid(_intScreenIDSelected);

                // Runs after binding, so the button columns' style is set on each reload.
                SettingGridView();
            }
            catch (Exception ex)
            {
                // Each loader catches its own errors, so this mostly catches failures from the
                // filtering and styling steps.
                Log4Net.Fatal(Name + @" - ロードファイル障害: " + ex.Message);
            }
        }

        private void voidLoadDetailSelectItemFromXML(string _strPathXML)
        {
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, Load does not fetch external resources such as DTDs or
                // entities that the document refers to.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(_strPathXML);

                // Uses an absolute path. If the document has another root, the result is an empty
                // list, and the select-item list becomes empty.
                var xDetailSelectItemNodeList = xmlDocument.SelectNodes("/LST_M12_Detail_Select_Item/lstM12_Detail_Select_Item/DB_M12_Detail_Select_Item");
                if (xDetailSelectItemNodeList != null)
                {
                    // If loading fails, _lstM12DetailSelectItem keeps its previous value, which is
                    // empty if it has never loaded.
                    _lstM12DetailSelectItem = new List<DB_M12_Detail_Select_Item>();
                    for (int i = 0; i < xDetailSelectItemNodeList.Count; i++)
                    {
                        var xParentNode = xDetailSelectItemNodeList[i];
                        var objData = new DB_M12_Detail_Select_Item
                        {
                            SCREEN_ID = StrGetStringFromXmlNode(xParentNode, "SCREEN_ID"),
                            ORDER_ITEM = StrGetStringFromXmlNode(xParentNode, "ORDER_ITEM"),
                            KEY = StrGetStringFromXmlNode(xParentNode, "KEY"),
                            DESCRIPTION = StrGetStringFromXmlNode(xParentNode, "DESCRIPTION"),
                            KEY_FORMAT = StrGetStringFromXmlNode(xParentNode, "KEY_FORMAT")
                        };
                        _lstM12DetailSelectItem.Add(objData);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only logged. The screen load still runs afterwards and hands out whatever
                // select-item list is held at that point.
                Log4Net.Error(Name + @" - ロードファイル障害: " + ex.Message);
            }
        }

        /// <summary>
        /// Setting gridview
        /// </summary>

        private void SettingGridView()
        {
            // The columns are found by the Name values that the designer gave them.
            var editcolbtn = (DataGridViewButtonColumn)grdList.Columns["colButton"];
            editcolbtn.FlatStyle = FlatStyle.Popup;
            editcolbtn.DefaultCellStyle.BackColor =
                Color.FromArgb(63, 169, 245);
            editcolbtn.DefaultCellStyle.ForeColor = Color.White;

            var deletecolbtn = (DataGridViewButtonColumn)grdList.Columns["btnDelete"];
            deletecolbtn.FlatStyle = FlatStyle.Popup;
            deletecolbtn.DefaultCellStyle.BackColor =
                Color.FromArgb(63, 169, 245);
            deletecolbtn.DefaultCellStyle.ForeColor = Color.White;

            foreach (var col in grdList.Columns)
            {
                ((DataGridViewColumn)col).SortMode = DataGridViewColumnSortMode.Automatic;
            }
        }


        /// <summary>
        /// load Grd ListFrom XML
        /// </summary>
        /// <param name="_strPathXMLDBM12Detail"></param>
        private void voidLoadGrdListFromXML(string _strPathXMLDBM12Detail)
        {
            // Reset before reading, so the value reflects only this file. It stays 0 if the load
            // fails.
            _intMaxScreenID = 0;

            XmlDocument xmlScreenDocument = new XmlDocument();
            xmlScreenDocument.XmlResolver = null;
            try
            {
                // A missing or malformed file throws into the catch below, so lstM12_IMPORT keeps
                // its earlier contents.
                xmlScreenDocument.Load(_strPathXMLDBM12Detail);

                var xScreenNodeList = xmlScreenDocument.SelectNodes("/LST_M12_SCREEN/lstM12_SCREEN/M12_SCREEN");
                if (xScreenNodeList != null)
                {
                    // The list is replaced rather than cleared. Filtered lists built earlier still
                    // hold the old objects until ReloadDataGrid runs again.
                    _lstRegisterUser.lstM12_IMPORT = new SortableBindingList<M12_IMPORT>();
                    // Cursor into _lstM12DetailSelectItem that carries across screens, so each
                    // select item is given to one screen at most.
                    int Index = 0;
                    foreach (XmlNode xParentNode in xScreenNodeList)
                    {
                        var objData = new M12_IMPORT();


                        objData.SCREEN_ID = StrGetStringFromXmlNode(xParentNode, "SCREEN_ID");
                        int intScreen = 0;
                        // A non-numeric or missing SCREEN_ID throws, the exception is ignored, and
                        // the ID counts as 0. Example: "15" gives 15, while "A1" or "" gives 0 and
                        // does not raise the max.
                        try
                        {
                            intScreen = Convert.ToInt32(objData.SCREEN_ID);
                        }
                        catch
                        {
                        }
                        if (intScreen > _intMaxScreenID)
                        {
                            _intMaxScreenID = intScreen;
                        }
                        objData.CATEGORIES_ID = StrGetStringFromXmlNode(xParentNode, "CATEGORIES_ID");
                        objData.STATUS_CHECK = StrGetStringFromXmlNode(xParentNode, "STATUS_CHECK");
                        objData.SCREEN_NAME = StrGetStringFromXmlNode(xParentNode, "SCREEN_NAME");
                        objData.EXTEND = StrGetStringFromXmlNode(xParentNode, "EXTEND");
                        objData.SCRIPT_FILE = StrGetStringFromXmlNode(xParentNode, "SCRIPT_FILE");
                        objData.NAME_FILE = StrGetStringFromXmlNode(xParentNode, "NAME_FILE");
                        objData.FORMAT_CSV = StrGetStringFromXmlNode(xParentNode, "FORMAT_CSV");
                        objData.CATEGORIES_API_ID = StrGetStringFromXmlNode(xParentNode, "CATEGORIES_API_ID");
                        var encodingStr = StrGetStringFromXmlNode(xParentNode, "ENCODING");
                        // The default is used when the element is missing or empty. Example:
                        // "65001" gives 65001 and "" keeps 932.
                        var encoding = 932;
                        if (!string.IsNullOrEmpty(encodingStr) && !Int32.TryParse(encodingStr, out encoding))
                        {
                            // A failed TryParse sets the out value to 0, so the default has to be
                            // restored. Example: "abc" goes to 0 and then back to 932.
                            encoding = 932;
                        }
                        objData.ENCODING = encoding;
                        var writeModeStr = StrGetStringFromXmlNode(xParentNode, "WRITE_MODE");
                        // Same rule as ENCODING, with a default of 1. Example: "2" gives 2, while
                        // "x" or a missing value gives 1.
                        var writeMode = 1;
                        if (!string.IsNullOrEmpty(writeModeStr) && !Int32.TryParse(writeModeStr, out writeMode))
                        {
                            writeMode = 1;
                        }
                        objData.WRITE_MODE = writeMode;
                        var xChildNodeDataList = xParentNode.SelectNodes("DATA");
                        // One DATA object per screen. With several DATA elements, PATH and NAME
                        // end up holding the last element's values, while PARAMS collects the
                        // params of all of them.
                        var dataApi = new DATA();

                        dataApi.PARAMS = new List<PARAM>();
                        if (xChildNodeDataList != null)
                        {
                            for (int i = 0; i < xChildNodeDataList.Count; i++)
                            {
                                var xChildNode = xChildNodeDataList[i];

                                dataApi.PATH = StrGetStringFromXmlNode(xChildNode, "PATH");
                                dataApi.NAME = StrGetStringFromXmlNode(xChildNode, "NAME");

                                var xChildNodeParams = xChildNode.SelectNodes("PARAMS/PARAM");
                                if (xChildNodeParams != null)
                                {
                                    for (int j = 0; j < xChildNodeParams.Count; j++)
                                    {
                                        var xChildNode2 = xChildNodeParams[j];
                                        var param = new PARAM
                                        {
                                            KEY = StrGetStringFromXmlNode(xChildNode2, "KEY"),
                                            FORMAT = StrGetStringFromXmlNode(xChildNode2, "FORMAT"),
                                            BEGIN_EXTEND = StrGetStringFromXmlNode(xChildNode2, "BEGIN_EXTEND"),
                                            END_EXTEND = StrGetStringFromXmlNode(xChildNode2, "END_EXTEND")
                                        };
                                        dataApi.PARAMS.Add(param);
                                    }
                                }
                            }
                            objData.DATA = dataApi;
                            objData.lstDB_M12_Detail_Select_Item = new List<DB_M12_Detail_Select_Item>();
                            // Takes the run of consecutive items that starts at the cursor, while
                            // their SCREEN_ID matches. Example: items [A,A,B] with screens A,B: A
                            // takes 0–1 (cursor 2), B skips 0–1 and takes 2. With items [B,A],
                            // screen A meets B first and takes nothing, then B takes item 0, and
                            // the A item is never attached.
                            for (int intLoop= 0; intLoop< _lstM12DetailSelectItem.Count; intLoop++)
                            {
                                // Skips the items already given to earlier screens.
                                if (intLoop < Index) continue;
                                // The first mismatch ends this screen's run, so the select-item
                                // file must list each screen's items together and in screen order.
                                if (!objData.SCREEN_ID.Equals(_lstM12DetailSelectItem[intLoop].SCREEN_ID)) break;

                                objData.lstDB_M12_Detail_Select_Item.Add(_lstM12DetailSelectItem[intLoop]);
                                Index++;
                            }
                           
                            // The entry is added only inside this branch, after its DATA and
                            // select items are set.
                            _lstRegisterUser.lstM12_IMPORT.Add(objData);
                        }
                        // Non-EXE entries are stored in the file as a folder plus a separate file
                        // name. In memory SCRIPT_FILE holds the joined path, and the EndsWith
                        // check stops it from being appended twice. Paths of three characters or
                        // fewer, such as a drive root "C:\", already end in a separator. Example:
                        // "C:\scripts" + "a.bat" → "C:\scripts\a.bat", but "C:\" + "a.bat" →
                        // "C:\a.bat". This runs after Add, and the list holds this same object, so
                        // the listed entry gets the change too.
                        if (objData.EXTEND != "EXE" && !(objData.SCRIPT_FILE.EndsWith(objData.NAME_FILE)))
                        {
                            if (objData.SCRIPT_FILE.Length > 3)
                            {
                                objData.SCRIPT_FILE = objData.SCRIPT_FILE + "\\" + objData.NAME_FILE;
                            }
                            else
                            {
                                objData.SCRIPT_FILE = objData.SCRIPT_FILE + objData.NAME_FILE;
                            }
                        }


                    }

                    var dt = this.ListToDataTable(_lstRegisterUser.lstM12_IMPORT);

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var rr = dt.Rows[i];
                        rr["SCRIPT_FILE"] = rr["SCRIPT_FILE"]?.ToString() + dt.Rows[i]["NAME_FILE"];
                    }
                }


            }
            catch (Exception ex)
            {
                Log4Net.Error(Name + @" - ロードファイル障害: " + ex.Message);
            }
        }

        /// <summary>
        /// StrGet String From Xml Node
        /// </summary>
        /// <param name="_xmlNode"></param>
        /// <param name="_strKey"></param>
        /// <returns></returns>
        private string StrGetStringFromXmlNode(XmlNode _xmlNode, string _strKey)
        {
            // A relative XPath from the given node. Only the first matching child is read.
            var xmlNode = _xmlNode.SelectSingleNode(_strKey);
            if (xmlNode != null)
            {
                return xmlNode.InnerText;
            }

            // A missing element gives "" rather than null, so callers such as the EndsWith check
            // on SCRIPT_FILE can call string methods without null checks.
            return "";
        }

        /// <summary>
        /// Lists to data table.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public DataTable ListToDataTable<T>(IList<T> data)
        {
            // The table is named after the type, with one column per public instance property.
            var table = new DataTable(typeof(T).Name);

            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            foreach (var prop in props)
            {
                // DataTable columns cannot use Nullable<T>, so the underlying type is used.
                // Example: int? becomes int.
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }

            foreach (var item in data)
            {
                var values = new object[props.Length];

                for (var i = 0; i < props.Length; i++)
                {
                    // Values are filled in the same property order that was used to create the
                    // columns, so each value lands in its own column.
                    values[i] = props[i].GetValue(item, null);
                }
                table.Rows.Add(values);
            }

            return table;
        }

        /// <summary>
        /// Load All Combobox On Form
        /// </summary>
        private void LoadComboboxScreens()
        {
            // Turns off cboScreens_SelectedIndexChanged while the DataSource and selection are set
            // below.
            cboScreens.Tag = 0;
            var items = new List<Item>();
            // Fixed categories. Their Ids are the values compared with CATEGORIES_ID in the file.
            items.Add(new Item { Id = 1, ItemName = "受付通知" });
            items.Add(new Item { Id = 2, ItemName = "患者登録通知" });
            items.Add(new Item { Id = 3, ItemName = "診療行為通知" });

            cboScreens.DataSource = items;
            cboScreens.ValueMember = "Id";
            cboScreens.DisplayMember = "ItemName";
            // Index 1 is the second item, so the form opens on Id 2.
            cboScreens.SelectedIndex = 1;

            _intScreenIDSelected = int.Parse(cboScreens.SelectedValue.ToString());
            // From here on, changes to the selection reload the grid.
            cboScreens.Tag = 1;
        }
        #endregion

        #region Filter Data Gridview


        private void ReloadDataGrid(int Categoryid)
        {

            // Compares strings. Example: 2 matches CATEGORIES_ID "2" but not "02" or " 2".
            List<M12_IMPORT> newList = _lstRegisterUser.lstM12_IMPORT.Where(x => x.CATEGORIES_ID == Categoryid.ToString()).ToList();


            if (newList.Count() == 0)
            {

                // Clears the grid, after which btnRegister_Click reports that no data was found.
                bindingSource.DataSource = null;
                return;
            }

            // The filtered list holds the same entry objects as lstM12_IMPORT, so edits made
            // through the grid change the entries that get saved.
            bindingSource.DataSource = newList;
        }

        /// <summary>
        /// Public access to the filter. It does not change _intScreenIDSelected, so a later reload
        /// from file goes back to the combo's category.
        /// </summary>
        public void PerformRefresh(int categoryID)
        {
            ReloadDataGrid(categoryID);
        }

        #endregion

        #region SaveOnClick

        internal static void SaveListDetailSelectItemToXml(LST_REGISTER_USER _mLstRegisterUser, string _strPathFile)
        {
            try
            {
                // Opens the file as UTF-8 and overwrites it rather than appending.
                var textWriter = new StreamWriter(_strPathFile, false, Encoding.GetEncoding(65001));

                var objRoot = new LST_M12_Detail_Select_Item();
                objRoot.lstM12_Detail_Select_Item = new List<DB_M12_Detail_Select_Item>();
                // Flattens the items in list order, so each screen's items stay together and in
                // the screen order, as the cursor in voidLoadGrdListFromXML expects.
                for (int i = 0; i < _mLstRegisterUser.lstM12_IMPORT.Count; i++)
                {
                    var objData = _mLstRegisterUser.lstM12_IMPORT[i];

                    for (int j = 0; j < objData.lstDB_M12_Detail_Select_Item.Count; j++)
                    {
                        var objSelItem = new DB_M12_Detail_Select_Item();
                        objSelItem.SCREEN_ID = objData.lstDB_M12_Detail_Select_Item[j].SCREEN_ID;
                        objSelItem.ORDER_ITEM = objData.lstDB_M12_Detail_Select_Item[j].ORDER_ITEM;
                        objSelItem.KEY = objData.lstDB_M12_Detail_Select_Item[j].KEY;
                        objSelItem.DESCRIPTION = objData.lstDB_M12_Detail_Select_Item[j].DESCRIPTION;
                        objSelItem.KEY_FORMAT = objData.lstDB_M12_Detail_Select_Item[j].KEY_FORMAT;
                        objRoot.lstM12_Detail_Select_Item.Add(objSelItem);
                    }
                }

                // The serializer is built for the runtime type of the root object, which sets the
                // document's root element.
                XmlSerializer serializer = new XmlSerializer(objRoot.GetType());
                // Serialize
                serializer.Serialize(textWriter, objRoot);

                textWriter.Close();
            }
            catch (Exception e)
            {
                // Only logged. The method returns nothing, so callers cannot tell that the write
                // failed.
                Log4Net.Fatal(nameof(frmRegisterUser) + @" - ロードファイル障害: " + e.Message);
            }
        }

        internal static bool SaveListScreenToXml(LST_REGISTER_USER _mLstRegisterUser, string _strPathFile)
        {
            try
            {
                // Overwrites the file as UTF-8, the same way as the select-item save.
                var textWriter = new StreamWriter(_strPathFile, false, Encoding.GetEncoding(65001));

                var objRoot = new LST_M12_SCREEN();

                /*Copy dữ liệu từ _mLstRegisterUser ==> objRoot (Tắt File đề phòng lỗi Save XML)*/
                objRoot.lstM12_SCREEN = new List<M12_SCREEN>();
                // Builds separate M12_SCREEN objects, so the path splitting below leaves the
                // in-memory SCRIPT_FILE joined.
                for (int i = 0; i < _mLstRegisterUser.lstM12_IMPORT.Count; i++)
                {

                    var objData = _mLstRegisterUser.lstM12_IMPORT[i];
                    var objData2 = new M12_SCREEN();

                    objData2.SCREEN_ID = objData.SCREEN_ID;
                    objData2.CATEGORIES_ID = objData.CATEGORIES_ID;
                    objData2.CATEGORIES_API_ID = objData.CATEGORIES_API_ID;
                    objData2.SCREEN_NAME = objData.SCREEN_NAME;
                    objData2.EXTEND = objData.EXTEND;
                    objData2.SCRIPT_FILE = objData.SCRIPT_FILE;
                    objData2.NAME_FILE = objData.NAME_FILE;
                    objData2.STATUS_CHECK = objData.STATUS_CHECK;
                    objData2.DATA = objData.DATA;
                    objData2.FORMAT_CSV = objData.FORMAT_CSV;
                    objData2.ENCODING = objData.ENCODING;
                    objData2.WRITE_MODE = objData.WRITE_MODE;
                    // Reverses the join done on load, so the file again keeps the folder only.
                    // Example: "C:\scripts\a.bat" → "C:\scripts\" → "C:\scripts". "C:\a.bat" →
                    // "C:\" stays as is, because its length is 3. Only a file name at the end is
                    // removed, and an empty one leaves the path as it is.
                    if (objData2.EXTEND != "EXE" && !string.IsNullOrEmpty(objData2.NAME_FILE) && objData2.SCRIPT_FILE.EndsWith(objData2.NAME_FILE))
                    {
                        objData2.SCRIPT_FILE = objData2.SCRIPT_FILE.Remove(objData2.SCRIPT_FILE.Length - objData2.NAME_FILE.Length);
                        if (objData2.SCRIPT_FILE.Length > 3)
                        {
                            objData2.SCRIPT_FILE = objData2.SCRIPT_FILE.Remove(objData2.SCRIPT_FILE.LastIndexOf("\\"));
                        }
                    }

                    //prevent loss data and save to file
                    objRoot.lstM12_SCREEN.Add(objData2);
                }

                XmlSerializer serializer = new XmlSerializer(objRoot.GetType());
                // Serialize
                serializer.Serialize(textWriter, objRoot);

                textWriter.Close();
            }
            catch (Exception e)
            {
                Log4Net.Error(nameof(frmRegisterUser) + @" - ファイルに保存失敗: " + e.Message);
                MessageBox.Show(@"ファイルに保存できませんでした。", @"ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The false result lets the delete handler stop before it rewrites the select-item
                // file.
                return false;
            }
            return true;
        }
        #endregion

        private void tableLayoutPanel5_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// A combo entry. Id is the category number that ReloadDataGrid compares with
        /// CATEGORIES_ID, and ItemName is the text shown.
        /// </summary>
        public class Item
        {
            public Int32 Id { get; set; }
            public String ItemName { get; set; }
        }
    }
}
