/*
 * A Windows Forms window that script code drives. SpkLoad, SpkUnload, SpkDispose and closing keep
 * BLoaded in step with whether the window is shown. While UseWndProcDecls is set and MyStack is
 * present, WndProc runs the script's WndProcDecls for each message before the normal handling.
 * MyRs (with its Sv) and WndProcDecls must be set before UseWndProcDecls is turned on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sputnik
{
    public class SpkWindow : Form
    {
        public bool BLoaded = false;
        public ReturnStruct MyRs = null;
        public STACK MyStack = null;
        public List<Computable> WndProcDecls = null;
        public bool UseWndProcDecls = false;
        public bool UseWndProcParam = false;
        public SV WndProcParam = null;
        private bool _disposed = false;

        public void SpkLoad()
        {
            Show();
            BLoaded = true;
        }

        public void SpkUnload()
        {
            Hide();
            BLoaded = false;
        }

        public void SpkSetAsMdi()
        {
            IsMdiContainer = true;
        }

        public void SpkDispose()
        {
            if (_disposed)
                return;
            // The flag is set first so that a second call returns at once. Clearing
            // UseWndProcDecls makes messages the window still gets while being destroyed skip the
            // script.
            _disposed = true;
            BLoaded = false;
            UseWndProcDecls = false;
            Dispose();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            BLoaded = false;
        }

        protected override void WndProc(ref Message m)
        {
            if (UseWndProcDecls && MyStack != null)
            {
                // The message fields go into system-scope variables, so the script reads them as
                // plain variables.
                VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "hwnd", new SV(m.HWnd), OperatorType.Let, MyStack);
                VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "lparam", new SV(m.LParam), OperatorType.Let, MyStack);
                VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "wparam", new SV(m.WParam), OperatorType.Let, MyStack);
                VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "msg", new SV((long)m.Msg), OperatorType.Let, MyStack);

                if (UseWndProcParam && WndProcParam != null)
                    VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "param", WndProcParam, OperatorType.Let, MyStack);

                // Resetting the shared MyRs and the stack's error keeps a return value, flag or
                // error left by the previous message out of this run.
                MyRs.Sv.SetValueNull();
                MyRs.Breaks = 0;
                MyRs.Flag = ReturnFlag.NONE;
                MyStack.ResetException();
                MyStack.ExecuteDecls(MyRs, WndProcDecls);

                if (MyStack.ExceptionTriggered)
                {
                    // An error is shown once, tagged as coming from the message handler, and is
                    // then cleared.
                    MyStack.ExceptionMsg = "{WNDPROC] " + MyStack.ExceptionMsg;
                    SputnikException.Exception(MyStack);
                    MyStack.ResetException();
                }
            }

            // This runs for every message, whether or not the script ran, so the form keeps its
            // normal handling.
            base.WndProc(ref m);
        }
    }
}
