/*
 * Checks the level select screen: which chapters and levels are locked, from saved prefs and the
 * coin total. It also covers how a chapter button opens its level panel, how a level button loads
 * its scene, and how back steps from a panel to the chapter list and then to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : GameTest
{
    /// <summary>
    /// Opens the level select from the main menu and steps two frames before any of its objects are
    /// read.
    /// </summary>
    void Select() => Do("call MainMenu onclikplay", "frames 2");

    [Fact]
    public void ChaptersAndLevelsShowLockedOrOpen()
    {
        Select();
        Assert.True(Get<Button>("Chapter_1").interactable);
        Assert.False(Get<Button>("Chapter_2").interactable);
        Assert.True(Obj("ChapterLock_2").activeSelf);
        Assert.False(Obj("Lock_lvl1").activeSelf);
        Assert.True(Obj("Lock_lvl2").activeSelf);
        Assert.False(Get<Button>("lvl2").interactable);
    }

    [Fact]
    public void CoinTotalsOpenChaptersAtTheirThresholds()
    {
        // Each pair is a coin total and the highest chapter it opens: 999 leaves only chapter 1,
        // 1000 opens chapter 2, 2500 opens chapter 3 and 5000 opens chapter 4. The world and
        // first-level keys are zeroed each round, so only the coins decide.
        foreach (var (coins, open) in new[] { (999, 1), (1000, 2), (2499, 2), (2500, 3), (4999, 3), (5000, 4) })
        {
            foreach (var key in new[] { "world1", "world2", "world3", "lvl21", "lvl31", "lvl41" }) PlayerPrefs.SetInt(key, 0);
            PlayerPrefs.SetInt("totalcoins", coins);
            Do("load lvlselect", "frames 1");
            for (int c = 2; c <= 4; c++)
            {
                Assert.Equal(c <= open, Get<Button>("Chapter_" + c).interactable);
                // Indexes 2 to 4 map chapter c to the button of its first level, for example lvl21
                // for chapter 2; the two empty entries are never read.
                Assert.Equal(c <= open, Get<Button>(new[] { "", "", "lvl21", "lvl31", "lvl41" }[c]).interactable);
            }
        }
    }

    [Fact]
    public void AChapterOpensItsPanelAndALockedOneStaysShut()
    {
        Select();
        // A locked chapter's button leaves the chapter list showing.
        Get<lvlmanger>("LevelManager").chapterSelect(Get<Button>("Chapter_2"));
        Assert.True(Active("Chapters"));
        Do("call LevelManager chapterSelect Chapter_1");
        Assert.False(Active("Chapters"));
        Assert.True(Active("Levels_1"));
        Assert.Same(Obj("Content_1").transform, Get<ScrollRect>("LevelManager").content);
    }

    [Fact]
    public void ALevelButtonShowsLoadingAndLoadsItsLevel()
    {
        Select();
        Do("call LevelManager chapterSelect Chapter_1", "call LevelManager levlselection lvl1");
        Assert.True(Active("Loading"));
        Do("frames 1");
        Assert.Equal("lvl1", Application.loadedLevelName);
    }

    [Fact]
    public void AButtonNamedForNoLevelLoadsNothing()
    {
        Select();
        Do("call LevelManager levlselection Chapter_1", "frames 1");
        Assert.Equal("lvlselect", Application.loadedLevelName);
        Assert.True(Active("Loading"));
        Do("frames 120");
        Assert.False(Active("Loading"));
    }

    [Fact]
    public void BackGoesFromAPanelToChaptersThenToTheMenu()
    {
        Select();
        Do("call LevelManager chapterSelect Chapter_1");
        PlayerPrefs.SetInt("lvl2", 1);
        Do("key Escape");
        Assert.True(Active("Chapters"));
        Assert.False(Obj("Levels_1").activeSelf);
        // Going back re-reads the prefs, so lvl2, saved as 1 while the panel was open, is now
        // interactable.
        Assert.True(Get<Button>("lvl2").interactable);
        Do("call LevelManager onback", "frames 1");
        Assert.Equal("Main", Application.loadedLevelName);
    }
}
