// Stand-in for the UniAndroidPermission plugin (a phone's runtime-permission API): the phone
// grants each permission when it is asked for, or when the player turns it on in the app's
// settings. It answers as a phone before Android 6, where permissions come with the install,
// unless MarshMallow is set.
using System;
using System.Collections.Generic;

public enum AndroidPermission
{
    WRITE_EXTERNAL_STORAGE,
    ACCESS_COARSE_LOCATION
}

public static class UniAndroidPermission
{
    static readonly HashSet<AndroidPermission> granted = new HashSet<AndroidPermission>();

    /// <summary>Whether the phone runs Android 6 or later, which asks for permissions at run time.</summary>
    public static bool MarshMallow;

    public static bool IsMarshMallow() => MarshMallow;

    public static bool IsPermitted(AndroidPermission permission) => !MarshMallow || granted.Contains(permission);

    /// <summary>Asks for a permission; this phone grants it, so the first callback runs.</summary>
    public static void RequestPremission(AndroidPermission permission, Action onAllow, Action onDeny, Action onDenyAndNeverAskAgain)
    {
        granted.Add(permission);
        onAllow?.Invoke();
    }

    /// <summary>Opens the app's settings page, where the player turns the permission on.</summary>
    public static void GoToAppSetting(AndroidPermission permission) => granted.Add(permission);
}
