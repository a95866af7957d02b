// Stand-in for the Sputnik interpreter itself (functions, macros, parser, globals, plug-in base classes); not the real interpreter.

using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;

namespace Sputnik
{
    public class Sputnik
    {
        public FunctionList FuncsAll = new FunctionList();
        public MacroList Macros = new MacroList();
        public Parser P = new Parser();
        public Dictionary<string, SV> Globals = new Dictionary<string, SV>();

        public Sputnik()
        {
            FuncsAll.Add(new cfPrintln());
            FuncsAll.Add(new cfArray());
        }
    }

    public class FunctionList
    {
        private readonly Dictionary<string, COREFunction> _funcs = new Dictionary<string, COREFunction>(StringComparer.OrdinalIgnoreCase);

        public void Add(COREFunction func)
        {
            _funcs[func.Name] = func;
        }

        public COREFunction Find(string name)
        {
            COREFunction func;
            return _funcs.TryGetValue(name, out func) ? func : null;
        }
    }

    public class MacroList
    {
        private readonly Dictionary<string, SV> _macros = new Dictionary<string, SV>(StringComparer.OrdinalIgnoreCase);

        public void Add(string name, string description, SV value)
        {
            _macros[name] = value;
        }

        internal SV Find(string name)
        {
            SV value;
            return _macros.TryGetValue(name, out value) ? value : null;
        }
    }

    public abstract class Plugin
    {
        public abstract string Name { get; }
        public abstract void OnConstruct(Sputnik spk);
        public abstract void OnDestruct();
    }

    public abstract class COREFunction
    {
        public abstract string Name { get; }
        public abstract void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken);
    }

    public interface ISputnikDisposable
    {
        bool IsDisposed { get; }
        void Dispose();
    }

    // println(values...): the values on one line, separated by a space.
    internal class cfPrintln : COREFunction
    {
        public override string Name
        {
            get { return "println"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            List<string> parts = new List<string>();
            foreach (Computable param in Params)
                parts.Add(param.GetSv(paramStack).ToString(false));
            Console.WriteLine(string.Join(" ", parts));
        }
    }

    // array(values...): an array of the values, keys "0", "1", ...
    internal class cfArray : COREFunction
    {
        public override string Name
        {
            get { return "array"; }
        }

        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            rs.Sv.SetValueArray();
            AV array = rs.Sv.GetArray();
            foreach (Computable param in Params)
                array.Push(new SV(param.GetSv(paramStack), false));
        }
    }
}
