using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Sputnik;

namespace Example
{
    // The host's part: loads OldGUI into the interpreter, runs a script and keeps its windows running.
    public static class Program
    {
        public static Sputnik.Sputnik Host()
        {
            var spk = new Sputnik.Sputnik();
            new OldGuiPlugin().OnConstruct(spk);
            return spk;
        }

        // Runs the script on a new stack of spk: null when it does not parse, else the stack (ExceptionTriggered on a script error).
        public static STACK Run(Sputnik.Sputnik spk, string sourceName, string code, ReturnStruct rs)
        {
            Start start = spk.P.Parse(sourceName, code, false);
            if (start == null)
                return null;

            var stack = new STACK(spk, null, false);
            stack.ExecuteDecls(rs, start.Decls.DeclList);
            return stack;
        }

        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Example.exe <script.spk>");
                return 1;
            }

            STACK stack = Run(Host(), args[0], File.ReadAllText(args[0]), new ReturnStruct() { Sv = new SV() });
            if (stack == null)
                return 1;
            if (stack.ExceptionTriggered)
            {
                SputnikException.Exception(stack);
                return 1;
            }

            var timer = new Timer() { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (!Application.OpenForms.Cast<Form>().Any(f => f.Visible))
                    Application.ExitThread();
            };
            timer.Start();
            Application.Run();
            return 0;
        }
    }
}
