// Stand-in for the half of the FullSerializer library that the game's sources lack (its four
// files in src/FullSerializer name fsData and fsAotVersionInfo). The game saves through
// StringSerializationAPI on Newtonsoft.Json, so these types are only named, never filled.
namespace FullSerializer
{
    /// <summary>One serialized value, as the serialization callbacks are handed it.</summary>
    public sealed class fsData { }

    /// <summary>What an ahead-of-time converter was generated from; the game generates none.</summary>
    public struct fsAotVersionInfo { }
}
