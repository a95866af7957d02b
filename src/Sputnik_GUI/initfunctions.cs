/*
 * Registers the GUI function set with an interpreter instance by adding one newly constructed
 * object per function to its FuncsAll collection, in a fixed order.
 */
using Sputnik;

namespace Sputnik
{
    public static class InitFunctions
    {
        /// <summary>
        /// Adds 39 function objects and has no check of its own for earlier registration;
        /// OnConstruct in OldGuiPlugin performs that check before calling here.
        /// </summary>
        public static void Init(Sputnik spk)
        {
            // Each call constructs a fresh instance and hands it to FuncsAll.
            spk.FuncsAll.Add(new cfGUIBringToFront());
            spk.FuncsAll.Add(new cfGUISendToBack());
            spk.FuncsAll.Add(new cfGUIShowCaret());
            spk.FuncsAll.Add(new cfGUIHideCaret());
            spk.FuncsAll.Add(new cfGUICreate());
            spk.FuncsAll.Add(new cfGUILoad());
            spk.FuncsAll.Add(new cfGUILink());
            spk.FuncsAll.Add(new cfGUILinkValid());
            spk.FuncsAll.Add(new cfGUIUnload());
            spk.FuncsAll.Add(new cfGUIStatus());
            spk.FuncsAll.Add(new cfGUIRedraw());
            spk.FuncsAll.Add(new cfGUIDataGrid());
            spk.FuncsAll.Add(new cfGUITimer());
            spk.FuncsAll.Add(new cfGUIProgressBar());
            spk.FuncsAll.Add(new cfGUIPictureBox());
            spk.FuncsAll.Add(new cfGUIComboBox());
            spk.FuncsAll.Add(new cfGUIRichTextBox());
            spk.FuncsAll.Add(new cfGUIListBox());
            spk.FuncsAll.Add(new cfGUIWindow());
            spk.FuncsAll.Add(new cfGUIMDIParent());
            spk.FuncsAll.Add(new cfGUIMsgFilter());
            spk.FuncsAll.Add(new cfGUIWndProc());
            spk.FuncsAll.Add(new cfGUITabSheet());
            spk.FuncsAll.Add(new cfGUICodeBox());
            spk.FuncsAll.Add(new cfGUICheckBox());
            spk.FuncsAll.Add(new cfGUIRadioButton());
            spk.FuncsAll.Add(new cfGUIHotkeyBox());
            // Later entries cover colour and font dialogs, property listing, getting and setting,
            // object type checks, bitmaps and colour values.
            spk.FuncsAll.Add(new cfPSet());
            spk.FuncsAll.Add(new cfColourDialog());
            spk.FuncsAll.Add(new cfFontDialog());
            spk.FuncsAll.Add(new cfGUIGetPropList());
            spk.FuncsAll.Add(new cfGUIGetProp());
            spk.FuncsAll.Add(new cfGUISetProp());
            spk.FuncsAll.Add(new cfGetVarGUIOBJType());
            spk.FuncsAll.Add(new cfIsVarGUIObject());
            spk.FuncsAll.Add(new cfBitmapCreate());
            spk.FuncsAll.Add(new cfBitmapGetPixel());
            spk.FuncsAll.Add(new cfBitmapSetPixel());
            spk.FuncsAll.Add(new cfColour());
        }

    }
}
