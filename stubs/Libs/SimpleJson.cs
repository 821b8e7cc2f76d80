// Stand-in for SimpleJson (bundled with the Pomelo .NET client): JsonObject, a string-keyed dictionary that prints as JSON.
using System.Collections.Generic;

namespace SimpleJson
{
    public class JsonObject : Dictionary<string, object>
    {
        public override string ToString()
        {
            return MiniJSON.Json.Serialize(this);
        }
    }
}
