// Stand-in for the mod manager (UnityModManagerNet): it loads a mod from its Info.json, then
// runs one frame of the game per typed line.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Json;
using UnityEngine;

namespace UnityModManagerNet
{
    public static class UnityModManager
    {
        public class ModInfo
        {
            public string Id;
            public string AssemblyName;
            public string EntryMethod;
        }

        public class ModEntry
        {
            /// <summary>
            /// ModLogger has no members in this stub, unlike UnityModManagerNet's, which offers
            /// logging methods such as Log and Error.
            /// </summary>
            public class ModLogger
            {
            }

            public ModInfo Info;
            public ModLogger Logger = new ModLogger();
            public Func<ModEntry, bool, bool> OnToggle;
            public Action<ModEntry> OnGUI;
        }

        public static ModEntry Load(string folder)
        {
            var entry = new ModEntry();
            using (var file = File.OpenRead(Path.Combine(folder, "Info.json")))
                entry.Info = (ModInfo)new DataContractJsonSerializer(typeof(ModInfo)).ReadObject(file);
            var assembly = Assembly.LoadFrom(Path.Combine(folder, entry.Info.AssemblyName));
            int dot = entry.Info.EntryMethod.LastIndexOf('.');
            assembly.GetType(entry.Info.EntryMethod.Substring(0, dot))
                .GetMethod(entry.Info.EntryMethod.Substring(dot + 1), BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { entry });
            entry.OnToggle(entry, true);
            return entry;
        }

        static void Main()
        {
            var entry = Load(AppDomain.CurrentDomain.BaseDirectory);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line == "on" || line == "off")
                    entry.OnToggle(entry, line == "on");
                GUILayout.Input = line;
                entry.OnGUI(entry);
                Console.WriteLine(DateTime.Now);
            }
        }
    }
}
