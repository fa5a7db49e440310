/*
 * Enumerates the kinds of value a serialized data node can hold, with Null as its own kind.
 */
namespace FullSerializer
{
    public enum fsDataType
    {
        Array,
        Object,
        Double,
        Int64,
        Boolean,
        String,
        Null
    }
}
