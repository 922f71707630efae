/*
 * Boots the game from scene 0 and checks that, after about three seconds, the session and music
 * values are stored, the logo file is a PNG, both Android calls were made and scene 3 is active.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The boot scene and Komunikacija, the bridge to the phone.
public class BootTests : GameTest
{
    static bool IsPng(string path)
    {
        byte[] data = File.ReadAllBytes(path);
        // Bytes 1 to 3 of a PNG file spell "PNG", right after the first signature byte.
        return data.Length > 8 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
    }

    [Fact]
    public void StartCountsTheSessionWritesTheAdImagesAndLoadsTheMainSceneAfterThreeSeconds()
    {
        Host.LoadFirstScene();
        Host.Wait(2.9f);
        // Wait(2.9f) runs ceil(87 - 0.0001) = 87 frames, so no loader object exists yet;
        // Wait(0.2f) then adds 6 more frames.
        Assert.False(GameObject.Find("loader"));
        Host.Wait(0.2f);

        Assert.Equal(1, PlayerPrefs.GetInt("Sesija"));
        Assert.Equal(1, PlayerPrefs.GetInt("MuzikaOn"));
        Assert.Equal(1, PlayerPrefs.GetInt("TrenutniLevel"));
        Assert.True(PlayerPrefs.HasKey("PrviPut"));
        Assert.True(Constants.muzika);
        Assert.True(IsPng(Constants.putanjaDoLogoa));
        Assert.Contains("UcitanaGlavnaScena(ssss)", Host.AndroidCalls);
        Assert.Contains("PokrenutUnityZaPaljenjeIgre(ssss)", Host.AndroidCalls);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }
}
