/*
 * Lets the user edit a list of insurance groups stored in the XML file at
 * AppInfo.PATH_XML_INSURRANCE, where each GROUP element holds a number, name, type and code. The
 * constructor builds the table schema and loads the file into both _insuarrances and
 * sourceInsurrance, and the grid is bound to that table. Register checks the grid rows, rewrites
 * the INSURRANCE root with GROUP elements numbered from 1, and reloads. A delete button removes
 * one group from _insuarrances by its GROUP_NUMBER, renumbers the rest, rewrites the file and
 * rebuilds the table. The file written on delete comes from _insuarrances, not from the grid
 * cells, so the two must match when delete runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using log4net;

using ORCA_Bridge.Models;
using ORCA_Bridge.Utilities;

namespace ORCA_Bridge
{
    public partial class frmInsuarranceRegister : Form
    {
        /// <summary>
        /// The table the grid is bound to. Its column names match the grid columns'
        /// DataPropertyName values, so binding pairs them by name. Its column order (number, name,
        /// type, code) differs from the grid's (code, type, name, number), and the Cells[...]
        /// indexes below follow the grid's order.
        /// </summary>
        private DataTable sourceInsurrance = new DataTable();
        private static readonly ILog Log4Net = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// In-memory list of the file's groups. ReadDataFromXMLFile replaces it with a new
        /// instance, and RemoveRow edits it in place.
        /// </summary>
        private INSURRANCES _insuarrances = new INSURRANCES();

        public frmInsuarranceRegister()
        {
            InitializeComponent();

            richTextBox1.Text = "「保険の種類」を「保険種別」に変換します。\n" +
                "例). \n" +
                "（060 国保）を「国保」で変換する場合、060 = 国保\n" +
                "（039 後期高齢者）を「3」で変換する場合、039 = 3\n" +
                "設定なし）を「公費単独」で変換する場合、なし＝公費単独\n" +
                "（上記以外）を「社保」で変換する場合、　　以外＝社保";

            // 保険の種類と保険種類の追加
            sourceInsurrance.Columns.Add("GROUP_NUMBER");
            sourceInsurrance.Columns.Add("GROUP_NAME");
            sourceInsurrance.Columns.Add("GROUP_TYPE");
            sourceInsurrance.Columns.Add("GROUP_CODE");
            // The columns must exist before this call, because it fills rows by column name.
            ReadDataFromXMLFile();
            // Turning off auto-generation before binding makes the grid show only the designer
            // columns instead of adding one per table column.
            dgInsuarrance.AutoGenerateColumns = false;
            dgInsuarrance.DataSource = sourceInsurrance;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Only OK saves; Cancel leaves the file and the grid as they are.
            if (MessageBox.Show("登録します。よろしいですか？", "ORCA_Bridge", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                SaveDataToXMLFIle();
            }            
        }

        /// <summary>
        /// Returns the InnerText of the first node that the XPath key matches under the given node,
        /// or an empty string when nothing matches, so a missing element is read as "" and never as
        /// null.
        /// </summary>
        private string GetStringFromXmlNode(XmlNode _xmlNode, string _strKey)
        {
            XmlNode xmlKey = _xmlNode.SelectSingleNode(_strKey);
            if (xmlKey != null)
            {
                return xmlKey.InnerText;
            }
            return "";
        }

        /// <summary>
        /// Deletes the group shown in the given grid row and writes the remaining groups back to
        /// the file. If there are no groups it returns true and does nothing.
        /// </summary>
        private bool RemoveRow(int rowIndex)
        {
            if (_insuarrances == null || _insuarrances.GROUPS.Count == 0)
            {
                return true;
            }
            // Cells[3] is the hidden GROUP_NUMBER column, which links the grid row to its group in
            // _insuarrances.
            var strGrNumber = dgInsuarrance.Rows[rowIndex].Cells[3].Value.ToString();
            try
            {
                var grDelete = _insuarrances.GROUPS.FirstOrDefault(t => t.GROUP_NUMBER == strGrNumber);
                if (grDelete != null)
                {
                    _insuarrances.GROUPS.Remove(grDelete);
                }
                // Renumbers the groups from 1 in list order so the numbers stay gapless, matching
                // the numbering Save produces. For example, deleting 2 from 1, 2, 3 leaves 1 and
                // 2.
                int groupNumber = 0;
                foreach (var gp in _insuarrances.GROUPS)
                {
                    groupNumber++;
                    gp.GROUP_NUMBER = groupNumber.ToString();
                }

                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(AppInfo.PATH_XML_INSURRANCE);

                XmlNode rootNode = xmlDocument.SelectSingleNode("INSURRANCE");

                // RemoveAll clears attributes as well as child elements, so the two namespace
                // attributes are set again below.
                rootNode.RemoveAll();
                xmlDocument.DocumentElement.SetAttribute("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
                xmlDocument.DocumentElement.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

                foreach (var insurrance in _insuarrances.GROUPS)
                {
                    XmlNode elmGroupNode = xmlDocument.CreateElement("GROUP");

                    XmlNode elmGroupNumberNode = xmlDocument.CreateElement("GROUP_NUMBER");
                    elmGroupNumberNode.InnerText = insurrance.GROUP_NUMBER;
                    elmGroupNode.AppendChild(elmGroupNumberNode);

                    XmlNode elmGroupNameNode = xmlDocument.CreateElement("GROUP_NAME");
                    elmGroupNameNode.InnerText = insurrance.GROUP_NAME;
                    elmGroupNode.AppendChild(elmGroupNameNode);

                    XmlNode elmGroupTypeNode = xmlDocument.CreateElement("GROUP_TYPE");
                    elmGroupTypeNode.InnerText = insurrance.GROUP_TYPE;
                    elmGroupNode.AppendChild(elmGroupTypeNode);

                    XmlNode elmGroupCodeNode = xmlDocument.CreateElement("GROUP_CODE");
                    elmGroupCodeNode.InnerText = insurrance.GROUP_CODE;
                    elmGroupNode.AppendChild(elmGroupCodeNode);
                    rootNode.AppendChild(elmGroupNode);
                }
                xmlDocument.Save(AppInfo.PATH_XML_INSURRANCE);
                // The grid is unbound while the table is refilled, in the same way Save handles
                // it.
                dgInsuarrance.DataSource = null;
                if (sourceInsurrance.Rows.Count > 0)
                {
                    sourceInsurrance.Clear();
                }

                foreach (var group in _insuarrances.GROUPS)
                {
                    DataRow groupRow = sourceInsurrance.NewRow();
                    groupRow["GROUP_NUMBER"] = group.GROUP_NUMBER;
                    groupRow["GROUP_NAME"] = group.GROUP_NAME;
                    groupRow["GROUP_CODE"] = group.GROUP_CODE;
                    groupRow["GROUP_TYPE"] = group.GROUP_TYPE;
                    sourceInsurrance.Rows.Add(groupRow);
                }
                dgInsuarrance.DataSource = sourceInsurrance;
            }
            catch
            {
                // Any failure while loading or writing the file returns false, which the caller
                // reports as a failed delete. By then the group may already have been removed from
                // _insuarrances.
                return false;
            }
            return true;

        }
        /// <summary>
        /// Builds groups from the grid rows, checks them, then overwrites the file. Every
        /// validation return happens before the XML is changed, so a rejected save leaves the file
        /// as it was.
        /// </summary>
        private void SaveDataToXMLFIle()
        {
            try
            {
                XmlDocument xmlManual = new XmlDocument();
                xmlManual.XmlResolver = null;
                xmlManual.Load(AppInfo.PATH_XML_INSURRANCE);

                XmlNode rootNode = xmlManual.SelectSingleNode("INSURRANCE");

                var lstGr = new List<INSUARRANCE_GROUP>();
                int groupNumber = 0;
                var rowNumber = dgInsuarrance.Rows.Count;
                // Rows.Count includes the blank new-entry row, so the data rows are one fewer;
                // for example, 100 filled rows give a count of 101 and are accepted.
                if (rowNumber - 1 > 100)
                {
                    MessageBox.Show("件数が100を超えています", "ORCA_Bridge");
                    return;
                }
                // The count is below 1 only when the grid has no rows at all, not even the
                // new-entry row.
                if (rowNumber < 1)
                {
                    return;
                }

                // Row i gets number i + 1, so saved numbers always run 1..n in grid order,
                // whatever numbers the rows had before.
                for (var i = 0; i < rowNumber - 1; i++)
                {
                    var gr = new INSUARRANCE_GROUP();
                    groupNumber++;
                    gr.GROUP_NUMBER = groupNumber.ToString();
                    if (dgInsuarrance.Rows[i].Cells[0].Value == null)
                    {
                        // The message shows the zero-based row index and the grid cell index (0
                        // for code, 2 for name).
                        MessageBox.Show(string.Format("行{0}セル{1}に入力してください。", i, 0), "ORCA_Bridge");
                        return;
                    }
                    var strCode = dgInsuarrance.Rows[i].Cells[0].Value.ToString();
                    if (string.IsNullOrWhiteSpace(strCode))
                    {
                        MessageBox.Show(string.Format("行{0}セル{1}に入力してください。", i, 0), "ORCA_Bridge");
                        return;
                    }
                    gr.GROUP_CODE = strCode;
                    if (dgInsuarrance.Rows[i].Cells[1].Value == null || dgInsuarrance.Rows[i].Cells[1].Value == DBNull.Value)
                    {
                        // The GROUP_TYPE column is hidden, so rows added in the grid have no value
                        // here (DBNull from the bound table) and are stored as "NONE".
                        gr.GROUP_TYPE = "NONE";

                    }
                    else
                    {
                        var strType = dgInsuarrance.Rows[i].Cells[1].Value.ToString();
                        gr.GROUP_TYPE = strType;
                    }
                    if (dgInsuarrance.Rows[i].Cells[2].Value == null)
                    {
                        MessageBox.Show(string.Format("行{0}セル{1}に入力してください。", i, 2));
                        return;
                    }
                    var strName = dgInsuarrance.Rows[i].Cells[2].Value.ToString();
                    if (string.IsNullOrWhiteSpace(strName))
                    {
                        MessageBox.Show(string.Format("行{0}セル{1}に入力してください。", i, 2), "ORCA_Bridge");
                        return;
                    }
                    gr.GROUP_NAME = strName;
                    lstGr.Add(gr);
                }
                // Holds the groups checked so far. A group is a duplicate only when both its name
                // and its code equal an earlier one; type is not compared. For example, two rows
                // with code 060 and the same name are rejected, but 060 with two different names
                // passes.
                var lstError = new List<INSUARRANCE_GROUP>();
                foreach (var grp in lstGr)
                {
                    if (lstError.Any(t => t.GROUP_NAME == grp.GROUP_NAME && grp.GROUP_CODE == t.GROUP_CODE))
                    {
                        MessageBox.Show("重複のデータは存在しています。", "ORCA_Bridge");
                        return;
                    }

                    lstError.Add(grp);
                }
                // As in RemoveRow, the namespace attributes must be set again because RemoveAll
                // also dropped them.
                rootNode.RemoveAll();
                xmlManual.DocumentElement.SetAttribute("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
                xmlManual.DocumentElement.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

                foreach (var insurrance in lstGr)
                {
                    XmlNode elmGroupNode = xmlManual.CreateElement("GROUP");

                    XmlNode elmGroupNumberNode = xmlManual.CreateElement("GROUP_NUMBER");
                    elmGroupNumberNode.InnerText = insurrance.GROUP_NUMBER;
                    elmGroupNode.AppendChild(elmGroupNumberNode);

                    XmlNode elmGroupNameNode = xmlManual.CreateElement("GROUP_NAME");
                    elmGroupNameNode.InnerText = insurrance.GROUP_NAME;
                    elmGroupNode.AppendChild(elmGroupNameNode);

                    XmlNode elmGroupTypeNode = xmlManual.CreateElement("GROUP_TYPE");
                    elmGroupTypeNode.InnerText = insurrance.GROUP_TYPE;
                    elmGroupNode.AppendChild(elmGroupTypeNode);

                    XmlNode elmGroupCodeNode = xmlManual.CreateElement("GROUP_CODE");
                    elmGroupCodeNode.InnerText = insurrance.GROUP_CODE;
                    elmGroupNode.AppendChild(elmGroupCodeNode);
                    rootNode.AppendChild(elmGroupNode);
                }

                xmlManual.Save(AppInfo.PATH_XML_INSURRANCE);
                // The data is reloaded so that _insuarrances carries the new numbering that
                // RemoveRow matches against. The table is refilled while the grid is unbound:
                // Mono's grid loses track of rows when a bound table is cleared and filled again.
                dgInsuarrance.DataSource = null;
                ReadDataFromXMLFile();
                dgInsuarrance.DataSource = sourceInsurrance;
            }
            catch (Exception ex)
            {
                // Errors from loading or saving the file are reported to the user and logged with
                // the form name.
                MessageBox.Show("保存データは無効になります。確認してください。", "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Log4Net.Error(Name + " - 保存データは無効になりました: " + ex.Message);
            }
        }

        /// <summary>
        /// Loads every GROUP element into a new _insuarrances and copies the groups into
        /// sourceInsurrance. On an empty list it warns and returns before the table is touched.
        /// </summary>
        private void ReadDataFromXMLFile()
        {
            try
            {
                XmlDocument manualXmlDoc = new XmlDocument();
                manualXmlDoc.XmlResolver = null;
                manualXmlDoc.Load(AppInfo.PATH_XML_INSURRANCE);

                // Absolute XPath: only GROUP elements that are direct children of the INSURRANCE
                // root element are read.
                var xmlNodeList = manualXmlDoc.SelectNodes("/INSURRANCE/GROUP");
                _insuarrances = new INSURRANCES();
                if (xmlNodeList.Count == 0)
                {
                    MessageBox.Show("データが見つかりませんでした!", "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (xmlNodeList != null)
                {
                    foreach (XmlNode xmlNode in xmlNodeList)
                    {
                        INSUARRANCE_GROUP insuarrance = new INSUARRANCE_GROUP();
                        insuarrance.GROUP_CODE = GetStringFromXmlNode(xmlNode, "GROUP_CODE");
                        insuarrance.GROUP_TYPE = GetStringFromXmlNode(xmlNode, "GROUP_TYPE");
                        insuarrance.GROUP_NAME = GetStringFromXmlNode(xmlNode, "GROUP_NAME");
                        insuarrance.GROUP_NUMBER = GetStringFromXmlNode(xmlNode, "GROUP_NUMBER");
                        _insuarrances.GROUPS.Add(insuarrance);
                    }
                }
                // Clearing first keeps a reload from adding the groups again below the old rows.
                if (sourceInsurrance.Rows.Count > 0)
                {
                    sourceInsurrance.Rows.Clear();
                }

                foreach (var group in _insuarrances.GROUPS)
                {
                    DataRow groupRow = sourceInsurrance.NewRow();
                    groupRow["GROUP_NUMBER"] = group.GROUP_NUMBER;
                    groupRow["GROUP_NAME"] = group.GROUP_NAME;
                    groupRow["GROUP_CODE"] = group.GROUP_CODE;
                    groupRow["GROUP_TYPE"] = group.GROUP_TYPE;
                    sourceInsurrance.Rows.Add(groupRow);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    "インポートデータは無効になりました。選択したインポートファイルを確認してください。"
                    , "ORCA_Bridge", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Log4Net.Error(Name + " - インポートのデータを読み込むことが失敗しました: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles clicks on the delete button column only; other cells are left to normal editing.
        /// </summary>
        private void dgInsuarrance_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index 4 is colDelete, the fifth column added in the designer.
            if (e.ColumnIndex == 4)
            {
                // The last grid row is the blank new-entry row, which has no group to delete.
                if (e.RowIndex == dgInsuarrance.Rows.Count - 1)
                {
                    return;
                }
                if (MessageBox.Show("削除します。よろしいですか？", "ORCA_Bridge", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) !=
                    DialogResult.Yes)
                    return;
                // On success, RemoveRow has already rebound the grid to the rebuilt table.
                if (RemoveRow(e.RowIndex))
                {
                    MessageBox.Show("削除しました。", "ORCA_Bridge", MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                    // Selects the first row again after rebinding, as the Load handler does.
                    if (dgInsuarrance.Rows.Count > 0)
                    {
                        dgInsuarrance.ClearSelection();
                        dgInsuarrance.Rows[0].Selected = true;
                    }
                }
                else
                {
                    MessageBox.Show("削除に成功しませんでした。", "ORCA_Bridge", MessageBoxButtons.OK,
                        MessageBoxIcon.Information,
                        MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Binding happens in the constructor, so the rows already exist when the form loads and
        /// the first one can be selected.
        /// </summary>
        private void frmInsuarranceRegister_Load(object sender, EventArgs e)
        {
            if (dgInsuarrance.Rows.Count > 0)
            {
                dgInsuarrance.ClearSelection();
                dgInsuarrance.Rows[0].Selected = true;
            }
        }
    }
}
