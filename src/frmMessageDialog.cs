/*
 * Builds a fixed-size modal dialog from a title, a message and a MessageBoxButtons value, adding
 * one button per choice. Each button carries its DialogResult, so clicking it closes a dialog
 * opened with ShowDialog and returns that result.
 */
using System.Windows.Forms;

namespace ORCA_Bridge
{
    /// <summary>
    /// A small modal dialog with a message and the buttons asked for.
    /// </summary>
    public partial class frmMessageDialog : Form
    {
        public frmMessageDialog(string title, string message, MessageBoxButtons buttons)
        {
            InitializeComponent();
            Text = title;
            lblMessage.Text = message;
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    AddButton("キャンセル", DialogResult.Cancel);
                    AddButton("OK", DialogResult.OK);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButton("いいえ", DialogResult.No);
                    AddButton("はい", DialogResult.Yes);
                    break;
                // Any other value, such as YesNoCancel, gets a single OK button.
                default:
                    AddButton("OK", DialogResult.OK);
                    break;
            }
        }

        /// <summary>
        /// The button panel flows right to left, so the first button added sits rightmost. With
        /// OKCancel, "OK" therefore appears left of "キャンセル".
        /// </summary>
        private void AddButton(string text, DialogResult result)
        {
            var button = new Button { Text = text, DialogResult = result, Width = 90, Height = 28 };
            pnlButtons.Controls.Add(button);
            // Each call replaces AcceptButton, so Enter triggers the last button added: OK or はい.
            AcceptButton = button;
        }
    }
}
