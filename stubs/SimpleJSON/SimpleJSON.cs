// Stands in for SimpleJSON (the single-file JSON library the game reads its manifests, list and
// string tables and store replies with): a tree of nodes that is parsed from text, read by key and
// position, built with Add and written back with ToString. Parsing is handed to System.Text.Json.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }

    /// <summary>
    /// Any value. A key or position that is not there, and a JSON null, read as a node that equals
    /// null and whose Value is empty.
    /// </summary>
    public class JSONNode
    {
        public virtual JSONNode this[string aKey]
        {
            get { return new JSONNull(); }
        }

        public virtual string Value
        {
            get { return string.Empty; }
        }

        public virtual bool AsBool
        {
            get
            {
                bool v;
                return bool.TryParse(Value, out v) && v;
            }
        }

        public virtual double AsDouble
        {
            get
            {
                double v;
                return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0.0;
            }
        }

        public JSONClass AsObject
        {
            get { return this as JSONClass; }
        }

        public JSONArray AsArray
        {
            get { return this as JSONArray; }
        }

        /// <summary>
        /// Returns null for empty text and for text that is not JSON.
        /// </summary>
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrWhiteSpace(aJSON))
                return null;
            JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(aJSON, options))
                {
                    return FromElement(doc.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        static JSONNode FromElement(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    JSONClass c = new JSONClass();
                    foreach (JsonProperty p in e.EnumerateObject())
                        c.Add(p.Name, FromElement(p.Value));
                    return c;
                case JsonValueKind.Array:
                    JSONArray a = new JSONArray();
                    foreach (JsonElement item in e.EnumerateArray())
                        a.Add(FromElement(item));
                    return a;
                case JsonValueKind.String:
                    return new JSONData(e.GetString());
                case JsonValueKind.Null:
                    return new JSONNull();
                default:
                    // numbers, true and false keep their text
                    return new JSONData(e.GetRawText());
            }
        }

        public static implicit operator string(JSONNode d)
        {
            return (d == null) ? null : d.Value;
        }

        public static bool operator ==(JSONNode a, object b)
        {
            if (b == null && a is JSONNull)
                return true;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(JSONNode a, object b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal static string Quote(string s)
        {
            StringBuilder sb = new StringBuilder(s.Length + 2);
            sb.Append('"');
            foreach (char ch in s)
            {
                switch (ch)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (ch < ' ')
                            sb.Append("\\u").Append(((int)ch).ToString("x4"));
                        else
                            sb.Append(ch);
                        break;
                }
            }
            sb.Append('"');
            return sb.ToString();
        }
    }

    /// <summary>
    /// A JSON object: keys in the order they were added; adding a key again replaces its value.
    /// </summary>
    public class JSONClass : JSONNode, IEnumerable<KeyValuePair<string, JSONNode>>
    {
        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode node;
                return m_Dict.TryGetValue(aKey, out node) ? node : new JSONNull();
            }
        }

        public int Count
        {
            get { return m_Dict.Count; }
        }

        public void Add(string aKey, JSONNode aItem)
        {
            m_Dict[aKey] = aItem;
        }

        public bool ContainsKey(string aKey)
        {
            return m_Dict.ContainsKey(aKey);
        }

        public IEnumerator<KeyValuePair<string, JSONNode>> GetEnumerator()
        {
            return m_Dict.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("{");
            foreach (KeyValuePair<string, JSONNode> kv in m_Dict)
            {
                if (sb.Length > 1)
                    sb.Append(',');
                sb.Append(Quote(kv.Key)).Append(':').Append(ReferenceEquals(kv.Value, null) ? "null" : kv.Value.ToString());
            }
            return sb.Append('}').ToString();
        }
    }

    /// <summary>
    /// A JSON array; a position past its end reads as a null node.
    /// </summary>
    public class JSONArray : JSONNode, IEnumerable<JSONNode>
    {
        private List<JSONNode> m_List = new List<JSONNode>();

        public JSONNode this[int aIndex]
        {
            get { return (aIndex < 0 || aIndex >= m_List.Count) ? new JSONNull() : m_List[aIndex]; }
        }

        public int Count
        {
            get { return m_List.Count; }
        }

        internal void Add(JSONNode aItem)
        {
            m_List.Add(aItem);
        }

        public IEnumerator<JSONNode> GetEnumerator()
        {
            return m_List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("[");
            for (int i = 0; i < m_List.Count; i++)
            {
                if (i > 0)
                    sb.Append(',');
                sb.Append(ReferenceEquals(m_List[i], null) ? "null" : m_List[i].ToString());
            }
            return sb.Append(']').ToString();
        }
    }

    /// <summary>
    /// A string, number or true/false, kept as text and written as a JSON string.
    /// </summary>
    public class JSONData : JSONNode
    {
        private string m_Data;

        public JSONData(string aData)
        {
            m_Data = aData;
        }

        public JSONData(float aData)
        {
            m_Data = aData.ToString(CultureInfo.InvariantCulture);
        }

        public override string Value
        {
            get { return m_Data; }
        }

        public override string ToString()
        {
            return m_Data == null ? "null" : Quote(m_Data);
        }
    }

    /// <summary>
    /// A JSON null, and what a missing key or position reads as.
    /// </summary>
    internal class JSONNull : JSONNode
    {
        public override string ToString()
        {
            return "null";
        }
    }
}
