using System;
using System.Linq;
using System.Windows.Forms;
using Sputnik;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OldGUI.Tests
{
    // Runs scripts through the plug-in as the example loads it; disposing it disposes the script's windows.
    public class Script : IDisposable
    {
        /// <summary>
        /// Each Script gets its own host from this field initialiser, and tests run one at a time,
        /// so globals are never shared between scripts.
        /// </summary>
        public readonly Sputnik.Sputnik Spk = Example.Program.Host();
        public ReturnStruct Rs = new ReturnStruct() { Sv = new SV() };
        public STACK Stack;

        public Script(string code)
        {
            Run(code);
        }

        public void Run(string code)
        {
            // Stack is replaced on every run, so Error reflects only the last piece of code.
            Stack = Example.Program.Run(Spk, "test", code, Rs);
            // Lets events queued by the script run before a test looks at windows or globals.
            Application.DoEvents();
        }

        public string Error
        {
            get { return Stack.ExceptionTriggered ? Stack.ExceptionMsg : null; }
        }

        public SV this[string name]
        {
            get { return Spk.Globals[name]; }
        }

        public T Get<T>(string name)
        {
            // Throws if the variable holds no GUI object or the control is not a T.
            return (T)this[name].GetObject().GetGuiObject().MyObj;
        }

        // Runs each piece of code in turn and checks the error it gives
        public void AssertErrors(params string[] codeAndError)
        {
            // Arguments come in pairs of code and expected error. An odd count reads past the end.
            for (int i = 0; i < codeAndError.Length; i += 2)
            {
                Run(codeAndError[i]);
                Assert.Equal(codeAndError[i + 1], Error);
            }
        }

        // Acts on the next modal dialog that opens; disposing the timer stops it waiting
        public static Timer OnNextDialog(Action<Form> act)
        {
            // The timer fires through the message loop, so it only ticks while something pumps
            // messages, such as an open modal dialog.
            var timer = new Timer() { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // Stopped before act runs so that it cannot tick again while the dialog is being
                // handled.
                timer.Stop();
                act(dialog);
            };
            timer.Start();
            return timer;
        }

        public void Dispose()
        {
            // Only windows are disposed. Their child controls go with them.
            foreach (SV sv in Spk.Globals.Values)
                if (sv.DataType() == SvType.OBJECT && sv.GetObject().IsGuiObject() && sv.GetObject().GetGuiObject().Type() == GuiObjectType.Window)
                    sv.GetObject().GetGuiObject().Dispose();
        }
    }
}
