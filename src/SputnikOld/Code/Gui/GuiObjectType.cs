/*
 * Lists the kinds of GUI object as numbers: Window is 1 and each later member is one more, up to
 * Font at 23, so no member is 0.
 */
namespace Sputnik
{
    public enum GuiObjectType
    {
        Window = 1,
        Button,
        Textbox,
        Tabsheet,
        Tabpage,
        Label,
        Checkbox,
        RadioButton,
        Groupbox,
        Datagrid,
        Timer,
        RichTextbox,
        ComboBox,
        Progressbar,
        Picturebox,
        MenuItem,
        Menu,
        Listbox,
        ContextMenu,
        StatusBar,
        CodeBox,
        HotkeyBox,
        Font
    }
}
