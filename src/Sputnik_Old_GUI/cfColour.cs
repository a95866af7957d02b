/*
 * Implements the script function colour(name): it looks a colour name up in CreateColour, a
 * case-insensitive table of named System.Drawing colours, and stores the matching Color in the
 * return value through cfGUIGetProp.SetSvDataFromObject. An unknown name sets the result to null
 * and raises a bad-parameters script error that quotes the name. CreateColour is public and
 * static, so it can be called directly without a script call or an instance.
 */
using System;
using System.Collections.Generic;
using bsn.GoldParser.Parser;
using System.Drawing;

namespace Sputnik
{
    public class cfColour : COREFunction
    {
        public override String Name
        {
            get
            {
                return "colour";
            }
        }

        public override void Call(ReturnStruct rs,
            List<Computable> Params, STACK paramStack, STACK mystack, IToken myToken)
        {
            if (Params.Count != 1)
            {
                rs.Sv.SetValueNull();
                mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() requires 1 param");
                return;
            }

            // The single argument is converted to a String and used both as the lookup key and,
            // unchanged, in the error message.
            String css = (String)Params[0].GetSv(paramStack);

            Color c;
            // CreateColour reports an unknown name through its return value rather than an
            // exception, so this branch alone decides how a bad name reaches the script.
            if (!CreateColour(css, out c))
            {
                rs.Sv.SetValueNull();
                mystack.ThrowException(myToken, StackErrors.ErrBadParams, Name + "() Colour '" + css + "' does not exist");
                return;
            }

            // Only reached with a colour from the table; the Color itself, not a packed number, is
            // passed on.
            cfGUIGetProp.SetSvDataFromObject(rs.Sv, c);
        }

        /// <summary>
        /// Maps a colour name to the matching Color property and returns true, or sets newColour to
        /// Black and returns false when the name is not listed. Because the out parameter is
        /// assigned on both paths, callers may read newColour either way, but only a true return
        /// means it came from the name; a false result holding Black cannot be told apart by colour
        /// alone from a real "black".
        /// </summary>
        public static bool CreateColour(string xCol, out Color newColour)
        {
            // Lower-casing the input lets "Red", "RED" and "red" all reach the same case, which is
            // why every label is lower-case. Labels contain no spaces or hyphens, so "Alice Blue"
            // or "alice-blue" fall through to default. A null xCol throws at ToLower before any
            // case is tried.
            switch (xCol.ToLower())
            {
                // Cases run alphabetically by name, which keeps the list easy to scan when adding
                // entries; C# rejects a repeated case label, so a name can appear only once.
                case "aliceblue": newColour = Color.AliceBlue; break;
                case "antiquewhite": newColour = Color.AntiqueWhite; break;
                // "aqua" and "cyan" are separate entries for two Color properties that carry the
                // same red, green and blue values.
                case "aqua": newColour = Color.Aqua; break;
                case "aquamarine": newColour = Color.Aquamarine; break;
                case "azure": newColour = Color.Azure; break;
                case "beige": newColour = Color.Beige; break;
                case "bisque": newColour = Color.Bisque; break;
                case "black": newColour = Color.Black; break;
                case "blanchedalmond": newColour = Color.BlanchedAlmond; break;
                case "blue": newColour = Color.Blue; break;
                case "blueviolet": newColour = Color.BlueViolet; break;
                case "brown": newColour = Color.Brown; break;
                case "burlywood": newColour = Color.BurlyWood; break;
                case "cadetblue": newColour = Color.CadetBlue; break;
                case "chartreuse": newColour = Color.Chartreuse; break;
                case "chocolate": newColour = Color.Chocolate; break;
                case "coral": newColour = Color.Coral; break;
                case "cornflowerblue": newColour = Color.CornflowerBlue; break;
                case "cornsilk": newColour = Color.Cornsilk; break;
                case "crimson": newColour = Color.Crimson; break;
                case "cyan": newColour = Color.Cyan; break;
                case "darkblue": newColour = Color.DarkBlue; break;
                case "darkcyan": newColour = Color.DarkCyan; break;
                case "darkgoldenrod": newColour = Color.DarkGoldenrod; break;
                // Only the "gray" spelling is listed, here and in dimgray, lightgray, slategray
                // and the rest; "darkgrey" and similar spellings reach default and fail.
                case "darkgray": newColour = Color.DarkGray; break;
                case "darkgreen": newColour = Color.DarkGreen; break;
                case "darkkhaki": newColour = Color.DarkKhaki; break;
                case "darkmagenta": newColour = Color.DarkMagenta; break;
                case "darkolivegreen": newColour = Color.DarkOliveGreen; break;
                case "darkorange": newColour = Color.DarkOrange; break;
                case "darkorchid": newColour = Color.DarkOrchid; break;
                case "darkred": newColour = Color.DarkRed; break;
                case "darksalmon": newColour = Color.DarkSalmon; break;
                case "darkseagreen": newColour = Color.DarkSeaGreen; break;
                case "darkslateblue": newColour = Color.DarkSlateBlue; break;
                case "darkslategray": newColour = Color.DarkSlateGray; break;
                case "darkturquoise": newColour = Color.DarkTurquoise; break;
                case "darkviolet": newColour = Color.DarkViolet; break;
                case "deeppink": newColour = Color.DeepPink; break;
                case "deepskyblue": newColour = Color.DeepSkyBlue; break;
                case "dimgray": newColour = Color.DimGray; break;
                case "dodgerblue": newColour = Color.DodgerBlue; break;
                case "firebrick": newColour = Color.Firebrick; break;
                case "floralwhite": newColour = Color.FloralWhite; break;
                case "forestgreen": newColour = Color.ForestGreen; break;
                // "fuchsia" and "magenta" likewise name two properties with identical channel
                // values.
                case "fuchsia": newColour = Color.Fuchsia; break;
                case "gainsboro": newColour = Color.Gainsboro; break;
                case "ghostwhite": newColour = Color.GhostWhite; break;
                case "gold": newColour = Color.Gold; break;
                case "goldenrod": newColour = Color.Goldenrod; break;
                case "gray": newColour = Color.Gray; break;
                // "green" gives the darker 0,128,0 shade; the full-intensity green is the separate
                // "lime" entry further down.
                case "green": newColour = Color.Green; break;
                case "greenyellow": newColour = Color.GreenYellow; break;
                case "honeydew": newColour = Color.Honeydew; break;
                case "hotpink": newColour = Color.HotPink; break;
                case "indianred": newColour = Color.IndianRed; break;
                case "indigo": newColour = Color.Indigo; break;
                case "ivory": newColour = Color.Ivory; break;
                case "khaki": newColour = Color.Khaki; break;
                case "lavender": newColour = Color.Lavender; break;
                case "lavenderblush": newColour = Color.LavenderBlush; break;
                case "lawngreen": newColour = Color.LawnGreen; break;
                case "lemonchiffon": newColour = Color.LemonChiffon; break;
                case "lightblue": newColour = Color.LightBlue; break;
                case "lightcoral": newColour = Color.LightCoral; break;
                case "lightcyan": newColour = Color.LightCyan; break;
                case "lightgoldenrodyellow": newColour = Color.LightGoldenrodYellow; break;
                case "lightgray": newColour = Color.LightGray; break;
                case "lightgreen": newColour = Color.LightGreen; break;
                case "lightpink": newColour = Color.LightPink; break;
                case "lightsalmon": newColour = Color.LightSalmon; break;
                case "lightseagreen": newColour = Color.LightSeaGreen; break;
                case "lightskyblue": newColour = Color.LightSkyBlue; break;
                case "lightslategray": newColour = Color.LightSlateGray; break;
                case "lightsteelblue": newColour = Color.LightSteelBlue; break;
                case "lightyellow": newColour = Color.LightYellow; break;
                // "lime" is 0,255,0, so a script asking for pure bright green must use this name
                // rather than "green".
                case "lime": newColour = Color.Lime; break;
                case "limegreen": newColour = Color.LimeGreen; break;
                case "linen": newColour = Color.Linen; break;
                case "magenta": newColour = Color.Magenta; break;
                case "maroon": newColour = Color.Maroon; break;
                case "mediumaquamarine": newColour = Color.MediumAquamarine; break;
                case "mediumblue": newColour = Color.MediumBlue; break;
                case "mediumorchid": newColour = Color.MediumOrchid; break;
                case "mediumpurple": newColour = Color.MediumPurple; break;
                case "mediumseagreen": newColour = Color.MediumSeaGreen; break;
                case "mediumslateblue": newColour = Color.MediumSlateBlue; break;
                case "mediumspringgreen": newColour = Color.MediumSpringGreen; break;
                case "mediumturquoise": newColour = Color.MediumTurquoise; break;
                case "mediumvioletred": newColour = Color.MediumVioletRed; break;
                case "midnightblue": newColour = Color.MidnightBlue; break;
                case "mintcream": newColour = Color.MintCream; break;
                case "mistyrose": newColour = Color.MistyRose; break;
                case "moccasin": newColour = Color.Moccasin; break;
                case "navajowhite": newColour = Color.NavajoWhite; break;
                case "navy": newColour = Color.Navy; break;
                case "oldlace": newColour = Color.OldLace; break;
                case "olive": newColour = Color.Olive; break;
                case "olivedrab": newColour = Color.OliveDrab; break;
                case "orange": newColour = Color.Orange; break;
                case "orangered": newColour = Color.OrangeRed; break;
                case "orchid": newColour = Color.Orchid; break;
                case "palegoldenrod": newColour = Color.PaleGoldenrod; break;
                case "palegreen": newColour = Color.PaleGreen; break;
                case "paleturquoise": newColour = Color.PaleTurquoise; break;
                case "palevioletred": newColour = Color.PaleVioletRed; break;
                case "papayawhip": newColour = Color.PapayaWhip; break;
                case "peachpuff": newColour = Color.PeachPuff; break;
                case "peru": newColour = Color.Peru; break;
                case "pink": newColour = Color.Pink; break;
                case "plum": newColour = Color.Plum; break;
                case "powderblue": newColour = Color.PowderBlue; break;
                case "purple": newColour = Color.Purple; break;
                case "red": newColour = Color.Red; break;
                case "rosybrown": newColour = Color.RosyBrown; break;
                case "royalblue": newColour = Color.RoyalBlue; break;
                case "saddlebrown": newColour = Color.SaddleBrown; break;
                case "salmon": newColour = Color.Salmon; break;
                case "sandybrown": newColour = Color.SandyBrown; break;
                case "seagreen": newColour = Color.SeaGreen; break;
                case "seashell": newColour = Color.SeaShell; break;
                case "sienna": newColour = Color.Sienna; break;
                case "silver": newColour = Color.Silver; break;
                case "skyblue": newColour = Color.SkyBlue; break;
                case "slateblue": newColour = Color.SlateBlue; break;
                case "slategray": newColour = Color.SlateGray; break;
                case "snow": newColour = Color.Snow; break;
                case "springgreen": newColour = Color.SpringGreen; break;
                case "steelblue": newColour = Color.SteelBlue; break;
                case "tan": newColour = Color.Tan; break;
                case "teal": newColour = Color.Teal; break;
                case "thistle": newColour = Color.Thistle; break;
                case "tomato": newColour = Color.Tomato; break;
                // "transparent" is the one entry whose Color has an alpha of zero, so drawing with
                // it shows nothing even though the lookup succeeds.
                case "transparent": newColour = Color.Transparent; break;
                case "turquoise": newColour = Color.Turquoise; break;
                case "violet": newColour = Color.Violet; break;
                case "wheat": newColour = Color.Wheat; break;
                case "white": newColour = Color.White; break;
                case "whitesmoke": newColour = Color.WhiteSmoke; break;
                case "yellow": newColour = Color.Yellow; break;
                case "yellowgreen": newColour = Color.YellowGreen; break;
                // Any name not listed, including an empty string, lands here; newColour must still
                // be assigned because it is an out parameter.
                default:
                    {
                        newColour = Color.Black;
                        return false;
                    }
            }
            // Each matched case breaks out to this single success return, so adding a colour needs
            // only one new case line.
            return true;    // Colour found
        }
    }
}
