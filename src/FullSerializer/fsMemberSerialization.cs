/*
 * Selects how members are picked for serialization: opt in, opt out, or the default rule.
 */
namespace FullSerializer
{
    public enum fsMemberSerialization
    {
        OptIn,
        OptOut,
        Default
    }
}
