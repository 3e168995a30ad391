/*
 * Five chaal kinds; BLIND is value zero, the default.
 */
using AssemblyCSharp;

namespace model
{
    public enum ChaalType
    {
        BLIND,
        SEEN,
        SHOW,
        SIDE_SHOW,
        HAMMER
    }
}
