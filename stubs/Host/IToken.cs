// Stand-in for the GOLD parser's IToken (bsn.GoldParser); not the real parser.

namespace bsn.GoldParser.Parser
{
    public interface IToken
    {
    }
}
