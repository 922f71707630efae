/*
 * Reports whether an Android app is installed by asking the current activity's PackageManager for
 * a launch intent for its package name. ifAppInstalled maps an appList value to the package at the
 * same position in paketi, so the enum order must match the array. The singleton is kept across
 * scene loads.
 */
using UnityEngine;

public class CheckExternalApps : MonoBehaviour {

    public static CheckExternalApps _instance;

    public enum appList { Emma, Masha, Oscar, LadyDog }

    string[] paketi = { "com.mycatemma.virtualpet", "com.mashathedog.myvirtualpet", "com.oscarthecat.myvirtualpet", "com.mytalkingladydog.virtualpet" };

    void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public bool ifAppInstalled(appList app)
    {
        return IsAppInstalled(paketi[(int)app]);
    }

    public bool IsAppInstalled(string package)
    {
        AndroidJavaClass cls_unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_activity = cls_unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject PackageManager = obj_activity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;
        try
        {
            launchIntent = PackageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", package);
        }
        catch (System.Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }
        // A package with no launch intent counts as not installed, and so does one whose call
        // threw.
        bool installed = launchIntent != null;
        if (installed) launchIntent.Dispose();
        PackageManager.Dispose();
        obj_activity.Dispose();
        cls_unityPlayer.Dispose();
        return installed;
    }
}
