// Stand-in for the mod loader BepInEx that hosts the game mod (003_Trip/src/Plugin.cs): only
// what the mod uses. The loader itself is not rebuilt; examples/ModHost plays its part.
using System;

namespace BepInEx
{
    /// <summary>
    /// Base of every plug-in; the host creates the plug-in and calls its OnEnable.
    /// </summary>
    public class BaseUnityPlugin
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string id, string name, string version)
        {
            Id = id;
            Name = name;
            Version = version;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Version { get; private set; }
    }
}

// Namespaces the mod imports without using anything from them.
namespace BepInEx.Logging { internal static class Marker { } }
namespace BepInEx.Bootstrap { internal static class Marker { } }
namespace Menu { internal static class Marker { } }
namespace RWCustom { internal static class Marker { } }
namespace MoreSlugcats { internal static class Marker { } }
