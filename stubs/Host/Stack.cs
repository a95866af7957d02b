// Stand-in for the Sputnik interpreter's STACK (running code, its variables and error state); not the real interpreter.

using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;

namespace Sputnik
{
    // The stand-in runs script code straight from the parsed statements, so an interp holds nothing.
    public class Interp
    {
    }

    public class ReturnStruct
    {
        public SV Sv;
        public ReturnFlag Flag;
        public string MyThread;
        public int Breaks;
    }

    public class STACK
    {
        private readonly Dictionary<string, SV> _vars = new Dictionary<string, SV>();

        public Sputnik MySputnik { get; private set; }
        public Interp MyInterp { get; private set; }
        public bool ExceptionTriggered { get; set; }
        public string ExceptionMsg { get; set; }

        public STACK(Sputnik spk, Interp interp, bool unused)
        {
            MySputnik = spk;
            MyInterp = interp;
            ExceptionMsg = "";
        }

        public void ThrowException(IToken token, StackErrors code, string msg)
        {
            ExceptionTriggered = true;
            ExceptionMsg = msg;
        }

        public void ResetException()
        {
            ExceptionTriggered = false;
            ExceptionMsg = "";
        }

        // Runs the statements in order; stops on an error or a return (which sets rs.Sv).
        public void ExecuteDecls(ReturnStruct rs, List<Computable> decls)
        {
            // By index: the code may end up clearing its own list (its GUI object disposed).
            for (int i = 0; i < decls.Count; i++)
            {
                Computable decl = decls[i];
                ReturnStatement ret = decl as ReturnStatement;
                if (ret != null)
                {
                    SV value = ret.Value.GetSv(this);
                    if (!ExceptionTriggered)
                    {
                        if (rs.Sv == null)
                            rs.Sv = new SV();
                        rs.Sv.CopyFrom(value);
                    }
                    return;
                }

                decl.GetSv(this);
                if (ExceptionTriggered)
                    return;
            }
        }

        // The stack's own variable, else the global one; null when neither exists.
        internal SV GetVariable(string name)
        {
            SV value;
            if (_vars.TryGetValue(name, out value))
                return value;
            if (MySputnik.Globals.TryGetValue(name, out value))
                return value;
            return null;
        }

        // A name the stack already has stays the stack's own; any other is global.
        internal void AssignVariable(string name, SV value)
        {
            if (_vars.ContainsKey(name))
                _vars[name] = value;
            else
                MySputnik.Globals[name] = value;
        }

        internal void SetOwnVariable(string name, SV value)
        {
            _vars[name] = value;
        }

        public void Dispose()
        {
            _vars.Clear();
        }
    }

    public static class VariableTable
    {
        // LOCAL and SCOPE_SYSTEM both set the stack's own variable, to a copy of the value.
        public static void SetSv(VarScope scope, string name, SV value, OperatorType op, STACK stack)
        {
            stack.SetOwnVariable(name, new SV(value, false));
        }
    }

    public static class SputnikException
    {
        public static void Exception(STACK stack)
        {
            Console.Error.WriteLine(stack.ExceptionMsg);
        }
    }
}
