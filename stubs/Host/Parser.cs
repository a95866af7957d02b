// Stand-in for the Sputnik interpreter's parser and its parsed code (Start, Computable, RegexVariable); not the real interpreter.
// It reads a tiny language: statements ending in ';', '//' comments, "$name = expr;", "expr;", "return expr;".
// Expressions: "string" (escapes \" \\ \n \t), 'string', -12, 1.5, true, false, null, $name, @macro, name(args...), m/pattern/flags.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Sputnik
{
    public abstract class Computable
    {
        public abstract SV GetSv(STACK stack);
    }

    public class Start
    {
        public Decls Decls;
    }

    public class Decls
    {
        public List<Computable> DeclList;
    }

    public class RegexVariable : Computable
    {
        private readonly RegexOptions _options;

        public string CurrentRex { get; private set; }
        public Regex RegexObj { get; private set; }

        internal RegexVariable(string pattern, RegexOptions options)
        {
            _options = options;
            CurrentRex = pattern;
            RegexObj = new Regex(pattern, options);
        }

        public void Recompile(STACK stack)
        {
            RegexObj = new Regex(CurrentRex, _options);
        }

        public override SV GetSv(STACK stack)
        {
            SV sv = new SV();
            sv.SetValueObject(RegexObj);
            return sv;
        }
    }

    public class Parser
    {
        // The parsed code, or null (the reason printed on stderr) when it does not parse.
        public Start Parse(string sourceName, string code, bool unused)
        {
            CodeReader reader = new CodeReader(code ?? "");
            try
            {
                return new Start() { Decls = new Decls() { DeclList = reader.ReadStatements() } };
            }
            catch (ParseError err)
            {
                Console.Error.WriteLine(sourceName + " line " + reader.LineAt(err.Pos) + ": " + err.Message);
                return null;
            }
        }
    }

    internal class ParseError : Exception
    {
        public readonly int Pos;

        public ParseError(int pos, string msg) : base(msg)
        {
            Pos = pos;
        }
    }

    internal class CodeReader
    {
        private readonly string _code;
        private int _pos = 0;

        public CodeReader(string code)
        {
            _code = code;
        }

        public int LineAt(int pos)
        {
            int line = 1;
            for (int i = 0; i < pos && i < _code.Length; i++)
                if (_code[i] == '\n')
                    line++;
            return line;
        }

        private char Current
        {
            get { return _pos < _code.Length ? _code[_pos] : '\0'; }
        }

        private bool AtEnd
        {
            get { return _pos >= _code.Length; }
        }

        private static bool IsDigit(char c)
        {
            return c >= '0' && c <= '9';
        }

        private static bool IsNameChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        private void SkipSpace()
        {
            while (!AtEnd)
            {
                if (char.IsWhiteSpace(Current))
                    _pos++;
                else if (Current == '/' && _pos + 1 < _code.Length && _code[_pos + 1] == '/')
                {
                    while (!AtEnd && Current != '\n')
                        _pos++;
                }
                else
                    break;
            }
        }

        private void Expect(char c)
        {
            SkipSpace();
            if (Current != c)
                throw new ParseError(_pos, "expected '" + c + "' but found " + Describe());
            _pos++;
        }

        private string Describe()
        {
            return AtEnd ? "the end of the code" : "'" + Current + "'";
        }

        private string ReadName()
        {
            int start = _pos;
            while (!AtEnd && IsNameChar(Current))
                _pos++;
            if (start == _pos)
                throw new ParseError(_pos, "expected a name but found " + Describe());
            return _code.Substring(start, _pos - start);
        }

        public List<Computable> ReadStatements()
        {
            List<Computable> decls = new List<Computable>();
            SkipSpace();
            while (!AtEnd)
            {
                decls.Add(ReadStatement());
                SkipSpace();
            }
            return decls;
        }

        private Computable ReadStatement()
        {
            Computable statement;
            int start = _pos;
            if (Current == '$')
            {
                _pos++;
                string name = ReadName();
                SkipSpace();
                if (Current == '=')
                {
                    _pos++;
                    statement = new Assignment(name, ReadExpr());
                }
                else
                {
                    _pos = start;
                    statement = ReadExpr();
                }
            }
            else if (IsNameChar(Current))
            {
                string word = ReadName();
                if (word.Equals("return", StringComparison.OrdinalIgnoreCase))
                    statement = new ReturnStatement(ReadExpr());
                else
                {
                    _pos = start;
                    statement = ReadExpr();
                }
            }
            else
                statement = ReadExpr();
            Expect(';');
            return statement;
        }

        private Computable ReadExpr()
        {
            SkipSpace();
            char c = Current;
            if (c == '"' || c == '\'')
                return ReadString();
            if (c == '-' || IsDigit(c))
                return ReadNumber();
            if (c == '$')
            {
                _pos++;
                return new VariableRef(ReadName());
            }
            if (c == '@')
            {
                _pos++;
                return new MacroRef(ReadName());
            }
            if (!AtEnd && IsNameChar(c))
            {
                string word = ReadName();
                if (word == "m" && Current == '/')
                    return ReadRegex();
                switch (word.ToLower())
                {
                    case "true":
                        return new Literal(new SV(true));
                    case "false":
                        return new Literal(new SV(false));
                    case "null":
                        return new Literal(new SV());
                }
                return ReadCall(word);
            }
            throw new ParseError(_pos, "expected a value but found " + Describe());
        }

        private Computable ReadString()
        {
            char quote = Current;
            int start = _pos;
            _pos++;
            StringBuilder text = new StringBuilder();
            while (true)
            {
                if (AtEnd)
                    throw new ParseError(start, "string not closed");
                char c = Current;
                _pos++;
                if (c == quote)
                    break;
                if (c == '\\' && quote == '"' && !AtEnd)
                {
                    char next = Current;
                    _pos++;
                    switch (next)
                    {
                        case '"': text.Append('"'); break;
                        case '\\': text.Append('\\'); break;
                        case 'n': text.Append('\n'); break;
                        case 't': text.Append('\t'); break;
                        default: text.Append('\\').Append(next); break;
                    }
                }
                else
                    text.Append(c);
            }
            return new Literal(new SV(text.ToString()));
        }

        private Computable ReadNumber()
        {
            int start = _pos;
            if (Current == '-')
                _pos++;
            if (!IsDigit(Current))
                throw new ParseError(start, "expected a number");
            while (IsDigit(Current))
                _pos++;
            bool isDecimal = false;
            if (Current == '.' && _pos + 1 < _code.Length && IsDigit(_code[_pos + 1]))
            {
                isDecimal = true;
                _pos++;
                while (IsDigit(Current))
                    _pos++;
            }
            string text = _code.Substring(start, _pos - start);
            if (isDecimal)
                return new Literal(new SV(double.Parse(text, CultureInfo.InvariantCulture)));
            long value;
            if (!long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
                throw new ParseError(start, "number too big '" + text + "'");
            return new Literal(new SV(value));
        }

        private Computable ReadRegex()
        {
            int start = _pos;
            _pos++;
            StringBuilder pattern = new StringBuilder();
            while (true)
            {
                if (AtEnd)
                    throw new ParseError(start, "regex not closed");
                char c = Current;
                _pos++;
                if (c == '/')
                    break;
                pattern.Append(c);
                if (c == '\\' && !AtEnd)
                {
                    pattern.Append(Current);
                    _pos++;
                }
            }
            RegexOptions options = RegexOptions.None;
            while (!AtEnd && IsNameChar(Current))
            {
                switch (Current)
                {
                    case 'i': options |= RegexOptions.IgnoreCase; break;
                    case 'm': options |= RegexOptions.Multiline; break;
                    case 's': options |= RegexOptions.Singleline; break;
                    case 'x': options |= RegexOptions.IgnorePatternWhitespace; break;
                    default: throw new ParseError(_pos, "bad regex flag '" + Current + "'");
                }
                _pos++;
            }
            try
            {
                return new RegexVariable(pattern.ToString(), options);
            }
            catch (ArgumentException err)
            {
                throw new ParseError(start, "bad regex: " + err.Message);
            }
        }

        private Computable ReadCall(string name)
        {
            Expect('(');
            List<Computable> args = new List<Computable>();
            SkipSpace();
            if (Current == ')')
            {
                _pos++;
                return new FunctionCall(name, args);
            }
            while (true)
            {
                args.Add(ReadExpr());
                SkipSpace();
                if (Current == ',')
                {
                    _pos++;
                    continue;
                }
                Expect(')');
                return new FunctionCall(name, args);
            }
        }
    }

    internal class Literal : Computable
    {
        private readonly SV _value;

        public Literal(SV value)
        {
            _value = value;
        }

        public override SV GetSv(STACK stack)
        {
            return new SV(_value, false);
        }
    }

    // $name: the running stack's own variable, else the global one, else null.
    internal class VariableRef : Computable
    {
        private readonly string _name;

        public VariableRef(string name)
        {
            _name = name;
        }

        public override SV GetSv(STACK stack)
        {
            SV value = stack.GetVariable(_name);
            return value == null ? new SV() : new SV(value, false);
        }
    }

    internal class MacroRef : Computable
    {
        private readonly string _name;

        public MacroRef(string name)
        {
            _name = name;
        }

        public override SV GetSv(STACK stack)
        {
            SV value = stack.MySputnik.Macros.Find(_name);
            if (value == null)
            {
                stack.ThrowException(null, StackErrors.ErrPropertyNotFound, "@" + _name + " is not a known macro");
                return new SV();
            }
            return new SV(value, false);
        }
    }

    internal class FunctionCall : Computable
    {
        private readonly string _name;
        private readonly List<Computable> _args;

        public FunctionCall(string name, List<Computable> args)
        {
            _name = name;
            _args = args;
        }

        // Once the stack holds an error, no further call runs.
        public override SV GetSv(STACK stack)
        {
            ReturnStruct rs = new ReturnStruct() { Sv = new SV(), Flag = ReturnFlag.NONE, MyThread = "", Breaks = 0 };
            if (stack.ExceptionTriggered)
                return rs.Sv;

            COREFunction func = stack.MySputnik.FuncsAll.Find(_name);
            if (func == null)
            {
                stack.ThrowException(null, StackErrors.ErrCallingFunction, _name + "() is not a known function");
                return rs.Sv;
            }

            try
            {
                func.Call(rs, _args, stack, stack, null);
            }
            catch (Exception err)
            {
                if (err is TargetInvocationException && err.InnerException != null)
                    err = err.InnerException;
                stack.ThrowException(null, StackErrors.ErrCallingFunction, func.Name + "() " + err.Message);
            }
            return rs.Sv ?? new SV();
        }
    }

    internal class Assignment : Computable
    {
        private readonly string _name;
        private readonly Computable _value;

        public Assignment(string name, Computable value)
        {
            _name = name;
            _value = value;
        }

        public override SV GetSv(STACK stack)
        {
            SV value = _value.GetSv(stack);
            if (!stack.ExceptionTriggered)
                stack.AssignVariable(_name, new SV(value, false));
            return value;
        }
    }

    internal class ReturnStatement : Computable
    {
        public readonly Computable Value;

        public ReturnStatement(Computable value)
        {
            Value = value;
        }

        public override SV GetSv(STACK stack)
        {
            return Value.GetSv(stack);
        }
    }
}
