// A small replacement for the third-party JSONObject library, which no package registry here serves:
// only the members that the game's scripts call. It parses for real through System.Text.Json.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    /// <summary>The items of a JSON array; empty for any other value.</summary>
    public List<JSONObject> list = new List<JSONObject>();
    readonly JsonElement element;

    public JSONObject(string text) : this(JsonDocument.Parse(text).RootElement) { }

    JSONObject(JsonElement element)
    {
        this.element = element;
        if (element.ValueKind == JsonValueKind.Array)
            foreach (var item in element.EnumerateArray()) list.Add(new JSONObject(item));
    }

    /// <summary>The value of that field of a JSON object, or null when it has none.</summary>
    public JSONObject GetField(string name)
    {
        return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(name, out var value) ? new JSONObject(value) : null;
    }

    /// <summary>The JSON text of this value.</summary>
    public override string ToString() { return element.GetRawText(); }
}
