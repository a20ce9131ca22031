/*
 * Builds each scene's objects in code when the engine loads that scene: Register maps every scene
 * name to a builder, and Engine calls it after destroying the previous scene's objects that are
 * not kept. The builders share helpers: Make creates and places a GameObject, Clickable gives it a
 * box collider for the mouse and triggers, and Add attaches a component and fills its inspector
 * fields by name through Engine.Set. Player finds objects by name, so the names given here must
 * stay as written.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: each scene is built here as the inspector would wire it, with blank
/// placeholder sprites and clips and the characters and ingredients made in code.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each array holds one station's two choices, and index i of any of them pairs with Colors[i];
    /// the strings also serve as the names of the objects that Player clicks.
    /// </summary>
    public static readonly string[] Bubbles = { "Tapioca", "Mango" };
    public static readonly string[] Bases = { "Milk Tea", "Green Tea" };
    public static readonly string[] Extras = { "Cream", "Syrup" };
    public static readonly string[] Toppings = { "Lemon", "Kiwi" };
    public static readonly Color[] Colors = { new Color(0.4f, 0.25f, 0.1f, 1), new Color(0.5f, 0.8f, 0.3f, 1) };

    /// <summary>
    /// Register must run before any scene is loaded, because Engine.LoadScene accepts only names
    /// present in Engine.Scenes and logs an error for any other name.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["MainMenuScene"] = MainMenu;
        Engine.Scenes["Intro"] = () => Speech(false, "Goldi! Wake up, the first customer is here!",
            "Morning at the edge of the forest.", "Today my little drinks shop opens.",
            "Goldi! Wake up, the first customer is here!", "Two days, three customers a day. Let's go.");
        Engine.Scenes["DaySwitcher"] = DaySwitcher;
        Engine.Scenes["OrderScene"] = OrderScene;
        Engine.Scenes["BubbleScene"] = BubbleScene;
        Engine.Scenes["BaseScene"] = BaseScene;
        Engine.Scenes["ExtraScene"] = ExtraScene;
        Engine.Scenes["ToppingScene"] = ToppingScene;
        Engine.Scenes["PayScene"] = PayScene;
        Engine.Scenes["FinalMonologue"] = () => Speech(true, "", "The last customer is gone.", "Did they like my drinks?");
        // Both endings share one builder and differ only in their caption; Program finds either
        // one by its name ending in End.
        Engine.Scenes["GoodEnd"] = () => Ending("The shop is full of friends. The good ending.");
        Engine.Scenes["BadEnd"] = () => Ending("Nobody comes back. The bad ending.");
    }

    /// <summary>
    /// A Music object is made on every MainMenu build; when a StaticBackgroundMusic instance is
    /// already set, the new object's Awake destroys it as a duplicate.
    /// </summary>
    private static void MainMenu()
    {
        Add<MainMenuController>(Make("MainMenu"), ("effects", Fade()), ("sceneName", "Intro"));
        GameObject play = Make("Play");
        play.AddComponent<Button>();
        Add<SFXButtonController>(play, ("_audioSource", play.AddComponent<AudioSource>()),
            ("hover", new AudioClip { name = "Hover" }), ("click", new AudioClip { name = "Click" }));
        GameObject music = Make("Music");
        music.AddComponent<AudioSource>().Play();
        music.AddComponent<StaticBackgroundMusic>();
    }

    private static void Speech(bool isFinal, string changeLine, params string[] lines)
    {
        // Intro and FinalMonologue both build a single Monologue, whose Name and Line texts
        // Program reads after each ToNextLine call.
        Add<Monologue>(Make("Monologue"), ("DialogueLines", lines), ("dialogueName", Text("Name")),
            ("dialogueText", Text("Line")), ("fade", Fade()), ("isFinal", isFinal), ("changeLine", changeLine),
            ("goldi", Make("Goldi").AddComponent<SpriteRenderer>()), ("goldiSprite", new Sprite { name = "Goldi awake" }));
    }

    private static void DaySwitcher()
    {
        // A countOfPersons of 6 matches the six customers that Program's loop serves.
        Add<Order>(Make("Order"), ("countOfPersons", 6));
        Add<DaySwitch>(Make("Day"), ("info", Text("Caption")), ("effects", Fade(false)));
    }

    private static void OrderScene()
    {
        // Dialogue is the object Player.TakeOrder waits for before talking, and it also serves as
        // the portrait animation's panel.
        GameObject window = Make("Dialogue");
        SpriteRenderer portrait = Make("Portrait").AddComponent<SpriteRenderer>();
        Add<ApearingAnimation>(portrait.gameObject, ("person", portrait), ("dialoguePanel", window));
        // Each Character call gives indices into Bubbles, Bases, Extras and Toppings: Dwarf's (1,
        // 1, 1, 1) orders Mango with Green Tea, Syrup and Kiwi.
        Add<OrderReceptionManager>(Make("Reception"), ("Characters", new[]
            {
                Character("Elf", 0, 0, 0, 0), Character("VanHelsing", 1, 0, 1, 0), Character("Tiefling", 0, 1, 0, 1),
                Character("Dwarf", 1, 1, 1, 1), Character("Witch", 0, 1, 1, 0), Character("Ghost", 1, 0, 0, 1)
            }),
            ("PortraitImage", portrait), ("NameText", Text("Name")), ("DialogueText", Text("Line")),
            ("dialogueWindow", window), ("NextButton", Next("BubbleScene").GetComponent<Button>()));
    }

    private static void BubbleScene()
    {
        // The glass record is created here, at the first station, and GlassSingleton.Instance is
        // what Program reads for the glass contents after the drink.
        Make("Glass record").AddComponent<GlassSingleton>();
        RecipeNote();
        SpriteRenderer flame = Make("Flame", -6, -1).AddComponent<SpriteRenderer>();
        flame.enabled = false;
        GameObject stove = Make("Stove", -6, -1);
        StoveController stoveController = Add<StoveController>(stove, ("_audioSource", Sound(stove)), ("FlameEffect", flame));
        Add<ButtonStove>(Clickable("Stove button", -6, -3), ("controller", stoveController));
        SpoonController spoon = Add<SpoonController>(Clickable("Spoon", 1, 0, Make("Shelf", -4, -3)));
        GameObject icon = Make("Spoon icon", 0, 0, spoon.gameObject, false);
        spoon.IngredientIcon = icon.AddComponent<SpriteRenderer>();
        // Jar i is placed at x = -2 + 2 * i, so Tapioca stands at (-2, 2) and Mango at (0, 2),
        // each with Colors[i] as its ingredient colour.
        for (int i = 0; i < 2; i++)
        {
            IngredientData ingredient = ScriptableObject.CreateInstance<IngredientData>();
            ingredient.IngredientName = Bubbles[i];
            ingredient.Icon = new Sprite { name = Bubbles[i] };
            ingredient.Type = "Bubble";
            GameObject container = Clickable(Bubbles[i], -2 + 2 * i, 2);
            container.AddComponent<SpriteRenderer>().sprite = new Sprite { name = Bubbles[i] + " jar" };
            Add<HighlightableObject>(container, ("highlightedObj", new Sprite { name = Bubbles[i] + " jar, highlighted" }));
            Add<IngredientContainer>(container, ("Ingredient", ingredient), ("spoonController", spoon),
                ("IngredientIconOnSpoon", icon), ("ingredientColor", Colors[i]));
        }
        GameObject pot = Clickable("Pot", 2, -2);
        PotController potController = Add<PotController>(pot, ("nextButton", Next("BaseScene")),
            ("stoveController", stoveController), ("spoonController", spoon),
            ("stirProgressBar", Make("Stir bar", 2, -1, null, false).AddComponent<Slider>()), ("audioSource", Sound(pot)));
        GameObject glass = Clickable("Glass", 6, -2);
        Add<GlassController>(glass, ("IngredientInGlass", Tint("Bubbles in glass", IngredientTypes.Bubble, glass, false)), ("pot", potController));
    }

    private static void BaseScene()
    {
        RecipeNote();
        for (int i = 0; i < 2; i++)
        {
            // Faucet i stands at x = -3 + 6 * i, so Milk Tea is at -3 and Green Tea at 3, and each
            // stream is coloured with Colors[i].
            GameObject stream = Make(Bases[i] + " stream", -3 + 6 * i, 1);
            ParticleSystem particles = stream.AddComponent<ParticleSystem>();
            particles.main.startColor.color = Colors[i];
            stream.AddComponent<AudioSource>();
            // The faucet's box reaches down to where the glass stands under it.
            GameObject faucet = Clickable(Bases[i], -3 + 6 * i, 2);
            // If the glass is brought to 1.5 below the faucet, as Player's drag aims it, Holds
            // compares 1.5 * 2 = 3 with 3 + 1 = 4, so the boxes overlap; the default height of 1
            // would give 3 against 2, and no overlap.
            faucet.GetComponent<Collider2D>().size = new Vector3(1, 3, 0);
            Add<FaucetController>(faucet, ("LiquidType", Bases[i]), ("LiquidParticles", particles));
        }
        GameObject glass = Clickable("Glass", 0, -3);
        Tint("Bubbles", IngredientTypes.Bubble, glass);
        // Liquid hangs under Fill level, whose y scale starts at 0, and that Liquid transform is
        // what the pouring controller gets as LiquidFill.
        GameObject level = Make("Fill level", 0, 0, glass);
        level.transform.localScale = new Vector3(1, 0, 1);
        Transform liquid = Make("Liquid", 0, 0, level).transform;
        liquid.gameObject.AddComponent<SpriteRenderer>();
        Add<GlassForPouringController>(glass, ("nextButton", Next("ExtraScene")), ("LiquidFill", liquid), ("FillSpeed", 0.5f));
    }

    private static void ExtraScene()
    {
        RecipeNote();
        GameObject cup = Clickable("Cup", 0, -2);
        // The cup is tagged Cup and given a 2 by 2 box, so an extra dragged onto the cup's centre,
        // as Player does, lies well inside it.
        cup.tag = "Cup";
        cup.GetComponent<Collider2D>().size = new Vector3(2, 2, 0);
        Tint("Bubbles", IngredientTypes.Bubble, cup);
        Tint("Base", IngredientTypes.Base, cup);
        SpriteRenderer extraInCup = Make("Extra in cup", 0, 0, cup).AddComponent<SpriteRenderer>();
        GameObject next = Next("ToppingScene");
        for (int i = 0; i < 2; i++)
        {
            // Extra i sits at x = -3 + 6 * i, y = 2, the same places as the faucets in BaseScene,
            // and both extras share the one Next object made above.
            Add<ExtraAddController>(Clickable(Extras[i], -3 + 6 * i, 2), ("nameOfExtra", Extras[i]),
                ("extraPrefab", extraInCup), ("selfColor", Colors[i]), ("nextButton", next));
        }
    }

    private static void ToppingScene()
    {
        RecipeNote();
        GameObject board = Clickable("Board", 0, -2);
        SpriteRenderer onBoard = board.AddComponent<SpriteRenderer>();
        ToppingController topping = Add<ToppingController>(board, ("nextButton", Next("PayScene")));
        // Both IngredientBanks share the board's renderer and controller; topping i sits at x = -4
        // + 2 * i, so Lemon is at -4 and Kiwi at -2.
        for (int i = 0; i < 2; i++)
        {
            Add<IngredientBank>(Clickable(Toppings[i], -4 + 2 * i, 2), ("ingredientSprite", new Sprite { name = Toppings[i] }),
                ("ingredientOnBoard", onBoard), ("topping", topping), ("nameOfTopping", Toppings[i]), ("toppingColor", Colors[i]));
        }
        Add<KnifeController>(Clickable("Knife", 4, -2));
    }

    private static void PayScene()
    {
        GameObject register = Make("Register");
        Animator casa = register.AddComponent<Animator>();
        casa.enabled = false;
        register.AddComponent<AudioSource>();
        // Pay's NextButton switcher targets OrderScene, the scene where each new customer starts.
        Add<PayController>(Make("Pay"), ("casa", casa), ("personImage", Make("Customer").AddComponent<SpriteRenderer>()),
            ("fade", Fade()), ("dialogueWindow", Make("Dialogue", 0, 0, null, false)),
            ("forTiefling", new Sprite { name = "Tiefling at the till" }), ("NameText", Text("Name")),
            ("DialogueText", Text("Line")), ("NextButton", Next("OrderScene").GetComponent<SceneSwitcher>()));
    }

    private static void Ending(string caption)
    {
        Text("Caption").text = caption;
        GameObject back = Make("Back");
        back.AddComponent<Button>();
        back.AddComponent<SceneSwitcher>();
    }

    /// <summary>
    /// The order line is built from the same four indices as the Bubble, Base, Extra and Topping
    /// fields set below, so what the customer asks for matches those fields.
    /// </summary>
    private static CharacterData Character(string name, int bubble, int baseLiquid, int extra, int topping)
    {
        CharacterData character = ScriptableObject.CreateInstance<CharacterData>();
        character.CharacterName = name;
        character.Portrait = new Sprite { name = name };
        character.DialogueSets = new List<DialogueSet>
        {
            Lines(name, "Good day!", Bubbles[bubble] + " with " + Bases[baseLiquid] + ", " + Extras[extra] + " and " + Toppings[topping] + ", please."),
            Lines("You", "Coming right up.")
        };
        character.PositiveSets = new List<DialogueSet> { Lines(name, "Thank you, it is lovely!") };
        character.NegativeSets = new List<DialogueSet> { Lines(name, "Hmph. It will do."), Lines("You", "Come again!") };
        character.Bubble = Bubbles[bubble];
        character.Base = Bases[baseLiquid];
        character.Extra = Extras[extra];
        character.Topping = Toppings[topping];
        return character;
    }

    private static DialogueSet Lines(string name, params string[] lines)
    {
        return new DialogueSet { SetName = name, Lines = lines };
    }

    private static void RecipeNote()
    {
        // Each station from BubbleScene on makes its own Recipe note at (6, 3); Player.ReadRecipe
        // splits its text by line and keeps what follows each ': '.
        GameObject note = Make("Recipe", 6, 3);
        Add<RecipeNoteController>(note, ("recipe", note.AddComponent<TextMeshProUGUI>()));
    }

    /// <summary>
    /// The screen overlay: it fades in when the scene starts and switches itself off, unless it is
    /// the day caption's, which shows at start and stays.
    /// </summary>
    private static FadingEffects Fade(bool fadeWithStart = true)
    {
        return Add<FadingEffects>(Make("Fade"), ("fadingSpeed", 5f), ("fadeWithStart", fadeWithStart), ("disableWhenFade", fadeWithStart));
    }

    private static GameObject Next(string scene)
    {
        // Next buttons start inactive, and Engine.Find skips inactive objects, so Player.Next and
        // the full-glass wait see Next only once it has been activated.
        GameObject next = Make("Next", 6, -4, null, false);
        next.AddComponent<Button>();
        Add<SceneSwitcher>(next, ("sceneName", scene));
        return next;
    }

    private static SetColorByType Tint(string name, IngredientTypes type, GameObject parent, bool active = true)
    {
        GameObject tinted = Make(name, 0, 0, parent, active);
        return Add<SetColorByType>(tinted, ("type", type), ("_spriteRenderer", tinted.AddComponent<SpriteRenderer>()));
    }

    private static AudioSource Sound(GameObject owner)
    {
        AudioSource sound = owner.AddComponent<AudioSource>();
        sound.enabled = false;
        return sound;
    }

    private static TextMeshProUGUI Text(string name)
    {
        return Make(name).AddComponent<TextMeshProUGUI>();
    }

    private static GameObject Clickable(string name, float x, float y, GameObject parent = null)
    {
        GameObject clickable = Make(name, x, y, parent);
        // The added Collider2D is a 1 by 1 box centred on the object until its size is changed, as
        // the faucets and the cup do.
        clickable.AddComponent<Collider2D>();
        return clickable;
    }

    private static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        // A null parent leaves the object at the root, so x and y are world coordinates there, and
        // offsets from the parent otherwise.
        made.transform.parent = parent == null ? null : parent.transform;
        made.transform.localPosition = new Vector3(x, y, 0);
        // Engine.Find, Engine's updates and the mouse all check activeSelf, so an inactive object
        // is invisible to each of them.
        made.SetActive(active);
        return made;
    }

    private static T Add<T>(GameObject owner, params (string field, object value)[] fields) where T : Component
    {
        T component = owner.AddComponent<T>();
        // Each pair names a field declared on the component's type or on one of its base types;
        // Engine.Set writes it by reflection, public or not, and throws ArgumentException for a
        // misspelt name.
        foreach ((string field, object value) in fields)
        {
            Engine.Set(component, field, value);
        }
        return component;
    }
}
