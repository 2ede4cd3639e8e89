/*
 * Postfix on the DateTime.Now getter moves the returned date to MainClass's year, month and day,
 * keeping the time of day.
 */
namespace EmulateDate
{
    using HarmonyLib;
    using static MyAdofaiMod.MainClass;
    internal static class Patches
    {
		[HarmonyPatch(typeof(System.DateTime), nameof(System.DateTime.Now), MethodType.Getter)]
		static class NowPatch
		{
			public static void Postfix(ref System.DateTime __result)
			{
				var now = __result;
				try
				{
					__result = __result.AddYears(year - __result.Year);
					__result = __result.AddMonths(month - __result.Month);
					__result = __result.AddDays(day - __result.Day);
				}
				catch (System.ArgumentOutOfRangeException)
				{
					// If any step leaves DateTime's range, the real time is returned.
					__result = now;
				}
			}
		}
	}
}
