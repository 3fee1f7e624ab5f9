using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    /// <summary>
    /// Reads JSON text into a tree of JSONNode.
    /// </summary>
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return new JSONNode(JsonElement.Parse(aJSON));
        }
    }

    /// <summary>
    /// One value of a parsed JSON text: an object, an array, a string, a number, a bool or null.
    /// </summary>
    public class JSONNode
    {
        private static readonly JsonElement missing = JsonElement.Parse("null");
        private readonly JsonElement element;

        internal JSONNode(JsonElement aElement)
        {
            element = aElement;
        }

        /// <summary>
        /// The member named aKey; a missing member, or any key on a node that is not an object,
        /// gives a null node.
        /// </summary>
        public JSONNode this[string aKey]
        {
            get
            {
                JsonElement value;
                if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(aKey, out value))
                {
                    return new JSONNode(value);
                }
                return new JSONNode(missing);
            }
        }

        /// <summary>
        /// The node's number, or the number its string holds, cut to an int; 0 for anything else.
        /// </summary>
        public int AsInt
        {
            get
            {
                double value = 0;
                if (element.ValueKind == JsonValueKind.Number)
                {
                    value = element.GetDouble();
                }
                else if (element.ValueKind == JsonValueKind.String)
                {
                    double.TryParse(element.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                }
                return (int)value;
            }
        }

        public override string ToString()
        {
            return element.GetRawText();
        }
    }
}
