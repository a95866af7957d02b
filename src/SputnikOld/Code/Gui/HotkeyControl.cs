/*
 * A text box that records a key combination instead of text: key presses never reach the text,
 * OnKeyDown stores the held modifiers and the key, and Redraw writes them out, for example "Ctrl +
 * Shift + F5", or "None" when nothing is set.
 */
using System;
using System.Windows.Forms;

namespace Sputnik
{
    public class HotkeyControl : TextBox
    {
        private Keys _hotkey = Keys.None;
        private Keys _modifiers = Keys.None;
        /// <summary>
        /// When true, Back or Delete pressed with no modifier clears the hotkey instead of being
        /// recorded as the key.
        /// </summary>
        public bool AllowClear = true;

        public HotkeyControl()
        {
            // Without this, the box's own shortcuts such as Ctrl+V or Ctrl+C would paste or copy
            // instead of the combination being recorded.
            ShortcutsEnabled = false;
            Redraw();
        }

        public Keys Hotkey
        {
            get { return _hotkey; }
            set { _hotkey = value; Redraw(); }
        }

        public Keys HotkeyModifiers
        {
            get { return _modifiers; }
            set { _modifiers = value; Redraw(); }
        }

        /// <summary>
        /// This hides TextBox.Clear, so a call made through this type resets the hotkey to "None".
        /// A call made through a TextBox reference still runs the base Clear.
        /// </summary>
        public new void Clear()
        {
            ResetHotkey();
        }

        public void ResetHotkey()
        {
            _hotkey = Keys.None;
            _modifiers = Keys.None;
            Redraw();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            e.SuppressKeyPress = true;

            if (AllowClear && e.Modifiers == Keys.None && (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete))
            {
                ResetHotkey();
                return;
            }

            _modifiers = e.Modifiers;
            switch (e.KeyCode)
            {
                // A lone modifier key keeps only the modifiers. For example, holding Ctrl alone
                // shows "Ctrl + " until a real key follows.
                case Keys.ShiftKey:
                case Keys.ControlKey:
                case Keys.Menu:
                    _hotkey = Keys.None;
                    break;
                default:
                    _hotkey = e.KeyCode;
                    break;
            }
            Redraw();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Marking every char as handled keeps typed characters out of the text, which Redraw
            // alone sets.
            e.Handled = true;
        }

        private void Redraw()
        {
            if (_hotkey == Keys.None && _modifiers == Keys.None)
            {
                Text = "None";
                return;
            }

            string text = "";
            if ((_modifiers & Keys.Control) != 0)
                text += "Ctrl + ";
            if ((_modifiers & Keys.Shift) != 0)
                text += "Shift + ";
            if ((_modifiers & Keys.Alt) != 0)
                text += "Alt + ";
            // Modifiers always come in the order Ctrl, Shift, Alt. For example, Control|Shift with
            // F5 gives "Ctrl + Shift + F5".
            Text = text + (_hotkey == Keys.None ? "" : _hotkey.ToString());
        }
    }
}
