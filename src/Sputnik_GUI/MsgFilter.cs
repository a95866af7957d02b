/*
 * Runs a script callback for Windows messages addressed to one window handle, using its own STACK
 * built from the caller's interpreter. Before each run it writes the message fields into
 * system-scope variables for the callback to read. When the callback returns a value above zero,
 * the filter unregisters itself and frees its stack, result and declarations.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using bsn.GoldParser.Parser;

namespace Sputnik
{
    public class MsgFilter : IMessageFilter
    {
        public IntPtr HWnd;
        public List<Computable> Decls;
        public STACK MyStack;
        public ReturnStruct MyRs;
        public Boolean BDisposed;
        public SV ParamSv;
        /// <summary>
        /// Taken by the constructor and held in PreFilterMessage across the whole callback run, so
        /// two runs cannot overlap.
        /// </summary>
        public readonly object MyLock = new object();

        public MsgFilter(STACK mystack, IntPtr hWnd, List<Computable> decls, SV paramSv)
        {
            lock (MyLock)
            {
                HWnd = hWnd;
                Decls = decls;

                MyStack = new STACK(mystack.MySputnik, mystack.MyInterp, true);

                MyRs = new ReturnStruct()
                {
                    Flag = ReturnFlag.NONE,
                    MyThread = "",
                    Sv = new SV(),
                    Breaks = 0
                };
                BDisposed = false;

                ParamSv = paramSv;
            }
        }

        public void Dispose()
        {
            // BDisposed makes repeated calls return early, and it also makes PreFilterMessage
            // ignore later messages.
            if (BDisposed)
                return;
            BDisposed = true;

            MyRs.Sv.ReInit();
            MyRs.Sv.Dispose();
            MyStack.Dispose();
            Decls.Clear();
            Decls = null;
        }

        public Boolean PreFilterMessage(ref Message m)
        {
            lock(MyLock) 
            {
                if (!BDisposed && m.HWnd == HWnd)
                {
                    // Clears the last run's result so that a stale value above zero cannot end the
                    // filter.
                    MyRs.Sv.SetValueStringRef("");

                    VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "hwnd", new SV(m.HWnd), OperatorType.Let, MyStack);
                    VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "lparam", new SV(m.LParam), OperatorType.Let, MyStack);
                    VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "wparam", new SV(m.WParam), OperatorType.Let, MyStack);
                    VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "msg", new SV((long)m.Msg), OperatorType.Let, MyStack);

                    if (ParamSv != null)
                        VariableTable.SetSv(VarScope.SCOPE_SYSTEM, "param", ParamSv, OperatorType.Let, MyStack);

                    MyRs.Breaks = 0;
                    MyRs.Flag = ReturnFlag.NONE;
                    MyStack.ResetException();
                    MyStack.ExecuteDecls(MyRs, Decls);
                    // The result, cast to int, decides whether the filter stays: 0 or less keeps
                    // filtering, while a return of 1 removes the filter after this message.
                    if ((int)MyRs.Sv > 0)
                    {
                        MyStack.ResetException();
                        Application.RemoveMessageFilter(this);
                        Dispose();
                    }
                }
                // Always false, so the message still reaches its window.
                return false;
            }
        }
    }
}
