/*
 * Drives menu behaviours through simulated frames, clicks and key presses, and checks what
 * results: translated labels and sprites, time scale and audio pause, loaded scene names, quit
 * requests and opened addresses. Most objects are built inactive, have their fields wired, and are
 * then activated, so each behaviour starts with its references already set. GuiButton and
 * PauseButton build the pieces that several tests share. Language.CurrentLanguage, Time.timeScale
 * and AudioListener.pause are global, so later steps in a test depend on what earlier steps left
 * in them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Languages and pause, quit and navigation, driven as the player drives them.</summary>
public class MenuTests : EngineTest
{
    /// <summary>
    /// Builds a labelled button as a child of parent and keeps its local transform, since
    /// worldPositionStays is false. The tests click it by its drawn label, and with useDictionary
    /// on, that label follows the current language. The tests pair ids with roles: 0 and 1 pick
    /// French and English, 10 and 11 answer yes and no, 20 goes to the scene in levelName, and 30
    /// closes a box.
    /// </summary>
    static GUIElementGenerator GuiButton(GameObject parent, string text, int id)
    {
        GameObject go = new GameObject(text);
        go.transform.SetParent(parent.transform, false);
        GUIElementGenerator element = go.AddComponent<GUIElementGenerator>();
        element.text = text;
        element.useDictionary = true;
        element.throwAnEvent = true;
        element.id = id;
        return element;
    }

    [Fact]
    public void TheLanguagePromptSetsTheLanguageEverywhereAndCloses()
    {
        // The prompt is left out of the activation loop below, so it starts hidden and only
        // ToggleLanguageChooser shows it.
        GameObject prompt = Inactive("Language Prompt");
        GuiButton(prompt, "Français", 0);
        GuiButton(prompt, "Anglais", 1);
        GameObject menu = Inactive("Menu");
        menu.AddComponent<LanguageChoiceBehaviour>().PromptBox = prompt;
        LanguageButtonBehaviour flagButton = menu.AddComponent<LanguageButtonBehaviour>();
        flagButton.flag = menu.AddComponent<SpriteRenderer>();
        flagButton.flag_images = new[] { new Sprite("french flag"), new Sprite("english flag") };
        flagButton.languageChooser = prompt;
        GameObject title = Inactive("Title");
        title.AddComponent<Text>().text = "Jouer en ligne";
        title.AddComponent<TranslateText>();
        GameObject logo = Inactive("Logo");
        TranslateImage image = logo.AddComponent<TranslateImage>();
        image.image = logo.AddComponent<Image>();
        image.sprites = new[] { new Sprite("french logo"), new Sprite("english logo") };
        GameObject settings = Inactive("Settings");
        GuiButton(settings, "Retour", 30);
        settings.AddComponent<ClosePromptBoxBehaviour>().promptBox = settings;
        foreach (GameObject go in new[] { menu, title, logo, settings }) go.SetActive(true);
        Host.Frame();
        Assert.False(prompt.activeSelf);
        // The flag picks from flag_images by language: index 0 shows before any choice is made,
        // and index 1 shows once English is chosen.
        Assert.Equal("french flag", flagButton.flag.sprite.name);

        flagButton.ToggleLanguageChooser(true);
        Host.Frame();
        Assert.Contains("Anglais", Host.Drawn);
        // One click changes the language everywhere within a single frame. The prompt closes,
        // TranslateText replaces the title's Text, and the logo and flag move to their second
        // sprites.
        Host.Click("Anglais");
        Host.Frame();
        Assert.Equal(Language.e_language.english, Language.CurrentLanguage);
        Assert.False(prompt.activeSelf);
        Assert.Equal("Play online", title.GetComponent<Text>().text);
        Assert.Equal("english logo", image.image.sprite.name);
        Assert.Equal("english flag", flagButton.flag.sprite.name);
        // The settings button was built as "Retour" but is drawn as "Back", so its drawn label
        // follows the current language rather than the text it was built with.
        Assert.Contains("Back", Host.Drawn);

        Host.Click("Back");
        Host.Frame();
        Assert.False(settings.activeSelf);
        // The logo is destroyed before the next change, so the test checks that ChangeLanguage
        // does not fail on a removed TranslateImage and that its Image keeps the English logo
        // while the title returns to French.
        Object.Destroy(logo);
        Host.Frame();
        // ChangeLanguage takes effect at once, because the title is checked with no frame in
        // between.
        new GameObject("Controls").AddComponent<LanguageControls>().ChangeLanguage(Language.e_language.french);
        Assert.Equal("Jouer en ligne", title.GetComponent<Text>().text);
        Assert.Equal("english logo", image.image.sprite.name);

        // The prompt box closes again each time it is shown.
        settings.SetActive(true);
        Host.Frame();
        // With the language back to French, the same button is found by its French label and id 30
        // still closes the box.
        Host.Click("Retour");
        Host.Frame();
        Assert.False(settings.activeSelf);
    }

    /// <summary>
    /// Builds the pause button with its SoundControl and two textures. currentTexture starts on the
    /// first texture, so the button is clicked as "pause" and then, once paused, as "resume". The
    /// object is activated only after every field is set.
    /// </summary>
    ReturnMenuButton PauseButton()
    {
        GameObject ui = Inactive("Interface");
        ReturnMenuButton button = ui.AddComponent<ReturnMenuButton>();
        button.soundControl_script = ui.AddComponent<SoundControl>();
        button.menuTexture = new[] { new Texture2D("pause"), new Texture2D("resume") };
        button.currentTexture = button.menuTexture[0];
        ui.SetActive(true);
        return button;
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndRestoresTheEarlierState()
    {
        ReturnMenuButton button = PauseButton();
        Host.Frame();
        Host.Click("pause");
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Host.Click("resume");
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);

        // MakeGamePauseOnEnabled pauses the game through the pause button when it is enabled. On
        // disable it restores the earlier state: the game resumes if it was running, and stays
        // paused after setPause(true).
        GameObject menu = Inactive("Pause Menu");
        menu.AddComponent<MakeGamePauseOnEnabled>().pauseMenu_script = button;
        menu.SetActive(true);
        Assert.Equal(0, Time.timeScale);
        menu.SetActive(false);
        Assert.Equal(1, Time.timeScale);
        button.setPause(true);
        menu.SetActive(true);
        menu.SetActive(false);
        Assert.Equal(0, Time.timeScale);

        // MakePauseOnEnabled behaves differently. Time is already stopped by setPause(true) when
        // this object is enabled, yet disabling it sets the time scale back to 1.
        GameObject freeze = Inactive("Freeze");
        freeze.AddComponent<MakePauseOnEnabled>();
        freeze.SetActive(true);
        Assert.Equal(0, Time.timeScale);
        freeze.SetActive(false);
        Assert.Equal(1, Time.timeScale);

        // The button is added while the menu is inactive, so it starts along with the menu. Its id
        // 20 and levelName "Menu" make it load that scene.
        GuiButton(menu, "RETOUR AU MENU", 20).levelName = "Menu";
        Host.Scene("Menu", () => { });
        menu.SetActive(true);
        // Enabling the pause menu also pauses the audio listener. Leaving through the button must
        // undo both pause effects, not only load the scene.
        Assert.True(AudioListener.pause);
        Host.Frame();
        Host.Click("RETOUR AU MENU");
        Host.Frame();
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void TheQuitLevelPromptKeepsThePauseStateOrLeavesTheLevel()
    {
        // QuitLevel is added while the object is inactive and gets previousLevel before the object
        // is enabled again, so it starts knowing which scene to leave for.
        ReturnMenuButton button = PauseButton();
        button.gameObject.SetActive(false);
        QuitLevel quit = button.gameObject.AddComponent<QuitLevel>();
        quit.previousLevel = "Levels";
        button.gameObject.SetActive(true);
        Host.Scene("Levels", () => { });
        Host.Frame();

        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("Quitter la partie ?", Host.Drawn);
        Host.Click("Non");
        Host.Frame();
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("Oui", Host.Drawn);

        // The prompt is opened on a game that is already paused, and a second Escape leaves time
        // stopped. The prompt therefore does not resume a pause it did not cause.
        button.setPause(true);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);

        // Oui loads previousLevel and sets time back to 1, even though the prompt had paused it.
        button.setPause(false);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Host.Click("Oui");
        Host.Frame();
        Assert.Equal("Levels", Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void EscapeOpensTheQuitPromptsAndTheirButtonsQuitOrClose()
    {
        GameObject box = Inactive("Prompt Box");
        GuiButton(box, "Oui", 10);
        GuiButton(box, "Non", 11);
        GameObject manager = Inactive("Manager");
        // On one Escape, QuitApplicationBehaviour shows the box and ApplicationManager shows
        // quitMenu.
        manager.AddComponent<QuitApplicationBehaviour>().PromptBox = box;
        GameObject quitMenu = Inactive("Quit Menu");
        manager.AddComponent<ApplicationManager>().quitMenu = quitMenu;
        manager.SetActive(true);
        Host.Frame();

        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(box.activeSelf);
        Assert.True(quitMenu.activeSelf);
        Host.Click("Non");
        Host.Frame();
        Assert.False(box.activeSelf);
        Assert.Equal(0, Host.QuitRequests);
        // Non raised no quit request. The next Escape reopens the box and also raises the first
        // request, and Oui then raises another.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(box.activeSelf);
        Assert.Equal(1, Host.QuitRequests);
        Host.Click("Oui");
        Host.Frame();
        Assert.Equal(2, Host.QuitRequests);
        // Disabling the manager object stops its behaviours from reacting to Escape, so the
        // popup's requests are counted on their own.
        manager.SetActive(false);

        GameObject popup = Inactive("Quit Popup");
        popup.AddComponent<QuitApplication>();
        popup.SetActive(true);
        // The language is switched before the popup draws, so its texts are "Exit ?", "No" and
        // "Yes". It stays English for the level prompt below, whose Oui button is therefore
        // clicked as "Yes".
        Language.CurrentLanguage = Language.e_language.english;
        Host.Frame();
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Contains("Exit ?", Host.Drawn);
        Host.Click("No");
        Host.Frame();
        Host.Frame();
        Assert.DoesNotContain("Exit ?", Host.Drawn);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Host.Click("Yes");
        Host.Frame();
        Assert.Equal(3, Host.QuitRequests);
        popup.SetActive(false);

        GameObject levelBox = Inactive("Level Prompt");
        GameObject level = Inactive("Level");
        level.AddComponent<QuitLevelBehaviour>().PromptBox = levelBox;
        // The button is added after the behaviour gets its box. Here id 10 is expected to close
        // the level box.
        GuiButton(levelBox, "Oui", 10);
        level.SetActive(true);
        Host.Frame();
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(levelBox.activeSelf);
        Host.Click("Yes");
        Host.Frame();
        Assert.False(levelBox.activeSelf);
    }

    [Fact]
    public void NavigationLoadsItsScenesAndOpensItsAddress()
    {
        // Each target scene is registered with an empty setup, so the loads below have a scene to
        // go to and build nothing.
        foreach (string scene in new[] { "Title", "TitleScreen", "Niveau 1", "Previous" }) Host.Scene(scene, () => { });
        new GameObject("Events").AddComponent<GameEvents>();
        new GameObject("Manager").AddComponent<GameManager>().titleScene = "Title";
        Host.Frame();
        // Firing the level-exit event makes GameManager load its titleScene without a frame in
        // between.
        GameEvents.ExecuteOnLevelExit();
        Assert.Equal("Title", Application.loadedLevelName);

        // returnMenu and replay act on the OnMouseDown message itself and load their scenes with
        // no frame. GoBack waits for Escape during a frame instead.
        new GameObject("Menu").AddComponent<returnMenu>().SendMessage("OnMouseDown");
        Assert.Equal("TitleScreen", Application.loadedLevelName);
        new GameObject("Replay").AddComponent<replay>().SendMessage("OnMouseDown");
        Assert.Equal("Niveau 1", Application.loadedLevelName);
        new GameObject("Back").AddComponent<GoBack>().previousLevel = "Previous";
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal("Previous", Application.loadedLevelName);
        // URLActions passes the address to the host, which records it.
        new GameObject("Link").AddComponent<URLActions>().OpenURL("http://localhost/donate");
        Assert.Equal(new[] { "http://localhost/donate" }, Host.OpenedURLs);
    }
}
