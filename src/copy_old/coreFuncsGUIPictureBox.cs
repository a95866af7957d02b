/*
 * Implements the script function guipicturebox, which loads an image into a WinForms PictureBox
 * wrapped in a GUI object, or clears it. After checking for at least two parameters and a
 * Picturebox GUI object, Call lowercases Params[1] and dispatches on it. The load command picks
 * its image source from the data type of Params[2]: raw bytes are decoded, another picture box's
 * image or a wrapped .NET Image is assigned directly, and anything else is treated as a file path
 * or URL. Failures during loading are reported as script errors carrying the .NET exception
 * message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using bsn.GoldParser.Parser;

namespace Sputnik {
    public class cfGUIPictureBox : COREFunction {
        public override string Name {  get { return "guipicturebox"; } }
        public override void Call(ReturnStruct rs, List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken) {
            if (Params.Count >= 2) {
                SV paramSV = Params[0].GetSv(paramStack);
                OV paramOV = paramSV.GetObject();
                if (paramSV.DataType() == SvType.OBJECT && paramOV.IsGuiObject() && paramOV.GetGuiObject().Type() == GuiObjectType.Picturebox) {
                    GuiObject GOb = paramOV.GetGuiObject();
                    string prop = ((string)Params[1].GetSv(paramStack)).ToLower();
                    switch (prop) {
                        case "load": {
                                switch (Params.Count) {
                                    case 3: {
                                            // The result starts as false, so any path that fails
                                            // or throws before setting true leaves false in rs.Sv.
                                            rs.Sv.SetValueBool(false);
                                            PictureBox PBx = (PictureBox)GOb.MyObj;
                                            // The stretch mode is set on every load before the
                                            // source is examined, so it stays in effect even when
                                            // loading then fails.
                                            PBx.SizeMode = PictureBoxSizeMode.StretchImage;
                                            SV loadSrc = Params[2].GetSv(paramStack);
                                            try {
                                                switch (loadSrc.DataType()) {
                                                    case SvType.BYTESTR: {
                                                            // A byte string is handed to
                                                            // XFuncs.ByteArrayToImage, and the resulting image
                                                            // replaces the current one.
                                                            PBx.Image = XFuncs.ByteArrayToImage(loadSrc.ToByteString(false).Data);
                                                            rs.Sv.SetValueBool(true); break;
                                                        }
                                                    case SvType.OBJECT: {
                                                            OV loadOV = loadSrc.GetObject();
                                                            // When the object value reports IsDisposed, the
                                                            // argument is converted to a string and loaded like
                                                            // a path, the same as the default case.
                                                            if (loadOV.IsDisposed) { PBx.Load((string)loadSrc); rs.Sv.SetValueBool(true); break; }
                                                            if (loadOV.IsGuiObject()) {
                                                                GuiObject OOb = loadOV.GetGuiObject();
                                                                // Assigning another picture box's Image shares the
                                                                // same Image instance between both boxes rather than
                                                                // duplicating it.
                                                                if (OOb.MyObj is PictureBox) {
                                                                    PictureBox sPBx = OOb.MyObj as PictureBox;
                                                                    PBx.Image = sPBx.Image;
                                                                    rs.Sv.SetValueBool(true); break;
                                                                } else { rs.Sv.SetValueBool(false); mystack.ThrowException(myToken, StackErrors.ErrBadOperator, Name + "() failed to use prop '" + prop + "'"); break; }
                                                            } else {
                                                                // A non-GUI object is accepted only if the wrapped
                                                                // .NET object is an Image; anything else raises
                                                                // ErrBadOperator.
                                                                object loadObj = loadSrc.GetObject().Object();
                                                                if (loadObj is Image) {
                                                                    PBx.Image = loadObj as Image;
                                                                    rs.Sv.SetValueBool(true); break;
                                                                } else { rs.Sv.SetValueBool(false); mystack.ThrowException(myToken, StackErrors.ErrBadOperator, Name + "() failed to use prop '" + prop + "'"); break; }
                                                            }
                                                        }
                                                    default: {
                                                            // Every other data type is converted to a string and
                                                            // passed to PictureBox.Load, which reads it as a
                                                            // file path or URL synchronously.
                                                            string path = (string)loadSrc;
                                                            PBx.Load(path);
                                                            rs.Sv.SetValueBool(true); break;
                                                        }
                                                }
                                            } catch (Exception err) { mystack.ThrowException(myToken, StackErrors.ErrBadOperator, Name + "() failed to use prop '" + prop + "' (" + err.Message + ")"); }
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 3 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        case "clear": {
                                switch (Params.Count) {
                                    case 2: {
                                            rs.Sv.SetValueBool(true);
                                            PictureBox PBx = (PictureBox)GOb.MyObj;
                                            // Setting Image to null empties the box; only the
                                            // two-parameter form is accepted.
                                            PBx.Image = null;
                                            return;
                                        }
                                    default: {
                                            mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() [" + prop + "] requires 2 params");
                                            break;
                                        }
                                }
                                break;
                            }
                        default: {
                                mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() could not get prop '" + prop + "'");
                                break;
                            }
                    }
                } else mystack.ThrowException(myToken, StackErrors.ErrBadOperator, this.Name + "() No GUI Object (Or GUI PictureBox) found on variable");
            } else mystack.ThrowException(myToken, StackErrors.ErrNotAllowed, this.Name + "() requires at least 2 params");
        }
    }
}
