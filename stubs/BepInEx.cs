// Stand-in for BepInEx: the plug-in attribute, its base class and the loader's part.
using System;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        /// <summary>
        /// Drops all three, unlike BepInEx, which keeps them.
        /// </summary>
        public BepInPlugin(string GUID, string Name, string Version)
        {
        }
    }

    public abstract class BaseUnityPlugin
    {
    }

    public static class PluginLoader
    {
        // As the game does when it starts.
        public static void Load(string typeName)
        {
            object plugin = Activator.CreateInstance(Type.GetType(typeName, true), true);
            plugin.GetType().GetMethod("OnEnable").Invoke(plugin, null);
        }
    }
}
