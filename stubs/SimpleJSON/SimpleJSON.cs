// Stand-in for SimpleJSON: JSON.Parse and JSONNode's indexers hand on to Newtonsoft.Json.
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JToken token;
        internal JSONNode(JToken token) { this.token = token; }

        public JSONNode this[string key] { get { return new JSONNode(token is JObject o ? o[key] : null); } }
        /// <summary>
        /// A negative index throws here; SimpleJSON gives an empty node for any out-of-range index.
        /// </summary>
        public JSONNode this[int index] { get { return new JSONNode(token is JArray a && index < a.Count ? a[index] : null); } }

        public static implicit operator string(JSONNode node)
        {
            return node == null || node.token == null ? null : node.token.Type == JTokenType.String ? (string)node.token : node.token.ToString();
        }
    }

    public static class JSON
    {
        public static JSONNode Parse(string text) { return new JSONNode(JToken.Parse(text)); }
    }
}
