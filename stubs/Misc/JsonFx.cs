// Stand-in for Pathfinding's JsonFx JSON writer: hands on to Newtonsoft.Json.
namespace Pathfinding.Serialization.JsonFx
{
    public static class JsonWriter
    {
        public static string Serialize(object value) => Newtonsoft.Json.JsonConvert.SerializeObject(value);
    }
}
