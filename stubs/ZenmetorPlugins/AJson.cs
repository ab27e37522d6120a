// Stands in for the plug-ins' JSON helper (namespace Zenmetor.Plugins.AMiscUtils.Json): parses
// text and walks it by key and position. The parsing is the BCL's JSON reader.

using System.Text.Json;

namespace Zenmetor.Plugins.AMiscUtils.Json
{
    public static class AJson
    {
        public static JsonResult ParseString(string text)
        {
            using (JsonDocument document = JsonDocument.Parse(text))
            {
                return new JsonResult(document.RootElement.Clone());
            }
        }
    }

    /// <summary>
    /// One value of a parsed text. A key or position that is not there gives an empty result, whose
    /// AsString is null.
    /// </summary>
    public class JsonResult
    {
        private readonly JsonElement element;

        public JsonResult(JsonElement element)
        {
            this.element = element;
        }

        public JsonResult this[string key]
        {
            get
            {
                JsonElement value;
                if (element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out value))
                {
                    return new JsonResult(value);
                }
                return new JsonResult(default(JsonElement));
            }
        }

        public JsonResult this[int index]
        {
            get
            {
                if (element.ValueKind == JsonValueKind.Array && index >= 0 && index < element.GetArrayLength())
                {
                    return new JsonResult(element[index]);
                }
                return new JsonResult(default(JsonElement));
            }
        }

        public string AsString()
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Undefined:
                case JsonValueKind.Null:
                    return null;
                case JsonValueKind.String:
                    return element.GetString();
                default:
                    return element.GetRawText();
            }
        }
    }
}
