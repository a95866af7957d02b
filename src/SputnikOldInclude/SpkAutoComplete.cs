/*
 * Supplies a FastColoredTextBox-based Sputnik editor with its autocomplete list and its hover
 * tooltips. BuildAutocompleteMenu fills an AutocompleteMenu once with control-flow snippets,
 * declaration snippets, a flat keyword list and three computed items. The menu then calls each
 * item's Compare as the typed fragment changes. Two nested item classes keep state between Compare
 * and insertion: InsertSpaceSnippet rewrites its own Text during Compare, and InsertEnterSnippet
 * records where a preceding '}' sits so that GetTextForReplace can use it. OnToolTipNeeded is a
 * separate event handler that reads the hovered line and word and fills the tooltip title and text
 * from fixed tables, trying a string-literal filter, a GUICreate line check, an "@@" prefix check
 * and then a large switch keyed on the lowercased word, in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using FastColoredTextBoxNS;

namespace Sputnik
{
    /// <summary>
    /// Has only static members and private nested item types, so callers use BuildAutocompleteMenu
    /// and OnToolTipNeeded without creating an instance. The nested types cannot be reached from
    /// outside this class.
    /// </summary>
    public class SpkAutoComplete
    {
        /// <summary>
        /// Menu item for the declaration templates (Class, Enum, Function). It is offered when the
        /// typed fragment matches the start of any word inside the template, not only the start of
        /// the template text.
        /// </summary>
        private class DeclarationSnippet : SnippetAutocompleteItem
        {
            /// <summary>
            /// Passes the template unchanged to the base snippet item. In that item, '^' marks
            /// where the caret goes after insertion, and the embedded \n characters become line
            /// breaks.
            /// </summary>
            public DeclarationSnippet(string snippet)
                : base(snippet)
            {
            }

            /// <summary>
            /// Decides visibility for the current fragment. The fragment is regex-escaped, prefixed
            /// with \b and searched case-insensitively anywhere in the template. For example, "fun"
            /// matches "Function ^()" at its first word. "ion" does not match it, because the 'i'
            /// in "Function" follows a letter and so does not begin a word.
            /// </summary>
            public override CompareResult Compare(string fragmentText)
            {
                // Escaping keeps regex metacharacters in the typed text literal. Without it, a
                // fragment such as "f(" would form an unterminated group, and the regex engine
                // would throw an ArgumentException instead of returning a result.
                string pattern = Regex.Escape(fragmentText);
                // IgnoreCase lets "class" or "CLASS" match "Class ^". The \b prefix stops matches
                // that would start in the middle of a word.
                if (Regex.IsMatch(this.Text, @"\b" + pattern, RegexOptions.IgnoreCase))
                {
                    // Returns Visible rather than VisibleAndSelected, so a match lists the
                    // template without marking it as the preselected entry.
                    return CompareResult.Visible;
                }

                // A fragment with no word-start match anywhere in the template hides it.
                return CompareResult.Hidden;
            }
        }

        /// <summary>
        /// Computed item that offers a spaced-out copy of the typed fragment. Its label is not
        /// fixed; it is rebuilt from each fragment that fits the item's pattern. For example,
        /// "10px" becomes "10 px", and with the operator pattern "a==b" becomes "a == b".
        /// </summary>
        class InsertSpaceSnippet : AutocompleteItem
        {
            /// <summary>
            /// InsertSpaces reads capture groups 1, 2 and 3 of this pattern and joins them with
            /// single spaces, so the pattern's groups decide where the spaces go.
            /// </summary>
            string pattern;

            /// <summary>
            /// Starts with an empty Text. A usable label exists only after Compare has matched a
            /// fragment and stored the spaced form.
            /// </summary>
            public InsertSpaceSnippet(string pattern)
                : base("")
            {
                this.pattern = pattern;
            }

            /// <summary>
            /// Default pattern: the whole fragment must be one or more digits, then letters or
            /// underscores, then optional digits. "3x" and "12abc7" qualify; "x3" does not, because
            /// it starts with a letter.
            /// </summary>
            public InsertSpaceSnippet()
                : this(@"^(\d+)([a-zA-Z_]+)(\d*)$")
            {
            }

            /// <summary>
            /// Runs on each fragment change and overwrites Text as a side effect. The item's label,
            /// its tooltip title and the text inserted when it is chosen therefore all come from
            /// the most recent fragment that fit the pattern.
            /// </summary>
            public override CompareResult Compare(string fragmentText)
            {
                if (Regex.IsMatch(fragmentText, pattern))
                {
                    // The spaced text is stored before the comparison below. A fragment that fits
                    // the pattern but needs no spaces still becomes the new Text, and the item is
                    // then hidden.
                    Text = InsertSpaces(fragmentText);
                    // Hiding an unchanged result avoids offering an entry that would insert
                    // exactly what is already typed.
                    if (Text != fragmentText)
                    {
                        return CompareResult.Visible;
                    }
                }
                // Fragments that do not fit the pattern leave Text as it was and hide the item.
                return CompareResult.Hidden;
            }

            /// <summary>
            /// Builds the spaced form from the three groups and trims the result. Worked example:
            /// "12abc7" yields "12", "abc", "7" and becomes "12 abc 7". "12abc" yields an empty
            /// third group, giving "12 abc " before Trim and "12 abc" after.
            /// </summary>
            private string InsertSpaces(string fragment)
            {
                // Matches again instead of reusing Compare's IsMatch result, because IsMatch does
                // not return the groups needed here.
                var m = Regex.Match(fragment, pattern);
                if (m == null)
                {
                    return fragment;
                }
                // When both outer groups are empty there is nothing to separate. The fragment
                // comes back unchanged, and Compare then hides the item.
                if (m.Groups[1].Value == "" && m.Groups[3].Value == "")
                {
                    return fragment;
                }

                // With the operator pattern, "x<=y" gives the groups "x", "<=", "y" and the text
                // "x <= y". A chain such as "a=b=c" does not fit at all, because \w+ cannot reach
                // past the second '='.
                return (m.Groups[1].Value + " " + m.Groups[2].Value + " " + m.Groups[3].Value).Trim();
            }

            /// <summary>
            /// The menu tooltip for this entry is the spaced text itself, so hovering the entry
            /// previews what choosing it inserts.
            /// </summary>
            public override string ToolTipTitle
            {
                get
                {
                    return Text;
                }
            }
        }

        /// <summary>
        /// Menu item that breaks a line after a closing brace. When the word being typed sits
        /// somewhere to the right of a '}' on the same line, choosing this item continues
        /// everything after that brace on a new line.
        /// </summary>
        class InsertEnterSnippet : AutocompleteItem
        {
            /// <summary>
            /// Position just after the '}' found by the most recent successful Compare.
            /// GetTextForReplace reads it, so it is only meaningful after Compare has returned
            /// Visible; Place.Empty is just the starting value.
            /// </summary>
            Place enterPlace = Place.Empty;

            /// <summary>
            /// Fixed label shown in the menu. The text actually inserted is built on demand in
            /// GetTextForReplace.
            /// </summary>
            public InsertEnterSnippet()
                : base("[Line break]")
            {
            }

            /// <summary>
            /// Scans leftwards from the start of the typed fragment, within the current line, and
            /// stops at the nearest '}'. Example: on the line "} el" with fragment "el" starting at
            /// column 2, the first check sees ' '; after one step left it sees '}', and enterPlace
            /// becomes column 1 of that line.
            /// </summary>
            public override CompareResult Compare(string fragmentText)
            {
                // Works on a clone, so walking left does not move the menu's own fragment range,
                // which other items still rely on.
                Range r = Parent.Fragment.Clone();
                // The iChar > 0 test keeps the scan on the current line. Once the start reaches
                // column 0 there is no character before it on this line, and the loop ends with
                // the item hidden.
                while (r.Start.iChar > 0)
                {
                    // Checks the character immediately left of the moving start, so the recorded
                    // place is the column right after the brace, not the brace itself.
                    if (r.CharBeforeStart == '}')
                    {
                        // Remembering the place here is what lets GetTextForReplace widen the
                        // replaced range later, without scanning the line a second time.
                        enterPlace = r.Start;
                        return CompareResult.Visible;
                    }

                    // Moves the range start one position further left before the next check.
                    r.GoLeftThroughFolded();
                }

                // Reaching the start of the line without meeting '}' hides the item, so it only
                // appears on lines that contain a brace before the typed word.
                return CompareResult.Hidden;
            }

            /// <summary>
            /// Widens the menu's fragment so it begins at enterPlace, then returns a line break
            /// followed by the text of that widened range. Because the menu replaces the widened
            /// range, the net effect is a newline inserted right after '}'. Example: on "}else"
            /// with fragment "else", the result is NewLine + "else", leaving "}" on one line and
            /// "else" on the next.
            /// </summary>
            public override string GetTextForReplace()
            {
                // Uses the live fragment rather than a clone, because the widened range has to be
                // the one the menu replaces.
                Range r = Parent.Fragment;
                // The end is saved first so that, once Start has been moved, the range can be set
                // back to end where the typed word ended.
                Place end = r.End;
                // Moves the range start back to just after the brace that Compare found.
                r.Start = enterPlace;
                r.End = end;

                // Environment.NewLine supplies the platform line ending. The text after it keeps
                // whatever lay between the brace and the end of the fragment, including any
                // spaces.
                return System.Environment.NewLine + r.Text;
            }

            /// <summary>
            /// After the default selection handling, re-indents when the editor has auto-indent
            /// switched on, so the moved text lines up with the surrounding code instead of
            /// starting at column 0.
            /// </summary>
            public override void OnSelected(AutocompleteMenu popupMenu, SelectedEventArgs e)
            {
                // The base call performs the replacement handling first, so the indent step works
                // on text that already sits on its new line.
                base.OnSelected(popupMenu, e);
                // Auto-indent is skipped when the editor has it off, leaving the new line exactly
                // as inserted.
                if (Parent.Fragment.tb.AutoIndent)
                    Parent.Fragment.tb.DoAutoIndent();
            }

            /// <summary>
            /// Fixed tooltip for the menu entry, unlike InsertSpaceSnippet, whose tooltip follows
            /// its computed text.
            /// </summary>
            public override string ToolTipTitle
            {
                get
                {
                    return "Insert line break after '}'";
                }
            }
        }

        /// <summary>
        /// Handler for the editor's ToolTipNeeded event. It stops at the first rule that applies:
        /// words inside the line's first string literal get no tooltip; then comes the GUICreate
        /// line table, then the "@@" prefix, then the keyword switch. A word that none of these
        /// recognise keeps only its own name as the title.
        /// </summary>
        public static void OnToolTipNeeded(object sender, FastColoredTextBoxNS.ToolTipNeededEventArgs e)
        {
            // Treats the sender as the FastColoredTextBox that raised the event; tb is needed to
            // build the ranges below.
            var tb = sender as FastColoredTextBox;

            // A null or empty hovered word means the pointer is not over a word, and the event
            // arguments are left untouched.
            if (!String.IsNullOrEmpty(e.HoveredWord))
            {
                // Zero-length range at the hover position, used as the seed for the two fragment
                // expansions below.
                var range = new FastColoredTextBoxNS.Range(tb, e.Place, e.Place);
                // GetFragment grows the range in both directions over characters that match the
                // pattern. With "[^\n]", every character except a newline matches, so the result
                // is the whole hovered line.
                var hoveredWordRange = range.GetFragment(@"[^\n]");
                var hoveredWordRangeText = hoveredWordRange.Text;
                // Finds the first double-quoted literal on the line, allowing backslash escapes
                // inside it. In Print("say \"hi\"") the match is the whole quoted argument,
                // escapes and outer quotes included.
                var textCheckGroups = ParserRegex.MatchGroupRet(hoveredWordRangeText, "(\"[^\"\\\\]*(?:\\\\.[^\"\\\\]*)*\")");
                // The test expects two groups, the whole match and the single parenthesised
                // capture, which is how a found literal appears.
                if(textCheckGroups.Count == 2)
                {
                    var stringtext = textCheckGroups[1].Value;
                    // If the hovered word occurs in that literal's text, no tooltip is given. Only
                    // the first literal is checked, with a case-sensitive substring test. Hovering
                    // Print in Print("Print this") returns here; in Print("print this") it does
                    // not.
                    if (stringtext.Contains(e.HoveredWord))
                    {
                        return;
                    }
                }
                // Default title. Branches that return either keep it or replace it. A word that no
                // branch recognises ends with this title and no text.
                e.ToolTipTitle = e.HoveredWord;
                // Lowercased once so the switch below can use lowercase labels and still match any
                // casing. "FileOpen", "fileopen" and "FILEOPEN" all reach case "fileopen".
                string wordL = e.HoveredWord.ToLower();
                GroupCollection g;
                // Looks for GUICreate followed by optional spaces or '(' and then a quoted first
                // argument in single or double quotes; the lazy .*? ends the value at the first
                // closing quote of the same kind. The whole line is tested, so any word hovered on
                // such a line is handled in this branch.
                g = ParserRegex.MatchGroupRetI(hoveredWordRangeText, @"(GUICreate)[\s(]*(?<value>('.*?')|("".*?""))");
                // A match carries five groups: the whole match, GUICreate, the single-quote and
                // double-quote alternatives, and the named group value, which .NET numbers after
                // the unnamed groups. The branch relies on that count.
                if(g.Count == 5)
                {
                    e.ToolTipTitle = "GUICreate";
                    // Lowercased so "Button", "button" and "BUTTON" all reach case "button".
                    string gString = g["value"].Value.ToLower();
                    // Drops the first and last character, which are the surrounding quotes. The
                    // captured value always includes both quotes, so its length is at least 2. A
                    // quoted TextBoxEx, lowercased, becomes textboxex.
                    string gStringString = gString.Substring(1, gString.Length - 2);
                    // Each label is a control type name in lowercase. Every tip begins with {0},
                    // which is the hovered word and may be GUICreate or any other word on that
                    // line.
                    switch(gStringString)
                    {
                        case "window":
                            // Window and MDIWindow take no parent argument. The control types
                            // below take <gui object> as their second argument, as their tips
                            // show.
                            e.ToolTipText = String.Format("{0} ( \"Window\", <Text>, <Width>, <Height>, <Left>, <Top>, <Style> ) -- Create a GUI window", e.HoveredWord);
                            break;
                        case "mdiwindow":
                            e.ToolTipText = String.Format("{0} ( \"MDIWindow\", <Text>, <Width>, <Height>, <Left>, <Top>, <Style> ) -- Create a GUI Multi-Document-Interface window", e.HoveredWord);
                            break;
                        case "button":
                            // Example: hovering GUICreate on GUICreate("Button", $win, "OK", 10,
                            // 10, 80, 24) reaches this case, and the text starts "GUICreate (
                            // "Button", <gui object>, <Text>, ...".
                            e.ToolTipText = String.Format("{0} ( \"Button\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a Button", e.HoveredWord);
                            break;
                        case "datagrid":
                            e.ToolTipText = String.Format("{0} ( \"DataGrid\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a DataGrid", e.HoveredWord);
                            break;
                        case "timer":
                            // Timer takes only a parent and an interval, with no position or size
                            // arguments.
                            e.ToolTipText = String.Format("{0} ( \"Timer\", <gui object>, <Interval> ) -- Create a Timer", e.HoveredWord);
                            break;
                        case "combobox":
                            e.ToolTipText = String.Format("{0} ( \"ComboBox\", <gui object>, <Left>, <Top>, <Width>, <Height> ) -- Create a ComboBox", e.HoveredWord);
                            break;
                        case "textbox":
                            e.ToolTipText = String.Format("{0} ( \"TextBox\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a TextBox", e.HoveredWord);
                            break;
                        case "textboxex":
                            e.ToolTipText = String.Format("{0} ( \"TextBoxEx\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a Multiline TextBox", e.HoveredWord);
                            break;
                        case "label":
                            e.ToolTipText = String.Format("{0} ( \"Label\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a Label", e.HoveredWord);
                            break;
                        case "groupbox":
                            e.ToolTipText = String.Format("{0} ( \"GroupBox\", <gui object>, <Left>, <Top>, <Width>, <Height> ) -- Create a GroupBox", e.HoveredWord);
                            break;
                        case "picturebox":
                            e.ToolTipText = String.Format("{0} ( \"PictureBox\", <gui object>, <Left>, <Top>, <Width>, <Height> ) -- Create a PictureBox", e.HoveredWord);
                            break;
                        case "progressbar":
                            e.ToolTipText = String.Format("{0} ( \"ProgressBar\", <gui object>, <Left>, <Top>, <Width>, <Height> ) -- Create a ProgressBar", e.HoveredWord);
                            break;
                        case "listbox":
                            e.ToolTipText = String.Format("{0} ( \"ListBox\", <gui object>, <Left>, <Top>, <Width>, <Height> ) -- Create a ListBox", e.HoveredWord);
                            break;
                        case "contextmenu":
                            // ContextMenu and Menu take only the parent object; MenuItem adds the
                            // <Text> argument.
                            e.ToolTipText = String.Format("{0} ( \"ContextMenu\", <gui object> ) -- Create a Context Menu which is used when right clicking the object", e.HoveredWord);
                            break;
                        case "menu":
                            e.ToolTipText = String.Format("{0} ( \"Menu\", <gui object> ) -- Create a Menu", e.HoveredWord);
                            break;
                        case "menuitem":
                            e.ToolTipText = String.Format("{0} ( \"MenuItem\", <gui object>, <Text> ) -- Create a MenuItem", e.HoveredWord);
                            break;
                        case "tabsheet":
                            e.ToolTipText = String.Format("{0} ( \"TabSheet\", <gui object>, <Left>, <Top>, <Width>, <Height> ) -- Create a TabSheet", e.HoveredWord);
                            break;
                        case "tabpage":
                            e.ToolTipText = String.Format("{0} ( \"TabPage\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a TabPage", e.HoveredWord);
                            break;
                        case "richtextbox":
                            e.ToolTipText = String.Format("{0} ( \"RichTextBox\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a RichTextBox", e.HoveredWord);
                            break;
                        case "codebox":
                            // The escaped quotes are C# string escapes and appear as plain quotes
                            // around the type name in the tip.
                            e.ToolTipText = String.Format("{0} ( \"CodeBox\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a textbox with syntax highlight and support for multiple and custom languages (Same thing Sputnik IDE uses)", e.HoveredWord);
                            break;
                        case "radiobutton":
                            e.ToolTipText = String.Format("{0} ( \"RadioButton\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a RadioButton", e.HoveredWord);
                            break;
                        case "checkbox":
                            e.ToolTipText = String.Format("{0} ( \"CheckBox\", <gui object>, <Text>, <Left>, <Top>, <Width>, <Height> ) -- Create a CheckBox ", e.HoveredWord);
                            break;
                        case "hotkeybox":
                            e.ToolTipText = String.Format("{0} ( \"HotKeyBox\", <gui object>, <Left>, <Top>, <Width>, <Height> ) -- Create a hotkeybox which a user can press a hotkey into it so you can make use of it", e.HoveredWord);
                            break;
                        case "font":
                            // Font is the one type here with no parent argument and no geometry;
                            // it takes a name, a size and flags.
                            e.ToolTipText = String.Format("{0} ( \"Font\", <name>, <size>, <flags> ) -- Create a Font", e.HoveredWord);
                            break;
                        // An unrecognised type name leaves ToolTipText unset, so the tooltip has
                        // the title GUICreate and no body text.
                        default:
                            break;
                    }
                    // Returns even when no type matched, so a GUICreate line never falls through
                    // to the "@@" check or the keyword switch.
                    return;
                }


                {
                    // Expands the hover point over '@', letters and underscore only; digits and
                    // other symbols end the fragment. For "@@Check2(" the text is "@@Check".
                    string texti = range.GetFragment(@"[@a-zA-Z_]").Text;
                    // Only a double '@' prefix qualifies here; a fragment with a single leading
                    // '@' continues to the switch.
                    if (!String.IsNullOrEmpty(texti) && texti.StartsWith("@@"))
                    {
                        // Strips the two '@' characters. For example, "@@IsReady" gives funcName
                        // "IsReady", which is quoted inside the tip text.
                        string funcName = texti.Substring(2);
                        // The title keeps the "@@" prefix, so the tip shows the whole construct
                        // rather than just the hovered word.
                        e.ToolTipTitle = texti;
                        e.ToolTipText = String.Format("@@ Followed by a Function name is used to define an If that uses a function instead of a normal if() the function '{0}' is called here and it's return value tested", funcName);
                        // Returning here stops a function name written after "@@" from also
                        // picking up that function's own tooltip from the switch.
                        return;
                    }
                }

	// Cases are grouped by area. Each either formats a signature and summary with {0} replaced by
	// the hovered word or, for the language keywords further down, sets fixed text. Labels are
	// lowercase to match wordL, and any hovered word with one of these spellings gets its tip
	// wherever it appears, except inside the line's first string literal.
	switch(wordL)
	{
		
			//Core Functions
			
			case "isdivisible":
				// Example: hovering IsDivisible gives wordL "isdivisible", and the text begins
				// "IsDivisible ( <expression>, <divisor>, <flag> )", using the word as the user
				// typed it.
				e.ToolTipText = String.Format("{0} ( <expression>, <divisor>, <flag> ) -- Check if an expression is divisible by a given divisor optionally comparing as double/int64 ", e.HoveredWord);
				break;
			case "removevalue":
				// removevalue and removevalues differ only in the second parameter, a single
				// needle versus an array of needles.
				e.ToolTipText = String.Format("{0} ( <array>, <needle>, <useStrict>, <removeAll>, <recursive>, <returnCopy> ) -- Remove a specific value or all matching values from an array", e.HoveredWord);
				break;
			case "removevalues":
				e.ToolTipText = String.Format("{0} ( <array>, <needles>, <useStrict>, <removeAll>, <recursive>, <returnCopy> ) -- Remove an array of specific values from an array", e.HoveredWord);
				break;
			case "removekey":
				// removekey and removekeys follow the same single-versus-array split as the value
				// pair above.
				e.ToolTipText = String.Format("{0} ( <array>, <key>, <returnCopy> ) -- Remove a specific key from an array", e.HoveredWord);
				break;
			case "removekeys":
				e.ToolTipText = String.Format("{0} ( <array>, <keys>, <returnCopy> ) -- Remove an array of keys from an recursively from an array", e.HoveredWord);
				break;
			case "enumadd":
				    // enumadd and enumdel change an existing enum; the enum listing and lookup
				    // entries appear in the array group further down.
				    e.ToolTipText = String.Format("{0} ( <enum>, <key>, <value> ) -- Add a new key and value to an existing enum", e.HoveredWord);
				break;
			case "enumdel":
				    e.ToolTipText = String.Format("{0} ( <enum>, <key> ) -- Delete a key and value from an existing enum", e.HoveredWord);
				break;
			
			//Parser Functions
			case "parser":
				    // Parser and Parse have separate labels. A switch compares whole strings, so
				    // "parser" never matches case "parse" even though one name is a prefix of the
				    // other.
				    e.ToolTipText = String.Format("{0} ( <grammar>, <tokenName>, <trimRules> ) -- Create a new parser", e.HoveredWord);
				break;
			case "parse":
				e.ToolTipText = String.Format("{0} ( <parser>, <text> ) -- Parse text with a parser created with Parser()", e.HoveredWord);
				break;
			case "istoken":
				// istoken and tokenclass take a token produced by parsing, tying them to the two
				// parser entries above.
				e.ToolTipText = String.Format("{0} ( <object> ) -- Check if a given object is a token created from the parser", e.HoveredWord);
				break;
			case "tokenclass":
				e.ToolTipText = String.Format("{0} ( <token> ) -- Get the class the token is linked to", e.HoveredWord);
				break;
			
			//Console Functions
			case "echo":
				    // Echo and Say are alias entries whose tips point to Print and Println, which
				    // follow immediately, instead of repeating their signatures.
				    e.ToolTipText = String.Format("{0} ( ) -- Alias for Print( )", e.HoveredWord);
				break;
			case "say":
					e.ToolTipText = String.Format("{0} ( ) -- Alias for Println( )", e.HoveredWord);
				break;
			case "print":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Prints an expressions string value to the console window", e.HoveredWord);
		        break;
			case "println":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Prints an expressions string value to the console window and inserts a newline character at the end.", e.HoveredWord);
		        break;
			case "printf":
		            // printf and vprintf share one parameter list in their tips; only the summary,
		            // with its array parameters, tells them apart.
		            e.ToolTipText = String.Format("{0} ( <expression>, <expressions>... ) -- Print a formatted string (similar to the C printf() function)", e.HoveredWord);
		        break;
			case "vprintf":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expressions>... ) -- Print a formatted string (similar to the C printf() function) using an array as the parameters", e.HoveredWord);
		        break;
			case "printfc":
		            // printfc uses <format control>, <params>, the same signature as fmt in the
		            // string group, while printf shows <expression>.
		            e.ToolTipText = String.Format("{0} ( <format control>, <params> ) -- Print a formatted string to the console window", e.HoveredWord);
		        break;
			case "input":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Capture a string typed to console window", e.HoveredWord);
		        break;
			case "inputc":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Capture a char typed to console window", e.HoveredWord);
		        break;
			case "pause":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Pause the execution of the script on the console window until any key is pressed", e.HoveredWord);
		        break;
			case "cls":
					// cls is another alias case; its tip points to ConsoleClear, the next case.
					e.ToolTipText = String.Format("{0} ( ) -- Alias for ConsoleClear( )", e.HoveredWord);
		        break;
			case "consoleclear":
					e.ToolTipText = String.Format("{0} ( ) -- Clear all text from the console window", e.HoveredWord);
		        break;
			case "consolehide":
					e.ToolTipText = String.Format("{0} ( ) -- Hide the console window", e.HoveredWord);
		        break;
			case "consoleshow":
					e.ToolTipText = String.Format("{0} ( ) -- Show the console window", e.HoveredWord);
		        break;
			case "consolestate":
					e.ToolTipText = String.Format("{0} ( ) -- Get the console state (Visible, Hidden)", e.HoveredWord);
		        break;
			case "consolebeep":
					// The console entries from here take one or two plain value arguments; the
					// Get-or-Set accessors further down each take a single <newval>.
					e.ToolTipText = String.Format("{0} ( <freq>, <duration> ) -- Plays the sound of a beep of a specified frequency and duration through the console speaker", e.HoveredWord);
		        break;
			case "consoleseek":
					e.ToolTipText = String.Format("{0} ( <x>, <y> ) -- Set the position of the console cursor", e.HoveredWord);
		        break;
			case "consolebackcolour":
					e.ToolTipText = String.Format("{0} ( <colour> ) -- Set the background (behind text) colour of the console", e.HoveredWord);
		        break;
			case "consoleforecolour":
					e.ToolTipText = String.Format("{0} ( <colour> ) -- Set the foreground (text) colour of the console", e.HoveredWord);
		        break;
			case "consolebufferwidth":
					// The buffer and window size accessors all use the Get-or-Set wording with one
					// <newval> argument.
					e.ToolTipText = String.Format("{0} ( <newval> ) -- Get or Set the buffer width of the console window", e.HoveredWord);
		        break;
			case "consolebufferheight":
					e.ToolTipText = String.Format("{0} ( <newval> ) -- Get or Set the buffer height of the console window", e.HoveredWord);
		        break;
			case "consolewidth":
					e.ToolTipText = String.Format("{0} ( <newval> ) -- Get or Set the width of the console window", e.HoveredWord);
		        break;
			case "consoleheight":
					e.ToolTipText = String.Format("{0} ( <newval> ) -- Get or Set the height of the console window", e.HoveredWord);
		        break;
			case "consoletitle":
					e.ToolTipText = String.Format("{0} ( <newtitle> ) -- Get or Set the title of the console window", e.HoveredWord);
		        break;
			case "consolecursorleft":
					e.ToolTipText = String.Format("{0} ( <newval> ) -- Gets or sets the column position of the cursor within the buffer area", e.HoveredWord);
		        break;
			case "consolecursortop":
					e.ToolTipText = String.Format("{0} ( <newval> ) -- Gets or sets the row position of the cursor within the buffer area", e.HoveredWord);
		        break;
			case "consolecursorsize":
					e.ToolTipText = String.Format("{0} ( <newval> ) -- Gets or sets the height of the cursor within a character cell", e.HoveredWord);
		        break;
			case "consolecursorvisible":
					e.ToolTipText = String.Format("{0} ( <newval> ) -- Gets or sets a value indicating whether the cursor is visible ", e.HoveredWord);
		        break;
			
			//Thread Functions
			case "threadcreate":
		            // The thread entries mostly take the thread <name> as their only argument;
		            // threadname and threads take none.
		            e.ToolTipText = String.Format("{0} ( <name>, <function>, <extra> ) -- Create a new thread and start it off executing a function or some code", e.HoveredWord);
		        break;
			case "threadsleep":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Freeze a thread and make it sleep", e.HoveredWord);
		        break;
			case "threadresume":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Unfreeze a thread and allow it to continue execution", e.HoveredWord);
		        break;
			case "threadstate":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Returns state of a thread", e.HoveredWord);
		        break;
			case "threadkill":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Terminate a thread and remove it from the script", e.HoveredWord);
		        break;
			case "threadexists":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Check if a thread exists by this name", e.HoveredWord);
		        break;
			case "threadname":
					e.ToolTipText = String.Format("{0} ( ) -- Returns the name of the current thread that is executing this code", e.HoveredWord);
		        break;
			case "threadlock":
					// The doubled braces are String.Format escapes, so "{{}}" prints as "{}" and
					// hovering ThreadLock shows "ThreadLock ( <lockname> ) {} -- ...". An
					// unescaped brace pair would make String.Format throw a FormatException.
					e.ToolTipText = String.Format("{0} ( <lockname> ) {{}} -- Locks a given section of code allowing only one thread to execute it at a time", e.HoveredWord);
		        break;
			case "threads":
					e.ToolTipText = String.Format("{0} ( ) -- Return an array of all threads ", e.HoveredWord);
		        break;
		        
		    //Types
			case "bool":
					// The Types group maps each cast name to one summary. Several types have two
					// spellings, such as short and int16, whose tips differ only in the word
					// inserted for {0}.
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the TRUE(1) or FALSE(0) representation of an expression", e.HoveredWord);
				break;
			case "char":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the single letter representation of an expression", e.HoveredWord);
				break;
			case "byte":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned 8-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "sbyte":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed 8-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "short":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed 16-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "int16":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed 16-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "int32":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed 32-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "int":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed 32-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "int64":
					// int64 and long, like int32 and int above, produce the same text apart from
					// the hovered word.
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed 64-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "long":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed 64-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "ushort":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned 16-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "uint16":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned 16-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "uint32":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned 32-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "uint":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned 32-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "uint64":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned 64-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "ulong":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned 64-bit integer (whole number) representation of an expression", e.HoveredWord);
				break;
			case "ptr":
					// ptr and intptr share the signed pointer summary; uptr and uintptr below
					// share the unsigned one.
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed pointer representation of an expression", e.HoveredWord);
				break;
			case "intptr":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the signed pointer representation of an expression", e.HoveredWord);
				break;
			case "uptr":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned pointer representation of an expression", e.HoveredWord);
				break;
			case "uintptr":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the unsigned pointer representation of an expression", e.HoveredWord);
				break;
			case "float":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the 32-bit floating point representation of an expression", e.HoveredWord);
				break;
			case "double":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the 64-bit floating point representation of an expression", e.HoveredWord);
				break;
			case "string":
					// The label is the lowercased type name, so hovering the word String or string
					// outside the first literal shows this cast's tip.
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the String representation of an expression", e.HoveredWord);
				break;
			case "ascii":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the String (In raw ASCII) representation of an expression", e.HoveredWord);
				break;
			case "binary":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the Binary (raw bytes) representation of an expression ", e.HoveredWord);
				break;
			case "isset":
					// These entries show $variable in the signature, marking that a variable is
					// expected rather than an arbitrary expression.
					e.ToolTipText = String.Format("{0} ( $variable ) -- Determine if a variable is set and is not NULL", e.HoveredWord);
				break;
			case "unset":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Delete a variable", e.HoveredWord);
				break;
			case "ref":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Retrieve the variable at the lowest depth in references that the current variable links to", e.HoveredWord);
				break;
			case "isdeclared":
					e.ToolTipText = String.Format("{0} ( <variable name>, <flag> ) -- Check if a variable has been declared", e.HoveredWord);
				break;
			case "printr":
					// printr and vardump both take $variable and <newline>; only printr adds a
					// <flag>.
					e.ToolTipText = String.Format("{0} ( $variable, <newline>, <flag> ) -- Prints all details about a variable in a way thats easy for humans to read it (Will print arrays etc)", e.HoveredWord);
				break;
			case "vardump":
					e.ToolTipText = String.Format("{0} ( $variable, <newline> ) -- Dumps information about a variable", e.HoveredWord);
				break;
			case "assign":
					// assign takes the variable's name as its first argument, not the variable
					// itself.
					e.ToolTipText = String.Format("{0} ( <varname>, <data>, <flag> ) -- Assigns a variable by name with the data", e.HoveredWord);
				break;
	
			//String to Number
			case "atof":
					// The string-to-number entries share <variable>, <count>, <start>; strtol and
					// strtoul insert a <base> before <start>.
					e.ToolTipText = String.Format("{0} ( <variable>, <count>, <start> ) -- Convert string to Double", e.HoveredWord);
				break;
			case "atoi":
					e.ToolTipText = String.Format("{0} ( <variable>, <count>, <start> ) -- Convert string to Int32", e.HoveredWord);
				break;
			case "atol":
					e.ToolTipText = String.Format("{0} ( <variable>, <count>, <start> ) -- Convert string to Int64", e.HoveredWord);
				break;
			case "strtol":
					e.ToolTipText = String.Format("{0} ( <variable>, <count>, <base>, <start> ) -- Convert string to Int64", e.HoveredWord);
				break;
			case "strtoul":
					e.ToolTipText = String.Format("{0} ( <variable>, <count>, <base>, <start> ) -- Convert string to UInt64", e.HoveredWord);
				break;
			case "isnan":
					// The floating-point tests take one <variable>; isnormal's summary is the
					// complement of the three tests above it.
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Check if a floating pointer value is NaN (Not a number)", e.HoveredWord);
				break;
			case "isinf":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Check if a floating pointer value is Infinity", e.HoveredWord);
				break;
			case "isposinf":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Check if a floating pointer value is Positive-Infinity", e.HoveredWord);
				break;
			case "isneginf":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Check if a floating pointer value is Negative-Infinity", e.HoveredWord);
				break;
			case "isnormal":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Check if a floating pointer value is neither NaN, PosInf, NegInf or Inf", e.HoveredWord);
				break;
			case "signbit":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Returns whether the sign of a variable is negative ", e.HoveredWord);
				break;
	
			//Variable Type Functions
			case "isvarchar":
					// The isVar family takes $variable and reports its stored type. Pairs of
					// spellings, such as isvarshort and isvarint16, carry identical summaries.
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a char type", e.HoveredWord);
				break;
			case "isvarbool":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a boolean type", e.HoveredWord);
				break;
			case "isvarbyte":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned 8-bit integer type", e.HoveredWord);
				break;
			case "isvarsbyte":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a signed 8-bit integer type", e.HoveredWord);
				break;
			case "isvarshort":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a signed 16-bit integer type", e.HoveredWord);
				break;
			case "isvarint16":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a signed 16-bit integer type", e.HoveredWord);
				break;
			case "isvarint":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a signed 32-bit integer type", e.HoveredWord);
				break;
			case "isvarint32":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a signed 32-bit integer type", e.HoveredWord);
				break;
			case "isvarint64":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a signed 64-bit integer type", e.HoveredWord);
				break;
			case "isvarlong":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a signed 64-bit integer type", e.HoveredWord);
				break;
			case "isvarushort":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned 16-bit integer type", e.HoveredWord);
				break;
			case "isvaruint16":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned 16-bit integer type", e.HoveredWord);
				break;
			case "isvaruint":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned 32-bit integer type", e.HoveredWord);
				break;
			case "isvaruint32":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned 32-bit integer type", e.HoveredWord);
				break;
			case "isvaruint64":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned 64-bit integer type", e.HoveredWord);
				break;
			case "isvarulong":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned 64-bit integer type", e.HoveredWord);
				break;
			case "isvarfloat":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a single precision floating point type", e.HoveredWord);
				break;
			case "isvarfp":
					// isvarfp covers float and double only, while isvarnumber further down also
					// accepts the integer types.
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a check if a variable type is only a float/double nothing else", e.HoveredWord);
				break;
			case "isvardouble":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a double precision floating point type", e.HoveredWord);
				break;
			case "isvarptr":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an signed pointer type", e.HoveredWord);
				break;
			case "isvarintptr":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an signed pointer type", e.HoveredWord);
				break;
			case "isvaruptr":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned pointer type", e.HoveredWord);
				break;
			case "isvaruintptr":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is an unsigned pointer type", e.HoveredWord);
				break;
			case "isvarstring":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a string type", e.HoveredWord);
				break;
			case "isvarnumber":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is any integer or float/double type", e.HoveredWord);
				break;
			case "isvarnull":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is null", e.HoveredWord);
				break;
			case "isvarbinary":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a binary type", e.HoveredWord);
				break;
			case "isvarfunction":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Checks if a variable is a function type", e.HoveredWord);
				break;
			case "isvarref":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable is an reference to another variable", e.HoveredWord);
				break;
			case "isvararray":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable is an array", e.HoveredWord);
				break;
			case "isvarobj":
					// isvarobj and isvarclass take a second <type> argument, unlike the rest of
					// the group.
					e.ToolTipText = String.Format("{0} ( $variable, <type> ) -- Check if a variable is an object type (This includes classes, file handles etc)", e.HoveredWord);
				break;
			case "isvarclass":
					e.ToolTipText = String.Format("{0} ( $variable, <type> ) -- Check if a variable's object type is a class", e.HoveredWord);
				break;
			case "isvardllstruct":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable holds a DLLStruct", e.HoveredWord);
				break;
			case "isvarguiobject":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable holds a GUI Object", e.HoveredWord);
				break;
			case "isvarserver":
					// The server and client tests name Listen() and Connect() in their tips as the
					// functions that produce those objects.
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable holds a Server object from Listen()", e.HoveredWord);
				break;
			case "isvarclient":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable holds a Client object from Connect()", e.HoveredWord);
				break;
			case "isvarclientsocket":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable holds a Client socket object", e.HoveredWord);
				break;
			case "isvarsocket":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable holds a Socket object", e.HoveredWord);
				break;
			case "isvarsigned":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable holds a signed integer", e.HoveredWord);
				break;
			case "isvarunsigned":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Check if a variable holds an unsigned integer ", e.HoveredWord);
				break;
			case "getvartype":
					// getvartype and getvartypename report the same type, the second as a string;
					// the obj and gui variants narrow this to object values.
					e.ToolTipText = String.Format("{0} ( $variable ) -- Get the common type of a variable", e.HoveredWord);
				break;
			case "getvartypename":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Get the common type of a variable (as a string)", e.HoveredWord);
				break;
			case "getvarobjtype":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Get the common object type of a variable (If it is an object)", e.HoveredWord);
				break;
			case "getvarobjtypename":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Get the common object type of a variable (If it is an object) and return it as string", e.HoveredWord);
				break;
			case "getvarguiobjtype":
					e.ToolTipText = String.Format("{0} ( $variable ) -- Get the common object type of a variable (If it is a GUI object) ", e.HoveredWord);
				break;
	
			 //Bits
			case "vec":
		            // vec, pack and unpack form the bit group; unpack's <flag> comes after the
		            // data argument.
		            e.ToolTipText = String.Format("{0} ( <expression>, <offset>, <bits> ) -- Treats the string in expression as a bit vector made up of elements of width bits and returns the value of the element specified by offset as an unsigned integer and optionally sets bits in the string to a given value", e.HoveredWord);
		        break;
			case "pack":
		            e.ToolTipText = String.Format("{0} ( <format>, <args> ) -- Pack data into a binary array", e.HoveredWord);
		        break;
			case "unpack":
		            e.ToolTipText = String.Format("{0} ( <format>, <data/binary-array>, <flag> ) -- Unpack data from a binary array", e.HoveredWord);
		        break;
	
	        //Binary
			case "binarycreate":
					// Binary entries take <binary-array> first, except binarycreate, binaryhex,
					// binaryfromstr and binaryload, which produce one.
					e.ToolTipText = String.Format("{0} ( <size>, <fill> ) -- Create a new binary variable and its array size and fill data type", e.HoveredWord);
				break;
			case "binaryclone":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Clone a binary variable 100% and return a new binary variable with exactly same data as the old one", e.HoveredWord);
				break;
			case "binarycrc32":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Calculates the crc32 polynomial of a binary array", e.HoveredWord);
				break;
			case "binarywipe":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Wipes a binary variables data 100% and sets the variable to a blank int containing null", e.HoveredWord);
				break;
			case "binarystr":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <separator> ) -- Create a Hex string from a binary array", e.HoveredWord);
				break;
			case "binaryhex":
					// binarystr and binaryhex run in opposite directions: binary data to a hex
					// string, and a hex string back to binary.
					e.ToolTipText = String.Format("{0} ( <expression>, <flag> ) -- Create a binary array from a hex string", e.HoveredWord);
				break;
			case "binarylen":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Returns the number of bytes in a binary variable", e.HoveredWord);
				break;
			case "binaryget":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <index> ) -- Get the byte at an index of a binary variable", e.HoveredWord);
				break;
			case "binaryset":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <index>, <value> ) -- Set the byte at an index of a binary variable", e.HoveredWord);
				break;
			case "binaryreverse":
					// binaryreverse and binarymid share <start>, <length>; binaryappend and
					// binaryinsert take a second binary array.
					e.ToolTipText = String.Format("{0} ( <binary-array>, <start>, <length> ) -- Reverse the order bytes a binary variable", e.HoveredWord);
				break;
			case "binarymid":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <start>, <length> ) -- Create a binary variable by extracting a number of bytes from another binary variable", e.HoveredWord);
				break;
			case "binaryappend":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <binary-array2>, <flag> ) -- Append a binary variables data onto the end or beginning of another binary variables data", e.HoveredWord);
				break;
			case "binaryinsert":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <binary-array2>, <index>, <overwrite> ) -- Insert a binary variables data into another binary variable at a specific location", e.HoveredWord);
				break;
			case "binaryunshift":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <byte> ) -- Add a byte to the beginning of a binary variable", e.HoveredWord);
				break;
			case "binarypush":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <byte> ) -- Add a byte to the end of a binary variable", e.HoveredWord);
				break;
			case "binaryshift":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Delete the first byte from a binary variable", e.HoveredWord);
				break;
			case "binarypop":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Delete the last byte from a binary variable", e.HoveredWord);
				break;
			case "binaryresize":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <size>, <data> ) -- Resize a binary variables data array", e.HoveredWord);
				break;
			case "binarysha1":
					// binarysha1, binarymd5 and binarycrc32 mirror the string entries sha1, md5
					// and crc32 in the string group.
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Returns the SHA1 hash of a binary variable", e.HoveredWord);
				break;
			case "binaryfromstr":
					e.ToolTipText = String.Format("{0} ( <string>, <flag> ) -- Returns a new binary variable created from a strings raw bytes", e.HoveredWord);
				break;
			case "binarytostr":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <flag>, <start>, <length> ) -- Returns a new string containing the binary data as raw bytes", e.HoveredWord);
				break;
			case "binarymd5":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Returns the MD5 hash of a binary variable", e.HoveredWord);
				break;
			case "binarycompare":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <binary-array2>, <offset>, <length> ) -- Compare two binary variables", e.HoveredWord);
				break;
			case "binarycompress":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Compress a binary variables data", e.HoveredWord);
				break;
			case "binaryuncompress":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Uncompress a binary variable data", e.HoveredWord);
				break;
			case "binarystripnull":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Strip all NULL bytes (0x00) from a binary variable", e.HoveredWord);
				break;
			case "binaryuuencode":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Encodes a binary variable using the uuencode algorithm", e.HoveredWord);
				break;
			case "binaryuudecode":
					e.ToolTipText = String.Format("{0} ( <binary-array> ) -- Decodes a binary variable that was encode using the uuencode algorithm", e.HoveredWord);
				break;
			case "binarysave":
					e.ToolTipText = String.Format("{0} ( <binary-array>, <file>, <flag> ) -- Save a binary variable data to file", e.HoveredWord);
				break;
			case "binaryload":
					e.ToolTipText = String.Format("{0} ( <file>, <flag> ) -- Create a new binary variable by loading binary data from a file ", e.HoveredWord);
				break;
			
			//Streams
			case "streamcreate":
					// Stream entries take <binary-stream> first, except streamcreate and
					// streamload, which produce a stream.
					e.ToolTipText = String.Format("{0} ( ) -- Create a new binary stream", e.HoveredWord);
				break;
			case "streamcreateb":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <binary-array> ) -- Create a new binary stream from a binary variable", e.HoveredWord);
				break;
			case "streamlen":
					e.ToolTipText = String.Format("{0} ( <binary-stream> ) -- Get the length of a binary stream", e.HoveredWord);
				break;
			case "streamsetlen":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <length> ) -- Set the length of a binary stream", e.HoveredWord);
				break;
			case "streampos":
					e.ToolTipText = String.Format("{0} ( <binary-stream> ) -- Get the current seek position of a binary stream", e.HoveredWord);
				break;
			case "streamseek":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <pos> ) -- Set the seek position of a binary stream", e.HoveredWord);
				break;
			case "streamcompare":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <binary-stream2> ) -- Compare two binary streams to see if they are identical in data content", e.HoveredWord);
				break;
			case "streamread":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <count> ) -- Read a number of bytes from a binary stream", e.HoveredWord);
				break;
			case "streamreadbyte":
					e.ToolTipText = String.Format("{0} ( <binary-stream> ) -- Read a single byte from a binary stream", e.HoveredWord);
				break;
			case "streamreadunpack":
					// streamreadunpack and streamwritepack name Unpack() and Pack() from the bit
					// group as the model for their definitions.
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <count>, <def>, <unpack-flag> ) -- Read from a binary stream the same way Unpack() is used", e.HoveredWord);
				break;
			case "streamwrite":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <binary-array> ) -- Write the bytes from a binary variable to the binary stream", e.HoveredWord);
				break;
			case "streamwritebyte":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <binary-array> ) -- Write a single byte to the binary stream", e.HoveredWord);
				break;
			case "streamwritepack":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <def>, <params> ) -- Write a data to the binary stream the same way Pack() is used", e.HoveredWord);
				break;
			case "streamtobinary":
					e.ToolTipText = String.Format("{0} ( <binary-stream> ) -- Return a new binary variable from the data within the binary stream", e.HoveredWord);
				break;
			case "streamsave":
					e.ToolTipText = String.Format("{0} ( <binary-stream>, <file>, <flag> ) -- Save the binary stream to file", e.HoveredWord);
				break;
			case "streamload":
					e.ToolTipText = String.Format("{0} ( <file>, <flag> ) -- Load a binary stream from file ", e.HoveredWord);
				break;
	
			//Math Functions
			case "abs":
		            // In the math group, atan2, max, min, mod, matlabmod and pow take two
		            // operands, <expression> and <expression2>; most others take one.
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Calculates the absolute value of a number", e.HoveredWord);
		        break;
			case "acos":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Calculates the arcCosine of a number", e.HoveredWord);
		        break;
			case "asin":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Calculates the arcsine of a number", e.HoveredWord);
		        break;
			case "atan":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Calculates the arctangent of a number", e.HoveredWord);
		        break;
			case "atan2":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2> ) -- Compute arc tangent with two parameters", e.HoveredWord);
		        break;
			case "baseconv":
		            e.ToolTipText = String.Format("{0} ( <number>, <frombase>, <tobase> ) -- Convert a number between arbitrary bases", e.HoveredWord);
		        break;
			case "bitand":
		            // bitand, bitor and bitxor take a third argument <n>; bitnot takes one
		            // operand, and the shift forms take <value>, <shift>.
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2>, <n> ) -- Performs a bitwise AND operation", e.HoveredWord);
		        break;
			case "bitnot":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Performs a bitwise NOT operation", e.HoveredWord);
		        break;
			case "bitor":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2>, <n> ) -- Performs a bitwise OR operation", e.HoveredWord);
		        break;
			case "bitshift":
		            e.ToolTipText = String.Format("{0} ( <value>, <shift> ) -- Performs a bit shifting operation", e.HoveredWord);
		        break;
			case "bittripleshift":
		            e.ToolTipText = String.Format("{0} ( <value>, <shift> ) -- Performs a triple bit shifting operation", e.HoveredWord);
		        break;
			case "bitxor":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2>, <n> ) -- Performs a bitwise exclusive OR (XOR) operation", e.HoveredWord);
		        break;
			case "bitrotate":
		            e.ToolTipText = String.Format("{0} ( <expression>, <shift>, <size> ) -- Performs a bit shifting operation, with rotation", e.HoveredWord);
		        break;
			case "ceiling":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a number rounded up to the next integer", e.HoveredWord);
		        break;
			case "cos":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Calculates the cosine of a number", e.HoveredWord);
		        break;
			case "cosh":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the hyperbolic cosine of the specified angle", e.HoveredWord);
		        break;
			case "exp":
		            // The e in exp's summary is the mathematical constant, not the event argument
		            // named e in this handler.
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns e raised to the specified power", e.HoveredWord);
		        break;
			case "floor":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the largest integer less than or equal to the specified number", e.HoveredWord);
		        break;
			case "isodd":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if an expression is an odd number", e.HoveredWord);
				break;
			case "iseven":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if an expression is an even number", e.HoveredWord);
				break;
			case "inttorom":
		            // inttorom and romtoint further down convert in opposite directions between
		            // integers and roman numerals.
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the roman numerical value of an integer", e.HoveredWord);
		        break;
			case "log":
		            e.ToolTipText = String.Format("{0} ( <expression>, <newbase> ) -- Returns the logarithm of a specified number", e.HoveredWord);
		        break;
			case "log10":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the common (base-10) logarithm of a specified number", e.HoveredWord);
		        break;
			case "math":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Parse a string containing mathematical equations", e.HoveredWord);
		        break;
			case "max":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2> ) -- Find the greater number and return it", e.HoveredWord);
		        break;
			case "min":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2> ) -- Find the lesser number and return it", e.HoveredWord);
		        break;
			case "mod":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2> ) -- Performs the modulus operation", e.HoveredWord);
		        break;
			case "modf":
		            e.ToolTipText = String.Format("{0} ( <x>, <intpart> ) -- Breaks x into an integral and a fractional part", e.HoveredWord);
		        break;
			case "matlabmod":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2> ) -- Performs the Matlab modulus operation", e.HoveredWord);
		        break;
			case "pow":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2> ) -- Returns a specified number raised to the specified power", e.HoveredWord);
		        break;
			case "random":
		            e.ToolTipText = String.Format("{0} ( <minValue>, <maxValue>, <flag> ) -- Get a random number from the defined area", e.HoveredWord);
		        break;
			case "round":
		            e.ToolTipText = String.Format("{0} ( <expression>, <decimalplaces> ) -- Returns a number rounded to a specified number of decimal places", e.HoveredWord);
		        break;
			case "romtoint":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the integer value of a roman numerical sequence", e.HoveredWord);
		        break;
			case "sin":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the sine of the specified angle", e.HoveredWord);
		        break;
			case "sinh":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the hyperbolic sine of the specified angle", e.HoveredWord);
		        break;
			case "sqrt":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the square root of a specified number", e.HoveredWord);
		        break;
			case "sum":
		            e.ToolTipText = String.Format("{0} ( <expressions> ) -- Returns the sum of all the parameters", e.HoveredWord);
		        break;
			case "tan":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the tangent of the specified angle", e.HoveredWord);
		        break;
			case "tanh":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns the hyperbolic tangent of the specified angle", e.HoveredWord);
		        break;
			case "truncate":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Calculates the integral part of a specified decimal number ", e.HoveredWord);
		        break;
		        
		     //String Functions
			case "addcslashes":
		            // The string group starts here. Most entries take the string first, under
		            // names such as <str>, <expression> or <string>.
		            e.ToolTipText = String.Format("{0} ( <str>, <charlist> ) -- Escape a string with slashes in a C style", e.HoveredWord);
		        break;
			case "addbr":
		            e.ToolTipText = String.Format("{0} ( <str> ) -- Add HTML breaks to strings at newlines", e.HoveredWord);
		        break;
			case "asc":
		            // asc and ascw return character codes, chr and chrw further down turn codes
		            // back into characters, and the Array variants do the same for whole strings.
		            e.ToolTipText = String.Format("{0} ( <char> ) -- Returns the ASCII code of a character", e.HoveredWord);
		        break;
			case "ascw":
		            e.ToolTipText = String.Format("{0} ( <char> ) -- Returns the UNICODE code of a character", e.HoveredWord);
		        break;
			case "ascarray":
		            e.ToolTipText = String.Format("{0} ( <char> ) -- Returns an array of ASCII characters of a string", e.HoveredWord);
		        break;
			case "ascwarray":
		            e.ToolTipText = String.Format("{0} ( <char> ) -- Returns an array of UNICODE characters of a string", e.HoveredWord);
		        break;
			case "between":
		            e.ToolTipText = String.Format("{0} ( <haystack>, <firstneedle>, <secondneedle>, <case> ) -- Return the text between a start and end substring", e.HoveredWord);
		        break;
		        
			case "bcrypt":
		            // bcrypt hashes a string, and bcryptverify checks a string against a stored
		            // hash; the two take <rounds> and <hash> respectively as their second
		            // argument.
		            e.ToolTipText = String.Format("{0} ( <expression>, <rounds> ) -- Hash a string (usually password) with BCrypt.", e.HoveredWord);
		        break;
			case "bcryptverify":
					e.ToolTipText = String.Format("{0} ( <expression>, <hash> ) -- Verify a hash to a string (usually password) with BCrypt.", e.HoveredWord);
		        break;
			case "chunksplit":
		            e.ToolTipText = String.Format("{0} ( <body>, <chunklen>, <end> ) -- Split a string into smaller chunks", e.HoveredWord);
		        break;
			case "chop":
		            e.ToolTipText = String.Format("{0} ( <variable> ) -- Removes and returns the last character from a string", e.HoveredWord);
		        break;
			case "chomp":
		            e.ToolTipText = String.Format("{0} ( <variable> ) -- Removes trailing newlines and returns the number of characters removed", e.HoveredWord);
		        break;
			case "countchars":
					e.ToolTipText = String.Format("{0} ( <string> ) -- Return information about characters used in a string", e.HoveredWord);
		        break;
			case "chr":
		            // chr is the reverse of asc above, and chrw the reverse of ascw.
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a character corresponding to an ASCII code", e.HoveredWord);
		        break;
			case "chrw":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a character corresponding to an UNICODE code", e.HoveredWord);
		        break;
			case "chrarray":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a string corresponding to an array ASCII codes", e.HoveredWord);
		        break;
			case "chrwarray":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a string corresponding to an array UNICODE codes", e.HoveredWord);
		        break;
			case "crc32":
		            e.ToolTipText = String.Format("{0} ( <string> ) -- Calculates the crc32 polynomial of a string", e.HoveredWord);
		        break;
			case "crypt":
		            e.ToolTipText = String.Format("{0} ( <string>, <salt> ) -- One-way string hashing", e.HoveredWord);
		        break;
			case "contains":
		            e.ToolTipText = String.Format("{0} ( <srting>, <string>, <casesense>) -- Check if string contains a sub string", e.HoveredWord);
		        break;
			case "countfields":
		            // countfields, csv and nthfield share the delimited-text parameters <delim>,
		            // <quote>, <quoteescape>, <comment>, <trimtype>; nthfield adds <index> after
		            // <delim>.
		            e.ToolTipText = String.Format("{0} ( <string>, <delim>, <quote>, <quoteescape>, <comment>, <trimtype> ) -- Returns the number of values (fields) in the string passed that are separated by the separator string passed", e.HoveredWord);
		        break;
			case "csv":
		            e.ToolTipText = String.Format("{0} ( <string>, <delim>, <quote>, <quoteescape>, <comment>, <trimtype> ) -- Split strings and parse a CSV text into an array", e.HoveredWord);
		        break;
			case "decoct":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Decimal to octal", e.HoveredWord);
		        break;
			case "dec":
		            // dec, fdec and ddec read hex strings as integer, float and double; hex, fhex
		            // and dhex further down convert in the other direction.
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a integer representation of a hexadecimal string", e.HoveredWord);
		        break;
			case "fdec":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a float representation of a hexadecimal string", e.HoveredWord);
		        break;
			case "ddec":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a double representation of a hexadecimal string", e.HoveredWord);
		        break;
			case "decpad":
		            e.ToolTipText = String.Format("{0} ( <expression>, <count> ) -- Pads numeric string to a given number of chars (Filling in the gap with zeros)", e.HoveredWord);
		        break;
			case "decryptstring":
		            // decryptstring and encryptstring take the same <expression>, <password> pair.
		            e.ToolTipText = String.Format("{0} ( <expression>, <password> ) -- Decrypt a string with a given password", e.HoveredWord);
		        break;
			case "decode64":
		            // decode64 takes a <strict> argument that encode64 does not.
		            e.ToolTipText = String.Format("{0} ( <expression>, <strict> ) -- Decodes string with MIME base64", e.HoveredWord);
		        break;
			case "encode64":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Encodes string with MIME base64", e.HoveredWord);
		        break;
			case "escape":
		            e.ToolTipText = String.Format("{0} ( <expression>, <custom> ) -- Add escapes to a string", e.HoveredWord);
		        break;
			case "escapemeta":
		            e.ToolTipText = String.Format("{0} ( <expression>, <custom> ) -- Add escapes to meta characters", e.HoveredWord);
		        break;
			case "escapeshellarg":
		            // escapeshellarg escapes a single argument, while escapeshellcmd escapes a
		            // whole command.
		            e.ToolTipText = String.Format("{0} ( <arg> ) -- Escape a string to be used as a shell argument", e.HoveredWord);
		        break;
			case "escapeshellcmd":
		            e.ToolTipText = String.Format("{0} ( <command> ) -- Escape shell metacharacters", e.HoveredWord);
		        break;
			case "encryptstring":
		            e.ToolTipText = String.Format("{0} ( <expression>, <password> ) -- Encrypt a string with a given password", e.HoveredWord);
		        break;
			case "endswith":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2>, <flag> ) -- Check if a string ends with a substring", e.HoveredWord);
		        break;
			case "hash":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Generate a unique hash code for a string value", e.HoveredWord);
		        break;
			case "hebrev":
		            e.ToolTipText = String.Format("{0} ( <hebrew_text>, <max_chars_per_line> ) -- Convert logical Hebrew text to visual text", e.HoveredWord);
		        break;
			case "hebrevc":
		            e.ToolTipText = String.Format("{0} ( <hebrew_text>, <max_chars_per_line> ) -- Convert logical Hebrew text to visual text with newline conversion", e.HoveredWord);
		        break;
			case "hex2str":
		            e.ToolTipText = String.Format("{0} ( <expression>, <flag> ) -- Convert a hex string back to a normal string", e.HoveredWord);
		        break;
			case "hex":
		            // hex takes an optional <length>, unlike fhex and dhex.
		            e.ToolTipText = String.Format("{0} ( <expression>, <length> ) -- Returns a string representation of an integer type converted to hexadecimal", e.HoveredWord);
		        break;
			case "htmltranslationtable":
		            // The HTML entity entries share <flags> and <encoding>; htmlspecialcharsdecode
		            // takes only the string and <flags>.
		            e.ToolTipText = String.Format("{0} ( <the_table>, <flags>, <encoding> ) -- Returns the translation table used by HTMLSpecialChars() and HTMLEntities()", e.HoveredWord);
		        break;
			case "htmlentities":
		            e.ToolTipText = String.Format("{0} ( <string>, <flags>, <encoding>, <double_encode> ) -- Convert all applicable characters to HTML entities", e.HoveredWord);
		        break;
			case "htmlentitydecode":
		            e.ToolTipText = String.Format("{0} ( <string>, <flags>, <encoding>, <double_encode> ) -- Convert all HTML entities to their applicable characters", e.HoveredWord);
		        break;
			case "htmlspecialchars":
		            e.ToolTipText = String.Format("{0} ( <string>, <flags>, <encoding>, <double_encode> ) -- Convert special characters to HTML entities", e.HoveredWord);
		        break;
			case "htmlspecialcharsdecode":
		            e.ToolTipText = String.Format("{0} ( <string>, <flags> ) -- Convert special HTML entities back to characters", e.HoveredWord);
		        break;
			case "fmt":
		            // fmt shares the <format control>, <params> signature of printfc in the
		            // console group, but its summary says it creates the string rather than
		            // printing it.
		            e.ToolTipText = String.Format("{0} ( <format control>, <params> ) -- Create a formatted string", e.HoveredWord);
		        break;
			case "fmtnumber":
					e.ToolTipText = String.Format("{0} ( <number>, <decimals>, <dec_point>, <thousands_sep> ) -- Format a number with grouped thousands", e.HoveredWord);
		        break;
			case "fhex":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a string representation of an float type converted to hexadecimal", e.HoveredWord);
		        break;
			case "dhex":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns a string representation of an double type converted to hexadecimal", e.HoveredWord);
		        break;
			case "instr":
		            e.ToolTipText = String.Format("{0} ( <string>, <substirng>, <casesense>, <occurrence>, <start> ) -- Checks if a string contains a given substring.", e.HoveredWord);
		        break;
			case "isalpha":
		            // The character-class tests take one <expression>; isempty and isemptyornull
		            // differ in that the latter also treats null or a false value as empty.
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Checks if string contains only Alphabetic characters", e.HoveredWord);
		        break;
			case "isalphanumeric":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Checks if string contains only AlphaNumeric(A-Z, 0-9), Characters", e.HoveredWord);
		        break;
			case "isascii":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only ASCII chars", e.HoveredWord);
		        break;
			case "iscontrol":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only control chars", e.HoveredWord);
		        break;
			case "isempty":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Checks if a string is completely empty", e.HoveredWord);
		        break;
			case "isemptyornull":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Checks if a string is completely empty or if the variable is null or if the variable translates to false (zero)", e.HoveredWord);
		        break;
			case "isdigit":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Checks if string only contains numbers", e.HoveredWord);
		        break;
			case "isfloat":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains a floating point and could be converted", e.HoveredWord);
		        break;
			case "islower":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Checks if string contains only lowercase letters", e.HoveredWord);
		        break;
			case "isnumeric":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Checks if string only contains numbers (Allows for float/double)", e.HoveredWord);
		        break;
			case "isspace":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only whitespace", e.HoveredWord);
		        break;
			case "issymbol":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only symbol chars", e.HoveredWord);
		        break;
			case "ispunctuation":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only characters categorized as a punctuation marks", e.HoveredWord);
		        break;
			case "isseparator":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only characters categorized as a separator character", e.HoveredWord);
		        break;
			case "isblank":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only spaces and tabs", e.HoveredWord);
		        break;
			case "isstring":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if variable contains only string chars", e.HoveredWord);
		        break;
			case "isupper":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only uppercase chars", e.HoveredWord);
		        break;
			case "isxdigit":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if string contains only hex chars", e.HoveredWord);
		        break;
			case "indexof":
		            // The index-of family all take <expression>, <needle>, <pos>, <case>, <count>;
		            // the names combine first or last, of or notof, and an optional any.
		            e.ToolTipText = String.Format("{0} ( <expression>, <needle>, <pos>, <case>, <count> ) -- Reports the index of the first occurrence of the specified string in a string", e.HoveredWord);
		        break;
			case "indexofany":
		            e.ToolTipText = String.Format("{0} ( <expression>, <needle>, <pos>, <case>, <count> ) -- Reports the index of the first occurrence of any characters or array of strings in a specified string", e.HoveredWord);
		        break;
			case "indexnotof":
		            e.ToolTipText = String.Format("{0} ( <expression>, <needle>, <pos>, <case>, <count> ) -- Reports the index of the first none occurrence of the specified string in the current string", e.HoveredWord);
		        break;
			case "indexnotofany":
		            e.ToolTipText = String.Format("{0} ( <expression>, <needle>, <pos>, <case>, <count> ) -- Reports the index of the first none occurrence of any characters or array of strings in a specified string", e.HoveredWord);
		        break;
			case "lastindexof":
		            e.ToolTipText = String.Format("{0} ( <expression>, <needle>, <pos>, <case>, <count> ) -- Reports the index of the last occurrence of the specified string in the current string", e.HoveredWord);
		        break;
			case "lastindexofany":
		            e.ToolTipText = String.Format("{0} ( <expression>, <needle>, <pos>, <case>, <count> ) -- Reports the index of the last occurrence of any characters or array of strings in a specified string", e.HoveredWord);
		        break;
			case "lastindexnotof":
		            e.ToolTipText = String.Format("{0} ( <expression>, <needle>, <pos>, <case>, <count> ) -- Reports the index of the last none occurrence of the specified string in the current string", e.HoveredWord);
		        break;
			case "lastindexnotofany":
		            e.ToolTipText = String.Format("{0} ( <expression>, <needle>, <pos>, <case>, <count> ) -- Reports the index of the last none occurrence of any characters or array of strings in a specified string", e.HoveredWord);
		        break;
			case "levenshtein":
		            // levenshtein takes three cost arguments after the two strings.
		            e.ToolTipText = String.Format("{0} ( <str1>, <str2>, <cost_ins>, <cost_rep>, <cost_de> ) -- Calculate Levenshtein distance between two strings", e.HoveredWord);
		        break;
			case "lc":
		            // lc and uc, further down, are the whole-string case conversions; each has
		            // first, last and words variants.
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns string in all lower case", e.HoveredWord);
		        break;
			case "lcfirst":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Lower Cases first letter of string", e.HoveredWord);
		        break;
			case "lclast":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Lower Cases last letter of string", e.HoveredWord);
		        break;
			case "lcwords":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Lower Cases first letter of each word in string", e.HoveredWord);
		        break;
			case "left":
		            e.ToolTipText = String.Format("{0} ( <expression>, <count> ) -- Returns a number of characters from the left-hand side of a string", e.HoveredWord);
		        break;
			case "lines":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns an array containing all the lines from a string", e.HoveredWord);
		        break;
			case "metaphone":
		            e.ToolTipText = String.Format("{0} ( <string>, <phonemes> ) -- Calculate the metaphone key of a string", e.HoveredWord);
		        break;
			case "match":
		            // match and matchdel share <expression>, <charset>, <case>: the first tests a
		            // string against the charset, the second deletes the charset's characters.
		            e.ToolTipText = String.Format("{0} ( <expression>, <charset>, <case> ) -- Check if a string contains only characters from a substring(charset)", e.HoveredWord);
		        break;
			case "matchdel":
		            e.ToolTipText = String.Format("{0} ( <expression>, <charset>, <case> ) -- Delete all characters found in the charset from a string", e.HoveredWord);
		        break;
			case "md5":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Creates MD5 Hash of specified string", e.HoveredWord);
		        break;
			case "nthfield":
		            e.ToolTipText = String.Format("{0} ( <string>, <delim>, <index>, <quote>, <quoteescape>, <comment>, <trimtype> ) -- Returns a field from a row of data (such as comma separated text)", e.HoveredWord);
		        break;
			case "ord":
		            // ord's summary is the same as ascw's in this group.
		            e.ToolTipText = String.Format("{0} ( <char> ) -- Returns the UNICODE code of a character", e.HoveredWord);
		        break;
			case "oct":
		            e.ToolTipText = String.Format("{0} ( <string> ) -- Converts an octal string into the numerical corresponding value", e.HoveredWord);
		        break;
			case "padleft":
		            e.ToolTipText = String.Format("{0} ( <expression>, <pad>, <count> ) -- Pad the left of a string a given number of times with another string", e.HoveredWord);
		        break;
			case "padright":
		            e.ToolTipText = String.Format("{0} ( <expression>, <pad>, <count> ) -- Pad the right of a string a given number of times with another string", e.HoveredWord);
		        break;
			case "printableencode":
		            // printableencode and printabledecode use the same parameter text.
		            e.ToolTipText = String.Format("{0} ( <string ) -- Convert a quoted-printable string to an 8 bit string", e.HoveredWord);
		        break;
			case "printabledecode":
		            e.ToolTipText = String.Format("{0} ( <string ) -- Convert a 8 bit string to a quoted-printable string", e.HoveredWord);
		        break;
			case "randstr":
		            e.ToolTipText = String.Format("{0} ( <count>, <allowEscapes>, <allowVariables>, <allowCode> ) -- Generate a random sequence of characters at a given length", e.HoveredWord);
		        break;
			case "regexmatch":
		            e.ToolTipText = String.Format("{0} ( <expression>, <pattern>, <matches>, <offset> ) -- Perform a regular expression match", e.HoveredWord);
		        break;
			case "regexreplace":
		            e.ToolTipText = String.Format("{0} ( <expression>, <pattern>, <replacement>, <limit>, <count>, <offset> ) -- Perform a regular expression search and replace", e.HoveredWord);
		        break;
			case "regexescape":
		            e.ToolTipText = String.Format("{0} ( <expression>, <delimiter> ) -- Escape regular expression characters", e.HoveredWord);
		        break;
			case "regexunescape":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Remove any escapes regular expression characters", e.HoveredWord);
		        break;
			case "resolvestr":
		            // The backslash-escaped quotes are C# escapes and appear as plain quotes
		            // around the word string in the tip.
		            e.ToolTipText = String.Format("{0} ( <expression>, <allowEscapes>, <allowVariables>, <allowCode> ) -- Treat a given string as if it was a Sputnik \"string\" and parse all stuff inside it such as $variables etc", e.HoveredWord);
		        break;
			case "repeat":
		            e.ToolTipText = String.Format("{0} ( <expression>, <count>, <flag> ) -- Create a new string or new array containing repeats of a string provided", e.HoveredWord);
		        break;
			case "replace":
		            e.ToolTipText = String.Format("{0} ( <expression>, <find>, <replace>, <case-sensitive-flag> ) -- Replace substrings within a string with other strings", e.HoveredWord);
		        break;
			case "reverse":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Reverse all characters in a string", e.HoveredWord);
		        break;
			case "revhex":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Reverse a string of hex digits", e.HoveredWord);
		        break;
			case "right":
		            e.ToolTipText = String.Format("{0} ( <expression>, <count> ) -- Returns a number of characters from the right-hand side of a string", e.HoveredWord);
		        break;
			case "rot13":
		            e.ToolTipText = String.Format("{0} ( <str> ) -- Perform the rot13 transform on a string", e.HoveredWord);
		        break;
			case "scanf":
		            e.ToolTipText = String.Format("{0} ( <expression>, <def> ) -- Parses input from a string according to a format", e.HoveredWord);
		        break;
			case "sha1":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns SHA1 hash of string", e.HoveredWord);
		        break;
			case "similartext":
		            e.ToolTipText = String.Format("{0} ( <first>, <second>, <percent> ) -- Calculates the similarity between two input strings and return a percentage of the matching between the two input strings", e.HoveredWord);
		        break;
			case "split":
		            // split takes either a delimiter or a pattern as its second argument.
		            e.ToolTipText = String.Format("{0} ( <expression>, <delim/pattern>, <flag> ) -- Splits up a string into substrings depending on the given delimiters.", e.HoveredWord);
		        break;
			case "sprintf":
		            // sprintf and vsprintf differ only in whether the params are passed directly
		            // or as arrays.
		            e.ToolTipText = String.Format("{0} ( <format control>, <params>... ) -- Returns a formatted string (similar to the C sprintf() function)", e.HoveredWord);
		        break;
			case "startswith":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2>, <flag> ) -- Check if a string starts with a substring", e.HoveredWord);
		        break;
			case "strchr":
					// strchr and strrchr share <haystack>, <char>, <start> and look for the first
					// and the last occurrence respectively.
					e.ToolTipText = String.Format("{0} ( <haystack>, <char>, <start> ) -- Locate first occurrence of character in string", e.HoveredWord);
		        break;
			case "strrchr":
					e.ToolTipText = String.Format("{0} ( <haystack>, <char>, <start> ) -- Locate last occurrence of character in string", e.HoveredWord);
		        break;
			case "strshuffle":
		            e.ToolTipText = String.Format("{0} ( <str> ) -- Randomly shuffles a string", e.HoveredWord);
		        break;
			case "strpbrk":
		            e.ToolTipText = String.Format("{0} ( <haystack>, <needle>, <start> ) -- Locate a list of possible characters in string and return the position of it", e.HoveredWord);
		        break;
			case "stripcslashes":
		            e.ToolTipText = String.Format("{0} ( <str> ) -- Unescape string escaped with AddCSlashes()", e.HoveredWord);
		        break;
			case "striptags":
		            e.ToolTipText = String.Format("{0} ( <str>, <allowable_tags> ) -- Strip HTML tags from a string", e.HoveredWord);
		        break;
			case "stripws":
		            e.ToolTipText = String.Format("{0} ( <str>, <flags>, <charList> ) -- Strips the white space in a string or given characters.", e.HoveredWord);
		        break;
			case "strspn":
					e.ToolTipText = String.Format("{0} ( <subject>, <mask>, <start>, <length> ) -- Finds the length of the initial segment of a string consisting entirely of characters contained within a given mask", e.HoveredWord);
		        break;
			case "strcspn":
					e.ToolTipText = String.Format("{0} ( <subject>, <mask>, <start>, <length> ) -- Find length of initial segment not matching mask", e.HoveredWord);
		        break;
			case "strcmp":
					// strcmp, strnatcmp and strverscmp share <str1>, <str2>, <ignoreCase>;
					// strnatcmp's summary quotes its algorithm name using escaped quotes.
					e.ToolTipText = String.Format("{0} ( <str1>, <str2>, <ignoreCase> ) -- String comparison", e.HoveredWord);
		        break;
			case "strnatcmp":
					e.ToolTipText = String.Format("{0} ( <str1>, <str2>, <ignoreCase> ) -- String comparisons using a \"natural order\" algorithm", e.HoveredWord);
		        break;
			case "strverscmp":
					e.ToolTipText = String.Format("{0} ( <str1>, <str2>, <ignoreCase> ) -- String comparison holding name and indices/version numbers", e.HoveredWord);
		        break;
			case "soundex":
		            e.ToolTipText = String.Format("{0} ( <str> ) -- Calculate the soundex key of a string", e.HoveredWord);
		        break;
			case "str2hex":
		            e.ToolTipText = String.Format("{0} ( <expression>, <flag> ) -- Convert a string to a hex string", e.HoveredWord);
		        break;
			case "strinsert":
		            e.ToolTipText = String.Format("{0} ( <expression>, <index>, <expression2> ) -- Insert a string at a given index of another string and return the new string", e.HoveredWord);
		        break;
			case "strindex":
		            e.ToolTipText = String.Format("{0} ( <expression>, <index>, <value> ) -- Get or set a char from/to a string at a specific index", e.HoveredWord);
		        break;
			case "strpos":
		            e.ToolTipText = String.Format("{0} ( <haystack>, <needle>, <offset>, <flags> ) -- Find the position of the first/last occurrence of a substring in a string", e.HoveredWord);
		        break;
			case "strtr":
		            e.ToolTipText = String.Format("{0} ( <str>, <from> <to>, <replace_pairs> ) -- Translate characters or replace substrings", e.HoveredWord);
		        break;
			case "strtok":
		            e.ToolTipText = String.Format("{0} ( <str/token>, <token> ) -- Tokenize string", e.HoveredWord);
		        break;
			case "strstr":
		            e.ToolTipText = String.Format("{0} ( <haystack>, <needle>, <before_needle>, <find_last>, <case> ) -- Find the first/last occurrence of a string", e.HoveredWord);
		        break;
			case "strlen":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns length of specified string", e.HoveredWord);
		        break;
			case "substr":
		            // substr also replaces text when given a <replacement>.
		            e.ToolTipText = String.Format("{0} ( <expression>, <start>, <end>, <replacement> ) -- Return part of a string or replace it", e.HoveredWord);
		        break;
			case "substrcount":
		            e.ToolTipText = String.Format("{0} ( <expression>, <expression2>, <offset>, <length>, <flag> ) -- Count the number of substring occurrences", e.HoveredWord);
		        break;
			case "substrcmp":
		            e.ToolTipText = String.Format("{0} ( <main_str>, <str>, <offset>, <length>, <ignoreCase> ) -- Comparison of two strings from an offset, up to length characters", e.HoveredWord);
		        break;
			case "substrreplace":
		            e.ToolTipText = String.Format("{0} ( <expression>, <replacement>, <start>, <length> ) -- Replace text within a portion of a string", e.HoveredWord);
		        break;
			case "strsplit":
		            e.ToolTipText = String.Format("{0} ( <expression>, <split_length>, <flag> ) -- Convert a string to an array", e.HoveredWord);
		        break;
			case "strcompress":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Compress a string", e.HoveredWord);
		        break;
			case "struncompress":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Uncompress a string", e.HoveredWord);
		        break;
			case "trim":
		            // trim, trimleft and trimright share <expression>, <chars>.
		            e.ToolTipText = String.Format("{0} ( <expression>, <chars> ) -- Removes whitespace from the beginning and end of a string", e.HoveredWord);
		        break;
			case "trimleft":
		            e.ToolTipText = String.Format("{0} ( <expression>, <chars> ) -- Strip whitespace from the start of a string", e.HoveredWord);
		        break;
			case "trimright":
		            e.ToolTipText = String.Format("{0} ( <expression>, <chars> ) -- Strip whitespace from the end of a string", e.HoveredWord);
		        break;
			case "uc":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Returns string in all Upper Case", e.HoveredWord);
		        break;
			case "ucfirst":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Upper Cases first letter of string", e.HoveredWord);
		        break;
			case "uclast":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Upper Cases last letter of string", e.HoveredWord);
		        break;
			case "ucwords":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Upper Cases first letter of each word in string", e.HoveredWord);
		        break;
			case "uuencode":
		            // uuencode and uudecode are the string counterparts of binaryuuencode and
		            // binaryuudecode.
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Encodes a string using the uuencode algorithm", e.HoveredWord);
		        break;
			case "uudecode":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Decodes a string that was encode using the uuencode algorithm", e.HoveredWord);
		        break;
			case "unescape":
		            e.ToolTipText = String.Format("{0} ( <expression>, <custom> ) -- Remove all escapes from a string", e.HoveredWord);
		        break;
			case "vsprintf":
		            e.ToolTipText = String.Format("{0} ( <format control>, <params>... ) -- Returns a formatted string (similar to the C sprintf() function) but accepts arrays as the arguments", e.HoveredWord);
		        break;
			case "wordwrap":
		            e.ToolTipText = String.Format("{0} ( <str>, <width>, <break>, <cut> ) -- Wraps a string to a given number of characters ", e.HoveredWord);
		        break;
			case "strnew":
		            // strnew can return a CharPtr, and charcopy and charcopyrev copy between
		            // pointers.
		            e.ToolTipText = String.Format("{0} ( <char>, <length>, <flag> -- Create a new string of a given length filled with a given char (or optionally return it as a CharPtr rather than a new string)", e.HoveredWord);
		        break;
			case "charcopy":
		            e.ToolTipText = String.Format("{0} ( <dest>, <src>, <length> ) -- Copy a length of characters from the source pointer to the destination pointer", e.HoveredWord);
		        break;
			case "charcopyrev":
		            e.ToolTipText = String.Format("{0} ( <dest>, <src>, <length> ) -- Copy a length of characters from the source pointer to the destination pointer (in reverse so Hello becomes olleH) ", e.HoveredWord);
		        break;
			
			//Array Functions
			case "ishash":
					// ishash and isarray are opposite key checks: all-string keys versus
					// all-numeric keys.
					e.ToolTipText = String.Format("{0} ( <array> ) -- Check if all the keys in an array are Strings rather than numeric (Making it a full hashmap rather than full array or mixed)", e.HoveredWord);
		        break;
			case "isarray":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Check if all the keys in an array are Numeric and none are String (Making it a full array rather than full hashmap or mixed)", e.HoveredWord);
		        break;
			case "array":
					e.ToolTipText = String.Format("{0} ( <expressions> ) -- Create a new array", e.HoveredWord);
		        break;
			case "clear":
					e.ToolTipText = String.Format("{0} ( <array>, <flag> ) -- Remove all items from an array", e.HoveredWord);
		        break;
			case "join":
					e.ToolTipText = String.Format("{0} ( <array>, <separator> ) -- Join an array into a string with an optional separator", e.HoveredWord);
		        break;
			case "joinkv":
					e.ToolTipText = String.Format("{0} ( <array>, <separator> ) -- Join an array (as keys and values) into a string with an optional separator", e.HoveredWord);
		        break;
			case "count":
					// count, ubound and lbound accept either an array or a binary array.
					e.ToolTipText = String.Format("{0} ( <array/binary-array> ) -- Returns the size of array (How many elements it currently has stored)", e.HoveredWord);
		        break;
			case "fill":
					e.ToolTipText = String.Format("{0} ( <start>, <num>, <value> ) -- Fill an array with values", e.HoveredWord);
		        break;
			case "fillkeys":
					e.ToolTipText = String.Format("{0} ( <keys>, <value> ) -- Fill an array with values, specifying keys", e.HoveredWord);
		        break;
			case "ubound":
					e.ToolTipText = String.Format("{0} ( <array/binary-array> ) -- Returns the index of the highest element in an array", e.HoveredWord);
		        break;
			case "lbound":
					e.ToolTipText = String.Format("{0} ( <array/binary-array> ) -- Returns the index of the lowest element in an array", e.HoveredWord);
		        break;
			case "push":
					// push, unshift and insert add items; their Array-suffixed forms add whole
					// arrays.
					e.ToolTipText = String.Format("{0} ( <array>, <expressions> ) -- Add items to the end of an array", e.HoveredWord);
		        break;
			case "pusharray":
		            e.ToolTipText = String.Format("{0} ( <array>, <expressions> ) -- Add arrays to the end of an array", e.HoveredWord);
		        break;
			case "insert":
					e.ToolTipText = String.Format("{0} ( <array>, <id>, <expressions> ) -- Add items to an array at a given location", e.HoveredWord);
		        break;
			case "insertarray":
		            e.ToolTipText = String.Format("{0} ( <array>, <id>, <arrays> ) -- Add arrays to an array at a given location", e.HoveredWord);
		        break;
			case "pad":
					e.ToolTipText = String.Format("{0} ( <array>, <size>, <value> ) -- Pad array to the specified length with a value", e.HoveredWord);
		        break;
			case "unshift":
					e.ToolTipText = String.Format("{0} ( <array>, <expressions> ) -- Add items to the beginning of an array", e.HoveredWord);
		        break;
			case "unshiftarray":
		            e.ToolTipText = String.Format("{0} ( <array>, <expressions> ) -- Add arrays to the beginning of an array", e.HoveredWord);
		        break;
			case "pop":
					// pop and shift remove the last and the first item respectively.
					e.ToolTipText = String.Format("{0} ( <array> ) -- Delete the last item in an array", e.HoveredWord);
		        break;
			case "shift":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Delete the first item in an array", e.HoveredWord);
		        break;
			case "range":
					e.ToolTipText = String.Format("{0} ( <start>, <end>, <step> ) -- Create an array containing a range of elements", e.HoveredWord);
		        break;
			case "remove":
					e.ToolTipText = String.Format("{0} ( <array>, <start-id>, <end-id> ) -- Delete items from an array starting at a given location and stopping at a given location", e.HoveredWord);
		        break;
			case "isindexset":
					e.ToolTipText = String.Format("{0} ( <array>, <index> ) -- Check if an element exist at a given index ID within an array", e.HoveredWord);
		        break;
			case "grep":
					e.ToolTipText = String.Format("{0} ( <array>, <pattern>, <flag> ) -- Returns a new array consisting of the elements of the input arrays values that match the given regex pattern", e.HoveredWord);
		        break;
			case "grepkeys":
					e.ToolTipText = String.Format("{0} ( <array>, <pattern>, <flag> ) -- Returns a new array consisting of the elements of the input arrays keys that match the given regex pattern", e.HoveredWord);
		        break;
			case "search":
					e.ToolTipText = String.Format("{0} ( <array>, <value>, <flag>, <invert_flag> ) -- Returns a new array consisting of the elements of the input array that match the given value", e.HoveredWord);
		        break;
			case "combine":
					// combine pairs a keys array with a values array.
					e.ToolTipText = String.Format("{0} ( <array-keys>, <array-values> ) -- Creates a hash (Dictionary) by using the values from the keys array as keys and the values from the values array as the corresponding values", e.HoveredWord);
		        break;
			case "walk":
					e.ToolTipText = String.Format("{0} ( <array>, <function> ) -- Walk through the arrays items and execute a user defined function on each one", e.HoveredWord);
		        break;
			case "rev":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Returns a new array consisting of the reverse of another array", e.HoveredWord);
		        break;
			case "iskeyset":
					e.ToolTipText = String.Format("{0} ( <array>, <key> ) -- Check if given key exists within an array", e.HoveredWord);
		        break;
			case "iskeysset":
					e.ToolTipText = String.Format("{0} ( <array>, <keys>, <flag> ) -- Check if any/all/none of a given key from a key array was found inside an array.", e.HoveredWord);
		        break;
			case "keys":
					e.ToolTipText = String.Format("{0} ( <array>, <flag> ) -- Create an array containing all KEYS from an array", e.HoveredWord);
		        break;
			case "values":
					e.ToolTipText = String.Format("{0} ( <array>, <flag> ) -- Create an array containing all VALUES from an array", e.HoveredWord);
		        break;
			case "inarray":
					e.ToolTipText = String.Format("{0} ( <array>, <needle>, <strict>, <flag> ) -- Checks if a value exists in an array", e.HoveredWord);
		        break;
			case "flip":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Exchanges all keys with their associated values in an array", e.HoveredWord);
		        break;
			case "splice":
					e.ToolTipText = String.Format("{0} ( <array>, <offset>, <length>, <replace_with> ) -- Cut out and return a chunk or portion of an array and optionally replace the cut out section with new data.", e.HoveredWord);
		        break;
			case "order":
					e.ToolTipText = String.Format("{0} ( <array>, <flag> ) -- Fix the order of numeric array elements from 0 to whatever.", e.HoveredWord);
		        break;
			case "sort":
					// sort's optional <function> lets a user function decide the ordering.
					e.ToolTipText = String.Format("{0} ( <array>, <flag>, <function> ) -- Sort an array by value or keys optionally modify it in place or return new and optionally use a custom function to decide how to sort it", e.HoveredWord);
		        break;
			case "countvalues":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Counts all the values of an array", e.HoveredWord);
		        break;
			case "sumkeys":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Counts the sum total of all the keys of an array", e.HoveredWord);
		        break;
			case "sumvalues":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Counts the sum total of all the values of an array", e.HoveredWord);
		        break;
			case "indexofvalue":
					// The index-of-value family shares <array>, <needle>, <strict>, <ignoreCase>,
					// <skipStringKeys>.
					e.ToolTipText = String.Format("{0} ( <array>, <needle>, <strict>, <ignoreCase>, <skipStringKeys> ) -- Checks if a value exists in an array and returns its index value", e.HoveredWord);
		        break;
			case "indexofvalueany":
					e.ToolTipText = String.Format("{0} ( <array>, <needle>, <strict>, <ignoreCase>, <skipStringKeys> ) -- Checks if a value (from an array) exists in an array and returns its index value", e.HoveredWord);
		        break;
			case "indexnotofvalue":
					e.ToolTipText = String.Format("{0} ( <array>, <needle>, <strict>, <ignoreCase>, <skipStringKeys> ) -- Checks for the non-occurrence of a value in an array and returns the first index that does not contain the value", e.HoveredWord);
		        break;
			case "indexnotofvalueany":
					e.ToolTipText = String.Format("{0} ( <array>, <needle>, <strict>, <ignoreCase>, <skipStringKeys> ) -- Checks for the non-occurrence of a value (from an array) in an array and returns the first index that does not contain any of the values", e.HoveredWord);
		        break;
			case "lastindexofvalue":
					e.ToolTipText = String.Format("{0} ( <array>, <needle>, <strict>, <ignoreCase>, <skipStringKeys> ) -- Checks if a value exists in an array and returns the index of the last occurrence of the value", e.HoveredWord);
		        break;
			case "lastindexofvalueany":
					e.ToolTipText = String.Format("{0} ( <array>, <needle>, <strict>, <ignoreCase>, <skipStringKeys> ) -- Checks if a value (from an array of values) exists in an array and returns the index of the last occurrence of the value (from the value array)", e.HoveredWord);
		        break;
			case "lastindexnotofvalue":
					e.ToolTipText = String.Format("{0} ( <array>, <needle>, <strict>, <ignoreCase>, <skipStringKeys> ) -- Checks for the non-occurrence of a value in an array and returns the last index that does not contain the value ", e.HoveredWord);
		        break;
			case "each":
					// each, reset, next, prev and cur operate on an array's internal pointer.
					e.ToolTipText = String.Format("{0} ( <array>, <index> ) -- Grab and return the next key & value pair from an array at the next pointer position", e.HoveredWord);
		        break;
			case "reset":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Reset the pointer position of an array", e.HoveredWord);
		        break;
			case "next":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Increase the pointer position of an array by 1", e.HoveredWord);
		        break;
			case "prev":
					e.ToolTipText = String.Format("{0} ( <array> ) -- Decrease the pointer position of an array by 1", e.HoveredWord);
		        break;
			case "cur":
					e.ToolTipText = String.Format("{0} ( <array>, <index> ) -- Get or set the pointer position of an array ", e.HoveredWord);
		        break;
			case "enumerate":
				// enumkey and enumvalue are lookups in opposite directions: value to key, and key
				// to value.
				e.ToolTipText = String.Format("{0} ( <enum> ) -- Cycle through all Name + Values in an enum", e.HoveredWord);
			break;
			case "enumkey":
				e.ToolTipText = String.Format("{0} ( <enum>, <value> ) -- Return the string KEY for a given integer value", e.HoveredWord);
			break;
			case "enumvalue":
				e.ToolTipText = String.Format("{0} ( <enum>, <value> ) -- Return the integer value for a given string KEY ", e.HoveredWord);
			break;
			//DLL Functions
			case "dllcall":
					// dllcall calls directly, dllopen prepares a callable object for repeated
					// calls, and dllclose releases what dllopen returned.
					e.ToolTipText = String.Format("{0} ( <Dll/DLLName>, <FunctionName/Alias>, <ReturnType>, <ParameterType>, <CharSet/CallingConvention>, <Parms> ) -- Dynamically call a function in a DLL", e.HoveredWord);
				break;
			case "dllopen":
					e.ToolTipText = String.Format("{0} ( <DLLName>, <FunctionName/Alias>, <ReturnType>, <ParameterType>, <CharSet/CallingConvention> ) -- Open a DLL and get a function from it and return it as a ready to call object function that is already compiled (vastly speeding up the repeat call speed)", e.HoveredWord);
		        break;
			case "dllclose":
					e.ToolTipText = String.Format("{0} ( <DLL> ) -- Close and unset a return value from DLLOpen()", e.HoveredWord);
				break;
			case "dllimport":
					e.ToolTipText = String.Format("{0} ( <varies...> ) -- Dynamically load a function from a DLL and transform it to act and behave like a normal Sputnik function (Can load thousands functions at a time and even save the loaded stuff to DLL for quick access later)", e.HoveredWord);
		        break;
		    
		     //Exec Functions
			case "exec":
					// The exec group runs external programs; runwait differs from run by the
					// <timeout> placed second.
					e.ToolTipText = String.Format("{0} ( <command>, <output>, <return_var> ) -- Execute an external program", e.HoveredWord);
				break;
			case "execshell":
					e.ToolTipText = String.Format("{0} ( <command> ) -- Execute command via shell and return the complete output as a string", e.HoveredWord);
				break;
			case "execsystem":
					e.ToolTipText = String.Format("{0} ( <command>, <return_var> ) -- Execute an external program and display the output", e.HoveredWord);
				break;
			case "passthru":
					e.ToolTipText = String.Format("{0} ( <command>, <return_var> ) -- Execute an external program and display raw output", e.HoveredWord);
				break;
			case "system":
		            e.ToolTipText = String.Format("{0} ( <expression> ) -- Execute system command", e.HoveredWord);
		        break;
			case "run":
					e.ToolTipText = String.Format("{0} ( <file>, <arguments>, <workdir>, <flag>, <show options> ) -- Runs an external program", e.HoveredWord);
				break;
			case "runwait":
					e.ToolTipText = String.Format("{0} ( <file>, <timeout>, <arguments>, <workdir>, <flag>, <show options> ) -- Runs an external program and waits until the program finishes", e.HoveredWord);
				break;
			case "runshell":
					// runshell and runshellwait mirror run and runwait using ShellExecute.
					e.ToolTipText = String.Format("{0} ( <file>, <arguments>, <workdir>, <flag>, <show options> ) -- Runs an external program (Using ShellExecute)", e.HoveredWord);
				break;
			case "runshellwait":
					e.ToolTipText = String.Format("{0} ( <file>, <timeout>, <arguments>, <workdir>, <flag>, <show options> ) -- Runs an external program (Using ShellExecute) and waits until the program finishes", e.HoveredWord);
				break;
			case "runasset":
					e.ToolTipText = String.Format("{0} ( <user>, <domain>, <password>, <options> ) -- Initialise a set of user credentials to use during Run and RunWait operations.", e.HoveredWord);
				break;
			case "runcapture":
					e.ToolTipText = String.Format("{0} ( <file>, <arguments>, <workdir>, <flag>, <function> ) -- Run a program in a hidden window and capture its printed output as strings", e.HoveredWord);
				break;
		    case "phandle":
					// phandle takes no arguments.
					e.ToolTipText = String.Format("{0} ( ) -- Get the process handle of this program", e.HoveredWord);
				break;
			case "processclose":
					// The process entries accept either a PID or a process name.
					e.ToolTipText = String.Format("{0} ( <pid/name> ) -- Terminates a named process", e.HoveredWord);
				break;
			case "processid":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Gets the process ID of a given name", e.HoveredWord);
				break;
			case "processexists":
					e.ToolTipText = String.Format("{0} ( <pid/name> ) -- Checks to see if a specified process exists", e.HoveredWord);
				break;
			case "processlist":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Returns an array listing the currently running processes (names and PIDs)", e.HoveredWord);
				break;
			case "processsetpriority":
					e.ToolTipText = String.Format("{0} ( <pid/name>, <priority> ) -- Changes the priority of a process", e.HoveredWord);
				break;
			case "processwait":
					e.ToolTipText = String.Format("{0} ( <pid/name>, <timeout> ) -- Pauses the current thread until a given process exists or optional the timeout expires", e.HoveredWord);
				break;
			case "processwaitclose":
					e.ToolTipText = String.Format("{0} ( <pid/name>, <timeout> ) -- Pauses the current thread until a given process no longer exists or optional the timeout expires", e.HoveredWord);
				break;
			case "shutdown":
					e.ToolTipText = String.Format("{0} ( <shutdown code> ) -- Shuts down the system", e.HoveredWord);
				break;
			case "debug":
					// debug's tip names SeDebugPrivilege, a Windows privilege.
					e.ToolTipText = String.Format("{0} ( <flag> ) -- Enter or leave debug mode in debug state the program can interact with operating system processes that run in a special mode by enabling the native property SeDebugPrivilege on the current thread ", e.HoveredWord);
				break;
			case "envexpand":
					// envexpand resolves %name% tags in a whole string, while envget and envset
					// read and write a single variable.
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Convert a string containing %name% env tags and return complete string with names resolved", e.HoveredWord);
				break;
			case "envget":
					e.ToolTipText = String.Format("{0} ( <tag> ) -- Get the value of an environment variable", e.HoveredWord);
				break;
			case "envset":
					e.ToolTipText = String.Format("{0} ( <tag>, <expression> ) -- Set the value of an environment variable", e.HoveredWord);
				break;
			case "envupdate":
					e.ToolTipText = String.Format("{0} ( ) -- Refreshes the OS environment ", e.HoveredWord);
				break;
		    
		     //File Functions
			case "fileopen":
					e.ToolTipText = String.Format("{0} ( <FileName>, <flag> ) -- Opens a file for reading or writing", e.HoveredWord);
				break;
			case "fileclose":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Closes a previously opened file", e.HoveredWord);
				break;
			case "filewrite":
					// The text writers take <useAscii>; the binary writers take a <binary-array>.
					e.ToolTipText = String.Format("{0} ( <file>, <expression>, <useAscii> ) -- Write text to previously opened file at the current File Steam pointer location", e.HoveredWord);
				break;
			case "filewritebinary":
					e.ToolTipText = String.Format("{0} ( <file>, <binary-array> ) -- Write the data from a binary variable to previously opened file at the current File Steam pointer location", e.HoveredWord);
				break;
			case "fileappend":
					e.ToolTipText = String.Format("{0} ( <file>, <expression>, <useAscii> ) -- Append a line of text to the end of a previously opened text file", e.HoveredWord);
				break;
			case "fileappendbinary":
					e.ToolTipText = String.Format("{0} ( <file>, <binary-array> ) -- Append the data from a binary variable to the end of a previously opened file", e.HoveredWord);
				break;
			case "fileseek":
					e.ToolTipText = String.Format("{0} ( <file>, <offset>, <flag> ) -- Change the POSITION of the File Stream pointer", e.HoveredWord);
				break;
			case "filepos":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Get the current POSITION of the File Stream pointer", e.HoveredWord);
				break;
			case "fileread":
					e.ToolTipText = String.Format("{0} ( <file>, <expression> ) -- Read a number of characters from a text file starting from current File Steam pointer location", e.HoveredWord);
				break;
			case "filereadbinary":
					e.ToolTipText = String.Format("{0} ( <file>, <expression> ) -- Read a number of bytes from a file starting from current File Steam pointer location", e.HoveredWord);
				break;
			case "filereadline":
					e.ToolTipText = String.Format("{0} ( <file>, <expression> ) -- Read a line of text from a text file (Or specify a name of a file)", e.HoveredWord);
				break;
			case "filereadlines":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Read all lines of text from a text file (Or specify a name of a file)", e.HoveredWord);
				break;
			case "filesave":
					e.ToolTipText = String.Format("{0} ( <file>, <expression>, <useAscii> ) -- Save all text to a file", e.HoveredWord);
				break;
			case "fileload":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Load all text from a file ", e.HoveredWord);
				break;
			case "filecopy":
					e.ToolTipText = String.Format("{0} ( <file1>, <file2>, <flag> ) -- Copy a file", e.HoveredWord);
				break;
			case "filedelete":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Delete a file", e.HoveredWord);
				break;
			case "fileexists":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Check if a given file exists", e.HoveredWord);
				break;
			case "filecreationtime":
					e.ToolTipText = String.Format("{0} ( <file>, <flag> ) -- Get the creation time of a file", e.HoveredWord);
				break;
			case "filewritetime":
					e.ToolTipText = String.Format("{0} ( <file>, <flag> ) -- Get the last write time of a file", e.HoveredWord);
				break;
			case "fileaccesstime":
					e.ToolTipText = String.Format("{0} ( <file>, <flag> ) -- Get the last access time of a file", e.HoveredWord);
				break;
			case "fileencrypt":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Encrypt a file so only the windows account used to encrypt it can decrypt it", e.HoveredWord);
				break;
			case "filedecrypt":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Decrypt a file previously encrypted by this windows user account", e.HoveredWord);
				break;
			case "filemd5":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Calculate the MD5 checksum of a file", e.HoveredWord);
				break;
			case "filesha1":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Calculate the SHA1 checksum of a file", e.HoveredWord);
				break;
			case "filesize":
					e.ToolTipText = String.Format("{0} ( <file> ) -- Returns the file size in bytes", e.HoveredWord);
				break;
			case "fileistext":
					e.ToolTipText = String.Format("{0} ( <file>, <length> ) -- Returns true if the file contains only text", e.HoveredWord);
				break;
			case "filerecycleempty":
					e.ToolTipText = String.Format("{0} ( <root> ) -- Empty the recycle bin with no GUI, sound or confirmation", e.HoveredWord);
				break;
			case "filerecycle":
					e.ToolTipText = String.Format("{0} ( <filename> ) -- Move a file or directory to the recycle bin", e.HoveredWord);
				break;
			case "filematch":
					e.ToolTipText = String.Format("{0} ( <pattern>, <string>, <flags> ) -- Match filename against a Glob pattern ", e.HoveredWord);
				break;
			case "filesavedialog":
					// The dialog and listing entries in this stretch have two spaces after {0}, so
					// their tips show a wider gap after the word.
					e.ToolTipText = String.Format("{0}  ( <title>, <dir>, <filter>, <options>, <default name> ) -- Initiates a Save File Dialog", e.HoveredWord);
				break;
			case "fileopendialog":
					e.ToolTipText = String.Format("{0}  ( <title>, <dir>, <filter>, <options>, <default name> ) -- Initiates a Load File Dialog ", e.HoveredWord);
				break;
			case "getfiles":
					e.ToolTipText = String.Format("{0}  ( <path>, <pattern> ) -- Get an array of all files in a directory", e.HoveredWord);
				break;
			case "getfolders":
					e.ToolTipText = String.Format("{0}  ( <path>, <pattern> ) -- Get an array of all folders in a directory", e.HoveredWord);
				break;
			
			//Directory Functions
			case "glob":
					// glob returns matches for a pattern; mkdir and rmdir create and delete
					// directories.
					e.ToolTipText = String.Format("{0} ( <pattern>, <flags> ) -- Find files/folders matching a pattern", e.HoveredWord);
				break;
			case "mkdir":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Creates all directories and subdirectories as specified by path", e.HoveredWord);
				break;
			case "rmdir":
					e.ToolTipText = String.Format("{0}  ( <path>, <flag> ) -- Deletes the specified directory and, if indicated, any subdirectories in the directory", e.HoveredWord);
				break;
			case "direxists":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Determines whether the given path refers to an existing directory on disk", e.HoveredWord);
				break;
			case "dircopy":
					e.ToolTipText = String.Format("{0}  ( <sourcepath>, <destpath> ) -- Copies a directory and all sub-directories and files (Similar to xcopy)", e.HoveredWord);
				break;
			case "dirmove":
					e.ToolTipText = String.Format("{0} ( <sourcepath>, <destpath> ) -- Moves a directory to another location", e.HoveredWord);
				break;
			case "dirsize":
					e.ToolTipText = String.Format("{0} ( <path> ) -- Returns the size in bytes of a whole directory", e.HoveredWord);
				break;
			case "curdir":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Get or Set the current working directory", e.HoveredWord);
				break;
			case "combinepath":
					e.ToolTipText = String.Format("{0} ( <path1>, <path1> ) -- Safe way to combine two paths into one ", e.HoveredWord);
				break;
			case "folderselectdialog":
					e.ToolTipText = String.Format("{0}  ( <text>, <dir>, <flag>, <init dir> ) -- Initiates a Browse For Folder Dialog ", e.HoveredWord);
				break;
			case "parsepath":
					// The path functions from here take a single <path>.
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Resolve a file name and locate its full path", e.HoveredWord);
				break;
			case "hasextension":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Determines whether a path includes a file name extension", e.HoveredWord);
				break;
			case "getfullpath":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Returns the absolute path for the specified path string", e.HoveredWord);
				break;
			case "getdirectoryname":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Returns the directory information for the specified path string", e.HoveredWord);
				break;
			case "getextension":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Returns the extension of the specified path string", e.HoveredWord);
				break;
			case "getfilename":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Returns the file name and extension of the specified path string", e.HoveredWord);
				break;
			case "getfilenamewithoutextension":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Returns the file name of the specified path string without the extension", e.HoveredWord);
				break;
			case "getpathroot":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Gets the root directory information of the specified path", e.HoveredWord);
				break;
			case "ispathrooted":
					e.ToolTipText = String.Format("{0}  ( <path> ) -- Gets a value indicating whether the specified path string contains absolute or relative path information", e.HoveredWord);
				break;
			case "getdospath":
					e.ToolTipText = String.Format("{0} ( <path> ) -- Returns a given path in DOS friendly style (shortened) ", e.HoveredWord);
				break;
		    
		     //Http Functions
			case "httpfileexists":
					// The HTTP entries take a <url>; httpdownload adds a destination and
					// callbacks.
					e.ToolTipText = String.Format("{0} ( <url> ) -- Check if a file exists at a given URL", e.HoveredWord);
				break;
			case "httpgetstring":
					e.ToolTipText = String.Format("{0} ( <url> ) -- Copy all text from a URL and return it as a string", e.HoveredWord);
				break;
			case "httpdownload":
					e.ToolTipText = String.Format("{0} ( <url>, <dest>, <progress>, <completed>, <param> ) -- Download a file from a given URL ", e.HoveredWord);
				break;
		    
		     //MySQL Functions
			case "mysqlconnect":
					// mysqlconnect's result is passed as <mysql> to the entries that follow, and
					// the fetch, reset, fields and rows entries take <mysql data>.
					e.ToolTipText = String.Format("{0} ( <ip/ip:port>, <login>, <password> ) -- Connect to a MySQL database", e.HoveredWord);
				break;
			case "mysqlselectdb":
					e.ToolTipText = String.Format("{0} ( <mysql>, <db name> ) -- Select a database", e.HoveredWord);
				break;
			case "mysqlquery":
					e.ToolTipText = String.Format("{0} ( <mysql>, <query> ) -- Execute a query", e.HoveredWord);
				break;
			case "mysqlfill":
		            e.ToolTipText = String.Format("{0} ( <mysql>, <query> ) -- Grab a table or parts of it from the Database", e.HoveredWord);
		        break;
			case "mysqlfetch":
					e.ToolTipText = String.Format("{0} ( <mysql data> ) -- Fetch the next row from a table", e.HoveredWord);
				break;
			case "mysqlfetchreset":
					e.ToolTipText = String.Format("{0} ( <mysql data> ) -- Reset the current position in the table rows to 0", e.HoveredWord);
				break;
			case "mysqlfields":
					e.ToolTipText = String.Format("{0} ( <mysql data> ) -- Return how many Fields are in the table", e.HoveredWord);
				break;
			case "mysqlrows":
					e.ToolTipText = String.Format("{0} ( <mysql data> ) -- Return how many Rows are in the table", e.HoveredWord);
				break;
			case "mysqlclose":
					e.ToolTipText = String.Format("{0} ( <mysql> ) -- Close a MySQL connection ", e.HoveredWord);
				break;
		    
		     //Sockets Functions
			case "sslisten":
		            // The ss entries take a server or client object; the socket entries take a
		            // <socket>.
		            e.ToolTipText = String.Format("{0} ( <port>, <max connections>, <name> ) -- Create a server and begin listening for clients to connect", e.HoveredWord);
		        break;
			case "ssconnect":
		            e.ToolTipText = String.Format("{0} ( <ip>, <port>, <connection string>, <name> ) -- Connect to a server", e.HoveredWord);
		        break;
			case "ssapprove":
		            e.ToolTipText = String.Format("{0} ( <server>, <client socket> ) -- Approve a client to connect to the server", e.HoveredWord);
		        break;
			case "ssdisapprove":
		            e.ToolTipText = String.Format("{0} ( <server>, <client socket> ) -- Disapprove a client to connect to the server", e.HoveredWord);
		        break;
			case "ssclientstatus":
					// ssclientstatus and sssend show no fixed parameter list, because their
					// arguments vary.
					e.ToolTipText = String.Format("{0} ( /* depends... /* ) -- Get the status of a client or of our client", e.HoveredWord);
				break;
			case "ssclientip":
		            e.ToolTipText = String.Format("{0} ( <server>, <client socket> ) -- Get the IP of a client socket", e.HoveredWord);
		        break;
			case "ssrecv":
					e.ToolTipText = String.Format("{0} ( <server/client> ) -- Check for a message recieved from client/server", e.HoveredWord);
				break;
			case "ssread":
					e.ToolTipText = String.Format("{0} ( <message buffer>, <data type> ) -- Read data from a message", e.HoveredWord);
				break;
			case "ssdrop":
					e.ToolTipText = String.Format("{0} ( <server>, <client socket> ) -- Kick a client off the server", e.HoveredWord);
				break;
			case "sssendbuffercreate":
		            e.ToolTipText = String.Format("{0} ( <server/client> ) -- Create a new buffer to store data to send to the client/server", e.HoveredWord);
		        break;
			case "sssendbufferappend":
					e.ToolTipText = String.Format("{0} ( <message buffer>, <type>, <data> ) -- Add data to the buffer to send such as Strings etc", e.HoveredWord);
				break;
			case "sssend":
		            e.ToolTipText = String.Format("{0} ( /* depends... /* ) -- Send data to client or server ", e.HoveredWord);
		        break;
			case "socketaccept":
		            // socketaccept returns a new <socket> for an accepted connection.
		            e.ToolTipText = String.Format("{0} ( <socket> ) -- Creates a new <socket> for a newly created connection", e.HoveredWord);
		        break;
			case "socketavailable":
		            e.ToolTipText = String.Format("{0} ( <socket> ) -- Gets the amount of data that has been received from the network and is available to be read", e.HoveredWord);
		        break;
			case "socketbind":
		            e.ToolTipText = String.Format("{0} ( <socket>, <ip>, <port> ) -- Associates a <socket> with a local endpoint", e.HoveredWord);
		        break;
			case "socketclose":
		            e.ToolTipText = String.Format("{0} ( <socket>, <wait> ) -- Closes the <socket> connection and releases all associated resources", e.HoveredWord);
		        break;
			case "socketconnect":
		            e.ToolTipText = String.Format("{0} ( <socket>, <ip>, <port> ) -- Establishes a connection to a remote host", e.HoveredWord);
		        break;
			case "socketconnected":
		            e.ToolTipText = String.Format("{0} ( <socket> ) -- Checks if a socket is connected and ready for use or not", e.HoveredWord);
		        break;
			case "socketcreate":
		            e.ToolTipText = String.Format("{0} ( <sockettype>, <protocoltype>, <addressfamily> ) -- Create a new <socket>", e.HoveredWord);
		        break;
			case "socketlisten":
		            e.ToolTipText = String.Format("{0} ( <socket>, <backlog> ) -- Places a <socket> in a listening state", e.HoveredWord);
		        break;
			case "socketreceive":
		            e.ToolTipText = String.Format("{0} ( <socket>, <buffersize> ) -- Receives data from a bound <socket> into a receive buffer", e.HoveredWord);
		        break;
			case "socketsend":
		            e.ToolTipText = String.Format("{0} ( <socket>, <binary-variable>, <length>, <flag> ) -- Sends data to a connected <socket>", e.HoveredWord);
		        break;
			case "socketsendto":
		            e.ToolTipText = String.Format("{0} ( <socket>, <ip>, <port>, <binary-variable>, <length>, <flag> ) -- Sends data to the specified ip + port", e.HoveredWord);
		        break;
			case "socketsendfile":
		            e.ToolTipText = String.Format("{0} ( <socket>, <file-name> ) -- Sends a file as data to a connected <socket>", e.HoveredWord);
		        break;
			case "socketshutdown":
		            e.ToolTipText = String.Format("{0} ( <socket>, <shutdown-type> ) -- Disables sends and receives on a <socket>", e.HoveredWord);
		        break;
			case "socketpoll":
		            e.ToolTipText = String.Format("{0} ( <socket>, <milliseconds>, <type> ) -- Sends a kind of ping to determine the status of the <socket>", e.HoveredWord);
		        break;
			case "sockethandle":
		            e.ToolTipText = String.Format("{0} ( <socket> ) -- Gets the operating system handle for the <socket>", e.HoveredWord);
		        break;
			case "socketisbound":
		            e.ToolTipText = String.Format("{0} ( <socket> ) -- Gets a value that indicates whether the <socket> is bound to a specific local port", e.HoveredWord);
		        break;
			case "socketopt":
					e.ToolTipText = String.Format("{0} ( <socket>, <option>, <value> ) -- Get or Set a setting on a <socket> ", e.HoveredWord);
				break;
			case "hostresolve":
					// hostresolve takes a host name; ping takes a host name or an IP address.
					e.ToolTipText = String.Format("{0} ( <host name> ) -- Resolves a host name such as google.com into an IP address", e.HoveredWord);
				break;
			case "ping":
		            e.ToolTipText = String.Format("{0} ( <ip address/host name> ) -- Pings a host and returns the roundtrip-time ", e.HoveredWord);
		        break;
		    
		     //Memory Functions
			case "writemem":
					// writemem and readmem locate another process by caption or PID plus a class;
					// readmem reuses Unpack()-style definitions.
					e.ToolTipText = String.Format("{0} ( < Caption / PID >, <Class>, <Address>, <value> ) -- Write a value to an address in an application's memory (Supports multiple values and even binary variables for writing multiple bytes)", e.HoveredWord);
				break;
			case "readmem":
		            e.ToolTipText = String.Format("{0} ( < Caption / PID >, <Class>, <Address>, <defs>, <size> ) -- Read bytes from an application's memory at an address and create variables using same defs and return values as Unpack()", e.HoveredWord);
		        break;
			case "alloc":
					// alloc, realloc and free manage memory blocks by pointer.
					e.ToolTipText = String.Format("{0} ( <size>, <filler> ) -- Allocate memory and return the pointer to it", e.HoveredWord);
				break;
			case "realloc":
					e.ToolTipText = String.Format("{0} ( <ptr>, <size> ) -- Resizes a block of memory previously allocated with Alloc()", e.HoveredWord);
				break;
			case "free":
					e.ToolTipText = String.Format("{0} ( <ptr> ) -- Deallocate memory from a pointer", e.HoveredWord);
				break;
			case "stringtoptr":
		            e.ToolTipText = String.Format("{0} ( <type>, <string> ) -- Allocates memory for the string and writes the string to that memory and returns the pointer for that memory", e.HoveredWord);
		        break;
			case "ptrtostring":
		            e.ToolTipText = String.Format("{0} ( <type>, <ptr> ) -- Reads a string from a memory pointer", e.HoveredWord);
		        break;
			case "ptrread":
					e.ToolTipText = String.Format("{0} ( <ptr>, <type>, <offset> ) -- Read data from a memory pointer optionally starting from a given index", e.HoveredWord);
				break;
			case "ptrwrite":
					e.ToolTipText = String.Format("{0} ( <ptr>, <type>, <offset>, <value> ) -- Write data to a memory pointer optionally starting from a given index", e.HoveredWord);
				break;
			case "ptrtodllstruct":
					e.ToolTipText = String.Format("{0} ( <def string>, <ptr> ) -- Reads a DLLStruct from a memory pointer", e.HoveredWord);
				break;
			case "dllstructcreatedef":
					// The dllstruct entries take either a <def string> or an existing <dllstruct>.
					e.ToolTipText = String.Format("{0} ( <name>, <def string> ) -- Creates a named C/C++ style structure definition that can be used with DLLStructCreate and can also be placed inside other DLLStructs", e.HoveredWord);
				break;
			case "dllstructgetdef":
					e.ToolTipText = String.Format("{0} ( <name>/<dllstruct> ) -- Return the <def string> of a given DLLStruct", e.HoveredWord);
				break;
			case "dllstructcreate":
					e.ToolTipText = String.Format("{0} ( <def string> ) -- Creates a C/C++ style structure to be used with DLLCall", e.HoveredWord);
				break;
			case "dllstructcreateunion":
					e.ToolTipText = String.Format("{0} ( <def string> ) -- Creates a C/C++ style structure (union) to be used with DLLCall", e.HoveredWord);
				break;
			case "dllstructgetdata":
					e.ToolTipText = String.Format("{0} ( <dllstruct>, <element>, <index> ) -- Returns the data of an element of the struct", e.HoveredWord);
				break;
			case "dllstructsetdata":
					e.ToolTipText = String.Format("{0} ( <dllstruct>, <element>, <index> ) -- Set the data of an element of the struct", e.HoveredWord);
				break;
			case "dllstructgetsize":
					e.ToolTipText = String.Format("{0} ( <dllstruct> ) -- Returns the size of the struct in bytes", e.HoveredWord);
				break;
			case "dllstructgetptr":
		            e.ToolTipText = String.Format("{0} ( <dllstruct>, <element>, <index> ) -- Returns the pointer to the struct or an element in the struct or even a specific index of an array object within an elment", e.HoveredWord);
		        break;
			case "dllstructgetvars":
		            e.ToolTipText = String.Format("{0} ( <dllstruct> ) -- Create an array of all items and their array size with total byte size ", e.HoveredWord);
		        break;
		    
		     //Clipboard Functions
			case "clipget":
		            // clipget and clipset both take a <type>.
		            e.ToolTipText = String.Format("{0} ( <type> ) -- Get data from the clipboard", e.HoveredWord);
		        break;
			case "clipset":
		            e.ToolTipText = String.Format("{0} ( <type>, <expression> ) -- Set data to the clipboard ", e.HoveredWord);
		        break;
		    
		     //Registery Functions
			case "regread":
		            // The registry entries take a <key>, and most of them add a <value> name.
		            e.ToolTipText = String.Format("{0} ( <key>, <value>, <default> ) -- Reads a value from the registry", e.HoveredWord);
		        break;
			case "regwrite":
		            e.ToolTipText = String.Format("{0} ( <key>, <value>, <type>, <data> ) -- Sets a value in the registry", e.HoveredWord);
		        break;
			case "regdelete":
		            e.ToolTipText = String.Format("{0} ( <key>, <value> ) -- Delete a key or value from the registry", e.HoveredWord);
		        break;
			case "regkeylist":
		            e.ToolTipText = String.Format("{0} ( <key> ) -- Return an array of all the keys at this location in the registry", e.HoveredWord);
		        break;
			case "regvaluelist":
		            e.ToolTipText = String.Format("{0} ( <key> ) -- Return an array of all the values at this location in the registry", e.HoveredWord);
		        break;
			case "regkeyexists":
		            e.ToolTipText = String.Format("{0} ( <key> ) -- Check if a key exists in the registry", e.HoveredWord);
		        break;
			case "regvalueexists":
		            e.ToolTipText = String.Format("{0} ( <key>, <value> ) -- Check if a key value in the registry ", e.HoveredWord);
		        break;
		    
		    //GUI Functions
			case "time":
					// time sits in the GUI group but takes no arguments.
					e.ToolTipText = String.Format("{0} ( ) -- Return current Unix timestamp ", e.HoveredWord);
				break;
			case "doevents":
					e.ToolTipText = String.Format("{0} ( ) -- Keep GUI windows active by dispatching all messages in the queue", e.HoveredWord);
				break;
			case "guiload":
		            // guiload and guiunload show and hide a window that was created earlier.
		            e.ToolTipText = String.Format("{0} ( <GUI Window> ) -- Load a GUI window and display it (Usually after creation or after GUIUnload)", e.HoveredWord);
		        break;
			case "guiunload":
		            e.ToolTipText = String.Format("{0} ( <GUI Window> ) -- Unload a GUI window and hide it (GUILoad will bring it back)", e.HoveredWord);
		        break;
			case "guimdiparent":
		            e.ToolTipText = String.Format("{0} ( <GUI Window>, <GUI Window> ) -- Set the parent window (An MDI window) for another window to be created inside it ", e.HoveredWord);
		        break;
			case "guiwindow":
					// The gui<control> entries each take an object of that control type and
					// describe its properties and functions.
					e.ToolTipText = String.Format("{0} ( <window> ) -- Properties & Functions specifically for Windows", e.HoveredWord);
				break;
			case "guirichtextbox":
					e.ToolTipText = String.Format("{0} ( <richtextbox> ) -- Properties & Functions specifically for RichTextBox", e.HoveredWord);
				break;
			case "guidatagrid":
					e.ToolTipText = String.Format("{0} ( <datagrid> ) -- Properties & Functions specifically for DataGrid", e.HoveredWord);
				break;
			case "guitimer":
					e.ToolTipText = String.Format("{0} ( <timer> ) -- Properties & Functions specifically for Timer", e.HoveredWord);
				break;
			case "guicombobox":
					e.ToolTipText = String.Format("{0} ( <combobox> ) -- Properties & Functions specifically for ComboBox", e.HoveredWord);
				break;
			case "guicodebox":
					e.ToolTipText = String.Format("{0} ( <combobox> ) -- Properties & Functions specifically for CodeBox", e.HoveredWord);
				break;
			case "guicheckbox":
					e.ToolTipText = String.Format("{0} ( <checkbox> ) -- Properties & Functions specifically for CheckBox ", e.HoveredWord);
				break;
			case "guiradiobutton":
					e.ToolTipText = String.Format("{0} ( <radiobutton> ) -- Properties & Functions specifically for RadioButton ", e.HoveredWord);
				break;
			case "guilistbox":
					e.ToolTipText = String.Format("{0} ( <listbox> ) -- Properties & Functions specifically for ListBox", e.HoveredWord);
				break;
			case "guitabsheet":
					e.ToolTipText = String.Format("{0} ( <tabsheet> ) -- Properties & Functions specifically for TabSheet", e.HoveredWord);
				break;
			case "guiprogressbar":
					e.ToolTipText = String.Format("{0} ( <progressbar> ) -- Properties & Functions specifically for ProgressBar", e.HoveredWord);
				break;
			case "guihotkeybox":
					e.ToolTipText = String.Format("{0} ( <hotkeybox> ) -- Properties & Functions specifically for HotkeyBox", e.HoveredWord);
				break;
			case "guipicturebox":
					e.ToolTipText = String.Format("{0} ( <picturebox> ) -- Properties & Functions specifically for PictureBox", e.HoveredWord);
				break;
			case "guimsgfilter":
		            // guimsgfilter and guiwndproc hand window messages to a user function as HWND,
		            // MSG, WPARAM, LPARAM.
		            e.ToolTipText = String.Format("{0} ( <gui object>, <command> ) -- Use a function to receive all messages windows sends to the GUI object (HWND, MSG, WPARAM, LPARAM).", e.HoveredWord);
		        break;
			case "guiwndproc":
		            e.ToolTipText = String.Format("{0} ( <gui>, <command> ) -- Use a function to receive all the WindProc messages windows sends to the GUI window (HWND, MSG, WPARAM, LPARAM). ", e.HoveredWord);
		        break;
			case "guigetprop":
		            e.ToolTipText = String.Format("{0} ( <gui object>, <prop> ) -- Get the value of a GUI objects property", e.HoveredWord);
		        break;
			case "guisetprop":
		            e.ToolTipText = String.Format("{0} ( <gui object>, <prop>, <value> ) -- Set the value of a GUI objects property", e.HoveredWord);
		        break;
			case "guigetproplist":
		            e.ToolTipText = String.Format("{0} ( <gui object>, <searchfor>, <flag> ) -- Get an array of the the names and types of all compatible/incompatible/all properties that the GUI object offers ", e.HoveredWord);
		        break;
			case "guilink":
		            // guilink attaches an event handler to a GUI object; guilinkvalid checks
		            // whether an event type applies to it.
		            e.ToolTipText = String.Format("{0} ( <gui object>, <linktype>, <action>, <param var> ) -- Add an event (link) to a GUI object such as Click, MouseDown etc", e.HoveredWord);
		        break;
			case "guilinkvalid":
		            e.ToolTipText = String.Format("{0} ( <gui object>, <linktype> ) -- Check if a given event (link) is valid for the given GUI object ", e.HoveredWord);
		        break;
			case "guiredraw":
		            e.ToolTipText = String.Format("{0} ( <gui object> ) -- Redraw the object", e.HoveredWord);
		        break;
			case "guihidecaret":
		            e.ToolTipText = String.Format("{0} ( <gui object> ) -- Hide the caret in a GUI object", e.HoveredWord);
		        break;
			case "guishowcaret":
		            e.ToolTipText = String.Format("{0} ( <gui object> ) -- Show the caret in a GUI object", e.HoveredWord);
		        break;
			case "guistatus":
					e.ToolTipText = String.Format("{0} ( <gui window> ) -- Check if a GUI window is loaded or unloaded", e.HoveredWord);
				break;
			case "guiinvoke":
		            e.ToolTipText = String.Format("{0} ( <gui object>, <method name>, <params> ) -- Call a method on a GUI object", e.HoveredWord);
		        break;
			case "msgbox":
					// msgbox, inputbox, inputboxex and choicebox each show a dialog.
					e.ToolTipText = String.Format("{0} ( <message>, <title>, <flag>, <timeout> ) -- Show a message dialog", e.HoveredWord);
				break;
			case "inputbox":
					e.ToolTipText = String.Format("{0} ( <title>, <message>, <default text> ) -- Shows a box to input text", e.HoveredWord);
				break;
			case "inputboxex":
					e.ToolTipText = String.Format("{0} ( <title>, <message>, <default text> ) -- Shows a box to input multiple lines of text", e.HoveredWord);
				break;
			case "choicebox":
		            e.ToolTipText = String.Format("{0} ( <title>, <message>, <options>, <flag> ) -- Shows a window with choices for the user to pick from either none/one or many choices can be allowed ", e.HoveredWord);
		        break;
			case "tooltip":
					e.ToolTipText = String.Format("{0} ( <text>, <x>, <y> ) -- Creates a tooltip anywhere on the screen", e.HoveredWord);
				break;
			case "tooltipkill":
					e.ToolTipText = String.Format("{0} ( <ToolTip> ) -- Delete a tooltip that was made using ToolTip()", e.HoveredWord);
				break;
			case "pset":
		            e.ToolTipText = String.Format("{0} ( <gui object>, <x>, <y>, <object> ) -- Draw at a pixel ", e.HoveredWord);
		        break;
			case "bitmapcreate":
					// The bitmap entries create a bitmap and read or change its pixels.
					e.ToolTipText = String.Format("{0} ( <width>, <height> ) -- Create a new blank bitmap object", e.HoveredWord);
				break;
			case "bitmapgetpixel":
					e.ToolTipText = String.Format("{0} ( <bitmap>, <x>, <y> ) -- Get a pixel on a bitmap object", e.HoveredWord);
				break;
			case "bitmapsetpixel":
					e.ToolTipText = String.Format("{0} ( <bitmap>, <x>, <y>, <colour> ) -- Alter a pixel on a bitmap object ", e.HoveredWord);
				break;
			case "hotkeyset":
		            // hotkeyset, keyhook and mousehook each take a command or function plus a
		            // parameter variable.
		            e.ToolTipText = String.Format("{0} ( <keydef>, <expression>, <param var> ) -- Create a custom hotkey to run custom code or execute a function", e.HoveredWord);
		        break;
			case "sendkeys":
					e.ToolTipText = String.Format("{0} ( <keydef>, <flag> ) -- Sends simulated keystrokes to the active window", e.HoveredWord);
				break;
			case "realgetkeystate":
					e.ToolTipText = String.Format("{0} ( <vk_keycode/expression> ) -- Checks if a key or series of keys is pressed down", e.HoveredWord);
				break;
			case "keyhook":
					e.ToolTipText = String.Format("{0} ( <name>, <command>, <param var> ) -- Places a global system wide Keyhook with callback to a function or command", e.HoveredWord);
				break;
			case "mouseclick":
					// The mouse entries simulate input; their format strings have two spaces after
					// {0}.
					e.ToolTipText = String.Format("{0}  ( <button>, <x>, <y>, <clicks>, <speed> ) -- Perform a mouse click operation", e.HoveredWord);
				break;
			case "mouseclickdrag":
					e.ToolTipText = String.Format("{0}  ( <button>, <x1>, <y1>, <x2>, <y2>, <speed> ) -- Perform a mouse click and drag operation", e.HoveredWord);
				break;
			case "mousedown":
					e.ToolTipText = String.Format("{0}  ( <button> ) -- Perform a mouse down event at the current mouse position", e.HoveredWord);
				break;
			case "mouseup":
					e.ToolTipText = String.Format("{0}  ( <button> ) -- Perform a mouse up event at the current mouse position", e.HoveredWord);
				break;
			case "mousemove":
					e.ToolTipText = String.Format("{0}  ( <x>, <y>, <speed> ) -- Moves the mouse pointer", e.HoveredWord);
				break;
			case "mousegetpos":
					e.ToolTipText = String.Format("{0}  ( ) -- Retrieves the current position of the mouse cursor", e.HoveredWord);
				break;
			case "mousewheel":
					e.ToolTipText = String.Format("{0}  ( <direction>, <clicks> ) -- Moves the mouse wheel up or down", e.HoveredWord);
				break;
			case "mousehook":
					e.ToolTipText = String.Format("{0} ( <name>, <command>, <param var> ) -- Places a global system wide MouseHook with callback to a function or command", e.HoveredWord);
				break;
			case "winactivate":
					// The win entries mostly identify a window by <title>, <text>.
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Activates (gives focus to) a window", e.HoveredWord);
				break;
			case "winactive":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Checks to see if a specified window exists and is currently active", e.HoveredWord);
				break;
			case "winexists":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Checks to see if a specified window exists", e.HoveredWord);
				break;
			case "wingetclasslist":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves the classes from a window", e.HoveredWord);
				break;
			case "wingethandle":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves the internal handle of a window", e.HoveredWord);
				break;
			case "wingetpos":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves the position and size of a given window", e.HoveredWord);
				break;
			case "wingetcaretpos":
					e.ToolTipText = String.Format("{0}  ( ) -- Returns the coordinates of the caret in the foreground window", e.HoveredWord);
				break;
			case "wingettitle":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves the full title from a window", e.HoveredWord);
				break;
			case "wingettext":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves the text from a window", e.HoveredWord);
				break;
			case "wingetstate":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves the state of a given window", e.HoveredWord);
				break;
			case "wingetprocess":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves the Process ID (PID) associated with a window", e.HoveredWord);
				break;
			case "wingetclientsize":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves the size of a given window's client area", e.HoveredWord);
				break;
			case "winclose":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Closes a window", e.HoveredWord);
				break;
			case "winkill":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Forces a window to close", e.HoveredWord);
				break;
			case "winmove":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <x>, <y>, <width>, <height>, <speed> ) -- Moves and/or resizes a window", e.HoveredWord);
				break;
			case "winwait":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <timeout> ) -- Waits until the requested window exists", e.HoveredWord);
				break;
			case "winwaitactive":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <timeout> ) -- Waits until the requested window is active", e.HoveredWord);
				break;
			case "winwaitnotactive":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <timeout> ) -- Waits until the requested window is not active", e.HoveredWord);
				break;
			case "winwaitclose":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <timeout> ) -- Waits until the requested window does not exist", e.HoveredWord);
				break;
			case "winsettitle":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <newtitle> ) -- Changes the title of a window", e.HoveredWord);
				break;
			case "winsetstate":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <flag> ) -- Shows, hides, minimizes, maximizes, or restores a window", e.HoveredWord);
				break;
			case "winsettrans":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <transparency> ) -- Sets the transparency of a window", e.HoveredWord);
				break;
			case "winmenuselectitem":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <item>, <subitems> ... ) -- Invokes a menu item of a window", e.HoveredWord);
				break;
			case "winminimizeall":
					e.ToolTipText = String.Format("{0}  ( ) -- Minimizes all windows", e.HoveredWord);
				break;
			case "winminimizeallundo":
					e.ToolTipText = String.Format("{0}  ( ) -- Undoes a previous WinMinimizeAll function", e.HoveredWord);
				break;
			case "winflash":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <flashes>, <delay> ) -- Flashes a window in the taskbar", e.HoveredWord);
				break;
			case "winlist":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Retrieves a list of windows ", e.HoveredWord);
				break;
			case "controlclick":
					// The control entries add a <controlID> after <title>, <text>.
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID>, <button>, <clicks>, <x>, <y> ) -- Sends a mouse click command to a given control", e.HoveredWord);
				break;
			case "controlsend":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID>, <string> <flag> ) -- Sends a string of characters to a control", e.HoveredWord);
				break;
			case "controlgetfocus":
					e.ToolTipText = String.Format("{0}  ( <title>, <text> ) -- Returns the ControlRef# of the control that has keyboard focus within a specified window", e.HoveredWord);
				break;
			case "controlgetpos":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID> ) -- Retrieves the position and size of a control relative to it's window", e.HoveredWord);
				break;
			case "controldisable":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID> ) -- Disables a control", e.HoveredWord);
				break;
			case "controlenable":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID> ) -- Enables a control", e.HoveredWord);
				break;
			case "controlshow":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID> ) -- Shows a control that was hidden", e.HoveredWord);
				break;
			case "controlhide":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID> ) -- Hides a control", e.HoveredWord);
				break;
			case "controlgettext":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID> ) -- Retrieves text from a control", e.HoveredWord);
				break;
			case "controlsettext":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID>, <text> ) -- Sets text of a control", e.HoveredWord);
				break;
			case "controlmove":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID>, <x>, <y>, <width>, <height>, <speed> ) -- Moves a control within a window", e.HoveredWord);
				break;
			case "controlgethandle":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID> ) -- Retrieves the internal handle of a control", e.HoveredWord);
				break;
			case "controlcommand":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID>, <command>, <option> ) -- Sends a command to a control", e.HoveredWord);
				break;
			case "controlfocus":
					e.ToolTipText = String.Format("{0}  ( <title>, <text>, <controlID> ) -- Sets input focus to a given control on a window ", e.HoveredWord);
				break;
			case "pixelgetcolour":
					// The pixel entries read screen colours by coordinates or at the mouse
					// position.
					e.ToolTipText = String.Format("{0}  ( <x>, <y> ) -- Returns a pixel colour according to x, y pixel coordinates", e.HoveredWord);
				break;
			case "pixelgetmouse":
					e.ToolTipText = String.Format("{0}  ( ) -- Returns a pixel colour according to x, y position of the mouse pointer", e.HoveredWord);
				break;
			case "pixelsearch":
					e.ToolTipText = String.Format("{0}  ( <left>, <top>, <right>, <bottom>, <colour>, <shade>, <padding>, <step> ) -- Searches a rectangle of pixels for the pixel colour provided", e.HoveredWord);
				break;
			case "pixelsearchhwnd":
					e.ToolTipText = String.Format("{0}  ( <hwnd>, <left>, <top>, <right>, <bottom>, <colour>, <shade>, <padding>, <step> ) -- Searches a rectangle of pixels for the pixel colour provided", e.HoveredWord);
				break;
			case "pixelchecksum":
					e.ToolTipText = String.Format("{0}  ( <left>, <top>, <right>, <bottom>, <step>, <hwnd> ) -- Generates a checksum for a region of pixels", e.HoveredWord);
				break;
			case "colour":
					// colour, rgb and the get-value entries convert between colour names, separate
					// bytes and a single colour int.
					e.ToolTipText = String.Format("{0} ( <name> ) -- Get the colour INT value of a given colours name", e.HoveredWord);
				break;
			case "rgb":
					e.ToolTipText = String.Format("{0} ( <red>, <green>, <blue> ) -- Get the colour INT value of given red, green and blue bytes", e.HoveredWord);
				break;
			case "getrvalue":
					e.ToolTipText = String.Format("{0} ( <colour> ) -- Get the red byte from a colour INT value", e.HoveredWord);
				break;
			case "getgvalue":
					e.ToolTipText = String.Format("{0} ( <colour> ) -- Get the green byte from a colour INT value", e.HoveredWord);
				break;
			case "getbvalue":
					e.ToolTipText = String.Format("{0} ( <colour> ) -- Get the blue byte from a colour INT value", e.HoveredWord);
				break;
			case "colourdialog":
					e.ToolTipText = String.Format("{0} ( ) -- Allows the user to select a colour and allows you to get the RED, GREEN, BLUE etc values", e.HoveredWord);
				break;
			case "fontdialog":
					e.ToolTipText = String.Format("{0} ( ) -- Allows the user to select a font and allows you to get the Name, size, bold etc values ", e.HoveredWord);
				break;
			case "dotnet":
					// dotnet's format string has no parentheses, so hovering DotNet shows "DotNet
					// Objects -- ..." with two spaces.
					e.ToolTipText = String.Format("{0}  Objects -- Create/use .NET objects and call instance/static method and get/set properties", e.HoveredWord);
				break;
			case "use":
					// use, unuse and unuseassembly add and remove .NET namespaces and assemblies.
					e.ToolTipText = String.Format("{0} ( <name>, <flag> ) -- Define a .NET assemblies namespace + full qualified name for use in creating .NET objects", e.HoveredWord);
				break;
			case "unuse":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Remove a .NET namespacefrom Sputniks search group (Added by Use() function)", e.HoveredWord);
				break;
			case "unuseassembly":
					e.ToolTipText = String.Format("{0} ( <name> ) -- Remove a .NET assembly from Sputniks search group (Added by Compile() function)", e.HoveredWord);
				break;
			case "compile":
					// compile builds C# source into a DLL or in memory.
					e.ToolTipText = String.Format("{0} ( <sourceCode>, <outputFile/outputType>, <includeDLLs>, <options>, <compileroptions> ) -- Compile C# source code into a DLL(or in ram) for use in using its classes, functions etc as if they were part of Sputnik", e.HoveredWord);
				break;
			case "objtodotnet":
					e.ToolTipText = String.Format("{0} ( <object> ) -- Convert a Sputnik raw object such as a TextBox from GUICreate() or anything that uses OBJECT type into a useable DotNet type ", e.HoveredWord);
				break;
				
			//Core OOP Stuff
			case "return":
					// return's tip has no parentheses, matching its use as a statement.
					e.ToolTipText = String.Format("{0}  <expressions> -- Immediately ends execution of the current function, and returns its argument as the value of the function call. return will also end the execution of an Eval() statement or script file", e.HoveredWord);
				break;
			case "throw":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Throw an exception", e.HoveredWord);
				break;
			case "die":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Gives an error and terminates the program", e.HoveredWord);
				break;
			case "break":
					e.ToolTipText = String.Format("{0} ( <scopes> ) -- Ends execution of the current loop", e.HoveredWord);
				break;
			case "continue":
					e.ToolTipText = String.Format("{0} ( <scopes> ) -- Continue the execution of a loop at its next iteration", e.HoveredWord);
				break;
			case "redo":
					e.ToolTipText = String.Format("{0} ( ) -- Continue the execution of a loop at the start of the current iteration ", e.HoveredWord);
				break;
			case "serialize":
		            e.ToolTipText = String.Format("{0} ( <variable> ) -- Convert a variable, array, class etc a string you can save to file or transfer over the internet", e.HoveredWord);
		        break;
			case "unserialize":
		            e.ToolTipText = String.Format("{0} ( <string> ) -- Convert a string (Created with Serialize()) into its original variable/class/array etc", e.HoveredWord);
		        break;
			case "isoverloaded":
		            e.ToolTipText = String.Format("{0} ( <class>, <overload> ) -- Check if a given cast/operator overload exists within a class", e.HoveredWord);
		        break;
			case "new":
					// new takes a class construction; newclass takes the class name as a string.
					e.ToolTipText = String.Format("{0} ( <classConstruction> ) -- Create a new instance of a given class name optionally with parameters to be sent to the __Construct function of the new class", e.HoveredWord);
				break;
			case "clone":
					e.ToolTipText = String.Format("{0} ( <object> ) -- Create a clone of a closeable object", e.HoveredWord);
				break;
			case "warn":
					e.ToolTipText = String.Format("{0} ( <message> ) -- Show a warning message with source file name and line number", e.HoveredWord);
				break;
			case "newclass":
					e.ToolTipText = String.Format("{0} ( <name>, <params> ) -- Create a new instance of a class by its name as a string", e.HoveredWord);
				break;
			case "sleep":
					e.ToolTipText = String.Format("{0} ( <miliseconds>, <doEvents> ) -- Pause the current executing thread for the given milliseconds", e.HoveredWord);
				break;
			case "timerinit":
					// timerinit returns the handle that timerdiff expects.
					e.ToolTipText = String.Format("{0} ( ) -- Returns a handle that can be passed to TimerDiff() to calculate the difference in milliseconds", e.HoveredWord);
				break;
			case "timerdiff":
					e.ToolTipText = String.Format("{0} ( <handle> ) -- Returns the difference in time from a previous call to TimerInit()", e.HoveredWord);
				break;
			case "tickcount":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Retrieves the number of milliseconds that have elapsed since the current operating system was started", e.HoveredWord);
				break;
			case "addpath":
					// addpath and delpath edit the search list used by parsepath, include and
					// require.
					e.ToolTipText = String.Format("{0} ( <path> ) -- Add a directory to the search list when using ParsePath() and all other functions such as Include(), Require() etc", e.HoveredWord);
				break;
			case "delpath":
					e.ToolTipText = String.Format("{0} ( <path> ) -- Remove a directory from the search list when using ParsePath() and all other functions such as Include(), Require() etc", e.HoveredWord);
				break;
			case "mkfunc":
					e.ToolTipText = String.Format("{0} (<params>, <body>) -- Create a user defined function to be called from a variable", e.HoveredWord);
				break;
			case "callfunc":
					e.ToolTipText = String.Format("{0} ( <function>, <array>) -- Calls a user defined function contained in a variable", e.HoveredWord);
				break;
			case "call":
					e.ToolTipText = String.Format("{0} (<function/array>, <expressions>) -- Calls a function contained in a string parameter", e.HoveredWord);
				break;
			case "callarray":
					e.ToolTipText = String.Format("{0} ( <function/array>, <array>) -- Calls a function contained in a string parameter", e.HoveredWord);
				break;
			case "eval":
					// eval runs a string as code; evalsyntax only checks its syntax.
					e.ToolTipText = String.Format("{0} ( <expression>, <flag>, <cleanup> ) -- Evaluate a string as Sputnik code", e.HoveredWord);
				break;
			case "evalsyntax":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Evaluate a string as Sputnik code but only check if it's syntax is valid", e.HoveredWord);
				break;
			case "gc":
					e.ToolTipText = String.Format("{0} ( <flag> ) -- Use the garbage collector", e.HoveredWord);
				break;
			case "hwnd":
					e.ToolTipText = String.Format("{0} ( ) -- Get the HWND of the hidden window used by this program (It handles hotkeys etc)", e.HoveredWord);
				break;
			case "require":
					e.ToolTipText = String.Format("{0} ( <file>, <flag> ) -- Add all functions etc from a file for use", e.HoveredWord);
				break;
			case "include":
					e.ToolTipText = String.Format("{0} ( <file>, <flag> ) -- Add all functions etc from a file for use and execute all expressions", e.HoveredWord);
				break;
			case "opt":
		            // opt takes an option name and a value.
		            e.ToolTipText = String.Format("{0} ( <option>, <value> ) -- Changes the operation of various Sputnik functions/parameters", e.HoveredWord);
		        break;
			case "unsetfunction":
					// The unset entries remove user definitions by name.
					e.ToolTipText = String.Format("{0} ( <function-name> ) -- Delete a previous user defined Function from Sputnik", e.HoveredWord);
				break;
			case "unsetclass":
					e.ToolTipText = String.Format("{0} ( <class-name> ) -- Delete a previous user defined Class from Sputnik", e.HoveredWord);
				break;
			case "unsetenum":
					e.ToolTipText = String.Format("{0} ( <enum-name> ) -- Delete a previous user defined Enum from Sputnik", e.HoveredWord);
				break;
			case "unsetdllstruct":
					e.ToolTipText = String.Format("{0} ( <dllstruct-name> ) -- Delete a previous user defined DLLStruct from Sputnik", e.HoveredWord);
				break;
			case "unsetdllimport":
					e.ToolTipText = String.Format("{0} ( <dllimport-function-name> ) -- Delete a function imported using the DLLImport() function", e.HoveredWord);
				break;
			case "functionexists":
					// The exists and list entries cover the same kinds of user definition as the
					// unset entries above.
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if a given Function exists", e.HoveredWord);
				break;
			case "classname":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Return the name of the class on a variable or a class this code is running inside of (automatically uses $this if no param is given)", e.HoveredWord);
				break;
			case "classstack":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Return a reference to a classes internal variable stack (as an array) (or set the class stack from an existing array)", e.HoveredWord);
				break;
			case "classexists":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if a given Class exists", e.HoveredWord);
				break;
			case "enumexists":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if a given Enum exists", e.HoveredWord);
				break;
			case "dllstructexists":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if a given DLLStruct exists", e.HoveredWord);
				break;
			case "dllimportexists":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Check if a given DLLImport exists", e.HoveredWord);
				break;
			case "functionlist":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Return an array of all user defined functions (Or just ones fitting a given pattern)", e.HoveredWord);
				break;
			case "classlist":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Return an array of all user defined classes (Or just ones fitting a given pattern)", e.HoveredWord);
				break;
			case "enumlist":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Return an array of all user defined enums (Or just ones fitting a given pattern)", e.HoveredWord);
				break;
			case "dllstructlist":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Return an array of all user defined dllstructs (Or just ones fitting a given pattern)", e.HoveredWord);
				break;
			case "dllimportlist":
					e.ToolTipText = String.Format("{0} ( <expression> ) -- Return an array of all user defined dllimports (Or just ones fitting a given pattern)", e.HoveredWord);
				break;
			case "isadmin":
					e.ToolTipText = String.Format("{0} ( ) -- Check if the script is running in admin mode or not (Run as administrator)", e.HoveredWord);
				break;
			case "objtovar":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Convert a $variable's object to its compatible $variable data type", e.HoveredWord);
				break;
			case "vartoobj":
					e.ToolTipText = String.Format("{0} ( <variable> ) -- Convert a $variable to its compatible object (such as .NET base object) ", e.HoveredWord);
				break;
			case "goto":
				// From here the keyword cases assign fixed strings without String.Format, so the
				// text shows no signature and does not repeat the word. The title is set again to
				// the hovered word, which it already holds from the start of the handler.
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Use to jump to another section of code by a named label";
				break;
			case "yield":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "If yield is added before a return it will cause the current pointer in an array etc to be saved and started from that position again on next execute";
				break;
			case "with":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Defines a with statement that allows access to the classes variables/functions without needing to type its name followed by ->";
				break;
			case "try":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in creation of a Try/Catch/Finally the Try begins the statement is executed first to see if an exception happens and capture it";
				break;
			case "catch":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in creation of a Try/Catch/Finally the Catch block is executed if an exception did happen";
				break;
			case "finally":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in creation of a Try/Catch/Finally the Finally block is executed regardless if there was an exception or not";
				break;
			case "using":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Defines a using statement that will automatically run Unset() on it's variables when finished";
				break;
			case "fixed":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Defines a fixed statement that allows access to raw memory addresses of variables";
				break;
			case "select":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Defines a select statement that can have any/none cases with optional default";
				break;
			case "case":
				e.ToolTipTitle = e.HoveredWord;
				// case and caseid belong to both switch and select; caseid's summary adds a name
				// for goto.
				e.ToolTipText = "Used in creation of switch/select statements the case will be checked if it is a match";
				break;
			case "caseid":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in creation of switch/select statements the caseid works like a normal case but allows a user defined name to be added to it for using goto to jump there";
				break;
			case "switch":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Defines a switch statement that can have any/none cases with optional default";
				break;
			case "operator":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in operator and cast overloading within classes";
				break;
			// if and unless are the true and false forms of the same construct.
			case "if":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Checks if the statement is true and executes the next statement or block";
				break;
			case "unless":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Checks if the statement is false and executes the next statement or block";
				break;
			case "else":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used with an If/Unless to signal what to do if there was no match";
				break;
			case "do":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in creating do while/until loops";
				break;
			case "for":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in for that execute code in a loop but allowing access to current iteration of the loop as a number in a user defined variable";
				break;
			case "until":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in loops that execute code until an expression is true";
				break;
			case "while":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used in loops that execute code while an expression is true";
				break;
			// and and or describe the logical operators.
			case "and":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Checks if the left and right expression is true then returns true or false if not";
				break;
			case "or":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Checks if the left or right expression is true then returns true or false if not";
				break;
			
			// The string comparison operators; an i suffix marks the case-insensitive form, as
			// each summary says.
			case "eq":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if two objects (treated as strings) are equal (case sensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "eqi":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if two objects (treated as strings) are equal (case insensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "neq":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if two objects (treated as strings) are not equal (case sensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "neqi":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if two objects (treated as strings) are not equal (case insensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "cmp":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if two objects (treated as strings) are lower(-1), equal (0) or higher (1) (case sensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "cmpi":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if two objects (treated as strings) are lower(-1), equal (0) or higher (1) (case insensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "lt":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if the first value is less than the second (both treated as strings) [works on arrays comparing each item against the eachother]";
		        break;
			case "le":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if the first value is less than or equal to the second (both treated as strings) [works on arrays comparing each item against the eachother]";
		        break;
			case "gt":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if the first value is greater than the second (both treated as strings) [works on arrays comparing each item against the eachother]";
		        break;
			case "ge":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if the first value is greater than or equal to the second (both treated as strings) [works on arrays comparing each item against the eachother]";
		        break;
		        
			// lti, gti and gei are listed after the case-sensitive lt, gt and ge.
			case "lti":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if the first value is less than or equal to the second (both treated as strings, case insensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "gti":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if the first value is greater than the second (both treated as strings, case insensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "gei":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Tests if the first value is greater than or equal to the second (both treated as strings, case insensitive) [works on arrays comparing each item against the eachother]";
		        break;
			case "lg":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Test if first value is lower or higher than the second (both treated as strings) [works on arrays]";
		        break;
			case "lgi":
		            e.ToolTipTitle = e.HoveredWord;
		            e.ToolTipText = "Test if first value is lower or higher than the second (both treated as strings, case insensitive) [works on arrays comparing each item against the eachother]";
		        break;
			// get and set define property accessors.
			case "get":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define the GET accessor for a property";
				break;
			case "set":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define the SET accessor for a property";
				break;
			case "enum":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a user made enum";
				break;
			case "class":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a user made class";
				break;
			case "function":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a user made function";
				break;
			// abstract and private are class member modifiers.
			case "abstract":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a function/property as abstract so any classes inheriting the class its defined in must also include an implementation of the function";
				break;
			case "private":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a function as private so it can only be accessed from within the class itself and not by -> etc";
				break;
			case "parent":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "The parent class of our class (if any; will fail if this is multiple inheritance so use its name directly instead of parent)";
				break;
			case "self":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Our class in static context";
				break;
			case "static":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a function etc as static so it has to be accessed by class::object";
				break;
			// def, global and my describe variable scope.
			case "def":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a variable etc as static global so it can be accessed by everything but can't ever be changed without another DEF statement";
				break;
			case "global":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a variable etc as global so it can be accessed by everything";
				break;
			case "my":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used to define a variable etc as local scope only";
				break;
			
			// The double-underscore class hooks are matched here by their full names, so they
			// never reach the underscore split in the default branch.
			case "__construct":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "This function will be executed when an instance of the class is created";
				break;
			case "__destruct":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "This function will be executed when an instance of the class is destroyed using the unset() function";
				break;
			case "__get":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "This function will be executed when an instance of the class is used as an array like $class[10]";
				break;
			case "__set":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "This function will be executed when an instance of the class is used as an array like $class[10] = $value";
				break;
			case "__isset":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "This function will be executed when an instance of the class is used with isset() function like isset($class) or isset($class[10])";
				break;
			case "__unset":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "This function will be executed when an instance of the class is used as an array with unset() function like unset($class[10])";
				break;
			case "__clone":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "This function will be executed when an instance of the class is cloned using the function clone($class)";
				break;
			case "__wakeup":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "This function will be executed when an instance of the class is created from the function like unserialize($str)";
				break;
				
			// args, returns, returncast, override and showlink are function flags.
			case "args":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used as a Function flag this tells the function to not create the @args flag in the hope of speeding up the function a tiny bit";
				break;
			case "returns":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used as a Function flag this tells the function to return a specific type";
				break;
			case "returncast":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used as a Function flag this tells the function to cast the return value to a specific type";
				break;
			case "override":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used as a Function flag this tells the function to override a core function by the same name and redirect all calls to this instead of to that";
				break;
			case "showlink":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used as a Function flag this tells the function to allow you to find out if an argument is the -> such as $a->";
				break;
			// flags is the enum flag.
			case "flags":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used as an Enum flag this tells the Enum to stack variables as flags like 0, 2, 4, 6, 8 etc";
				break;
			
			// rule and terminal are class flags used with the parser.
			case "rule":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used as a Class flag this defines the Class as a Rule for use in the Parser";
				break;
			case "terminal":
				e.ToolTipTitle = e.HoveredWord;
				e.ToolTipText = "Used as a Class flag this defines the Class as a Terminal for use in the Parser";
				break;
				
			// Words not matched above get a second chance as event handler names of the form
			// name_event.
			default:
				{
					GroupCollection g2;
					// \w includes the underscore and the first group is greedy, so the split falls
					// at the last underscore. "form1_load" gives "form1" and "load";
					// "my_btn_mouseclick" gives "my_btn" and "mouseclick".
					g2 = ParserRegex.MatchGroupRet(wordL, @"^(\w+)_(\w+)$");
					// Without the three groups (the whole match and the two parts), the word has
					// no such split, and the title is left with no text.
					if(g2.Count != 3) break;
					// Group.ToString returns the captured text, which here is the event part after
					// the last underscore.
					string funcName = g2[2].ToString();
					// The event labels are lowercase because they come from wordL; the title keeps
					// the original casing, such as Form1_Load.
					switch(funcName)
					{
						// Example: hovering Main_Initialize gives event "initialize" and the title
						// Main_Initialize.
						case "initialize":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has not even be created yet but is about to be";
							break;
						case "load":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has loaded";
							break;
						case "unload":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has been closed";
							break;
						case "hide":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has been hidden from the user";
							break;
						case "show":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has been shown to the user";
							break;
						case "activated":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has been activated by the user";
							break;
						case "deactivate":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has been deactivated";
							break;
						case "formclosing":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object (a window) is closing; Returning true will cancel";
							break;
						case "formclosed":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object (a window) has fully closed";
							break;
						// The key events take the same wording; the summary text runs straight
						// into "Returning true will cancel".
						case "keydown":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the user presses a key down while this object is focusedReturning true will cancel";
							break;
						case "keyup":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the user releases a key from this object is focusedReturning true will cancel";
							break;
						case "keypress":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the user presses a key while this object is focusedReturning true will cancel";
							break;
						case "mouseup":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the user releases a mouse button from this object";
							break;
						case "mousedown":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the user presses a mouse button down on this object";
							break;
						case "mousemove":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the user moves the mouse over this object";
							break;
						case "mouseclick":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the user clicks the mouse on this object";
							break;
						case "mousedoubleclick":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the user double clicks the mouse on this object";
							break;
						// paint and resize cover drawing and sizing events.
						case "paint":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object is being drawn/redrawn";
							break;
						case "resize":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object is being resized";
							break;
						case "gotfocus":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has focus and is ontop such as when the user is interacting with it";
							break;
						case "lostfocus":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object has lost focus";
							break;
						// enter and leave cover focus entering and leaving the object.
						case "enter":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the object is entered such as with the tab key";
							break;
						case "leave":
							e.ToolTipTitle = e.HoveredWord;
							e.ToolTipText = "This function will be executed when the input focus leaves the object";
							break;
							
						// An unknown event suffix leaves the text unset.
						default:
							break;
							
					}
				}
			// Ends the default branch; with no text set, only the title from the start of the
			// handler remains.
			break;
	}
            }
        }
        
        /// <summary>
        /// Builds the full item list once and hands it to the menu, replacing whatever items it
        /// held before.
        /// </summary>
        public static void BuildAutocompleteMenu(AutocompleteMenu popupMenu)
        {
            // Keyword names as shown and inserted, in mixed case; each becomes a plain item whose
            // text is inserted unchanged.
            string[] keywords = new string[] {
                "TimerInit", "TimerDiff", "IsDivisible", "RemoveValue", "RemoveValues", "RemoveKey", "RemoveKeys", "VPrintf", "ConsoleBeep", "ConsoleSeek", "ConsoleBufferWidth", "ConsoleBufferHeight", "ConsoleWidth", "ConsoleHeight", "ConsoleTitle", "ConsoleCursorLeft", "ConsoleCursorTop", "ConsoleCursorSize", "ConsoleCursorVisible", "Ascii", "Binary", "StrToul", "IsNan", "IsInf", "IsPosInf", "IsNegInf", "IsNormal", "SignBit",
                "isVarChar", "isVarBool", "isVarByte", "isVarSByte", "isVarShort", "isVarInt16", "isVarInt", "isVarInt32", "isVarInt64", "isVarLong", "isVarUShort", "isVarUInt16", "isVarUInt", "isVarUInt32", "isVarUInt64", "isVarULong", "isVarFloat", "isVarFP", "isVarDouble", "isVarPtr", "isVarIntPtr", "isVarUPtr", "isVarUIntPtr", "isVarNumber", "isVarNull", "isVarBinary", "isVarFunction", "isVarDLLStruct", "isVarGUIObject", "isVarServer", "isVarClient", "isVarClientSocket", "isVarSocket", "isVarSigned", "isVarUnsigned",
                "GetVarObjTypeName", "Vec", "BinaryCRC32", "BinaryFromStr", "BinaryToStr", "BinaryStripNull", "BinaryUUEncode", "BinaryUUDecode", "StreamCreate", "StreamCreateB", "StreamLen", "StreamSetLen", "StreamPos", "StreamSeek", "StreamCompare", "StreamRead", "StreamReadByte", "StreamReadUnpack", "StreamWrite", "StreamWriteByte", "StreamWritePack", "StreamToBinary", "StreamSave", "StreamLoad",
                "BitTripleSHIFT", "IntToRom", "Pow", "RomToInt", "AddBR", "Between", "Chop", "Chomp", "CountChars", "CRC32", "Crypt", "DecOct", "EscapeMeta", "EscapeShellArg", "EscapeShellCmd", "Hebrev", "Hebrevc", "HTMLTranslationTable", "HTMLEntities", "HTMLEntityDecode", "HTMLSpecialChars", "HTMLSpecialCharsDecode", "FmtNumber", "isControl", "IsPunctuation", "IsSeparator", "IsBlank", "Levenshtein", "LCLast", "Metaphone", "Ord", "Oct", "PrintableEncode", "PrintableDecode", "Rot13", "StrShuffle", "StripTags", "Soundex", "StrTr", "StrTok", "SubStrCmp", "UCLast", "UUEncode", "UUDecode", "VSPrintf", "CharCopyRev",
                "IsHash", "IsArray", "Clear", "Fill", "FillKeys", "PushArray", "Pad", "UnshiftArray", "Range", "EnumKey", "EnumValue", "Exec", "ExecShell", "ExecSystem", "Passthru", "ProcessID", "EnvExpand", "FileEncrypt", "FileDecrypt", "FileSize", "FileIsText", "FileRecycleEmpty", "FileRecycle", "FileMatch", "Glob", "DirMove", "DirSize", "CombinePath",
                "SocketAccept", "SocketAvailable", "SocketBind", "SocketClose", "SocketConnect", "SocketConnected", "SocketCreate", "SocketListen", "SocketReceive", "SocketSend", "SocketSendTo", "SocketSendFile", "SocketShutdown", "SocketPoll", "SocketHandle", "SocketIsBound",
                "Realloc", "DLLStructCreateUnion", "GUIRichTextBox", "IsOverloaded", "DLLImportExists", "GUIHideCaret", "GUIShowCaret", "GUIHotKeyBox", "Order", "GUIGetPropList", "Time", "GUIInvoke", "PSet", "ControlCommand", "ControlFocus",
                "__Construct", "__Destruct", "__Get", "__Set", "__IsSet", "__Unset", "Exit", "Int", "Int16", "Int32", "Int64", "Float", "Double", "String", "Short", "UShort", "ULong", "Long", "Byte", "SByte", "IntPtr", "UIntPtr", "UPtr", "PTR", "Input", "InputC", "Abs", "ACos", "ASin", "ATan", "IsVarClass", "IsNumber", "Require", "IsVarString", "Char", "IsVarArray", "IsFloat", "IsInt", "IsVarObj", "IsString",
                "FileOpen", "FileClose", "FileRead", "FileReadLine", "FileWrite", "FileAppend", "FileSeek", "FilePOS", "FileReadLines", "FileSave", "FileLoad", "RegExp", "InStr", "Printf", "Sprintf", "Replace", "Asc", "AscW", "Chr", "Contains", "Dec", "EndsWith", "Hex", "IsAlphaNumeric", "IsASCII", "IsFPU", "IsLower", "IsSpace", "IsUpper", "LC", "LCFirst", "LCWords", "Left", "Match", "MD5", "PadLeft", "PadRight", "RandStr", "Reverse", "Right", "SHA1", "StartsWith", "StrLen", "SubStr", "Trim", "TrimLeft", "TrimRight", "UC", "UCFirst", "UCWords", "Split",
                "BitAnd", "BitNot", "BitOr", "BitRotate", "BitShift", "BitXor", "Ceiling", "Chr", "Contains", "Cos", "Cosh", "Cls", "Dec", "EndsWith", "Exp", "Floor", "Hex", "Log", "Math", "Min", "Max", "Math", "MD5", "Mod", "PadLeft", "PadRight", "Random", "RandStr", "Round", "Sqrt", "Sin", "Sinh", "Tan", "Tanh", "Truncate", "Join", "Splice", "UBound", "FHex", "DHex", "DDec", "FDec", "Compare", "Pack", "Unpack",
                "IsBinary", "BinaryStr", "BinaryHex", "BinaryLen", "BinarySet", "BinaryGet", "BinaryReverse", "BinaryClone", "BinaryMid", "BinaryAppend", "BinaryPush", "BinaryUnshift", "BinaryPop", "BinaryShift", "BinarySave", "BinaryLoad", "FunctionExists", "BinaryCompress", "BinaryUncompress", "BinaryWipe", "BinaryResize", "BinaryInsert", "DecPad", "BinaryDelete", "FileWriteBinary", "FileAppendBinary", "FileReadBinary", "BinaryCreate",
                "Eval", "EvalSyntax", "GC", "Each", "Reset", "Next", "Prev", "Push", "Unset", "Run", "RunWait", "DLLCall", "SendKeys", "ProcessList", "IsEmpty", "GUICreate", "GUILink", "GUILinkValid", "GUIStatus", "DoEvents", "SendKeys", "HotKeySet", "Opt", "PixelGetColour", "EnvUpdate", "ProcessClose", "ProcessExists", "ProcessSetPriority", "ProcessWait", "ProcessWaitClose", "Shutdown", "ConsoleHide", "ConsoleShow", "ConsoleState", "MsgBox", "InputBox", "GUIRedraw", "IsOdd", "IsEven", "IsSet", "ChoiceBox", "GUISetProp", "GUIGetProp", "GUITimerStart", "GUITimerStop",
                "ThreadName", "ThreadKill", "ThreadCreate", "ThreadExists", "TheradResume", "Threads", "ThreadSleep", "ThreadState", "MySQLClose", "MySQLConnect", "MySQLFetch", "MySQLFetchReset", "MySQLFields", "MySQLFill", "MySQLQuery", "MySQLRows", "MySQLSelectDB",
                "MouseGetCursor", "Sleep", "MouseWheel", "MouseGetPos", "MouseMove", "MouseUp", "MouseDown", "MouseClick", "MouseClickDrag", "WinActivate", "WinActive", "WinExists", "WinGetHandle", "ControlSend", "GUIDataGrid", "WinGetPos", "WinGetCaretPos", "ControlGetFocus", "ControlGetPos", "ToolTip", "ToolTipKill", "PixelSearch", "PixelChecksum", "Require", "Include", "FileSaveDialog", "FileOpenDialog", "WinClose", "WinKill", "IsDeclared", "FolderSelectDialog",
                "DLLStructCreate", "DLLStructGetData", "DLLStructSetData", "DLLStructGetPtr", "DLLStructGetSize", "FileExists", "DLLStructGetVars", "EnvUpdate", "EnvSet", "EnvGet", "FileCopy", "FileDelete", "FileCreationTime", "FileWriteTime", "FileAccessTime", "RunAsSet", "FileMD5", "FileSHA1", "Insert", "Push", "Pop", "Delete", "Shift", "Remove", "StrInsert", "ThreadResume", "StrIndex",
                "WinMove", "WinGetTitle", "WinGetText", "WinGetProcess", "WinGetState", "WinWait", "WinWaitActive", "WinWaitClose", "WinWaitNotActive", "WinSetTitle", "WinSetState", "WinSetTrans", "SFormat", "EncryptString", "DecryptString",
                "SSApprove", "SSClientIP", "SSClientStatus", "SSConnect", "SSDisapprove", "SSDrop", "SSListen", "SSRead", "SSRecv", "SSSend", "SSSendBufferCreate", "SSSendBufferAppend", "ClientIP", "WinGetClientSize",
                "HasExtension", "GetFullPath", "GetDirectoryName", "GetExtension", "GetFileName", "GetFileNameWithoutExtension", "GetPathRoot", "IsPathRooted", "HostResolve", "Ping", "IsAlpha", "GUIMsgFilter", "CSV", "GUIInvoke", "Colour", "MKDir", "RMDir", "EnumAdd", "EnumDel", "DirExists", "Repeat", "Log10", "Atan2", "ChrW", "GetVarType", "GetVarGUIObjType", "GetVarObjType",
                "WinMinimizeAllUndo", "WinMinimizeAll", "WinList", "WinMenuSelectItem", "Call", "WinGetClassList", "DLLStructCreateDef", "ConsoleForeColour", "ConsoleBackColour", "IsIndexSet", "IsKeySet", "IsKeysSet", "PixelGetMouse", "Alloc", "Free", "RGB", "GetFiles", "GetFolders", "StringToPTR", "PTRToString", "PTRRead", "PTRWrite", "WriteMem", "ReadMem", "GetRValue", "GetBValue", "GetGValue", "DirCopy", "GUIFont", "ColourDialog", "FontDialog", "PixelSearchHWND", "RunShell", "RunShellWait", "Hash",
                "GUILoad", "GUIUnload", "GUITimer", "GUIWindow", "GUICodeBox", "GUIComboBox", "Str2Hex", "Hex2Str", "Enumerate", "GUIProgressBar", "GUIMDIParent", "GUIWndProc", "PTRToDLLStruct", "GUIPictureBox", "UnsetFunction", "UnsetClass", "UnsetEnum", "UnsetDLLStruct", "ParsePath", "CurDir", "FunctionList", "DLLStructGetDef", "IsAdmin", "Debug", "PHandle", "SocketOpt", "IsXDigit", "IsSymbol", "IsNumeric", "HWND", "Grep", "Keys", "Values", "IsString", "Cur", "SubStrCount", "Combine", "GUIListBox", "ClassList", "EnumList", "DLLStructList",
                "ClipGet", "ClipSet", "ControlClick", "ControlEnable", "ControlDisable", "ControlShow", "ControlHide", "BinarySHA1", "BinaryMD5", "BinaryCompare", "ConsoleClear", "InputBoxEx", "RealGetKeyState", "RegRead", "Search", "GrepKeys", "Printr", "KeyHook", "MouseHook", "Lines", "GUITabSheet", "HTTPGetString", "HTTPFileExists", "HTTPDownload", "BCrypt", "BCryptVerify", "MatchDel", "CallArray", "MKFunc", "CallFunc", "Walk", "BaseConv", "Encode64", "Decode64", "Scanf", "VarDump", "Unshift", "Rev", "ResolveStr", "RunCapture", "TokenClass", "IsToken", "Assign",
                "AscArray", "AscWArray", "ChrArray", "ChrWArray", "ControlSetText", "ControlGetText", "ControlMove", "ControlGetHandle", "StrPos", "MatlabMod", "StrSplit", "Echo", "InArray", "Flip", "Wordwrap", "IndexOf", "IndexOfAny", "IndexNotOf", "IndexNotOfAny", "LastIndexOf", "LastIndexOfAny", "LastIndexNotOf", "LastIndexNotOfAny", "Bool", "Say", "GetVarTypeName", "Ref", "Sort", "Sum", "IsVarRef", "StrCompress", "StrUncompress", "SimilarText", "StrStr", "TickCount", "System", "DLLImport", "DLLOpen", "DLLClose", "Count", "IsEmptyOrNull", "LBound", "IsDigit", "WinFlash", "CountFields", "NthField", "RevHex", "PrintLn", "Print", "InsertArray",
                "RegWrite", "RegDelete", "RegKeyList", "RegValueList", "RegKeyExists", "RegValueExists", "GetDosPath", "UInt16", "UInt32", "UInt64", "UInt", "BitmapCreate", "BitmapSetPixel", "BitmapGetPixel", "Pause", "Fmt", "JoinKV", "PrintfC", "Modf", "IndexOfValue", "IndexNotOfValue", "LastIndexOfValue", "LastIndexNotOfValue", "IndexOfValueAny", "IndexNotOfValueAny", "LastIndexOfValueAny", "CountValues", "StrNatCmp", "StrCmp", "StrSpn", "StrCSpn", "Atof", "Atol", "Atoi", "StrTol", "StrVersCmp", "Strpbrk", "Die", "StrChr", "StrrChr", "SumValues", "SumKeys", "ChunkSplit", "SubstrReplace", "CharCopy", "StrNew",
                "RegexMatch", "RegexReplace", "RegexEscape", "RegexUnescape", "Unescape", "Escape", "AddCSlashes", "StripCSlashes", "StripWS", "Compile", "Metaphone", "Soundex", "Levenshtein", "Rot13", "StrTok", "BinaryToStr", "BinaryFromStr", "SubstrCmp", "HTMLSpecialChars", "HTMLSpecialCharsDecode", "FmtNumber", "StripTags", "Glob", "Vec", "Oct", "Binary", "Ascii", "Ord", "BinaryStripNull", "UUEncode", "UUDecode", "VSprintf", "VPrintf", "DLLStructCreateUnion", "IsSet", "Clear", "GUIRichTextBox", "IsOverloaded",
                "Class", "Self", "New", "Extends", "Operator", "Enum", "Try", "Catch", "Finally", "Switch", "Select", "Case", "CaseID", "Default", "Foreach", "For", "Do", "While", "Until", "Next", "Redo", "Continue", "If", "Unless", "Else", "Break", "Def", "My", "Global", "Static", "Function", "Private", "Abstract", "Return", "Throw", "Yield", "New", "Clone", "Use", "Array", "Unuse", "UnuseAssembly", "ObjToDotNet", "ObjToVar", "VarToObj", "NewClass", "Warn", "AddPath", "DelPath", "ClassName", "ClassStack", "ClassExists", "EnumExists", "DLLStructExists", "UnsetDLLImport", "DLLImportList", "GUIRadioButton", "GUICheckBox", "Unserialize", "Serialize",
                "qx", "qqx", "qww", "qw", "q", "qq", "Null", "False", "True", "Yield", "As", "By", "To", "ThreadLock", "List", "Goto", "Using", "Fixed", "With", "Rule", "Terminal", "Args", "Returns", "ReturnCast", "Override", "ShowLink", "Get", "Set",
                "eq", "eqi", "ne", "nei", "neq", "neqi", "Is", "IsNot", "cmp", "cmpi", "le", "ge", "gt", "lt", "lei", "gei", "gti", "lti", "lg", "lgi", "Or", "And", "x", "xx"
            };
            // Control-flow templates, where ^ marks the caret and \n the line breaks. Choosing the
            // first one inserts If() followed by a brace block, with the caret inside the
            // parentheses.
            string[] snippets = new string[] { "If(^)\n{\n;\n}", "If(^)\n{\n;\n}\nElse\n{\n;\n}", "Unless(^)\n{\n;\n}", "Unless(^)\n{\n;\n}\nElse\n{\n;\n}", "Foreach(^As)\n{\n;\n}", "Foreach(^As =>)\n{\n;\n}",
		        "For(^;;)\n{\n;\n}", "While(^)\n{\n;\n}", "Do {\n^;\n}While()", "Do {\n^;\n}Until()", "Switch(^)\n{\nCase : Break;\n}", "Select(^)\n{\nCase : Break;\n}", "Try\n{\n^\n}\nCatch\n{\n}\nFinally\n{\n}", "Try\n{\n^\n}\nCatch (Exception $e)\n{\n}\nFinally\n{\n}", "List (^) = ;", "Operator \"^\"\n{\n}", "Operator \"^\" ()\n{\n}",  };
            // Declaration templates, offered through DeclarationSnippet's word-start matching.
            string[] declarationSnippets = new string[] {
		        "Class ^\n{\n};", "Enum ^\n{\n};", "Function ^()\n{\n}"
	        };

            // The order items are added in is the order the menu holds them.
            var items = new List<AutocompleteItem>();

            // ImageIndex 1 picks the control-flow icon from the menu's image list.
            foreach (var item in snippets)
                items.Add(new SnippetAutocompleteItem(item) { ImageIndex = 1 });
            // ImageIndex 0 picks the declaration icon.
            foreach (var item in declarationSnippets)
                items.Add(new DeclarationSnippet(item) { ImageIndex = 0 });

            // Keyword items are added without an icon index.
            foreach (var item in keywords)
                items.Add(new AutocompleteItem(item));

            // Default pattern: number-word splits such as "10px".
            items.Add(new InsertSpaceSnippet());
            // Operator pattern: a word, comparison or assignment symbols, then another word, such
            // as "a==b".
            items.Add(new InsertSpaceSnippet(@"^(\w+)([=<>!:]+)(\w+)$"));
            // Added last, after the two space items, so that the brace line-break item ends the
            // list.
            items.Add(new InsertEnterSnippet());

            //set as autocomplete source
            popupMenu.Items.SetAutocompleteItems(items);
        }
    }
}
