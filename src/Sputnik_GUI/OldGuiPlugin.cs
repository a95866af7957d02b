/*
 * Plugin that, on construction, registers the GUI script functions and then defines named integer
 * macros for checkbox states, rich text scroll modes, code languages, highlight ranges and window
 * types. Construction is skipped entirely when a function named isvarguiobject already exists, so
 * nothing is added twice.
 */
using Sputnik;

namespace Sputnik
{
    public class OldGuiPlugin : Plugin
    {
        /// <summary>
        /// Fixed plugin name, always OldGUI.
        /// </summary>
        public override string Name
        {
            get { return "OldGUI"; }
        }

        public override void OnConstruct(Sputnik spk)
        {
            // This lookup is the already-loaded check: if the function is found, neither the
            // functions nor the macros below are added again.
            if (spk.FuncsAll.Find("isvarguiobject") != null)
                return;
            InitFunctions.Init(spk);


            // Each macro gets a name, an empty second argument and an integer SV value; the
            // checkbox states run from 0 to 2.
            spk.Macros.Add("cboxUnchecked", "", new SV(0));
            spk.Macros.Add("cboxChecked", "", new SV(1));
            spk.Macros.Add("cboxIndeterminate", "", new SV(2));

            spk.Macros.Add("rtbscroll_none", "", new SV(0));
            spk.Macros.Add("rtbscroll_horizontal", "", new SV(1));
            spk.Macros.Add("rtbscroll_vertical", "", new SV(2));
            spk.Macros.Add("rtbscroll_both", "", new SV(3));
            // The forced modes add 16 to the plain ones: horizontal 1 becomes 17, vertical 2
            // becomes 18, both 3 becomes 19.
            spk.Macros.Add("rtbscroll_forcedhorizontal", "", new SV(17));
            spk.Macros.Add("rtbscroll_forcedvertical", "", new SV(18));
            spk.Macros.Add("rtbscroll_forcedboth", "", new SV(19));

            spk.Macros.Add("langcustom", "", new SV(0));
            spk.Macros.Add("langcsharp", "", new SV(1));
            spk.Macros.Add("langvb", "", new SV(2));
            spk.Macros.Add("langhtml", "", new SV(3));
            spk.Macros.Add("langsql", "", new SV(4));
            spk.Macros.Add("langphp", "", new SV(5));
            spk.Macros.Add("langjs", "", new SV(6));
            spk.Macros.Add("langspk", "", new SV(7));


            // Values are not in listed order: the changed range is 0, the visible range is 1 and
            // all text is 2.
            spk.Macros.Add("hrtalltextrange", "", new SV(2));
            spk.Macros.Add("hrtchangedrange", "", new SV(0));
            spk.Macros.Add("hrtvisiblerange", "", new SV(1));
            
            //WindowType
            spk.Macros.Add("typewindow", "", new SV(1));
            // Window type codes run consecutively, from 1 for window to 24 for tree view.
            spk.Macros.Add("typebutton", "", new SV(2));
            spk.Macros.Add("typetextbox", "", new SV(3));
            spk.Macros.Add("typetabsheet", "", new SV(4));
            spk.Macros.Add("typetabpage", "",new SV(5));
            spk.Macros.Add("typelabel", "", new SV(6));
            spk.Macros.Add("typecheckbox", "", new SV(7));
            spk.Macros.Add("typeradiobutton", "", new SV(8));
            spk.Macros.Add("typegroupbox", "", new SV(9));
            spk.Macros.Add("typedatagrid", "", new SV(10));
            spk.Macros.Add("typetimer", "", new SV(11)); 
            spk.Macros.Add("typerichtextbox", "", new SV(12)); 
            spk.Macros.Add("typecombobox", "", new SV(13)); 
            spk.Macros.Add("typeprogressbar", "", new SV(14)); 
            spk.Macros.Add("typepicturebox", "", new SV(15));
            spk.Macros.Add("typemenuitem", "", new SV(16)); 
            spk.Macros.Add("typemenu", "", new SV(17));
            spk.Macros.Add("typelistbox","", new SV(18));
            spk.Macros.Add("typecontextmenu","", new SV(19));
            spk.Macros.Add("typestatusbar", "", new SV(20));
            spk.Macros.Add("typecodebox", "", new SV(21));
            spk.Macros.Add("typehotkeybox", "", new SV(22));
            spk.Macros.Add("typefont", "", new SV(23));
            spk.Macros.Add("typetreeview", "", new SV(24));
        }

        /// <summary>
        /// Empty; nothing registered in OnConstruct is removed here.
        /// </summary>
        public override void OnDestruct()
        {
        }
    }
}
