// Stand-in for FastColoredTextBoxNS.HotkeysMapping and HotkeysEditorForm (outside code): key -> action name, and a form that lists them.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    // Key (with modifiers) -> the name of the box's action: Undo, Redo, Cut, Copy, Paste, SelectAll, FindDialog, ReplaceDialog, UpperCase, LowerCase, IndentDecrease
    public class HotkeysMapping : Dictionary<Keys, string>
    {
    }

    public class HotkeysEditorForm : Form
    {
        private readonly HotkeysMapping hotkeys = new HotkeysMapping();

        public HotkeysEditorForm(HotkeysMapping hotkeys)
        {
            if (hotkeys != null)
            {
                foreach (KeyValuePair<Keys, string> pair in hotkeys)
                {
                    this.hotkeys[pair.Key] = pair.Value;
                }
            }
            Text = "Hotkeys";
            ClientSize = new Size(360, 320);
            StartPosition = FormStartPosition.CenterParent;

            ListView list = new ListView() { Name = "lvHotkeys", View = View.Details, FullRowSelect = true, Left = 8, Top = 8, Width = 344, Height = 270 };
            list.Columns.Add("Hotkey", 160);
            list.Columns.Add("Action", 160);
            KeysConverter converter = new KeysConverter();
            foreach (KeyValuePair<Keys, string> pair in this.hotkeys)
            {
                list.Items.Add(new ListViewItem(new string[] { converter.ConvertToString(pair.Key), pair.Value }));
            }
            Controls.Add(list);

            Button btOk = new Button() { Name = "btOk", Text = "OK", DialogResult = DialogResult.OK, Left = 196, Top = 286, Width = 75 };
            Button btCancel = new Button() { Name = "btCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 277, Top = 286, Width = 75 };
            Controls.Add(btOk);
            Controls.Add(btCancel);
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        /// <summary>
        /// This stub returns an unchanged copy of the mapping it was given, because its list cannot
        /// be edited. The public editor form lets the user change the hotkeys before they are read
        /// back.
        /// </summary>
        public HotkeysMapping GetHotkeys()
        {
            HotkeysMapping copy = new HotkeysMapping();
            foreach (KeyValuePair<Keys, string> pair in hotkeys)
            {
                copy[pair.Key] = pair.Value;
            }
            return copy;
        }
    }
}
