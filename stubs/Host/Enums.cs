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
        Array = ARRAY,
        SV_ARRAY = ARRAY,
        OBJECT,
        Object = OBJECT,
        DT_OBJECT = OBJECT,
        SV_OBJECT = OBJECT,
        sv_object = OBJECT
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
        NONE,
        RF_NORMAL = NONE
    }

    public enum VarScope
    {
        LOCAL,
        SCOPE_SYSTEM
    }

    public enum OperatorType
    {
        Let,
        OP_EQ = Let
    }
}
