/*
 * Starts the endless mode the way the menu does: through a loadLevel button with the green
 * infinite realm, after a fixed random seed. StartEndless then finds the scene's generator, score
 * and rate objects, turns the cat off and records each phase event by name. RunUntil advances
 * frames until a phase is recorded, clears the record and closes the new-waste popup, so the next
 * call starts from an empty list. Sorts routes each next thrown waste through LevelTests.Sort. The
 * tests cover combos and phases, per-cycle colours, music and speed, the bonus credit, the popup
 * pause and the cat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The endless mode on the example's scene, started as the game starts it.</summary>
public class EndlessTests : EngineTest
{
    /// <summary>
    /// Filled by the GameEvents handlers added in StartEndless and cleared by RunUntil after each
    /// phase it waits for.
    /// </summary>
    readonly List<string> phases = new List<string>();
    WasteGenerator generator;
    SortingScore score;
    ThrowRateAccelerationInfinite rate;

    void StartEndless()
    {
        // A fixed seed keeps the throws and the phase timing the same from one run to the next.
        UnityEngine.Random.seed = 3;
        loadLevel button = new GameObject("Endless Button").AddComponent<loadLevel>();
        button.levelToLoad = "Endless";
        button.realmID = RealmParameters.GREEN_INFINITE;
        button.LoadChosenLevel();
        Host.Frame();
        generator = UnityEngine.Object.FindObjectOfType<WasteGenerator>();
        score = UnityEngine.Object.FindObjectOfType<SortingScore>();
        rate = UnityEngine.Object.FindObjectOfType<ThrowRateAccelerationInfinite>();
        // Probability 0 keeps the cat out of the tests that do not look for it. The cat test sets
        // it again after starting.
        UnityEngine.Object.FindObjectOfType<CatInTrashHandler>().showProbability = 0;
        GameEvents.OnBossPhase += () => phases.Add("boss");
        GameEvents.OnBonusPhase += () => phases.Add("bonus");
        GameEvents.OnComboPhase += () => phases.Add("combo");
    }

    /// <summary>Runs frames until the phase has come, closing the new-waste popup as the player does.</summary>
    void RunUntil(string phase)
    {
        WasteAdder adder = UnityEngine.Object.FindObjectOfType<WasteAdder>();
        // The wait is bounded at 3000 frames so a phase that never comes fails on the assertion
        // below instead of hanging.
        for (int frame = 0; frame < 3000 && !phases.Contains(phase); frame++) Host.Frame();
        Assert.Contains(phase, phases);
        phases.Clear();
        // The popup is closed only when it is showing, because the player closes it in play.
        if (adder.wasteAddedPopup.activeSelf) adder.WasteAddedPopupToggle(false);
    }

    static void Sorts(params string[] hows)
    {
        foreach (string how in hows) LevelTests.Sort(how);
    }

    static AudioSource Music(string clip)
    {
        // Picks the player by clip name among the objects tagged Music, or returns null when no
        // clip matches.
        foreach (GameObject player in GameObject.FindGameObjectsWithTag("Music"))
            if (player.GetComponent<AudioSource>().clip.name == clip) return player.GetComponent<AudioSource>();
        return null;
    }

    [Fact]
    public void CombosLeadToTheBossAndBonusPhasesAndMissesEndTheGame()
    {
        StartEndless();
        ComboSystem combo = UnityEngine.Object.FindObjectOfType<ComboSystem>();
        // Two right sorts show Great! with count 2, and the third right sort starts the boss
        // phase.
        Sorts("right", "right");
        Assert.Equal("Great!", combo.comboMessageText.text);
        Assert.Equal("2", combo.comboCountText.text);
        Sorts("right");
        Assert.Equal(new[] { "boss" }, phases);
        // During the boss phase the frequency reads 2 * 0.7 = 1.4, and after the combo phase it
        // reads 2 * 0.9 = 1.8.
        Assert.Equal(2f * 0.7f, generator.frequency, 3);
        RunUntil("bonus");
        RunUntil("combo");
        Assert.Equal(2f * 0.9f, generator.frequency, 3);

        // Wrong, past, wrong in a row is enough to open the end panel.
        Sorts("wrong", "past", "wrong");
        Assert.True(Program.EndPanel().activeSelf);
        Host.Frame();
        Host.Frame();
        // Two frames let the end panel write its count. Spaces are removed because the panel
        // groups digits, as 999 999, so only the digit count is compared.
        Assert.Equal(PlayerPrefs.GetInt("Score").ToString().Length, Program.EndPanel().GetComponent<endlevel>().yourScoreCount.text.Replace(" ", "").Length);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void EachCycleGreysTheGaugesChangesTheMusicAndSpeedsUpToTheLimit()
    {
        StartEndless();
        // With accelerationLimit 1, the second cycle leaves the frequency where the first cycle
        // left it.
        rate.accelerationLimit = 1;
        SpriteRenderer heart = UnityEngine.Object.FindObjectOfType<LifeManager>().hearts[0].GetComponent<SpriteRenderer>();
        Image gaugeFill = GameObject.Find("Gauge Fill").GetComponent<Image>();
        MeshRenderer background = GameObject.Find("Background").GetComponent<MeshRenderer>();
        Host.Frame();

        Sorts("right", "right", "right");
        // In the boss phase the hearts and the gauge fill turn grey and the boss music plays at
        // pitch 1.25. The bonus phase brings back the level music and resets that pitch to 1.
        Assert.Equal(Color.grey, heart.color);
        Assert.Equal(Color.grey, gaugeFill.color);
        Assert.True(Music("boss music").isPlaying);
        Assert.Equal(1.25f, Music("boss music").pitch);
        Assert.False(Music("level music").isPlaying);
        RunUntil("bonus");
        Assert.True(Music("level music").isPlaying);
        Assert.False(Music("boss music").isPlaying);
        Assert.Equal(1f, Music("boss music").pitch);
        RunUntil("combo");
        Assert.Equal(Color.red, heart.color);
        Assert.Equal(Color.green, gaugeFill.color);
        // The background has no material in the first cycle and the sunset sky material after the
        // second.
        Assert.Null(background.material);
        float firstCycle = generator.frequency;

        Sorts("right", "right", "right");
        RunUntil("bonus");
        RunUntil("combo");
        Assert.Equal(firstCycle, generator.frequency);
        Assert.Equal("sunset sky", background.material.name);
    }

    [Fact]
    public void TheBonusCreditsAThousandPerGoodBossPhaseSortOnceShown()
    {
        StartEndless();
        Sorts("right", "right", "right");
        // The first three right sorts start the boss phase. During it two of three sorts are
        // right, so the bonus shows +2000.
        Sorts("right", "wrong", "right");
        RunUntil("bonus");
        Assert.Equal("+2000", score.sortingCount.text);
        // The bonus is shown first and only credited to successfulSortingCalculated after the 2.6
        // s run, when its text is cleared.
        Assert.Equal(0, score.successfulSortingCalculated);
        Host.Run(2.6f);
        Assert.Equal(2000, score.successfulSortingCalculated);
        Assert.Equal(string.Empty, score.sortingCount.text);
    }

    [Fact]
    public void ANewWasteJoinsTheThrowsAndItsPopupPausesTheGame()
    {
        StartEndless();
        WasteAdder adder = UnityEngine.Object.FindObjectOfType<WasteAdder>();
        Sorts("right", "right", "right");
        // This loop stops at the combo phase without RunUntil, so the new-waste popup stays open.
        for (int frame = 0; frame < 3000 && !phases.Contains("combo"); frame++) Host.Frame();
        Assert.True(adder.wasteAddedPopup.activeSelf);
        Assert.Equal("Newspaper", adder.commentText.text);
        float time = TimeManager.timer.GetRawTime();
        int thrown = GameObject.Find("Wastes").transform.childCount;
        // With the popup open, five seconds pass with no change to the raw time or to the number
        // of thrown wastes.
        Host.Run(5);
        Assert.Equal(time, TimeManager.timer.GetRawTime());
        Assert.Equal(thrown, GameObject.Find("Wastes").transform.childCount);

        adder.WasteAddedPopupToggle(false);
        bool newspaper = false;
        // Up to 30 sorts are allowed for a Newspaper waste to be thrown, and names are compared by
        // prefix only.
        for (int i = 0; i < 30 && !newspaper; i++) newspaper = LevelTests.Sort("right").name.StartsWith("Newspaper");
        Assert.True(newspaper);
        Assert.True(TimeManager.timer.GetRawTime() > time);
    }

    [Fact]
    public void AClickedCatAddsTwoThousandOncePerAppearance()
    {
        StartEndless();
        CatInTrashHandler handler = UnityEngine.Object.FindObjectOfType<CatInTrashHandler>();
        handler.showProbability = 0.5f;
        CatInTrashBehaviour cat = UnityEngine.Object.FindObjectOfType<CatInTrashBehaviour>();
        // With probability 0.5 and seed 3, the cat can be clicked within the 300-frame bound.
        for (int frame = 0; frame < 300 && !cat.canBeClicked; frame++) Host.Frame();
        Assert.True(cat.canBeClicked);
        // Two clicks on one appearance credit 2000 once, read after 1.6 s.
        cat.SendMessage("OnMouseDown");
        cat.SendMessage("OnMouseDown");
        Host.Run(1.6f);
        Assert.Equal(2000, score.successfulSortingCalculated);
        Assert.True(handler.catMew.isPlaying);
    }
}
