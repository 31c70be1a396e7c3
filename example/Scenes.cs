// The host's part, not engine scene files: builds this game's three scenes from plain GameObjects
// carrying the project's components, wired as the scenes wire them. All art (sprites, clips) is a
// blank named placeholder.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each builder creates its scene's objects in order and fills in the fields the game's components
/// read; which objects start inactive decides what Show lists and what the host can click right
/// after load.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Register("Main_Menu_Scene", MainMenu);
        Host.Register("Game", Game);
        Host.Register("Battle", Battle);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to it, and activity is
    /// set last. Make("EndPanel", null, false, -1280) gives a hidden root object at (-1280, 0, 0).
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the new component, not its object; callers reach the object through gameObject.
    /// </summary>
    static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Program's click command refuses a button that is inactive or not interactable, so these two
    /// flags decide what can be pressed right after load.
    /// </summary>
    static GameObject Button(string name, Transform parent, UnityAction onClick, bool interactable = true, bool active = true)
    {
        Button button = Make<Button>(name, parent, active);
        button.onClick.AddListener(onClick);
        button.interactable = interactable;
        return button.gameObject;
    }

    /// <summary>
    /// The RectTransform is passed to the constructor so the cast on return holds. The Image is
    /// black with the given alpha, and LeanTween.alpha can fade it through this RectTransform.
    /// </summary>
    static RectTransform Panel(string name, float alpha)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.AddComponent<Image>().color = new Color(0, 0, 0, alpha);
        return (RectTransform)go.transform;
    }

    static Image Picture(string name, Transform parent, string sprite)
    {
        Image image = Make<Image>(name, parent);
        image.sprite = new Sprite { name = sprite };
        return image;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// The Slider sits on the bar's own object, so Show prints the bar's value on that object's
    /// line.
    /// </summary>
    static HealthBar Bar(string name, Transform parent, bool isPlayer)
    {
        HealthBar bar = Make<HealthBar>(name, parent);
        bar.HpSlider = bar.gameObject.AddComponent<Slider>();
        bar.isPlayer = isPlayer;
        return bar;
    }

    static void MainMenu()
    {
        Make("Main Camera");
        Make<EventSystem>("EventSystem");
        Make("UI");
        MainMenu_627 menu = Make<MainMenu_627>("Menu");
        menu.gameObject.AddComponent<AudioSource>();
        menu.buttonSound = Clip("click");
        menu.menuButtonPanel = Make("MenuButtons", null, true, -256);
        Transform buttons = menu.menuButtonPanel.transform;
        menu.dialogexit = Make("ExitDialog", null, false);
        menu.play = Button("Play", buttons, menu.Play);
        menu.moreapps = Button("MoreApps", buttons, menu.MoreApps);
        menu.feedback = Button("RateUs", buttons, menu.FeedBack);
        // Exit calls menu.Exit and then quitadd, and only after both opens the exit dialog.
        menu.exitbt = Button("Exit", buttons, () => { menu.Exit(); menu.quitadd(); menu.dialogexit.SetActive(true); });
        Button("Yes", menu.dialogexit.transform, menu.ButtonYes);
        Button("No", menu.dialogexit.transform, () => { menu.dialogexit.SetActive(false); menu.noadd(); });

        // Index i sets each fighter's price and stats: Fighter0 costs 0 with punch 0.5, kick 0.9
        // and stamina 0.6; Fighter1 costs 50 with 0.7 for all three; Fighter2 costs 3000 with 0.9,
        // 0.5 and 0.8.
        int[] prices = { 0, 50, 3000 };
        menu.player = new GameObject[prices.Length];
        for (int i = 0; i < prices.Length; i++)
        {
            // The fighters start hidden, and menu.player keeps them in price order.
            PlayerStats stats = Make<PlayerStats>("Fighter" + i, null, false);
            stats.playerPrice = prices[i];
            stats.punchPower = 0.5f + 0.2f * i;
            stats.kickPower = 0.9f - 0.2f * i;
            stats.stamina = 0.6f + 0.1f * i;
            MenuActionPlayer action = stats.gameObject.AddComponent<MenuActionPlayer>();
            action.audioSource = stats.gameObject.AddComponent<AudioSource>();
            action.punchAudio = new[] { Clip("punch1"), Clip("punch2") };
            action.kickAudio = new[] { Clip("kick1"), Clip("kick2") };
            menu.player[i] = stats.gameObject;
        }

        // Built before the selection panel because the Next button's listener captures it; it is
        // hidden below, before its own buttons are added.
        RectTransform story = Panel("StoryPanel", 0);
        GameObject selection = Make("SelectionPanel", null, false, -756);
        SelectionPanel panel = selection.AddComponent<SelectionPanel>();
        Transform s = selection.transform;
        // One object serves as both the menu's and the SelectionPanel's selectionPanel.
        menu.selectionPanel = panel.selectionPanel = selection;
        panel.menuButtonPanel = menu.menuButtonPanel;
        panel.mainMenu = menu;
        // Next and Last start hidden, while Buy and Select are shown.
        panel.nextPlayerButton = Button("NextPlayer", s, panel.NextPlayer, true, false);
        panel.lastPlayerButton = Button("LastPlayer", s, panel.LastPlayer, true, false);
        panel.earningText = Make<Text>("Earning", s);
        panel.lockObject = Make("Lock", s);
        panel.playerPriceText = Make<Text>("Price", panel.lockObject.transform);
        panel.buyButton = Button("Buy", s, panel.BuyPlayer);
        panel.selectButton = Button("Select", s, panel.SelectPlayer);
        panel.selectButtonText = Make<Text>("SelectText", panel.selectButton.transform);
        panel.punchPowerImage = Make("PunchBar", s);
        panel.kickPowerImage = Make("KickBar", s);
        panel.staminaImage = Make("StaminaBar", s);
        // Next starts not interactable; once it can be pressed, it shows the story panel directly,
        // not through a SelectionPanel method.
        panel.nextButton = Button("Next", s, () => story.gameObject.SetActive(true), false);
        Button("Back", s, panel.BackButton);

        story.gameObject.SetActive(false);
        StoryPanel storyPanel = story.gameObject.AddComponent<StoryPanel>();
        storyPanel.panelTransform = story;
        // Select's parameter i is a fresh variable for each call, so each Level button passes its
        // own index, 0 to 7. ToArray builds the eight hidden buttons now, since Select alone is
        // lazy and would build new ones each time it was enumerated.
        storyPanel.story = Enumerable.Range(0, 8).Select(i => Button("Level" + i, story, () => storyPanel.SelectLevel(i), true, false)).ToArray();
        storyPanel.startButton = Button("Start", story, storyPanel.StartGame, false);
        Button("StoryBack", story, storyPanel.GoBack);
    }

    /// <summary>
    /// The tag picks the behaviour: "Player" gets movement and combat, and any other tag gets an
    /// EnemyAI with enableAI left false. The caller receives what Host.Prefab returns.
    /// </summary>
    static GameObject Fighter(string name, string tag)
    {
        GameObject fighter = Make(name);
        fighter.tag = tag;
        fighter.AddComponent<HealthSystem>();
        fighter.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
        Make(name + "Shadow", fighter.transform);
        Make<Animator>(name + "Model", fighter.transform);
        if (tag == "Player")
        {
            fighter.AddComponent<PlayerMovement>();
            fighter.AddComponent<PlayerCombat>();
        }
        else
            fighter.AddComponent<EnemyAI>();
        return Host.Prefab(fighter);
    }

    static void Game()
    {
        Make<EventSystem>("EventSystem");
        GameController game = Make<GameController>("GameController");
        // Spawn points sit at x = -2 and x = 2, and the dance spots at (-1, 0, 3) and (1, 0, 3).
        game.myPlayerSpawnPoint = Make("PlayerSpawn", null, true, -2).transform;
        game.enemyPlayerSpawnPoint = Make("EnemySpawn", null, true, 2).transform;
        game.danceTransformPosition = Make("DanceSpot", null, true, -1, 0, 3).transform;
        game.enemyDanceTransformPosition = Make("EnemyDanceSpot", null, true, 1, 0, 3).transform;
        // Three player fighters, as many as the main menu offers, and eight enemies, as many as
        // the story panel's level buttons.
        game.myPlayers = Enumerable.Range(0, 3).Select(i => Fighter("Fighter" + i, "Player")).ToArray();
        game.enemyPlayers = Enumerable.Range(0, 8).Select(i => Fighter("Enemy" + i, "Enemy")).ToArray();

        game.gameCam = Make("GameCamera", null, true, 0, 3, -8);
        game.rotateAround = game.gameCam.AddComponent<RotateAround>();
        // RotateAround's target is a Ring object at the origin.
        game.rotateAround.target = Make("Ring").transform;
        game.camFollow = game.gameCam.AddComponent<CameraFollow>();
        // The follow camera starts disabled and with no target; CameraFollow does nothing until
        // target is set.
        game.camFollow.enabled = false;
        game.endCam = Make("EndCamera", null, false);

        game.hudUI = Make("HUD");
        Transform hud = game.hudUI.transform;
        game.playerHealthBar = Bar("PlayerHealth", hud, true);
        game.enemyHealthBar = Bar("EnemyHealth", hud, false);
        game.playerWinRound1Sprite = Picture("PlayerRound1", hud, "round");
        game.playerWinRound2Sprite = Picture("PlayerRound2", hud, "round");
        game.enemyWinRound1Sprite = Picture("EnemyRound1", hud, "round");
        game.enemyWinRound2Sprite = Picture("EnemyRound2", hud, "round");
        game.wonSprite = new Sprite { name = "won" };
        game.round1Object = Make("Round1", hud, false);
        game.round2Object = Make("Round2", hud, false);
        game.finalRound = Make("FinalRound", hud, false);
        game.fightObject = Make("Fight", hud, false);
        game.winObject = Make("YouWin", hud, false);
        game.loseObject = Make("YouLose", hud, false);
        // One hidden object serves as both controllers and touchUI.
        game.controllers = game.touchUI = Make("Controllers", hud, false);
        // The lambda reads game.currentMyPlayer when clicked, not when built, so it hits with
        // whichever fighter is current at that moment.
        Button("Punch", game.controllers.transform, () => game.currentMyPlayer.GetComponent<PlayerCombat>().Punch());
        Button("Kick", game.controllers.transform, () => game.currentMyPlayer.GetComponent<PlayerCombat>().Kick());

        GameObject pause = Make("PauseDialog", null, false);
        PauseDialog dialog = pause.AddComponent<PauseDialog>();
        // Pause shows the dialog directly, and the dialog's three buttons call PauseDialog's
        // methods.
        Button("Pause", hud, () => pause.SetActive(true));
        Button("Resume", pause.transform, dialog.ResumeButton);
        Button("PauseReplay", pause.transform, dialog.ReplayButton);
        Button("PauseHome", pause.transform, dialog.GoHomeButton);

        game.fadeImage = Panel("Fade", 0);
        // The end panel starts hidden at x = -1280, with both result panels hidden inside it.
        game.endGameObject = Make("EndPanel", null, false, -1280);
        Transform end = game.endGameObject.transform;
        game.gameOverWin = Make("WinPanel", end, false);
        game.gameOverLose = Make("LosePanel", end, false);
        Button("Replay", end, game.Replay);
        Button("MainMenu", end, game.MainMenu);

        // Crowd's MeshRenderer has one material, whose texture offset Show prints.
        Make<MeshRenderer>("Crowd").gameObject.AddComponent<Animate_Crowd>();
        // Range(1, 9) yields 1 to 9, so the nine frames are frame1 to frame9.
        Make<Image>("Flipbook").gameObject.AddComponent<exaple>().m_Sprite =
            Enumerable.Range(1, 9).Select(i => new Sprite { name = "frame" + i }).ToArray();
    }

    /// <summary>
    /// Unlike Fighter, this sets enableAI at once and adds no Rigidbody, shadow or model.
    /// </summary>
    static GameObject Opponent(string name)
    {
        GameObject opponent = Make(name);
        opponent.tag = "Enemy";
        opponent.AddComponent<EnemyAI>().enableAI = true;
        opponent.AddComponent<HealthSystem>();
        return Host.Prefab(opponent);
    }

    static void Battle()
    {
        Make<EventSystem>("EventSystem");
        // The bar is a root object, not the player's, and its transform parents all the round and
        // result banners.
        HealthBar bar = Bar("HealthBar", null, false);
        Transform banners = bar.transform;
        bar.Opponentname = Make<Text>("OpponentName", banners);
        bar.Rounds = Make("Rounds", banners);
        // Only Rounds starts shown; Round2, Round3, Fight, Win and Lose are hidden.
        bar.Round2 = Make("Round2", banners, false);
        bar.Round3 = Make("Round3", banners, false);
        bar.Fight = Make("Fight", banners, false);
        bar.win = Make("Win", banners, false);
        bar.lose = Make("Lose", banners, false);

        Opponentspawnpoint opponents = Make("Opponentspawnpoint", null, true, 2).AddComponent<Opponentspawnpoint>();
        opponents.Heros = new[] { Opponent("Hero1"), Opponent("Hero2") };
        opponents.Robot = new[] { Opponent("Robot1"), Opponent("Robot2") };
        GameObject walker = Make("WalkingRobot");
        walker.AddComponent<hoMove>();
        // The walker built here stays in the scene, and only what Host.Prefab returns goes into
        // WalkRobots.
        opponents.WalkRobots = new[] { Host.Prefab(walker) };
        opponents.Path = Make<PathManager>("Path");
        // Three waypoints, at (0, 1, 8), (4, 1, 8) and (4, 1, 2).
        opponents.Path.waypoints = new[] { Make("Waypoint1", null, true, 0, 1, 8).transform, Make("Waypoint2", null, true, 4, 1, 8).transform, Make("Waypoint3", null, true, 4, 1, 2).transform };

        PlayerSpawnPoint spawn = Make("PlayerSpawnPoint", null, true, -2).AddComponent<PlayerSpawnPoint>();
        spawn.defaultPlayerPrefab = Make("Tank");
        spawn.defaultPlayerPrefab.tag = "Player";
        spawn.defaultPlayerPrefab.AddComponent<PlayerMovement>();
        spawn.defaultPlayerPrefab.AddComponent<HealthSystem>();
        // Host.Prefab's result is discarded; the spawn point keeps the object built here, which
        // has no PlayerCombat.
        Host.Prefab(spawn.defaultPlayerPrefab);
        spawn.plyrPosition = Make("PlayerPosition");
        Make<PlayersFight>("PlayersFight");

        Stop_Point stop = Make<Stop_Point>("Stop_Point");
        stop.PlayerOn = Make("PlayerOn", null, false);
        stop.FadePenal = Make("FadePanel", null, false);
        // LookAtCamera starts shown and FollowCamera hidden; ChangeCamera holds the same two, so
        // the first call to cameraAlternate hides the first and shows the second.
        stop.cam1 = Make<LookAt>("LookAtCamera").gameObject;
        stop.cam2 = Make<CameraFollow>("FollowCamera", null, false).gameObject;
        ChangeCamera cameras = Make<ChangeCamera>("ChangeCamera");
        cameras.camera1 = stop.cam1;
        cameras.camera2 = stop.cam2;

        enemyDisableAccess access = Make<enemyDisableAccess>("enemyDisableAccess");
        access.Script = access.gameObject.AddComponent<GameOverScrn>();
        access.pausePanel = Make("PausePanel", null, false);
        access.sucessPanel = Make("LevelComplete", null, false);
        access.failPanel = Make("GameOver", null, false);
        access.PlayerSelectPanel = Make("PlayerSelectPanel", null, false);
        // ShowMenu with "LevelComplete" or "GameOver" shows one of these two panels; any other
        // name shows nothing.
        Make<UIManager>("UIManager").menus = new[] { access.sucessPanel, access.failPanel };
        // The HUD buttons sit under PlayerOn, which starts hidden, so Show lists none of them
        // until PlayerOn is shown.
        Transform hud = stop.PlayerOn.transform;
        access.buttonPause = Button("Pause", hud, access.onClickPause);
        Button("Camera", hud, access.camera);
        Button("SelectPlayer", hud, access.SelectPlayerOnRuntime);
        Button("Resume", access.pausePanel.transform, access.onClickResume);
        Button("Restart", access.pausePanel.transform, access.onClickRestart);
        Button("Home", access.pausePanel.transform, access.onClickHome);
        Button("Next", access.sucessPanel.transform, access.next);
        Button("Continue", access.PlayerSelectPanel.transform, access.onClickContinue);

        // Both character models start shown; PlayersOff hides them.
        Make<CharSelection_627>("CharSelection").players = new[] { Make("CharModel1"), Make("CharModel2") };
        Image_Indicate help = Make<Image_Indicate>("Image_Indicate");
        help.Help_Scree = Make("HelpScreen");
        // Of the four pictures, only Picture0 starts shown.
        help.Images = Enumerable.Range(0, 4).Select(i => Make("Picture" + i, help.Help_Scree.transform, i == 0)).ToArray();
        help.Nxt_Button = Button("HelpNext", help.Help_Scree.transform, help.ImageChange);
        // Nxt_Button2 is a plain hidden object, not a Button.
        help.Nxt_Button2 = Make("Nxt_Button2", null, false);
        help.B1 = Make("B1");
        help.B2 = Make("B2");
        help.BarImag1 = Make<Image>("Bar1");
        help.BarImage2 = Make<Image>("Bar2");
        help.BarImage3 = Make<Image>("Bar3");
        help.WaitTime = 1;
        Button("Help", null, help.HelpScreen_Active);
        for (int i = 0; i < 9; i++)
        {
            // The copy gives each lambda its own value; capturing the loop's i, which all nine
            // share, would make every button pass 9.
            int value = i;
            Button("Spec" + i, null, () => help.Specification(value));
        }
    }
}
