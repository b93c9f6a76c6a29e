// Stand-in for the SMS SDK's SMSMiniJSON: hands on to LitJson; objects become Hashtable, arrays ArrayList.
using System.Collections;
using LitJson;

public static class SMSMiniJSON
{
    public static string jsonEncode(object json)
    {
        return JsonMapper.ToJson(json);
    }

    // Text that is not JSON gives null, as the SDK's decoder does.
    public static object jsonDecode(string json)
    {
        try
        {
            return ToPlain(JsonMapper.ToObject(json));
        }
        catch (JsonException)
        {
            return null;
        }
    }

    private static object ToPlain(JsonData data)
    {
        if (data == null)
            return null;

        switch (data.GetJsonType())
        {
            case JsonType.Object:
                Hashtable table = new Hashtable();
                foreach (string key in data.Keys)
                    table[key] = ToPlain(data[key]);
                return table;
            case JsonType.Array:
                ArrayList list = new ArrayList();
                for (int i = 0; i < data.Count; ++i)
                    list.Add(ToPlain(data[i]));
                return list;
            default:
                return MiniJSON.Json.Scalar(data);
        }
    }
}
