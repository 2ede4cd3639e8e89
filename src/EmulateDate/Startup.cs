/*
 * Entry method passes the mod entry to MainClass.Setup, which registers the toggle and
 * settings-GUI callbacks.
 */
using MyAdofaiMod;
using UnityEngine;
using UnityModManagerNet;

namespace EmulateDate
{
    static class Startup
    {
        internal static void Load(UnityModManager.ModEntry modEntry)
        {
            MainClass.Setup(modEntry);
        }
    }
}
