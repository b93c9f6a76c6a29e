// Stand-in for MiniJSON: hands on to LitJson; objects become Dictionary<string, object>, arrays List<object>.
using System.Collections.Generic;
using LitJson;

namespace MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;

            return ToPlain(JsonMapper.ToObject(json));
        }

        private static object ToPlain(JsonData data)
        {
            if (data == null)
                return null;

            switch (data.GetJsonType())
            {
                case JsonType.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (string key in data.Keys)
                        dict[key] = ToPlain(data[key]);
                    return dict;
                case JsonType.Array:
                    List<object> list = new List<object>();
                    for (int i = 0; i < data.Count; ++i)
                        list.Add(ToPlain(data[i]));
                    return list;
                default:
                    return Scalar(data);
            }
        }

        // A string, number or boolean as its .NET value.
        internal static object Scalar(JsonData data)
        {
            switch (data.GetJsonType())
            {
                case JsonType.String:
                    return (string)data;
                // Small integers come back as int here, while MiniJSON's Deserialize returns
                // integers as long.
                case JsonType.Int:
                    return (int)data;
                case JsonType.Long:
                    return (long)data;
                case JsonType.Double:
                    return (double)data;
                case JsonType.Boolean:
                    return (bool)data;
                default:
                    return null;
            }
        }
    }
}
