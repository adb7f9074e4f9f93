/*
 * Runs level select, the new-wastes screen and level 1 on the example's scenes, loading them by
 * name and stepping Host frames. StartLevel and Sort are shared with EndlessTests. Sort takes the
 * next thrown waste and sends it to its own bin, to another bin or past all bins. Stars live in
 * the green realm's level table, so tests set or read starsCount there.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level select, new wastes, a finite level and its end, on the example's scenes.</summary>
public class LevelTests : EngineTest
{
    /// <summary>
    /// The green realm's level table, whose starsCount the level select reads and the end of a
    /// level writes.
    /// </summary>
    static RealmParametersObject.Parameters[] GreenLevels { get { return RealmParameters.realmInstance.levels; } }

    static bool StarShown(GameObject level, int star) { return level.transform.Find("Stars").Find("Star " + star).gameObject.activeSelf; }

    [Fact]
    public void LevelSelectShowsStarsAndLocksAndLoadsTheChosenLevel()
    {
        GreenLevels[0].starsCount = 2;
        // With AvailableLevels 1, levels[0] and levels[1] are interactable and levels[2] is
        // locked, with its animator disabled.
        PlayerPrefs.SetInt("AvailableLevels", 1);
        Application.LoadLevel("Levels");
        Host.Frame();
        LevelManager manager = Object.FindObjectOfType<LevelManager>();
        GameObject[] levels = manager.levels;

        Assert.True(StarShown(levels[0], 1) && StarShown(levels[0], 2) && !StarShown(levels[0], 3));
        Assert.True(levels[0].GetComponent<Button>().interactable);
        Assert.True(levels[1].GetComponent<Button>().interactable);
        Assert.True(levels[1].GetComponent<Animator>().enabled);
        Assert.False(levels[2].GetComponent<Button>().interactable);
        Assert.False(levels[2].GetComponent<Animator>().enabled);
        Assert.True(levels[2].transform.Find("Lock").gameObject.activeSelf);
        // The first level's character has no material, while the second's uses Greyscale.
        Assert.Null(levels[0].transform.Find("Decor").Find("Moopeez").GetComponent<SpriteRenderer>().material);
        Assert.Equal("Greyscale", levels[1].transform.Find("Decor").Find("Moopeez").GetComponent<SpriteRenderer>().material.name);

        // LoadLevel stores the chosen number under Level To Play and loads the transition scene.
        manager.LoadLevel(2);
        Assert.Equal(2, PlayerPrefs.GetInt("Level To Play"));
        Assert.Equal("Niveau Transition", Application.loadedLevelName);
    }

    [Fact]
    public void NewWastesScreenShowsWhatTheLevelAddsOrSkipsToTheLevel()
    {
        PlayerPrefs.SetInt("Level To Play", 2);
        Application.LoadLevel("Niveau Transition");
        Host.Frame();
        WasteInformations infos = Object.FindObjectOfType<WasteInformations>();
        Assert.Equal("Banana peel", infos.commentText.text);
        Assert.Equal("Food scraps go in the black bin.", infos.commentLongText.text);
        Assert.Equal("banana", infos.wastePlaceholder.sprite.name);
        Assert.Equal("black bin", infos.trashPlaceholder.sprite.name);
        Assert.False(infos.ToNextWasteButton.activeSelf);
        Assert.True(infos.ToLevelButton.activeSelf);
        Assert.Equal("Niveau 2", Object.FindObjectOfType<LevelNumberText>().levelNumberTexts[0].text);

        // For level 3 the new-wastes screen is passed over and the loaded scene reads Niveau 1.
        PlayerPrefs.SetInt("Level To Play", 3);
        Application.LoadLevel("Niveau Transition");
        Host.Frame();
        Assert.Equal("Niveau 1", Application.loadedLevelName);
    }

    [Fact]
    public void TheFirstLevelShowsEachOfItsWastesInTurn()
    {
        PlayerPrefs.SetInt("Level To Play", 1);
        Application.LoadLevel("Niveau Transition");
        Host.Frame();
        WasteInformations infos = Object.FindObjectOfType<WasteInformations>();
        Assert.Equal("Glass bottle", infos.commentText.text);
        Assert.True(infos.ToNextWasteButton.activeSelf);
        // NextWasteInfos moves from the glass bottle to the drink can, where the level button
        // shows.
        infos.NextWasteInfos();
        Assert.Equal("Drink can", infos.commentText.text);
        Assert.True(infos.ToLevelButton.activeSelf);
    }

    /// <summary>Loads level n of the green realm and runs its first frame.</summary>
    internal static void StartLevel(int level)
    {
        PlayerPrefs.SetInt("Level To Play", level);
        Application.LoadLevel("Niveau " + level);
        Host.Frame();
    }

    /// <summary>Sends the next thrown waste into its own bin (right), another one, or past the bins.</summary>
    internal static GameObject Sort(string how)
    {
        GameObject waste = Program.NextWaste();
        int colour = waste.GetComponent<WasteInfos>().trashIndex;
        // GBY maps trash index 1, 2 and 3 to bins G, B and Y. A wrong sort picks Y for index 1 and
        // G otherwise, and '-' sends the waste past the bins. For index 2, right gives B and wrong
        // gives G.
        char bin = how == "right" ? "GBY"[colour - 1] : how == "wrong" ? (colour == 1 ? 'Y' : 'G') : '-';
        Program.Send(waste, bin);
        return waste;
    }

    [Fact]
    public void SortsDriveTheIntervalGaugeAndHeartsUntilTheGaugeEndsTheLevel()
    {
        StartLevel(1);
        WasteGenerator generator = Object.FindObjectOfType<WasteGenerator>();
        Slider gauge = GameObject.FindWithTag("SortingGauge").GetComponent<Slider>();
        LifeManager life = Object.FindObjectOfType<LifeManager>();
        // The gauge's maximum of 3 means three right sorts end the level.
        Assert.Equal(3, gauge.maxValue);
        // The clock shows the tenths digit of the milliseconds: 1 s 45 ms shows 1 and 0.
        TimeManager.timer.AddTime(1.045f - TimeManager.timer.GetRawTime() / 1000f);
        // GetRawTime is in milliseconds, so dividing by 1000 makes the AddTime above set the clock
        // to 1.045 s.
        Host.Frame(0.1f);
        Assert.Equal("1", GameObject.Find("Seconds").GetComponent<Text>().text);
        Assert.Equal("0", GameObject.Find("Milli").GetComponent<Text>().text);

        Sort("right");
        // A right sort leaves the frequency at 2 and fills the gauge to 1. A wrong sort costs a
        // heart and raises the frequency to 2.5. A sort past the bins costs another heart and
        // leaves the gauge at 1.
        Assert.Equal(2f, generator.frequency, 3);
        Assert.Equal(1, gauge.value);
        Sort("wrong");
        Assert.Equal(2, life.lifeNumber);
        Assert.Equal(2.5f, generator.frequency, 3);
        Sort("past");
        Assert.Equal(1, life.lifeNumber);
        Assert.Equal(1, gauge.value);
        Sort("right");
        // The gauge is at 2 here, so the end panel only opens on the next right sort, which fills
        // it to 3.
        Assert.False(Program.EndPanel().activeSelf);
        Sort("right");

        Assert.True(Program.EndPanel().activeSelf);
        // The saved score is the raw time in milliseconds plus 1000 for each successful sort.
        Assert.Equal((int)(TimeManager.timer.GetRawTime() + 1000 * SortingScore.successfulSorting), PlayerPrefs.GetInt("Score"));
        // Six seconds after the end, no thrown waste is left under Wastes.
        Host.Run(6);
        Assert.Equal(0, GameObject.Find("Wastes").transform.childCount);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void ThreeMistakesEndTheLevelWithTheHelpPanelThenNoStars()
    {
        StartLevel(1);
        GameObject first = Sort("wrong");
        Sort("past");
        GameObject third = Sort("wrong");
        Host.Frame();
        Host.Frame();

        endlevel end = Program.EndPanel().GetComponent<endlevel>();
        EndLevelActions actions = end._endLevelActions;
        EndLevelHelp help = actions._endLevelHelp;
        Assert.True(help.endHelpPanel.activeSelf);
        Assert.False(help.endMenuPanel.activeSelf);
        int missed = 0;
        foreach (GameObject spot in help.trashes) missed += spot.transform.childCount;
        // Only the two wrong sorts appear on the help panel, and they count once when both were
        // the same waste.
        Assert.Equal(first.name == third.name ? 1 : 2, missed);
        // With no best score stored, this first score becomes the best score.
        Assert.Equal(PlayerPrefs.GetInt("Score"), PlayerPrefs.GetInt("BestScore"));

        help.ResumeEnd();
        actions.RegisterScore();
        Host.Frame();
        Assert.True(help.endMenuPanel.activeSelf);
        // Three mistakes leave every star off white and Next disabled, and the level's stored
        // starsCount reads 2.
        foreach (Image star in actions._ratingWithStars.stars) Assert.NotEqual(Color.white, star.color);
        Assert.False(actions._ratingWithStars.nextButton.interactable);
        Assert.Equal(2, GreenLevels[0].starsCount);
    }

    [Fact]
    public void NoMistakesGiveThreeStarsKeptOnTheLevelAndTheBestScoreStaysTheHigher()
    {
        PlayerPrefs.SetInt("BestScore", 999999);
        StartLevel(1);
        Sort("right");
        Sort("right");
        Sort("right");
        Host.Frame();
        Host.Frame();

        EndLevelActions actions = Program.EndPanel().GetComponent<endlevel>()._endLevelActions;
        Assert.False(actions._endLevelHelp.endHelpPanel.activeSelf);
        foreach (Image star in actions._ratingWithStars.stars) Assert.Equal(Color.white, star.color);
        Assert.True(actions._ratingWithStars.nextButton.interactable);
        Assert.Equal(3, GreenLevels[0].starsCount);
        // The stored best of 999999 is higher, so it stays, and the panel shows it grouped as 999
        // 999.
        Assert.Equal(999999, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal("999 999", Program.EndPanel().GetComponent<endlevel>().bestScoreCount.text);
    }
}
