using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FamilySystemTests
{
    // A save written by hand, then the example's scene loaded on it.
    internal static void Load(string save, bool fullScreen = false)
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "family-tests-PlayerPrefs.txt");
        File.WriteAllText(PlayerPrefs.path, save);
        Scene.Load(fullScreen);
    }

    static UI_FamilySystem OpenFamily(string save)
    {
        Load(save);
        var family = Scene.OpenFamily();
        Engine.Frame();
        return family;
    }

    [Fact]
    public void OpeningShowsTheSavedFamily()
    {
        var family = OpenFamily("FamilySystemGrade=2,1,3,1,1\nSex=2\nFamilyTime=0");

        Assert.Equal("18", family.DiamondPerMinText.text);
        Assert.Equal(18, PlayerPrefs.GetInt("FamilyProfit"));
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Room/1", family.Room.sprite.name);
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Pool/3", family.Pool.sprite.name);
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Car/1", family.Car.sprite.name);
        Assert.Equal("Texture/UI/FamilySystem/MainSprite/Green/1", family.Green.sprite.name);
        Assert.NotNull(GameObject.Find("girl/girl2"));
        Assert.Null(GameObject.Find("boy"));
        Assert.True(family.canClick.activeSelf);
        Assert.False(family.canNotClick.activeSelf);
    }
}
