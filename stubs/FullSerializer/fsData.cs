// Stand-in for the half of the FullSerializer library that the game's sources lack (its four
// files in src/FullSerializer name fsData and fsAotVersionInfo). The game saves through
// StringSerializationAPI on Newtonsoft.Json, so fsData holds a Newtonsoft.Json token.
using Newtonsoft.Json.Linq;

namespace FullSerializer
{
    /// <summary>One serialized value: an object, array, number, boolean, string or null.</summary>
    public sealed class fsData
    {
        readonly JToken token;

        public fsData(JToken token)
        {
            this.token = token ?? JValue.CreateNull();
        }

        public fsDataType Type
        {
            get
            {
                switch (token.Type)
                {
                    case JTokenType.Array: return fsDataType.Array;
                    case JTokenType.Object: return fsDataType.Object;
                    case JTokenType.Float: return fsDataType.Double;
                    case JTokenType.Integer: return fsDataType.Int64;
                    case JTokenType.Boolean: return fsDataType.Boolean;
                    case JTokenType.Null: case JTokenType.Undefined: return fsDataType.Null;
                    default: return fsDataType.String;
                }
            }
        }
    }

    /// <summary>What an ahead-of-time converter was generated from; the game generates none.</summary>
    public struct fsAotVersionInfo { }
}
