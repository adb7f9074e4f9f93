/*
 * Builds the game's data and scenes by hand: Install creates the "ObjectReferences" object with
 * its RealmParameters, fills in the two realms' level parameters, and registers one builder per
 * scene name with Host. Each builder calls Open, creates its root objects inactive through Root,
 * wires their components and fields, and then calls Close to activate the collected roots. The
 * roots list is shared between these helpers, so Root must only run between an Open and its Close.
 * Waste prefabs are made once per name and cached, so the levels, the transition screen and the
 * endless adder share the same prefab objects until the next Install clears the cache.
 * LevelBasics, Targets, BinPrefabs and EndPanel hold the parts that finite and endless scenes have
 * in common.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the game's scene files and resources hold, built on the engine stand-in: the
/// "ObjectReferences" resource and the scenes that the game visits, each with just the objects,
/// components and field values that the scripts read.
/// </summary>
public static class Game
{
    /// <summary>
    /// Kept across Install calls, so the object and its RealmParameters component are created only
    /// on the first call. Later calls only overwrite the realm fields.
    /// </summary>
    static GameObject objectReferences;
    /// <summary>
    /// Roots of the scene being built. Open replaces the list and Close reads it. Root adds to it
    /// only when activeAtLoad is true.
    /// </summary>
    static List<GameObject> roots;
    /// <summary>
    /// Waste prefabs keyed by the name in the first column of wastes. Install clears the cache, so
    /// each Install builds fresh prefabs for the new level parameters.
    /// </summary>
    static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>The green realm's wastes in the order its levels bring them in, with their comments.</summary>
    static readonly string[,] wastes =
    {
        { "Bottle", "1", "Glass bottle", "Glass goes in the green bin, without its cap." },
        { "Can", "3", "Drink can", "Cans, tins and plastic bottles go in the yellow bin." },
        { "Banana", "2", "Banana peel", "Food scraps go in the black bin." },
        { "Newspaper", "3", "Newspaper", "Paper and cardboard go in the yellow bin." },
    };

    /// <summary>
    /// Index i is bin colour i + 1 (grab.trashId is (Trash.Colors)(i + 1)). The second column of
    /// wastes uses the same 1-based numbers, and Program's "GBY" letters follow this order: Green
    /// 1, Black 2, Yellow 3.
    /// </summary>
    public static readonly string[] binNames = { "Green", "Black", "Yellow" };

    /// <summary>Gives the resource and the scene builders; the realms start unplayed.</summary>
    public static void Install()
    {
        // Without this, a second Install would hand the new levels the prefabs built by the
        // previous one.
        prefabs.Clear();
        if (objectReferences == null)
        {
            // Built once: RealmParameters keeps the first one it loads for the whole run.
            // RealmParameters loads this resource as soon as its statics first initialize, so the
            // resource is given before the component is added.
            objectReferences = Host.Prefab("ObjectReferences");
            Host.Resource("ObjectReferences", objectReferences);
            objectReferences.AddComponent<RealmParameters>();
        }
        // Read from the held object whether it was just made or reused. The realm fields below are
        // therefore reassigned on every Install.
        RealmParameters references = objectReferences.GetComponent<RealmParameters>();
        // Each level gives its bin colours, wasteCount (how many rows of wastes, from the top),
        // wastesToSort, stepCount, startingRate and fastestRate. Level 1 uses only Bottle (bin 1)
        // and Can (bin 3), matching its green and yellow bins. Levels 2 and 3 add Banana, but
        // Newspaper is never in a level's waste list.
        references.greenRealm = Realm(
            Level(new[] { Trash.Colors.Green, Trash.Colors.Yellow }, 2, 3, 3, 2.5f, 1f),
            Level(new[] { Trash.Colors.Green, Trash.Colors.Black, Trash.Colors.Yellow }, 3, 4, 4, 2.5f, 1f),
            Level(new[] { Trash.Colors.Green, Trash.Colors.Black, Trash.Colors.Yellow }, 3, 5, 5, 2f, 0.8f));
        // As the realm asset holds it after a first game: level 1 played with two stars.
        references.greenRealm.alreadyPlayedRealm = true;
        references.greenRealm.levels[0].alreadyPlayedLevel = true;
        references.greenRealm.levels[0].starsCount = 2;
        // The endless realm has one level with all three bins and wasteCount 1, so it starts with
        // Bottle alone. The Waste Adder in BuildEndless brings in Newspaper.
        references.greenInfinite = Realm(
            Level(new[] { Trash.Colors.Green, Trash.Colors.Black, Trash.Colors.Yellow }, 3, 1, 1, 2f, 0.5f));
        Host.Resource("ObjectReferences", objectReferences);

        // The scene names map to builders that Host runs when a scene of that name is loaded.
        Host.Scene("Levels", BuildLevels);
        Host.Scene("Niveau Transition", BuildTransition);
        // "Niveau 1" to "Niveau 3" share BuildLevel. It takes no level number, so all three scenes
        // get the same objects.
        for (int n = 1; n <= 3; n++) Host.Scene("Niveau " + n, BuildLevel);
        Host.Scene("Endless", BuildEndless);
        // The game starts in the training realm. PlayEndless switches to GREEN_INFINITE through
        // its loadLevel button.
        RealmParameters.currentRealmID = RealmParameters.GREEN_TRAINING;
    }

    /// <summary>
    /// The params array becomes the realm's levels in the order given, so the first argument is
    /// level 1.
    /// </summary>
    static RealmParametersObject Realm(params RealmParametersObject.Parameters[] levels)
    {
        RealmParametersObject realm = ScriptableObject.CreateInstance<RealmParametersObject>();
        realm.levels = levels;
        return realm;
    }

    /// <summary>
    /// Takes the first wasteCount rows of wastes in table order; for example, wasteCount 3 gives
    /// Bottle, Can and Banana. wasteCount must not exceed the four rows. scoreFor3Starts is 10000
    /// for every level.
    /// </summary>
    static RealmParametersObject.Parameters Level(Trash.Colors[] trashes, int wasteCount, int wastesToSort, int stepCount, float startingRate, float fastestRate)
    {
        GameObject[] levelWastes = new GameObject[wasteCount];
        for (int i = 0; i < wasteCount; i++) levelWastes[i] = Waste(i);
        return new RealmParametersObject.Parameters
        {
            trashes = trashes, wastes = levelWastes, wastesToSort = wastesToSort, stepCount = stepCount,
            startingRate = startingRate, fastestRate = fastestRate, scoreFor3Starts = 10000,
        };
    }

    /// <summary>The prefab of the green realm's i-th waste.</summary>
    public static GameObject Waste(int i)
    {
        // i must be a row of wastes (0 to 3). A larger index throws IndexOutOfRangeException.
        string name = wastes[i, 0];
        // A repeated index returns the cached prefab, so Level and BuildTransition can ask for the
        // same waste without building it twice.
        if (prefabs.TryGetValue(name, out GameObject prefab)) return prefab;
        prefab = Host.Prefab(name);
        prefab.tag = "Waste";
        // CreateWasteLists keeps a copy's Transform and the component after it, its SpriteRenderer.
        prefab.AddComponent<SpriteRenderer>().sprite = new Sprite(name.ToLower(), 120, 200);
        WasteInfos infos = prefab.AddComponent<WasteInfos>();
        infos.index = i;
        // The waste's bin number in binNames order; Can gives 3, which is Yellow. Program's Where
        // compares this number with the letter it sends the waste by.
        infos.trashIndex = int.Parse(wastes[i, 1]);
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<BoxCollider2D>();
        prefab.AddComponent<ShotScript>();
        // Stores the prefab in the cache and returns it in one expression.
        return prefabs[name] = prefab;
    }

    // ------------------------------------------------------------------ scene file helpers

    /// <summary>A root object; it stays inactive until the scene is complete, as a scene file loads.</summary>
    static GameObject Root(string name, bool activeAtLoad = true)
    {
        GameObject go = new GameObject(name);
        // Set inactive before any component is added, so the components are all wired before Close
        // turns the object on.
        go.SetActive(false);
        // Roots left out of the list stay inactive after Close. EndPanel uses this for the end
        // panel, which ScoreManager shows later.
        if (activeAtLoad) roots.Add(go);
        return go;
    }

    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // worldPositionStays is false and localPosition is set next, so x and y are offsets from
        // the parent.
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

    static Text Label(GameObject parent, string name, string text = "")
    {
        Text label = Add<Text>(Child(parent, name));
        label.text = text;
        return label;
    }

    static Image Picture(GameObject parent, string name) { return Add<Image>(Child(parent, name)); }

    /// <summary>
    /// Reads the arguments as (time, value) pairs. Integer division drops a trailing odd value, so
    /// Curve(0, 0, 0.25f, 1, 0.5f, 0) gives three keys.
    /// </summary>
    static AnimationCurve Curve(params float[] timesAndValues)
    {
        Keyframe[] keys = new Keyframe[timesAndValues.Length / 2];
        for (int i = 0; i < keys.Length; i++) keys[i] = new Keyframe(timesAndValues[2 * i], timesAndValues[2 * i + 1]);
        return new AnimationCurve(keys);
    }

    /// <summary>
    /// Must run before Root in each builder, because Root adds to this list.
    /// </summary>
    static void Open() { roots = new List<GameObject>(); }

    static void Close()
    {
        // Activating a root leaves a child's own active flag unchanged, so children set inactive
        // on purpose (the normal screen, popups, the help panel) stay hidden.
        foreach (GameObject go in roots) go.SetActive(true);
    }

    static Sprite[] Sprites(params string[] names)
    {
        Sprite[] sprites = new Sprite[names.Length];
        for (int i = 0; i < names.Length; i++) sprites[i] = new Sprite(names[i]);
        return sprites;
    }

    static AudioClip[] Clips(params string[] names)
    {
        AudioClip[] clips = new AudioClip[names.Length];
        for (int i = 0; i < names.Length; i++) clips[i] = new AudioClip(names[i]);
        return clips;
    }

    // ------------------------------------------------------------------ scenes

    /// <summary>"Levels": one button a level, its stars and its decor, and the LevelManager.</summary>
    static void BuildLevels()
    {
        Open();
        GameObject[] levels = new GameObject[3];
        for (int i = 0; i < levels.Length; i++)
        {
            // Program's PrintLevels reads these roots through LevelManager.levels, by index: level
            // n is levels[n - 1].
            GameObject level = levels[i] = Root("Level " + (i + 1));
            Add<Animator>(level);
            Add<Button>(level);
            SwitchActiveGO look = Add<SwitchActiveGO>(level);
            // The Open child is the enabled state and the Lock child the disabled one.
            look.enabledState = new[] { Child(level, "Open") };
            look.disabledState = new[] { Child(level, "Lock") };
            GameObject starsObject = Child(level, "Stars");
            SwitchActiveGO stars = Add<SwitchActiveGO>(starsObject);
            // Program's PrintLevels finds "Stars/Star i" by these exact names and counts the
            // active ones.
            stars.enabledState = new[] { Child(starsObject, "Star 1"), Child(starsObject, "Star 2"), Child(starsObject, "Star 3") };
            stars.disabledState = new[] { Child(starsObject, "No Star 1"), Child(starsObject, "No Star 2"), Child(starsObject, "No Star 3") };
            GameObject decor = Child(level, "Decor");
            MakeItGrey grey = Add<MakeItGrey>(decor);
            // Numbered from 1, matching the "Level n" root names.
            grey.level = i + 1;
            grey.moopeez = Child(decor, "Moopeez");
            Add<SpriteRenderer>(grey.moopeez);
            grey._greyScale = new Material("Greyscale");
            grey._floatingObject = Add<FloatingObject>(grey.moopeez);
        }
        LevelManager manager = Add<LevelManager>(Root("Level Manager"));
        manager.levels = levels;
        // Level 1 is marked available. Program refuses a level whose Button is not interactable.
        manager.firstLevelAvailable = true;
        Close();
    }

    /// <summary>"Niveau Transition": the new wastes screen and the level number.</summary>
    static void BuildTransition()
    {
        Open();
        GameObject screen = Root("New Wastes");
        WasteInformations infos = Add<WasteInformations>(screen);
        infos.normalScreen = Child(screen, "Normal Screen");
        // Starts hidden, while the popup and its buttons stay active under the root.
        infos.normalScreen.SetActive(false);
        infos.wasteAddedPopup = Child(screen, "Popup");
        infos.trashPlaceholder = Add<SpriteRenderer>(Child(screen, "Bin"));
        infos.wastePlaceholder = Add<SpriteRenderer>(Child(screen, "Waste"));
        infos.ToNextWasteButton = Child(screen, "Next Waste");
        Add<Button>(infos.ToNextWasteButton);
        infos.ToLevelButton = Child(screen, "To Level");
        Add<Button>(infos.ToLevelButton);
        loadLevel toLevel = Add<loadLevel>(infos.ToLevelButton);
        // Read when this scene is built, so "Level To Play" must be saved before the transition
        // scene loads. For example, 2 gives "Niveau 2". A missing key makes GetInt return 0,
        // giving "Niveau 0".
        toLevel.levelToLoad = "Niveau " + PlayerPrefs.GetInt("Level To Play");
        toLevel.realmID = RealmParameters.GREEN_TRAINING;
        infos.hyperlinkButton = Add<Button>(Child(screen, "Hyperlink"));
        // All four rows of wastes. The prefab, short comment and long comment for a waste share
        // one index across the three arrays.
        int count = wastes.GetLength(0);
        infos.wastesToAdd = new GameObject[count];
        infos.comments = new string[count];
        infos.commentslong = new string[count];
        for (int i = 0; i < count; i++)
        {
            infos.wastesToAdd[i] = Waste(i);
            infos.comments[i] = wastes[i, 2];
            infos.commentslong[i] = wastes[i, 3];
        }
        // Sprites in binNames order, so a waste's bin number minus one picks its bin sprite.
        infos.trashSprites = Sprites("green bin", "black bin", "yellow bin");
        infos.commentText = Label(screen, "Comment");
        infos.commentLongText = Label(screen, "Long Comment");
        LevelNumberText number = Add<LevelNumberText>(Root("Title"));
        number.levelNumberTexts = new[] { Label(number.gameObject, "Level Number") };
        Close();
    }

    /// <summary>"Niveau n": a finite level laid out from the level's parameters.</summary>
    static void BuildLevel()
    {
        Open();
        // The LifeManager is discarded here. Only the endless scene adds more to the hearts.
        WasteGenerator generator = LevelBasics(out ScoreManager scoreManager, out GameObject canvas, out GameObject trashes, out LifeManager _);
        Add<ThrowRateAcceleration>(generator.gameObject).generator = generator;
        CreateTrashGroup group = Add<CreateTrashGroup>(trashes);
        // The out arguments write straight into the group's fields, so the bins, colliders,
        // Moopeez and template belong to this scene's CreateTrashGroup.
        BinPrefabs(out group.individualTrashes, out group.trashColliders, out group.moopeez, out group.trashgroup);

        GameObject gaugeObject = Child(canvas, "Sorting Gauge");
        // Program's PrintStatus finds the gauge by this tag.
        gaugeObject.tag = "SortingGauge";
        Slider gauge = Add<Slider>(gaugeObject);
        Add<SortingGauge>(gaugeObject).gauge = gauge;
        DisplaySliderValue gaugeText = Add<DisplaySliderValue>(gaugeObject);
        gaugeText.slider = gauge;
        gaugeText.format = "{1}/{2}";
        gaugeText.text = Label(gaugeObject, "Gauge Text");
        ThrowRateGauge rateGauge = Add<ThrowRateGauge>(Child(canvas, "Throw Rate Gauge"));
        rateGauge.arrow = Add<RectTransform>(Child(rateGauge.gameObject, "Arrow"));
        rateGauge.colorRamp = Picture(rateGauge.gameObject, "Ramp");
        TimeCounter counter = Add<TimeCounter>(Child(canvas, "Time"));
        counter.milliDisplay = Label(counter.gameObject, "Milli");
        counter.secDisplay = Label(counter.gameObject, "Seconds");
        counter.milliFormat = "{0}";
        counter.secFormat = "{0}";
        // "{1:00}" pads the second argument to two digits, so 1 and 5 format as "1:05".
        counter.minSecFormat = "{0}:{1:00}";

        GameObject lists = Root("Waste Lists");
        DisableUnusedTrashes unused = Add<DisableUnusedTrashes>(lists);
        unused.trashes = new GameObject[3];
        unused.wasteListes = new GameObject[3];
        CreateWasteLists wasteLists = Add<CreateWasteLists>(lists);
        wasteLists.lists = new Transform[3];
        wasteLists.spacing = 0.2f;
        for (int i = 0; i < 3; i++)
        {
            // x is -4, 0 and 4 for the green, black and yellow signs, the same x values as the
            // bins in BinPrefabs and the slots in Targets.
            unused.trashes[i] = Child(lists, binNames[i] + " Sign", -4 + 4 * i, -1);
            // Each list and its arrows are seen through the list's own camera; it scrolls inside its collider.
            GameObject list = unused.wasteListes[i] = Child(lists, binNames[i] + " List", -4 + 4 * i, -5);
            // Each list's camera has orthographicSize 3.
            Add<Camera>(list).orthographicSize = 3;
            // The collider is 4 high, so it reaches 2 above and below the list's centre.
            Add<BoxCollider2D>(list).size = new Vector2(2, 4);
            SlideList slide = Add<SlideList>(list);
            // The same Content transform is both the slide target and CreateWasteLists' list for
            // bin i.
            slide.list = wasteLists.lists[i] = Child(list, "Content").transform;
            slide.drag = true;
            foreach (Direction direction in new[] { Direction.up, Direction.down })
            {
                // The arrows sit at ±2.2, just 0.2 beyond the collider's top and bottom edges at
                // ±2.
                GameObject arrow = Child(list, "Arrow " + direction, 0, direction == Direction.up ? 2.2f : -2.2f);
                Add<BoxCollider2D>(arrow);
                ControlSlideList control = Add<ControlSlideList>(arrow);
                control.slideList = slide;
                control.direction = direction;
            }
        }

        // Rated, so a finite level gets stars, the Next button and the end help.
        EndPanel(scoreManager, true);
        Close();
    }

    /// <summary>
    /// The endless scene (realm 1): combo, boss and bonus phases, new wastes, the cat, decor changes,
    /// greying and music.
    /// </summary>
    static void BuildEndless()
    {
        Open();
        WasteGenerator generator = LevelBasics(out ScoreManager scoreManager, out GameObject canvas, out GameObject trashes, out LifeManager life);
        CreateTrashGroupInfinite group = Add<CreateTrashGroupInfinite>(trashes);
        // endless is true, so the bins get GrabBehaviourInfinite instead of GrabBehaviour.
        BinPrefabs(out group.individualTrashes, out group.trashColliders, out group.moopeez, out group.trashgroup, true);
        MakeImagesGrey gaugeGrey = Add<MakeImagesGrey>(Child(canvas, "Throw Gauge"));
        gaugeGrey.imagesToChange = new[] { Picture(gaugeGrey.gameObject, "Gauge Frame"), Picture(gaugeGrey.gameObject, "Gauge Fill") };
        // Element 1 is the "Gauge Fill" picture.
        gaugeGrey.imagesToChange[1].color = Color.green;
        gaugeGrey.greyTone = Color.grey;
        Add<SortingGaugeToggle>(gaugeGrey.gameObject)._makeImagesGrey = gaugeGrey;
        ComboSystem combo = Add<ComboSystem>(Child(canvas, "Combo"));
        combo.comboMessageText = Label(combo.gameObject, "Combo Message");
        combo.comboCountText = Label(combo.gameObject, "Combo Count");
        combo.comboMultiText = Label(combo.gameObject, "Combo Multi");
        combo.comboMessages = new[] { "Good!", "Great!", "Awesome!" };
        combo.burstEffect = Add<ParticleSystem>(combo.gameObject);
        combo.burstSound = Add<AudioSource>(combo.gameObject);
        SortingScore score = Add<SortingScore>(Child(canvas, "Score"));
        score.sortingCount = Label(score.gameObject, "Bonus");
        score.totalScoreCount = Label(score.gameObject, "Total");
        score.refreshRate = 0.1f;
        // Interpolates from the bonus text into the total text, both on the score object.
        score.pointsAdditionEffect = Interpolation(score.gameObject, score.sortingCount, score.totalScoreCount);

        MakeSpriteRenderersGrey heartsGrey = Add<MakeSpriteRenderersGrey>(life.gameObject);
        heartsGrey.greyTone = Color.grey;
        LifeGaugeToggle heartsToggle = Add<LifeGaugeToggle>(life.gameObject);
        heartsToggle._makeSpriteRenderersGrey = heartsGrey;
        heartsToggle._lifeManager = life;

        GameObject bonusTime = Root("Bonus Time");
        Add<SpriteRenderer>(bonusTime);
        BonusTimeToggler bonus = Add<BonusTimeToggler>(bonusTime);
        // Six keys: the curve goes 0, 1, 0, 1, 0 over the first time unit, blinking twice, then
        // stays 0 from 1 to 100 because both end keys are 0 with flat tangents.
        bonus.opacity = Curve(0, 0, 0.25f, 1, 0.5f, 0, 0.75f, 1, 1, 0, 100, 0);
        bonus.bonusColor = Color.white;

        // The cat built in LevelBasics. Only this scene sets its showProbability and score links.
        CatInTrashHandler cat = generator._catInTrashHandler;
        cat.showProbability = 4;
        cat._sortingScore = score;
        // A separate "Cat Points" label, interpolated into the same total text that SortingScore
        // uses.
        cat.pointsAdditionEffect = Interpolation(cat.gameObject, Label(canvas, "Cat Points"), score.totalScoreCount);

        ThrowRateAccelerationInfinite rate = Add<ThrowRateAccelerationInfinite>(generator.gameObject);
        rate.generator = generator;
        rate.bossPhaseLength = 8;
        rate.bonusPhaseLength = 4;
        rate.stepModifier = 0.1f;
        rate.subStepModifier = 0.5f;
        rate.bossModifier = 0.3f;
        rate.accelerationLimit = 3;

        GameObject adderObject = Root("Waste Adder");
        WasteAdder adder = Add<WasteAdder>(adderObject);
        adder.generator = generator;
        adder.wasteAddedPopup = Child(adderObject, "Popup");
        adder.wasteAddedPopup.SetActive(false);
        adder.trashPlaceholder = Add<SpriteRenderer>(Child(adder.wasteAddedPopup, "Bin"));
        adder.wastePlaceholder = Add<SpriteRenderer>(Child(adder.wasteAddedPopup, "Waste"));
        // Row 3 is Newspaper. The one-element prefab, comment and long comment arrays share index
        // 0.
        adder.wastesToAdd = new[] { Waste(3) };
        // Sprites in binNames order, the same as on the transition screen.
        adder.trashSprites = Sprites("green bin", "black bin", "yellow bin");
        adder.commentText = Label(adder.wasteAddedPopup, "Comment");
        adder.comments = new[] { wastes[3, 2] };
        adder.commentLongText = Label(adder.wasteAddedPopup, "Long Comment");
        adder.commentslong = new[] { wastes[3, 3] };
        adder.hyperlinkButton = Add<Button>(Child(adder.wasteAddedPopup, "Hyperlink"));

        GameObject decor = Root("Decor");
        DecorChanger changer = Add<DecorChanger>(decor);
        changer.stepBetweenChanges = 2;
        changer.backgroundMesh = Add<MeshRenderer>(Child(decor, "Background"));
        changer.medianPlanMesh = Add<MeshRenderer>(Child(decor, "Median Plan"));
        changer.foregroundMesh = Add<MeshRenderer>(Child(decor, "Foreground"));
        changer.backgrounds = new[] { new Material("day sky"), new Material("sunset sky"), new Material("night sky") };
        changer.medianPlans = new[] { new Material("town"), new Material("harbour") };
        changer.foregrounds = new[] { new Material("street") };

        GameObject music = Root("Music");
        // A prefab, not a root, so Close does not activate it. The handler and the transition
        // handler reference the same player.
        GameObject player = Host.Prefab("Music Player");
        player.tag = "Music";
        Add<AudioSource>(player);
        Add<MusicAccelerator>(player).acceleration = 0.25f;
        MusicHandler handler = Add<MusicHandler>(music);
        handler._musicPlayer = player;
        handler.musicToPlay = new AudioClip("level music");
        InfiniteTransitionHandler transition = Add<InfiniteTransitionHandler>(music);
        transition._musicPlayer = player;
        transition._musicHandler = handler;
        transition.musicBoss = new AudioClip("boss music");

        // Unrated, so the end panel has only its score texts. This is all that PlayEndless reads.
        EndPanel(scoreManager, false);
        Close();
    }

    /// <summary>
    /// What finite and endless levels share: the events, time and score, the camera, the canvas,
    /// the hearts, the thrower and the cat, the waste generator, the bins' object, their targets
    /// and the ground under them.
    /// </summary>
    static WasteGenerator LevelBasics(out ScoreManager scoreManager, out GameObject canvas, out GameObject trashes, out LifeManager life)
    {
        // Roots are created in this order for every level scene: events, camera, canvas, hearts,
        // thrower, cat, wastes, generator, targets, trashes and ground.
        GameObject events = Root("Game Events");
        Add<GameEvents>(events);
        Add<TimeManager>(events);
        scoreManager = Add<ScoreManager>(events);
        // Finite and endless levels both use CameraAspectRatio.basicCameraSize.
        Add<Camera>(Root("Main Camera")).orthographicSize = CameraAspectRatio.basicCameraSize;
        canvas = Root("Canvas");

        GameObject hearts = Root("Life Gauge");
        hearts.transform.position = new Vector3(0, 4.5f, 0);
        life = Add<LifeManager>(hearts);
        life.lifeGauge = hearts;
        // A prefab the LifeManager holds. It is never a root of the scene.
        life.heartPrefab = Host.Prefab("Heart");
        Add<SpriteRenderer>(life.heartPrefab).color = Color.red;
        // Three hearts, 0.8 apart.
        life.lifeNumber = 3;
        life.spaceBetweenHearts = 0.8f;

        Bounce thrower = Add<Bounce>(Root("Thrower"));
        thrower.transform.position = new Vector3(0, 3, 0);
        // Rises from 0 to 1 at 0.25 and back to 0 at 0.5.
        thrower.bounceCurve = Curve(0, 0, 0.25f, 1, 0.5f, 0);
        // The generator lets the cat try to show at each throw; it never does unless showProbability is set.
        CatInTrashHandler cat = Add<CatInTrashHandler>(Root("Cat"));
        cat.transform.position = new Vector3(3, -3, 0);
        cat.catPrefab = Host.Prefab("Cat");
        Add<CatInTrashBehaviour>(cat.catPrefab);
        Add<BoxCollider2D>(cat.catPrefab);
        // Rises to 1.5 by 0.3, holds until 0.7, and returns to 0 at 1.
        cat.catShowCurve = Curve(0, 0, 0.3f, 1.5f, 0.7f, 1.5f, 1, 0);
        cat.showLength = 2;
        cat.catMew = Add<AudioSource>(cat.gameObject);

        // Program's NextWaste finds this container by the name "Wastes" and watches its children.
        GameObject wastesContainer = Root("Wastes");
        GameObject generatorObject = Root("Waste Generator");
        // Placed at the thrower's position (0, 3).
        generatorObject.transform.position = new Vector3(0, 3, 0);
        WasteGenerator generator = Add<WasteGenerator>(generatorObject);
        generator.wasteContainer = wastesContainer.transform;
        generator.bounce = thrower;
        generator._catInTrashHandler = cat;

        // Targets are created before Trashes, so "Targets" comes earlier in the roots list.
        Targets();
        trashes = Root("Trashes");
        // Program sends OnTriggerExit2D to the object named "Ground" for a waste that falls past
        // the bins.
        GameObject ground = Root("Ground");
        Add<HitAndDie>(ground);
        Add<BoxCollider2D>(ground);
        return generator;
    }

    static TextInterpolation Interpolation(GameObject on, Text from, Text to)
    {
        TextInterpolation interpolation = Add<TextInterpolation>(on);
        interpolation.textFrom = from;
        interpolation.textTo = to;
        return interpolation;
    }

    /// <summary>Where ShotScript aims: a slot a bin, each holding For_Colour_Trash and its target area.</summary>
    static void Targets()
    {
        // Slots sit at x -4, 0 and 4 and y -3, one per bin in binNames order.
        GameObject targets = Root("Targets");
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = Child(targets, "Slot " + (i + 1), -4 + 4 * i, -3);
            // The aim object is named after the colour, for example "For_Black_Trash" for i = 1.
            GameObject aim = Child(slot, "For_" + binNames[i] + "_Trash");
            // Target_Min and Target_Max lie 2 apart in x, 1 either side of -4 + 4i, at y -6 local
            // to the aim.
            Child(aim, "Target_Min", -4 + 4 * i - 1, -6);
            Child(aim, "Target_Max", -4 + 4 * i + 1, -6);
        }
        Add<InitWasteTargets>(targets).targetsContainer = targets.transform;
    }

    /// <summary>The bin group's template, one prefab a bin colour, a collider a bin count and the bins' character.</summary>
    static void BinPrefabs(out GameObject[] bins, out Collider2D[] colliders, out GameObject moopeez, out GameObject template, bool endless = false)
    {
        template = Host.Prefab("Trash Group");
        // The group template sits at y -3, the same height as the bins and slots.
        template.transform.position = new Vector3(0, -3, 0);
        Add<PolygonCollider2D>(template);
        Add<Displacement>(template);
        colliders = new Collider2D[4];
        bins = new GameObject[3];
        // Four colliders with i + 3 points each, so 3, 4, 5 and 6 points.
        for (int i = 0; i < 4; i++)
        {
            PolygonCollider2D shape = Add<PolygonCollider2D>(Host.Prefab("Collider for " + (i + 1)));
            shape.points = new Vector2[i + 3];
            colliders[i] = shape;
        }
        for (int i = 0; i < 3; i++)
        {
            // Named "Green Trash", "Black Trash" and "Yellow Trash", at the same x as the target
            // slots.
            GameObject bin = bins[i] = Host.Prefab(binNames[i] + " Trash");
            bin.transform.position = new Vector3(-4 + 4 * i, -3, 0);
            Add<BoxCollider2D>(bin);
            GameObject detection = Host.Prefab("Detection");
            // A separate Detection child with its own collider. Program's Send triggers it before
            // the bin itself.
            detection.transform.SetParent(bin.transform, false);
            Add<BoxCollider2D>(detection);
            // The endless bins hold GrabBehaviourInfinite, whose fields are GrabBehaviour's less the gauge.
            dynamic grab = endless ? Add<GrabBehaviourInfinite>(bin) : (Component)Add<GrabBehaviour>(bin);
            // Green 1, Black 2, Yellow 3. Program's Bin matches letters against this value.
            grab.trashId = (Trash.Colors)(i + 1);
            grab.sounds = Clips("good", "bad");
            grab.source = Add<AudioSource>(bin);
            // For example, "Green idle", "Green happy" and "Green sad".
            grab.sprites = Sprites(binNames[i] + " idle", binNames[i] + " happy", binNames[i] + " sad");
            grab.spriteRenderer = Add<SpriteRenderer>(bin);
            grab.displayTime = 0.5f;
            grab.firstDetection = Add<FirstWasteDetection>(detection);
        }
        moopeez = Host.Prefab("Moopeez");
        // localPosition on a prefab with no parent, at (1.5, 1).
        moopeez.transform.localPosition = new Vector3(1.5f, 1, 0);
        Add<SpriteRenderer>(moopeez);
    }

    /// <summary>
    /// The end panel, brought up by ScoreManager, and the level's rules that live through the level:
    /// EndLevelActions, and for a rated level RatingWithStars and EndLevelHelp with its help panel.
    /// </summary>
    static void EndPanel(ScoreManager scoreManager, bool rated)
    {
        GameObject rules = Root("Level Rules");
        EndLevelActions actions = Add<EndLevelActions>(rules);
        // Created inactive and left out of the roots list, so Close does not show it. ScoreManager
        // holds it as endPanel.
        GameObject panel = Root("End Panel", false);
        scoreManager.endPanel = panel;
        endlevel end = Add<endlevel>(panel);
        end._endLevelActions = actions;
        end.yourScoreText = Label(panel, "Your Score Text");
        end.yourScoreCount = Label(panel, "Your Score");
        end.bestScoreText = Label(panel, "Best Score Text");
        end.bestScoreCount = Label(panel, "Best Score");
        Add<GlobalScore>(panel);
        // Unrated scenes stop here, leaving EndLevelActions' _ratingWithStars and _endLevelHelp
        // unset. Program's PrintEndPanel, which reads both, runs only after finite levels.
        if (!rated) return;

        GameObject menu = Child(panel, "End Menu");
        RatingWithStars rating = actions._ratingWithStars = Add<RatingWithStars>(rules);
        // Program counts the stars whose colour is exactly white.
        rating.stars = new[] { Picture(menu, "Star 1"), Picture(menu, "Star 2"), Picture(menu, "Star 3") };
        rating.apparitionLength = 0.3f;
        // Two keys, from 0 at time 0 to 1 at time 1.
        rating.apparitionCurve = Curve(0, 0, 1, 1);
        rating.starSize = 1;
        rating.glowingRate = 1;
        rating.glowingDarkTone = Color.grey;
        GameObject next = Child(menu, "Next");
        rating.nextButton = Add<Button>(next);
        Picture(next, "Next Arrow");

        GameObject help = Child(panel, "End Help");
        // Hidden at first. Program checks this panel's activeSelf to decide whether to list missed
        // wastes.
        help.SetActive(false);
        EndLevelHelp helpScript = actions._endLevelHelp = Add<EndLevelHelp>(rules);
        helpScript.endHelpPanel = help;
        helpScript.endMenuPanel = menu;
        helpScript.missedWastePrefab = Host.Prefab("Missed Waste");
        Add<SpriteRenderer>(helpScript.missedWastePrefab);
        helpScript.trashes = new GameObject[3];
        // One anchor per bin in binNames order. Program lists each anchor's children as the missed
        // wastes for bin i.
        for (int i = 0; i < 3; i++) helpScript.trashes[i] = Child(help, binNames[i] + " Bin", -4 + 4 * i, -3);
        Add<Button>(Child(help, "Back"));
    }
}
