/*
 * Checks that a start creates one persistent bridge object and takes its SDK settings from
 * Resources, and that an empty Resources folder leaves the defaults.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BridgeTests
{
    /** as before the game's first Create */
    private static void Restart()
    {
        // The first Start runs Game's static setup; the resets after it make the next start behave
        // as a first Create.
        Game.Start("");
        typeof(SDKInterface).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        UnityEngine.Object.persistent.Clear();
        // Set to values that the next start must overwrite, so the assertions show that Create
        // sets them.
        SDKInterface.sdkConfigVersion = null;
        SDKInterface.IsDontNeedEffect = true;
    }

    [Fact]
    public void StartMakesOnePersistentBridgeAndReadsSdkConfig()
    {
        Restart();
        // The extra Create line runs after Main's own Create, yet the test expects one persistent
        // object and one Init.
        string output = Game.Start("SDKInterface.sdkConfigVersion\nSDKInterface.IsDontNeedEffect\nSDKInterface.Create");
        Assert.Equal("SDKInterface", Assert.Single(UnityEngine.Object.persistent).name);
        Assert.Same(SDKInterface.Instance.gameObject, UnityEngine.Object.persistent[0]);
        Assert.Equal("SDK> Init\nSDKInterface.sdkConfigVersion = 1.1.5.0\nSDKInterface.IsDontNeedEffect = False\n", output);
    }

    [Fact]
    public void MissingSdkConfigKeepsTheDefaults()
    {
        Restart();
        string resources = Resources.path;
        // An empty folder holds no config; the finally restores the static path for later tests.
        Resources.path = Directory.CreateTempSubdirectory("none").FullName;
        try
        {
            string output = Game.Start("SDKInterface.sdkConfigVersion\nSDKInterface.IsDontNeedEffect");
            Assert.Contains("SDKInterface.sdkConfigVersion = null\nSDKInterface.IsDontNeedEffect = False", output);
        }
        finally
        {
            Resources.path = resources;
        }
    }
}
