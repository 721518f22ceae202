/*
 * Wraps Newtonsoft.Json with settings that ignore reference loops and can camel-case property
 * names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Portals.ObroLin.SharedKernel.Helpers
{
    public static class JsonHelper
    {
        /// <summary>
        /// Created once with default naming and shared by every caller.
        /// </summary>
        public static JsonSerializer JsonSerializer { get; } = JsonSerializer.Create(CreateSettings(false));

        public static string Serialize(object value, bool camelCase, bool indented, JsonSerializerSettings settings)
        {
            // A settings object that is passed in is changed in place: its Formatting is
            // overwritten, and camelCase has no effect then.
            settings = settings ?? CreateSettings(camelCase);
            settings.Formatting = indented ? Formatting.Indented : Formatting.None;
            return JsonConvert.SerializeObject(value, settings);
        }

        /// <summary>
        /// Default property naming and no indentation.
        /// </summary>
        public static string ToJson(this object value) => Serialize(value, false, false, null);

        /// <summary>
        /// Uses the default resolver, yet camel-cased input still binds because Newtonsoft matches
        /// property names without regard to case by default.
        /// </summary>
        public static T Deserialize<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json, CreateSettings(false));
        }

        private static JsonSerializerSettings CreateSettings(bool camelCase)
        {
            return new JsonSerializerSettings
            {
                ContractResolver = camelCase ? new CamelCasePropertyNamesContractResolver() : new DefaultContractResolver(),
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore
            };
        }
    }
}
