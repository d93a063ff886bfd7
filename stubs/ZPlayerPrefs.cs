// Stand-in for the ZPlayerPrefs plug-in (encrypted prefs kept inside PlayerPrefs): DeleteAll clears them.
public static class ZPlayerPrefs
{
	public static void DeleteAll() { UnityEngine.PlayerPrefs.DeleteAll(); }
}
