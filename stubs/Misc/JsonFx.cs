// Stand-in for Pathfinding's JsonFx JSON writer and reader: hands on to Newtonsoft.Json.
namespace Pathfinding.Serialization.JsonFx
{
    public static class JsonWriter
    {
        public static string Serialize(object value) => Newtonsoft.Json.JsonConvert.SerializeObject(value);
    }

    public static class JsonReader
    {
        public static T Deserialize<T>(string value) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(value);
    }
}
