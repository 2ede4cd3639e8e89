/*
 * Drives the mod loaded by the stub manager one GUI frame at a time and checks the date
 * DateTime.Now then reports. Frame feeds a typed line to the mod's OnGUI and returns the captured
 * console text, and SetDate uses it to fill the year, month and day fields. Dispose switches the
 * mod off after each test.
 */
using System;
using System.IO;
using UnityEngine;
using UnityModManagerNet;
using Xunit;

namespace EmulateDate.Tests
{
    public class JobsTest : IDisposable
    {
        /// <summary>
        /// xUnit builds a new JobsTest for each test, so Load runs again each time and calls the
        /// entry method and OnToggle(true) before the test body.
        /// </summary>
        readonly UnityModManager.ModEntry entry = UnityModManager.Load(AppDomain.CurrentDomain.BaseDirectory);

        public void Dispose()
        {
            entry.OnToggle(entry, false);
        }

        string Frame(string line)
        {
            var screen = new StringWriter();
            Console.SetOut(screen);
            GUILayout.Input = line;
            entry.OnGUI(entry);
            return screen.ToString();
        }

        /// <summary>
        /// Each field takes its own frame because the stub's TextField only fills the field whose
        /// label matches the start of the typed line.
        /// </summary>
        void SetDate(int year, int month, int day)
        {
            Frame("Year " + year);
            Frame("Month " + month);
            Frame("Day " + day);
        }

        [Fact]
        public void LoadHandsCallbacksToTheEntry()
        {
            Assert.NotNull(entry.OnGUI);
            Assert.True(MyAdofaiMod.MainClass.IsEnabled);
        }

        [Fact]
        public void EnabledModAnswersTheSetDateAndRollsPastMonthEnd()
        {
            SetDate(2020, 2, 29);
            var now = DateTime.Now;
            Assert.Equal(new DateTime(2020, 2, 29), now.Date);
            // The time of day stays the real clock's, within five seconds.
            Assert.InRange((DateTime.UtcNow.ToLocalTime().TimeOfDay - now.TimeOfDay).TotalSeconds, 0, 5);

            // April has no 31st, so the date rolls over to May 1.
            SetDate(2020, 4, 31);
            Assert.Equal(new DateTime(2020, 5, 1), DateTime.Now.Date);

            // A month this far out of range gives the real date.
            SetDate(2020, 200000, 1);
            Assert.Equal(DateTime.UtcNow.ToLocalTime().Date, DateTime.Now.Date);
        }

        [Fact]
        public void DisableRestoresTodayAndEnableTheSetDate()
        {
            SetDate(2020, 2, 29);
            entry.OnToggle(entry, false);
            Assert.Equal(DateTime.UtcNow.ToLocalTime().Date, DateTime.Now.Date);

            entry.OnToggle(entry, true);
            Assert.Equal(new DateTime(2020, 2, 29), DateTime.Now.Date);
        }

        [Fact]
        public void EmptyOrNonNumberFieldSnapsBack()
        {
            SetDate(2020, 2, 12);
            Frame("Day");
            Frame("Day x");
            Assert.Contains("Day: [12]", Frame(""));
            Assert.Equal(new DateTime(2020, 2, 12), DateTime.Now.Date);
        }

        [Fact]
        public void PresetsKeepTheYear()
        {
            SetDate(2020, 2, 29);
            Frame("April Fools");
            Assert.Equal(new DateTime(2020, 4, 1), DateTime.Now.Date);
            Frame("Halloween");
            Assert.Equal(new DateTime(2020, 10, 31), DateTime.Now.Date);
        }

        [Fact]
        public void ReloadSceneRestartsItOnTheSetDate()
        {
            SetDate(2020, 2, 29);
            Assert.Contains("Scene restarted; it reads " + new DateTime(2020, 2, 29).ToString("d"), Frame("Reload Scene"));
        }
    }
}
