using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game played through the example's scenes, as the host and a player would.
public class GameTests
{
    static ButtonsCode Buttons { get { return Scenes.Buttons; } }

    static int Count(string line)
    {
        return Host.Lines.Count(l => l == line);
    }

    [Fact]
    public void LaunchOpensScene01OnTheMainMenu()
    {
        Scenes.Start();
        QualitySettings.vSyncCount = 1;
        Time.timeScale = 0.5f;
        PlayerPrefs.SetInt("CLevel", 4);
        PlayerPrefs.SetInt("Levels", 1);
        Scenes.Wait(0.05f);
        Assert.Equal(0, Count("scene loaded: Scene01"));
        Assert.Equal((0, 60, 1f, 1, 0), (QualitySettings.vSyncCount, Application.targetFrameRate, Time.timeScale, PlayerPrefs.GetInt("Check_Sound"), PlayerPrefs.GetInt("CLevel")));
        Scenes.Wait(0.1f);
        Assert.Equal(1, Count("scene loaded: Scene01"));
        Assert.True(Buttons.MainMenuPannel.activeSelf);
        Assert.False(Buttons.RCCMainCamera.activeSelf);
        Assert.False(Buttons.LevelsPannel.activeSelf);
    }
}
