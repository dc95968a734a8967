// Stand-in for the AbCommons library: design-time detection and JSON files.
using System.ComponentModel;
using System.IO;
using System.Windows;
using Newtonsoft.Json;

namespace AbCommons.Helper
{
    public static class DebugHelper
    {
        public static bool IsDesignTime() => DesignerProperties.GetIsInDesignMode(new DependencyObject());
    }

    public static class SerializationHelper
    {
        public static void JsonSerializeToFile(object value, string path)
        {
            File.WriteAllText(path, JsonConvert.SerializeObject(value, Formatting.Indented));
        }

        public static T JsonDeserializeFromFile<T>(string path)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }
    }
}
