// Stand-in for the JSONObject script package the game's scripts use (no registry serves it):
// own code written from its callers, with the parsing handed to System.Text.Json.
using System.Text;
using System.Text.Json;

public class JSONObject
{
    readonly JsonElement value;

    /// <summary>Reads the first JSON value in the text; text that is not JSON gives an object with no fields.</summary>
    public JSONObject(string text)
    {
        try
        {
            Utf8JsonReader reader = new Utf8JsonReader(Encoding.UTF8.GetBytes(text ?? ""));
            value = JsonElement.ParseValue(ref reader);
        }
        catch (JsonException)
        {
            value = JsonDocument.Parse("{}").RootElement;
        }
    }

    JSONObject(JsonElement value) { this.value = value; }

    /// <summary>The child under the key, or null when it is absent.</summary>
    public JSONObject this[string key]
    {
        get
        {
            JsonElement child;
            return value.ValueKind == JsonValueKind.Object && value.TryGetProperty(key, out child) ? new JSONObject(child) : null;
        }
    }

    /// <summary>The string value; null for anything else.</summary>
    public string str { get { return value.ValueKind == JsonValueKind.String ? value.GetString() : null; } }

    public float f { get { return value.ValueKind == JsonValueKind.Number ? value.GetSingle() : 0f; } }

    /// <summary>The value's JSON text; a string keeps its quotes.</summary>
    public override string ToString() { return value.GetRawText(); }
}
