// Stand-in for the iOS native bridge Binder (its real body is a DllImport("__Internal")): keeps the badge text and logs it.
using UnityEngine;

public static class Binder
{
    public static string badgeNewStuff;

    public static void PodesiBadgeNewStuff(string text)
    {
        badgeNewStuff = text;
        Debug.Log("Binder: PodesiBadgeNewStuff(" + text + ")");
    }
}
