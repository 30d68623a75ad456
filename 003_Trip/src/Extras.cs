/*
 * Wraps a mod-init hook so resources load once, after the game's own init; a failing loader is not
 * retried.
 */
using System;

internal static class Extras
{
	static bool _initialized;
	public static On.RainWorld.hook_OnModsInit WrapInit(Action<RainWorld> loadResources) => (orig, self) =>
	{
		orig(self);

		try
		{
			if (!_initialized)
			{
				_initialized = true;
				loadResources(self);
			}
		}
		catch(Exception ex)
		{
			UnityEngine.Debug.LogException(ex);
		}
	};
}
