/*
 * Checks scene routing driven by realm and level data in RealmParameters, with the level number
 * read from the "Level To Play" preference.
 */
using UnityEngine;
using Xunit;

/// <summary>Realm and level routing.</summary>
public class RoutingTests : EngineTest
{
    static RealmParametersObject Green { get { return RealmParameters.instance.greenRealm; } }

    [Fact]
    public void TheLevelButtonSendsANewLevelToItsHelperAndAPlayedOneToTheLevel()
    {
        // The value 2 selects levels[1]. While that level is unplayed the button loads the helper
        // scene, and once played it loads Niveau 2. With sortingHelper empty, the realm's played
        // flag chooses between Levels and the level itself.
        PlayerPrefs.SetInt("Level To Play", 2);
        GameObject button = Inactive("To Level");
        LoadLevelChoice choice = button.AddComponent<LoadLevelChoice>();
        button.AddComponent<LoadLevelChoiceManager>()._loadLevelChoice = choice;
        button.SetActive(true);
        Host.Frame();
        choice.ChooseLevelToLoad();
        Assert.Equal("TitleScreen 1.3", Application.loadedLevelName);
        Green.levels[1].alreadyPlayedLevel = true;
        choice.ChooseLevelToLoad();
        Assert.Equal("Niveau 2", Application.loadedLevelName);

        choice.sortingHelper = "";
        Green.alreadyPlayedRealm = false;
        choice.ChooseLevelToLoad();
        Assert.Equal("Levels", Application.loadedLevelName);
        Green.alreadyPlayedRealm = true;
        choice.ChooseLevelToLoad();
        Assert.Equal("Niveau 2", Application.loadedLevelName);
    }

    [Fact]
    public void TheRealmIdPicksTheRealmAndLevelToPlayItsLevelWithLevelOneAsFallback()
    {
        loadLevel button = new GameObject("Endless").AddComponent<loadLevel>();
        button.realmID = RealmParameters.GREEN_INFINITE;
        button.levelToLoad = "Endless";
        // OnMouseUp loads levelToLoad and makes the realm named by realmID the current one.
        button.SendMessage("OnMouseUp");
        Assert.Equal("Endless", Application.loadedLevelName);
        Assert.Same(RealmParameters.instance.greenInfinite, RealmParameters.realmInstance);

        RealmParameters.SetCurrentRealmID(RealmParameters.GREEN_TRAINING);
        // Values 1 to 3 pick levels[value - 1], while 0, 4 and -1 fall back to levels[0].
        // LevelParameters, enabled after its realm is set, reads the same level.
        int[] played = { 0, 1, 2, 3, 4, -1 };
        int[] expected = { 0, 0, 1, 2, 0, 0 };
        for (int i = 0; i < played.Length; i++)
        {
            PlayerPrefs.SetInt("Level To Play", played[i]);
            Assert.Same(Green.levels[expected[i]], RealmParameters.levelInstance);
            GameObject holder = Inactive("Level Parameters");
            holder.AddComponent<LevelParameters>().realmParameters = Green;
            holder.SetActive(true);
            Assert.Same(Green.levels[expected[i]], LevelParameters.levelParameters);
        }
    }
}
