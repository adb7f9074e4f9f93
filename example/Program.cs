/*
 * Drives the game from the command line: it checks the arguments, fixes the random seed, runs
 * Game.Install, and then either plays the endless mode or walks through the Levels menu, the
 * transition screen, the chosen level, its end panel and the Levels menu again. Each letter of the
 * sorts argument is used for one thrown waste. NextWaste steps frames until an undelivered waste
 * is launched, and Send delivers it by messages to a bin's detection area and the bin, or to the
 * Ground. The sent set is shared between the two, so a waste is handed out only once. The exit
 * code is 2 for bad arguments, 1 for a locked level or letters that ran out, and 0 otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host program: does the engine's part on the stand-in (loads scenes, runs frames, plays the
/// player and the physics) and prints what each screen shows.
/// Usage: example &lt;level&gt; &lt;sorts&gt; or example endless &lt;sorts&gt;, each letter of sorts
/// the bin that the next thrown waste falls into: G green, B black, Y yellow, - past the bins.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each Host.Frame advances 1/30 s, so NextWaste's default 30 s timeout is about 900 frames.
    /// </summary>
    public const float FrameTime = 1f / 30f;

    public static int Main(string[] args)
    {
        int level = 0;
        // The level is parsed only when the first argument is not "endless". For example, "2 GY-B"
        // gives level 2 and four letters.
        if (args.Length != 2 || (args[0] != "endless" && !int.TryParse(args[0], out level)))
        {
            Console.WriteLine("usage: example <level>|endless <sorts>   (sorts: G green, B black, Y yellow, - past the bins)");
            return 2;
        }
        // A fixed seed, so the random draws repeat from run to run.
        UnityEngine.Random.seed = 1;
        Game.Install();
        // Uppercased, so "gy-b" works too and queues G, Y, -, B.
        Queue<char> sorts = new Queue<char>(args[1].ToUpperInvariant());
        if (args[0] == "endless") return PlayEndless(sorts);
        Application.LoadLevel("Levels");
        Host.Frame(FrameTime);
        PrintLevels();

        LevelManager manager = UnityEngine.Object.FindObjectOfType<LevelManager>();
        // Refuses level 0, numbers above the three buttons, and a level whose Button is not
        // interactable.
        if (level < 1 || level > manager.levels.Length || !manager.levels[level - 1].GetComponent<Button>().interactable)
        {
            Console.WriteLine("\nLevel " + level + " can't be chosen: it is locked.");
            return 1;
        }
        Console.WriteLine("\nLevel " + level + " chosen.");
        manager.LoadLevel(level);
        Host.Frame(FrameTime);
        WasteInformations infos = UnityEngine.Object.FindObjectOfType<WasteInformations>();
        // If the loaded scene has no WasteInformations, there is no new-waste screen and play
        // starts in the scene already loaded.
        if (infos != null)
        {
            Console.WriteLine("== " + Application.loadedLevelName + ": " + UnityEngine.Object.FindObjectOfType<LevelNumberText>().levelNumberTexts[0].text);
            PrintNewWaste(infos);
            // Steps through the new-waste pages while the Next button is shown, printing each one.
            while (infos.ToNextWasteButton.activeSelf)
            {
                infos.NextWasteInfos();
                PrintNewWaste(infos);
            }
            // Does what clicking the To Level button does, loading the level named in levelToLoad.
            infos.ToLevelButton.GetComponent<loadLevel>().LoadChosenLevel();
        }
        else Console.WriteLine("No new waste in this level.");

        Console.WriteLine("\n== " + Application.loadedLevelName);
        if (!PlayLevel(sorts))
        {
            Console.WriteLine("The sorts ran out before the level ended.");
            return 1;
        }
        PrintEndPanel();

        // Returns to the Levels menu so the printout shows the stars and locks after the game.
        Application.LoadLevel("Levels");
        Host.Frame(FrameTime);
        Console.WriteLine();
        PrintLevels();
        return 0;
    }

    // ------------------------------------------------------------------ the player and the physics

    /// <summary>Runs frames until the next waste is thrown and launched (null when the level ends first).</summary>
    public static GameObject NextWaste(float timeout = 30, Action eachFrame = null)
    {
        Transform container = GameObject.Find("Wastes").transform;
        for (float t = 0; t < timeout; t += FrameTime)
        {
            if (eachFrame != null) eachFrame();
            // The end panel being active means the level is over, and null tells the caller so.
            if (EndPanel().activeSelf) return null;
            // A waste counts as thrown once its collider is enabled and it is not in sent. The
            // gameObject test uses Unity's boolean check to skip destroyed objects.
            foreach (Transform waste in container)
                if (waste.gameObject && waste.GetComponent<Collider2D>().enabled && !sent.Contains(waste.gameObject))
                    return waste.gameObject;
            // The frame advances only after the check, so a waste that is already waiting is
            // returned without a frame passing.
            Host.Frame(FrameTime);
        }
        return null;
    }

    /// <summary>
    /// Every waste sent during this run. Without it, NextWaste would return a waste that is still
    /// falling after delivery.
    /// </summary>
    static readonly HashSet<GameObject> sent = new HashSet<GameObject>();

    /// <summary>
    /// Sends the waste where the physics engine would: through the detection area into the bin that
    /// the letter names, or out past the bins ('-', or a bin the level lacks).
    /// </summary>
    public static void Send(GameObject waste, char bin)
    {
        // Marked before the messages, so the next NextWaste skips it even if it stays in the
        // container.
        sent.Add(waste);
        Collider2D collider = waste.GetComponent<Collider2D>();
        // dynamic because the bin holds either GrabBehaviour or GrabBehaviourInfinite. Both expose
        // firstDetection.
        dynamic target = Bin(bin);
        if (target == null)
        {
            // '-', any other letter, or a colour the level lacks all end at the Ground's exit
            // trigger.
            GameObject.Find("Ground").SendMessage("OnTriggerExit2D", collider);
            return;
        }
        FirstWasteDetection detection = target.firstDetection;
        // The detection area gets the waste first and then the bin, the order in which a falling
        // waste would reach them.
        detection.gameObject.SendMessage("OnTriggerEnter2D", collider);
        ((Component)target).gameObject.SendMessage("OnTriggerEnter2D", collider);
    }

    /// <summary>The bin's GrabBehaviour (or GrabBehaviourInfinite) for the letter, or null.</summary>
    static Component Bin(char letter)
    {
        // 'G', 'B' and 'Y' give 1, 2 and 3. Any other letter gives -1 + 1 = 0, which matches no
        // trashId, so Bin returns null.
        int colour = "GBY".IndexOf(letter) + 1;
        foreach (Transform child in GameObject.Find("Trashes").transform)
        {
            dynamic grab = (Component)child.GetComponent<GrabBehaviour>() ?? child.GetComponent<GrabBehaviourInfinite>();
            // Level 1 has no black bin, so 'B' there returns null and the waste falls past the
            // bins.
            if (grab != null && (int)grab.trashId == colour) return grab;
        }
        return null;
    }

    /// <summary>Says where the letter sends the waste and whether that is its bin.</summary>
    static string Where(GameObject waste, char bin)
    {
        // Removes "(Clone)" from instantiated names, so "Can(Clone)" prints as "Can".
        string name = waste.name.Replace("(Clone)", "");
        if (Bin(bin) == null) return name + " falls past the bins: wrong";
        // Right when the letter's number equals the waste's trashIndex. Can has 3, so 'Y' (2 + 1)
        // is right and 'G' is wrong.
        bool right = "GBY".IndexOf(bin) + 1 == waste.GetComponent<WasteInfos>().trashIndex;
        return name + " into the " + Game.binNames["GBY".IndexOf(bin)].ToLower() + " bin: " + (right ? "right" : "wrong");
    }

    public static GameObject EndPanel() { return UnityEngine.Object.FindObjectOfType<ScoreManager>().endPanel; }

    /// <summary>Plays the level to its end, one letter a thrown waste; false when the letters run out first.</summary>
    static bool PlayLevel(Queue<char> sorts)
    {
        // One frame after loading, before the first status line.
        Host.Frame(FrameTime);
        PrintStatus("Start");
        for (GameObject waste = NextWaste(); waste != null; waste = NextWaste())
        {
            // A waste is waiting but no letter is left, so the level cannot be finished.
            if (sorts.Count == 0) return false;
            char bin = sorts.Dequeue();
            string what = Where(waste, bin);
            Send(waste, bin);
            PrintStatus(what);
        }
        // Two more frames after the last waste before checking the end panel. The loop also ends
        // when NextWaste times out, in which case the panel is still hidden and the result is
        // false.
        Host.Frame(FrameTime);
        Host.Frame(FrameTime);
        return EndPanel().activeSelf;
    }

    /// <summary>
    /// The endless mode, started as the title screen's button does (loadLevel, realm 1). The player
    /// closes each new-waste popup and clicks the cat whenever it shows.
    /// </summary>
    static int PlayEndless(Queue<char> sorts)
    {
        // A new object in the current scene, set up like the title screen's endless button, with
        // the infinite realm.
        loadLevel button = new GameObject("Endless Button").AddComponent<loadLevel>();
        button.levelToLoad = "Endless";
        button.realmID = RealmParameters.GREEN_INFINITE;
        button.LoadChosenLevel();
        Host.Frame(FrameTime);
        Console.WriteLine("== " + Application.loadedLevelName);
        WasteGenerator generator = UnityEngine.Object.FindObjectOfType<WasteGenerator>();
        SortingScore score = UnityEngine.Object.FindObjectOfType<SortingScore>();
        ComboSystem combo = UnityEngine.Object.FindObjectOfType<ComboSystem>();
        WasteAdder adder = UnityEngine.Object.FindObjectOfType<WasteAdder>();
        LifeManager life = UnityEngine.Object.FindObjectOfType<LifeManager>();
        // The handlers are added to GameEvents' static events on each call and are never removed.
        GameEvents.OnBossPhase += () => Console.WriteLine("-- Boss phase: interval " + generator.frequency.ToString("0.00") + " s");
        GameEvents.OnBonusPhase += () => Console.WriteLine("-- Bonus phase: " + score.sortingCount.text);
        GameEvents.OnComboPhase += () => Console.WriteLine("-- Combo phase: interval " + generator.frequency.ToString("0.00") + " s");
        // The last successfulSortingCalculated printed, so "Points added" appears only when the
        // value changes.
        int credited = 0;
        Action player = () =>
        {
            // Closing the popup every frame acts as the player dismissing each new-waste popup as
            // soon as it shows.
            if (adder.wasteAddedPopup.activeSelf)
            {
                Console.WriteLine("New waste added: " + adder.commentText.text + " (" + adder.wastePlaceholder.sprite.name + ", " + adder.trashPlaceholder.sprite.name + "); the game waits");
                adder.WasteAddedPopupToggle(false);
            }
            CatInTrashBehaviour cat = UnityEngine.Object.FindObjectOfType<CatInTrashBehaviour>();
            if (cat != null && cat.canBeClicked)
            {
                Console.WriteLine("The cat shows: click!");
                // An OnMouseDown message acts as a click on the cat.
                cat.SendMessage("OnMouseDown");
            }
            if (score.successfulSortingCalculated != credited)
            {
                credited = score.successfulSortingCalculated;
                Console.WriteLine("-- Points added: total " + score.totalScoreCount.text);
            }
        };
        for (GameObject waste = NextWaste(30, player); waste != null; waste = NextWaste(30, player))
        {
            if (sorts.Count == 0)
            {
                Console.WriteLine("The sorts ran out before the game ended.");
                return 1;
            }
            char bin = sorts.Dequeue();
            string what = Where(waste, bin);
            Send(waste, bin);
            string comboText = (combo.comboMessageText.text + " " + combo.comboMultiText.text + combo.comboCountText.text).Trim();
            // Hearts are clamped at 0 for display, so a negative lifeNumber prints as 0.
            Console.WriteLine(what.PadRight(36) + " " + comboText.PadRight(12) + " hearts " + Math.Max(life.lifeNumber, 0) + "  interval " + generator.frequency.ToString("0.00") + " s  total " + score.totalScoreCount.text);
        }
        Host.Frame(FrameTime);
        Host.Frame(FrameTime);
        endlevel end = EndPanel().GetComponent<endlevel>();
        Console.WriteLine("\n== End of game");
        Console.WriteLine(end.yourScoreText.text + ": " + end.yourScoreCount.text + "   " + end.bestScoreText.text + ": " + end.bestScoreCount.text);
        return 0;
    }

    // ------------------------------------------------------------------ what the screens show

    static void PrintLevels()
    {
        Console.WriteLine("== " + Application.loadedLevelName);
        foreach (GameObject level in UnityEngine.Object.FindObjectOfType<LevelManager>().levels)
        {
            string stars = "";
            // '*' for an active "Star i" and '.' otherwise, so two stars print as "**.".
            for (int i = 1; i <= 3; i++) stars += level.transform.Find("Stars").Find("Star " + i).gameObject.activeSelf ? "*" : ".";
            // A level is reported open when its Button is interactable.
            Console.WriteLine(level.name + ": stars " + stars + (level.GetComponent<Button>().interactable ? "  open" : "  locked"));
        }
    }

    static void PrintNewWaste(WasteInformations infos)
    {
        Console.WriteLine("New waste: " + infos.commentText.text + " (" + infos.wastePlaceholder.sprite.name + ", " + infos.trashPlaceholder.sprite.name + ")");
        Console.WriteLine("  " + infos.commentLongText.text);
        Console.WriteLine(infos.ToNextWasteButton.activeSelf ? "  [Next]" : "  [To the level]");
    }

    static void PrintStatus(string what)
    {
        Slider gauge = GameObject.FindWithTag("SortingGauge").GetComponent<Slider>();
        LifeManager life = UnityEngine.Object.FindObjectOfType<LifeManager>();
        WasteGenerator generator = UnityEngine.Object.FindObjectOfType<WasteGenerator>();
        // Shows the sorting gauge as value/maxValue, for example "gauge 2/3".
        Console.WriteLine(what.PadRight(36) + " gauge " + gauge.value + "/" + gauge.maxValue + "  hearts " + Math.Max(life.lifeNumber, 0) + "  interval " + generator.frequency.ToString("0.00") + " s");
    }

    static void PrintEndPanel()
    {
        endlevel end = EndPanel().GetComponent<endlevel>();
        Console.WriteLine("\n== End of level");
        Console.WriteLine(end.yourScoreText.text + ": " + end.yourScoreCount.text + "   " + end.bestScoreText.text + ": " + end.bestScoreCount.text);
        EndLevelActions actions = end._endLevelActions;
        EndLevelHelp help = actions._endLevelHelp;
        // The help panel is up only when EndLevelHelp showed it. The missed wastes are listed,
        // then the end is resumed and the score registered before one more frame.
        if (help.endHelpPanel.activeSelf)
        {
            Console.WriteLine("Help: the missed wastes above their bins");
            for (int i = 0; i < help.trashes.Length; i++)
                foreach (Transform missed in help.trashes[i].transform)
                    Console.WriteLine("  " + missed.GetComponent<SpriteRenderer>().sprite.name + " goes in the " + Game.binNames[i].ToLower() + " bin");
            // The help panel's button, as the scene wires it.
            help.ResumeEnd();
            actions.RegisterScore();
            Host.Frame(FrameTime);
        }
        int stars = 0;
        // A star counts as lit only when its colour is exactly white.
        foreach (Image star in actions._ratingWithStars.stars) if (star.color == Color.white) stars++;
        Console.WriteLine("Stars: " + stars + " of 3   next button " + (actions._ratingWithStars.nextButton.interactable ? "on" : "off"));
    }
}
