/*
 * Plays each job end to end: a fresh Engine per test, scenes loaded by name one frame apart, then
 * clicks, drags, timed runs and waits. The tests check scene changes, texts, sprites, colours and
 * the Order and GlassSingleton records. Every test that reads Order.Instance loads DaySwitcher
 * first. Several tests set orderIndex or completeCount by hand to jump to a later customer, day or
 * ending without playing the orders before it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The jobs of shared/JOBS.md, played in example/'s scenes through the player loop.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each [Fact], so this reset and scene registration run before
    /// every test; a test that needs a second clean start resets again itself.
    /// </summary>
    public JobTests()
    {
        Engine.Reset();
        Scenes.Register();
    }

    /// <summary>
    /// Each name is queued with LoadScene and one frame is stepped, so it is the current scene
    /// before the next name is queued; a chain such as DaySwitcher then OrderScene runs the earlier
    /// scenes' start-up instead of jumping straight in.
    /// </summary>
    private static void Load(params string[] scenes)
    {
        foreach (string scene in scenes)
        {
            SceneManager.LoadScene(scene);
            Engine.Step();
        }
    }

    /// <summary>
    /// Joins the speaker and the line; for example, Name "Elf" and Line "Good day!" give "Elf: Good
    /// day!".
    /// </summary>
    private static string Said()
    {
        return Player.Text("Name") + ": " + Player.Text("Line");
    }

    [Fact]
    public void PlayFadesToBlackThenLoadsTheIntroAndExitQuits()
    {
        Load("MainMenuScene");
        Engine.Run(1);
        Player.Get<MainMenuController>("MainMenu").Play();
        // After Play the fade is fully black by 0.9 s, yet the menu is still loaded; by 1.1 s the
        // Intro is current, so the scene change waits for the fade to finish.
        Engine.Run(0.9f);
        Assert.Equal(1, Player.Get<CanvasGroup>("Fade").alpha);
        Assert.Equal("MainMenuScene", Engine.Scene);
        Engine.Run(0.2f);
        Assert.Equal("Intro", Engine.Scene);
        // The menu is loaded again for Exit, since the Intro is now the current scene.
        Load("MainMenuScene");
        Player.Get<MainMenuController>("MainMenu").Exit();
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void MenuButtonPlaysItsHoverClipThenItsClickClip()
    {
        Load("MainMenuScene");
        SFXButtonController button = Player.Get<SFXButtonController>("Play");
        AudioSource source = Player.Get<AudioSource>("Play");
        // Hover and click share the one AudioSource on Play, so each call replaces its clip; the
        // clip name shows which sound was played last.
        button.PlayHover();
        Assert.Equal("Hover", source.clip.name);
        Assert.True(source.isPlaying);
        button.PlayClick();
        Assert.Equal("Click", source.clip.name);
    }

    [Fact]
    public void IntroShowsALineEachClickChangesGoldiAtItsLineAndThenGoesToTheDay()
    {
        Load("Intro");
        Engine.Run(1);
        Monologue monologue = Player.Get<Monologue>("Monologue");
        SpriteRenderer goldi = Player.Get<SpriteRenderer>("Goldi");
        // Each ToNextLine advances one entry of DialogueLines, so two calls from the first line
        // show the third.
        Assert.Equal(monologue.DialogueLines[0], Player.Text("Line"));
        monologue.ToNextLine();
        monologue.ToNextLine();
        Assert.Equal(monologue.DialogueLines[2], Player.Text("Line"));
        // Reaching that line starts a fade: at 1.9 s the screen is black and Goldi's sprite is
        // still null, and only by 2.1 s has it become the awake sprite, so the swap happens behind
        // the black screen.
        Engine.Run(1.9f);
        Assert.Equal(1, Player.Get<CanvasGroup>("Fade").alpha);
        Assert.Null(goldi.sprite);
        Engine.Run(0.2f);
        Assert.Equal("Goldi awake", goldi.sprite.name);
        monologue.ToNextLine();
        monologue.ToNextLine();
        // After two more lines the intro must load DaySwitcher without further input.
        Player.Wait("DaySwitcher");
    }

    [Fact]
    public void DaySwitchNamesTheDayThenOpensTheShopAndAfterTheFourthOrderEndsTheDays()
    {
        Load("DaySwitcher");
        // orderIndex starts at 0 here, which gives Day:1, and the shop (OrderScene) follows.
        Assert.Equal("Day:1", Player.Text("Caption"));
        Player.Wait("OrderScene");
        // Setting orderIndex stands in for orders already served: 3 gives Day:2, and 4 gives "Next
        // Day..." with FinalMonologue following instead of OrderScene.
        Order.Instance.orderIndex = 3;
        Load("DaySwitcher");
        Assert.Equal("Day:2", Player.Text("Caption"));
        Order.Instance.orderIndex = 4;
        Load("DaySwitcher");
        Assert.Equal("Next Day...", Player.Text("Caption"));
        Player.Wait("FinalMonologue");
    }

    [Fact]
    public void CustomerFadesInFromTransparentBlackThenTheDialogueAppears()
    {
        Load("DaySwitcher", "OrderScene");
        SpriteRenderer portrait = Player.Get<SpriteRenderer>("Portrait");
        // The customer starts as transparent black: red 0 and alpha under 0.1.
        Assert.True(portrait.color.r == 0 && portrait.color.a < 0.1f);
        Engine.Run(1.5f);
        // After 1.5 s the alpha is full, but red is still below 1 and no dialogue exists; so
        // opacity comes first, and the tint brightens to white before the dialogue is made.
        Assert.True(portrait.color.r < 1 && portrait.color.a == 1);
        Assert.Null(Engine.Find("Dialogue"));
        Player.Wait(() => Engine.Find("Dialogue") != null, "the dialogue");
        Assert.Equal(Color.white, portrait.color);
    }

    [Fact]
    public void OrderIsTakenLineByLineThenSavedWithItsClientAndTheOldGlassIsThrownAway()
    {
        // BubbleScene comes before OrderScene so that a glass is already in play when the new
        // order arrives.
        Load("DaySwitcher", "BubbleScene", "OrderScene");
        // The test compares with == null instead of Assert.Null because a destroyed object is
        // still a reference, and only Object's == operator counts it as null.
        Assert.True(GlassSingleton.Instance == null);
        Player.Wait(() => Engine.Find("Dialogue") != null, "the dialogue");
        Assert.Equal("Elf", Player.Get<SpriteRenderer>("Portrait").sprite.name);
        Assert.Equal("Elf: Good day!", Said());
        OrderReceptionManager reception = Player.Get<OrderReceptionManager>("Reception");
        reception.ShowDialogue();
        reception.ShowDialogue();
        Assert.Equal("You: Coming right up.", Said());
        // The order is stored only by the third ShowDialogue, the click after "Coming right up.";
        // until then Bubble is still null.
        Assert.Null(Order.Instance.Bubble);
        reception.ShowDialogue();
        Assert.Equal(new[] { "Tapioca", "Milk Tea", "Cream", "Lemon" },
            new[] { Order.Instance.Bubble, Order.Instance.Base, Order.Instance.Extra, Order.Instance.Topping });
        Assert.Equal("Elf", Order.Instance.characterData.CharacterName);
        // Storing the order also removes the Dialogue object and brings up Next.
        Assert.Null(Engine.Find("Dialogue"));
        Assert.NotNull(Engine.Find("Next"));
    }

    [Fact]
    public void NoCustomerComesOnceEveryCharacterHasOrdered()
    {
        Load("DaySwitcher");
        // orderIndex 6 is past the customers this test expects, so after 4 s no name is shown, no
        // order is stored and no Next appears.
        Order.Instance.orderIndex = 6;
        Load("OrderScene");
        Engine.Run(4);
        Assert.Null(Player.Text("Name"));
        Assert.Null(Order.Instance.Bubble);
        Assert.Null(Engine.Find("Next"));
    }

    [Fact]
    public void RecipeNoteShowsTheOrder()
    {
        Load("DaySwitcher");
        Player.TakeOrder();
        // The note lists Bubbles, Base, Extra and Topping, one per line; GetContents in
        // RecordTests uses other labels and puts Topping before Extra.
        Assert.Equal("Bubbles: Tapioca\nBase: Milk Tea\nExtra: Cream\nTopping: Lemon", Player.Text("Recipe"));
    }

    [Fact]
    public void BubblesAreCookedStirredAndPouredIntoTheGlass()
    {
        Load("DaySwitcher");
        Player.TakeOrder();
        StoveController stove = Player.Get<StoveController>("Stove");
        Player.Click("Stove button");
        // One click switches three things together: IsOn, the flame renderer and the stove's
        // AudioSource; the second click turns all three off.
        Assert.True(stove.IsOn && stove.FlameEffect.enabled && Player.Get<AudioSource>("Stove").enabled);
        Player.Click("Stove button");
        Assert.False(stove.IsOn || stove.FlameEffect.enabled || Player.Get<AudioSource>("Stove").enabled);
        // A third click leaves the stove on, which the pot needs before it takes an ingredient.
        Player.Click("Stove button");
        Player.Click("Spoon");
        // Once clicked, the spoon follows the mouse: after one frame it sits at the mouse's (0, 0,
        // 0).
        Engine.MoveMouse(0, 0);
        Engine.Step();
        Assert.Equal(new Vector3(0, 0, 0), Engine.Find("Spoon").transform.position);
        // A right-button press held over one frame lets go of the spoon, which is put at (-3, -3,
        // 0); it is then clicked again to carry on.
        Engine.Press(1);
        Engine.Step();
        Engine.Release(1);
        Assert.Equal(new Vector3(-3, -3, 0), Engine.Find("Spoon").transform.position);
        Player.Click("Spoon");
        Player.Click("Tapioca");
        Assert.Equal("Tapioca", Player.Get<SpoonController>("Spoon").CurrentIngredient.IngredientName);
        Player.Aim("Pot");
        Engine.Press(0);
        // Holding the left button over the pot for 1.2 s finishes the stir: the ingredient passes
        // to the pot and the spoon is destroyed.
        Engine.Run(1.2f);
        Engine.Release(0);
        Assert.Equal("Tapioca", Player.Get<PotController>("Pot").CurrentIngredient);
        Assert.Null(Engine.Find("Spoon"));
        // Clicking the glass pours in the pot's bubbles, tinted with the first of Scenes.Colors,
        // and brings up Next.
        Player.Click("Glass");
        Assert.Equal("Tapioca", GlassSingleton.Instance.Bubble);
        Assert.Equal(Scenes.Colors[0], Player.Get<SpriteRenderer>("Bubbles in glass").color);
        Assert.NotNull(Engine.Find("Next"));
    }

    [Fact]
    public void PotTakesNothingWhileTheStoveIsOffAndLettingGoResetsTheStir()
    {
        Load("DaySwitcher", "BubbleScene");
        PotController pot = Player.Get<PotController>("Pot");
        Player.Click("Spoon");
        Player.Click("Tapioca");
        // With the stove off, the pot refuses the ingredient and the spoon keeps it.
        Player.Click("Pot");
        Assert.Null(pot.CurrentIngredient);
        Assert.NotNull(Player.Get<SpoonController>("Spoon").CurrentIngredient);
        Player.Click("Stove button");
        Player.Aim("Pot");
        Engine.Press(0);
        Engine.Run(0.5f);
        Assert.True(pot.stirProgressBar.value > 0);
        Engine.Release(0);
        // One more frame is stepped after the release before the bar is read; the bar then shows
        // the stir reset to 0, and the spoon is still there.
        Engine.Step();
        Assert.Equal(0, pot.stirProgressBar.value);
        Assert.NotNull(Engine.Find("Spoon"));
    }

    [Fact]
    public void HoveredObjectShowsItsHighlightUntilTheMouseLeaves()
    {
        Load("DaySwitcher", "BubbleScene");
        SpriteRenderer jar = Player.Get<SpriteRenderer>("Tapioca");
        Player.Aim("Tapioca");
        Assert.Equal("Tapioca jar, highlighted", jar.sprite.name);
        // No frame is stepped after this move, so the highlight goes away during the move itself
        // rather than on a later frame.
        Engine.MoveMouse(0, -4);
        Assert.Equal("Tapioca jar", jar.sprite.name);
    }

    [Fact]
    public void GlassUnderARunningFaucetFillsWithItsLiquidAndAnotherFaucetReplacesIt()
    {
        Load("DaySwitcher", "BubbleScene", "BaseScene");
        // The fill starts at half width and zero height.
        Engine.Find("Fill level").transform.localScale = new Vector3(0.5f, 0, 1);
        Player.Click("Milk Tea");
        Assert.True(Player.Get<ParticleSystem>("Milk Tea stream").isPlaying && Player.Get<AudioSource>("Milk Tea stream").isPlaying);
        Player.Drag("Glass", new Vector3(-3, 0.5f, 0));
        // Turned off once the level is high but still narrow, the faucet must fill on when turned on.
        Engine.Run(3);
        // The faucet is turned off and on again after 3 s of pouring; the glass must still go on
        // to full.
        Player.Click("Milk Tea");
        Player.Click("Milk Tea");
        Player.Wait(() => Engine.Find("Next") != null, "a full glass");
        Assert.Equal("Milk Tea", GlassSingleton.Instance.Base);
        Assert.Equal(Scenes.Colors[0], GlassSingleton.Instance.BaseColor);
        Assert.Equal(Scenes.Colors[0], Player.Get<Renderer>("Liquid").material.color);
        // Dragging the full glass to (3, 0.5) under the running Green Tea faucet replaces Base and
        // the liquid colour at once, without any wait.
        Player.Click("Green Tea");
        Player.Drag("Glass", new Vector3(3, 0.5f, 0));
        Assert.Equal("Green Tea", GlassSingleton.Instance.Base);
        Assert.Equal(Scenes.Colors[1], Player.Get<Renderer>("Liquid").material.color);
    }

    [Fact]
    public void ExtraDroppedOnTheCupIsRecordedAndShownInItsColour()
    {
        Load("DaySwitcher", "BubbleScene", "ExtraScene");
        // A drop at the cup's own position counts as a drop on the cup.
        Player.Drag("Cream", Engine.Find("Cup").transform.position);
        Assert.Equal("Cream", GlassSingleton.Instance.Extra);
        Assert.Equal(Scenes.Colors[0], Player.Get<SpriteRenderer>("Extra in cup").color);
        Assert.NotNull(Engine.Find("Next"));
    }

    [Fact]
    public void ExtraDroppedAwayFromTheCupGoesBackAndRecordsNothing()
    {
        Load("DaySwitcher", "BubbleScene", "ExtraScene");
        Player.Drag("Syrup", new Vector3(5, -3, 0));
        // Dropped at (5, -3), away from the cup, Syrup goes back to (3, 2, 0), and nothing is
        // recorded or shown.
        Assert.Equal(new Vector3(3, 2, 0), Engine.Find("Syrup").transform.position);
        Assert.Null(GlassSingleton.Instance.Extra);
        Assert.Null(Engine.Find("Extra in cup"));
        Assert.Null(Engine.Find("Next"));
    }

    [Fact]
    public void ChosenToppingIsCutByTheKnifeAndRecorded()
    {
        Load("DaySwitcher", "BubbleScene", "ToppingScene");
        Player.Click("Kiwi");
        // Clicking a topping shows it on the board; the knife dragged to the board then cuts it.
        Assert.Equal("Kiwi", Player.Get<SpriteRenderer>("Board").sprite.name);
        Player.Drag("Knife", Engine.Find("Board").transform.position);
        Assert.Equal("Kiwi", GlassSingleton.Instance.Topping);
        Assert.Equal(Scenes.Colors[1], GlassSingleton.Instance.ToppingColor);
        Assert.NotNull(Engine.Find("Next"));
    }

    [Fact]
    public void KnifeCutsNothingBeforeAChoiceAndOnlyOnceAfterEach()
    {
        Load("DaySwitcher", "BubbleScene", "ToppingScene");
        Vector3 board = Engine.Find("Board").transform.position;
        Player.Drag("Knife", board);
        Assert.Null(GlassSingleton.Instance.Topping);
        Assert.Null(Engine.Find("Next"));
        Player.Click("Lemon");
        Player.Drag("Knife", board);
        // A cut uses up the choice: after ClearGlass, a second cut records nothing until Lemon is
        // clicked again.
        GlassSingleton.Instance.ClearGlass();
        Player.Drag("Knife", board);
        Assert.Null(GlassSingleton.Instance.Topping);
        Player.Click("Lemon");
        Player.Drag("Knife", board);
        Assert.Equal("Lemon", GlassSingleton.Instance.Topping);
    }

    [Fact]
    public void PaymentScoresTheDrinkClearsTheOrderAndStopsTheMusic()
    {
        // The menu comes first so that the Music object exists before the shop, and the test can
        // see it gone once the drink is made.
        Load("MainMenuScene", "DaySwitcher");
        Player.TakeOrder();
        Player.MakeDrink(Player.ReadRecipe());
        Assert.Null(Engine.Find("Music"));
        Assert.Equal("Elf", Player.Get<SpriteRenderer>("Customer").sprite.name);
        Assert.Equal("Elf: Thank you, it is lovely!", Said());
        PayController pay = Player.Get<PayController>("Pay");
        pay.ShowDialogue();
        Assert.Equal(1, Order.Instance.completeCount);
        Assert.Equal(1, Order.Instance.orderIndex);
        // Payment counts the right drink, moves orderIndex from 0 to 1 and leaves the four parts
        // as empty strings, whereas ClearOrder in RecordTests leaves them null.
        Assert.Equal(new[] { "", "", "", "" },
            new[] { Order.Instance.Bubble, Order.Instance.Base, Order.Instance.Extra, Order.Instance.Topping });
        Assert.True(Player.Get<Animator>("Register").enabled && Player.Get<AudioSource>("Register").isPlaying);
        pay.SwitchWithFade();
        Player.Wait("OrderScene");
    }

    [Fact]
    public void WrongDrinkDoesNotCountVanHelsingIsNegativeAndTheThirdOrderEndsTheDay()
    {
        Load("DaySwitcher");
        Order.Instance.orderIndex = 1;
        Player.TakeOrder();
        string[] order = Player.ReadRecipe();
        // Takes the first topping in Scenes.Toppings that differs from the ordered one, so only
        // the topping is wrong.
        order[3] = Scenes.Toppings.First(topping => topping != order[3]);
        Player.MakeDrink(order);
        Assert.Equal("VanHelsing: Hmph. It will do.", Said());
        Player.Talk(Player.Get<PayController>("Pay").ShowDialogue);
        // The wrong drink is paid for but not counted.
        Assert.Equal(0, Order.Instance.completeCount);
        Player.Get<PayController>("Pay").SwitchWithFade();
        Player.TakeOrder();
        Player.MakeDrink(Player.ReadRecipe());
        Assert.Equal("Tiefling at the till", Player.Get<SpriteRenderer>("Customer").sprite.name);
        Player.Talk(Player.Get<PayController>("Pay").ShowDialogue);
        Assert.Equal(1, Order.Instance.completeCount);
        // orderIndex began at 1, so this is the third order (index 2); after it the next scene is
        // DaySwitcher, not OrderScene.
        Player.Get<PayController>("Pay").SwitchWithFade();
        Player.Wait("DaySwitcher");
    }

    [Fact]
    public void MusicLivesOnAcrossScenesAndASecondCopyRemovesItself()
    {
        Load("MainMenuScene");
        StaticBackgroundMusic music = StaticBackgroundMusic.instance;
        // Loading the menu a second time makes a second Music, which removes itself, so the first
        // stays both the instance and the object found by name.
        Load("DaySwitcher", "MainMenuScene");
        Assert.Same(music, StaticBackgroundMusic.instance);
        Assert.Same(music, Player.Get<StaticBackgroundMusic>("Music"));
    }

    [Fact]
    public void FinalMonologueEndsWellFromHalfTheCustomersRightAndDropsTheOrder()
    {
        foreach ((int right, string ending) in new[] { (3, "GoodEnd"), (2, "BadEnd") })
        {
            // The engine is reset again for each ending, because the constructor ran once for both
            // passes and the first pass leaves its scene and records behind.
            Engine.Reset();
            Load("DaySwitcher");
            // 3 right customers lead to GoodEnd, and 2 lead to BadEnd.
            Order.Instance.completeCount = right;
            Load("FinalMonologue");
            Monologue monologue = Player.Get<Monologue>("Monologue");
            Assert.Equal(monologue.DialogueLines[0], Player.Text("Line"));
            // One ToNextLine per line, starting from the first, steps past the last line.
            foreach (string line in monologue.DialogueLines)
            {
                monologue.ToNextLine();
            }
            Player.Wait(ending);
            // The end scene destroys the order object; == null is needed because a destroyed
            // object is not a null reference.
            Assert.True(Order.Instance == null);
        }
    }
}
