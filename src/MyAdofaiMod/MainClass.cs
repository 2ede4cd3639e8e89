/*
 * Holds the emulated date and connects the mod to Unity Mod Manager: Setup registers the
 * callbacks, OnGUI edits the shared year, month and day fields that the DateTime.Now patch reads
 * on every call, and OnToggle applies or removes this assembly's Harmony patches.
 */
using HarmonyLib;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityModManagerNet;

namespace MyAdofaiMod
{
    public static class MainClass
    {
        public static bool IsEnabled { get; private set; }
        public static UnityModManager.ModEntry.ModLogger Logger { get; private set; }
        private static Harmony harmony;
        internal static void Setup(UnityModManager.ModEntry modEntry)
        {
            Logger = modEntry.Logger;
            modEntry.OnToggle = OnToggle;

            modEntry.OnGUI = OnGUI;
        }

        public static int day = DateTime.Now.Day;
        public static int month = DateTime.Now.Month;
        public static int year = DateTime.Now.Year;

        static void OnGUI(UnityModManager.ModEntry modEntry)
        {
            GUILayout.Label("Year");
            // Only text that parses as an int replaces the field, and values are not
            // range-checked, so month 13 rolls into the next year in the patch.
            if (int.TryParse(GUILayout.TextField(year.ToString()), out int newYear))
                year = newYear;
            GUILayout.Label("Month");

            if (int.TryParse(GUILayout.TextField(month.ToString()), out int newMonth))
                month = newMonth;
            GUILayout.Label("Day");

            if (int.TryParse(GUILayout.TextField(day.ToString()), out int newDay))
                day = newDay;

            // Presets change only month and day, so the year stays as entered.
            if (GUILayout.Button("April Fools"))
            {
                month = 4;
                day = 1;
            }
            if (GUILayout.Button("Halloween"))
            {
                month = 10;
                day = 31;
            }

            if (GUILayout.Button("Reload Scene"))
            {
                ADOBase.RestartScene();
            }
        }

        static bool OnToggle(UnityModManager.ModEntry modEntry, bool value)
        {
            IsEnabled = value;
            if (value)
            {
                StartMod(modEntry);
            }
            else
            {
                StopMod(modEntry);
            }

            return true;
        }

        static void StartMod(UnityModManager.ModEntry modEntry)
        {
            // Each enable creates a new Harmony instance keyed by the mod's id, which StopMod
            // passes to UnpatchAll so that only this mod's patches are removed.
            harmony = new Harmony(modEntry.Info.Id);
            harmony.PatchAll(Assembly.GetExecutingAssembly());
        }

        static void StopMod(UnityModManager.ModEntry modEntry)
        {
            harmony.UnpatchAll(modEntry.Info.Id);
        }
    }
}
