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
        ArgumentException,
        ER_BadParams,
        ER_CallingFunct,
        ErrBadOperator,
        ErrNotAllowed,
        ErrWrongNumOfParams,
        ErrWrongVariableType,
        IllegalArguments,
        PropertyDoesNotExist,
        SPK_ERROR_BADCAST,
        SPK_ERROR_SYNTAX,
        WrongParams,
        _PropertyNotFound,
        _SyntaxError
    }

    public enum isXX
    {
        ERR_BAD_NUM_PARAMS,
        ERR_GUI_OPERATION,
        ERR_PARSE_FAILED
    }

    public enum SError
    {
        A_AccessViolationException4,
        A_InvalidCast9,
        A_InvalidNullPointerException9,
        A_ToFewParams3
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
