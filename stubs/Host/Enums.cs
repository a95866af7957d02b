// Stand-in for the Sputnik interpreter's enums (value types, error codes, flags); not the real interpreter.

namespace Sputnik
{
    public enum SvType
    {
        Null,
        BOOL,
        INT64,
        DOUBLE,
        STRING,
        BYTESTR,
        ARRAY,
        OBJECT
    }

    public enum StackErrors
    {
        ErrAccessViolation,
        ErrBadCast,
        ErrBadOperator,
        ErrBadParams,
        ErrCallingFunction,
        ErrGuiOperation,
        ErrNotAllowed,
        ErrNullPointer,
        ErrParseFailed,
        ErrPropertyNotFound,
        ErrSyntax,
        ErrWrongNumOfParams,
        ErrWrongVariableType
    }

    public enum ReturnFlag
    {
        NONE
    }

    public enum VarScope
    {
        LOCAL,
        SCOPE_SYSTEM
    }

    public enum OperatorType
    {
        Let
    }
}
