/*
 * Plain field holder: disposal flag, Computable list, parameter SV, STACK and ReturnStruct.
 */
using System.Collections.Generic;


namespace Sputnik
{
    public class Link
    {
        public bool Disposed;
        public List<Computable> Decls;
        public SV ParamSv;
        public STACK MyStack;
        public ReturnStruct MyRs;
    }
}
