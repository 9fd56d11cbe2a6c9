// A stand-in for the game's Unity scenes and prefabs, not scene or prefab files: it builds in code the
// objects that src/ finds by name, loads by path or reaches by child name, with blank placeholders for
// the art. Widgets are placed in world units from the camera (60 pixels a unit on a 1024 x 600 screen).
using UnityEngine;

public static class Scenes
{
    static bool registered;

    /// <summary>The build order "opener", "preload", "game", and the prefabs for Resources.Load.</summary>
    public static void Register()
    {
        if (registered) return;
        registered = true;
        Host.AddScene("opener", Opener);
        Host.AddScene("preload", () => Make("Preload", null, 0f, 0f).AddComponent<preload>());
        Host.AddScene("game", Game);
        // Unity's Resources class has no Register: Resources.Load finds prefabs saved under
        // Resources folders of the project, while here each prefab is an object built in code and
        // handed over by name.
        Resources.Register("HorsePlayer", HorsePlayer());
        Resources.Register("Player", Player());
        Resources.Register("Enemy", Enemy());
        Resources.Register("CoinGroups", CoinGroups());
        Resources.Register("coinParticle", CoinParticle());
        Resources.Register("PlayerRagdoll", PlayerRagdoll());
        Resources.Register("GameOverPopup", Popup("GameOverPopup", "replayGame"));
        Resources.Register("LevelCompletePopup", Popup("LevelCompletePopup", "nextLevel"));
    }

    static void Opener()
    {
        MainCamera();
        Make("Opener", null, 0f, 0f).AddComponent<opener>();
        Button("SkipButton", null, 6f, -4f, "Opener.opener.skipGame");
    }

    static void Game()
    {
        GameObject control = Make("mainControl", null, 0f, 0f);
        control.AddComponent<mainControl>();
        control.AddComponent<mainFunctions>();
        control.AddComponent<controlSelector>();
        Make("soundLibrary", null, 0f, 0f).AddComponent<soundLibrary>();
        Make("MainSounds", null, 0f, 0f).AddComponent<mainSounds>();
        MainCamera().gameObject.AddComponent<camera>();
        Make("banner", null, 0f, 0f).AddComponent<adBanner>();
        Picture(Make("LoadingScreen", null, 0f, 0f), "loadingScreen", 1024, 600);
        GameObject black = Make("black_screen", null, 0f, 0f);
        Picture(black, "blackScreen", 1024, 600);
        black.AddComponent<blackScreen>();

        GameObject menu = Make("MainMenu", null, 0f, 0f);
        menu.AddComponent<mainMenu>();
        menu.AddComponent<Animator>().events.Add(new AnimatorEvent("exit", 0.5f, "exit"));
        menu.AddComponent<mainBar>();
        Text("CoinInfo", menu, -8f, 4.5f);
        Text("LevelInfo", menu, -2f, 4.5f);
        Text("VagonInfo", menu, 4f, 4.5f);
        Button("StartButton", menu, 0f, 0f, "MainMenu.mainMenu.exitMenuAni");
        Button("ButtonsControl", menu, -3f, -3f, "mainControl.controlSelector.setControlToButtons");
        Button("TouchControl", menu, 3f, -3f, "mainControl.controlSelector.setControlToTouch");

        GameObject ui = Make("GamePlayUI", null, 0f, 0f);
        ui.AddComponent<gamePlayUI>();
        GameObject coinBar = Make("coinBar", ui, -7f, 4f);
        Picture(coinBar, "coinBar", 150, 50);
        Text("gamePlayCoins", coinBar, -7f, 4f);
        Button("exitBtn", ui, 7.5f, 4f, "mainControl.mainFunctions.exitPopup");

        // Unity leaves the order of scripts open: here the two buttons update before gamePlayButtons, which
        // clears their isButtonDown when no arrow key is held, so that a held button reaches the player.
        GameObject jump = Button("JumpBtn", null, 6f, -3f, "Player.playerCustom.JumpIn", "Player.playerCustom.JumpOut");
        GameObject crouch = Button("CrouchBtn", null, -6f, -3f, "Player.playerCustom.CrouchIn", "Player.playerCustom.CrouchOut");
        GameObject buttons = Make("GamePlayButtons", null, 0f, 0f);
        buttons.AddComponent<gamePlayButtons>();
        jump.transform.parent = crouch.transform.parent = buttons.transform;

        GameObject exitPopup = Make("ExitPopup", null, 0f, 0f);
        Picture(exitPopup, "exitPopup", 400, 300);
        Button("CancelButton", exitPopup, -1.5f, -1f, "mainControl.mainFunctions.cancelExitPopup");
        Button("ConfirmButton", exitPopup, 1.5f, -1f, "mainControl.mainFunctions.confirmExitPopup");

        Scenery("Bg", 1f, -0.02f, 20f, 10f);
        Scenery("Ground", -4f, -0.1f, 20f, 2f);
        Train();
    }

    static Camera MainCamera()
    {
        GameObject o = Make("Camera", null, 0f, 0f);
        o.transform.position = new Vector3(0f, 0f, -10f);
        o.tag = "MainCamera";
        return o.AddComponent<Camera>();
    }

    static void Scenery(string name, float y, float speed, float width, float height)
    {
        GameObject o = Make(name, null, 0f, y);
        Art(o, width, height);
        o.AddComponent<loopObj>().speedx = speed;
    }

    /// <summary>The first wagon: eight units long, its bodies' tops at y = -1.5, where the player runs.</summary>
    static void Train()
    {
        GameObject wagon = Make("vagon", Make("Train", null, 0f, 0f), 0f, -2.5f);
        wagon.AddComponent<loopVagons>().speedx = 0f;
        wagon.AddComponent<vagon>();
        wagon.AddComponent<vagon_random>();
        Art(Make("train_main_structur", wagon, 0f, 0.5f), 8f, 1.5f);
        foreach (string wheel in new[] { "teker_01", "teker_02" })
        {
            GameObject o = Make(wheel, wagon, wheel == "teker_01" ? -2.5f : 2.5f, -0.3f);
            Art(o, 1f, 1f);
            o.AddComponent<Animator>();
        }
        for (int i = 1; i < 7; i++)
        {
            GameObject body = Make("0" + i, wagon, 0f, 0.5f);
            Art(body, 8f, 1f);
            Box(body, 8f, 1f);
        }
        GameObject locomotive = Make("Locomative", wagon, 0f, 0f);
        locomotive.AddComponent<Animator>();
        Art(Make("locomative_body", locomotive, 0f, 1.5f), 8f, 3f);
        GameObject finish = Make("FinishArea", locomotive, -3.5f, 3.5f);
        finish.tag = "FinishArea";
        Box(finish, 1f, 6f);
    }

    static GameObject HorsePlayer()
    {
        GameObject horse = Make("HorsePlayer", null, 0f, 0f);
        Art(horse, 2f, 1.5f);
        horse.AddComponent<horsePlayer>();
        horse.AddComponent<Animator>().events.Add(new AnimatorEvent("jumpPlayer", 0.5f, "attackPlayer"));
        return horse;
    }

    static GameObject Player()
    {
        GameObject player = Make("Player", null, 0f, 0f);
        player.AddComponent<playerCustom>().coinSound = new AudioClip { name = "coinSound", length = 0.3f };
        GameObject animations = Make("player_animations", player, 0f, 0f);
        Art(animations, 0.5f, 0.5f);
        Animator animator = animations.AddComponent<Animator>();
        animator.events.Add(new AnimatorEvent(null, 0.25f, "footSound"));
        animator.events.Add(new AnimatorEvent("crouch", 0.1f, "crouchModeOn"));
        animations.AddComponent<playerAnimationFunc>();
        return player;
    }

    /// <summary>Each look stands where the player runs, so a player who doesn't jump meets it.</summary>
    static GameObject Enemy()
    {
        GameObject enemy = Make("Enemy", null, 0f, 0f);
        enemy.AddComponent<enemyCreate>().speedx = -0.3f;
        enemy.AddComponent<enemy_random>();
        for (int i = 1; i < 5; i++)
        {
            GameObject look = Make("0" + i, enemy, 0f, 0f);
            look.tag = "Enemy";
            Art(look, 0.5f, 0.8f);
            Box(look, 0.5f, 0.8f);
        }
        return enemy;
    }

    /// <summary>Coins small enough for one of the player's rays, at the height of the running player.</summary>
    static GameObject CoinGroups()
    {
        GameObject groups = Make("CoinGroups", null, 0f, 0f);
        groups.AddComponent<coinGroups>();
        for (int g = 1; g < 4; g++)
        {
            GameObject group = Make("group" + g, groups, 0f, 0f);
            for (int c = 0; c < g + 1; c++)
            {
                GameObject coin = Make("coin", group, -2f + c * 1.5f, 0f);
                coin.tag = "coin";
                Art(coin, 0.3f, 0.3f);
                Box(coin, 0.1f, 0.1f);
                coin.AddComponent<coinsDestroy>();
            }
        }
        return groups;
    }

    static GameObject CoinParticle()
    {
        GameObject particle = Make("coinParticle", null, 0f, 0f);
        particle.AddComponent<coinParticle>();
        particle.AddComponent<particleLayerOrder>();
        particle.AddComponent<ParticleSystem>();
        Art(particle, 0.5f, 0.5f);
        return particle;
    }

    static GameObject PlayerRagdoll()
    {
        GameObject ragdoll = Make("PlayerRagdoll", null, 0f, 0f);
        ragdoll.AddComponent<ragDollMain>();
        foreach (string part in new[] { "govde", "kafa", "kol", "bacak" })
        {
            GameObject o = Make(part, ragdoll, 0f, part == "govde" ? 0f : 0.2f);
            Art(o, 0.2f, 0.2f);
            o.AddComponent<ragDoll>();
            o.AddComponent<Rigidbody2D>();
        }
        return ragdoll;
    }

    static GameObject Popup(string name, string action)
    {
        GameObject popup = Make(name, null, 0f, 0f);
        Picture(popup, name, 400, 300);
        if (name == "GameOverPopup")
        {
            popup.AddComponent<gameOverPopup>();
            Text("TotalCointInfo", popup, 0f, 1f);
        }
        Button(action + "Button", popup, 0f, -1f, "mainControl.mainFunctions." + action);
        return popup;
    }

    static GameObject Make(string name, GameObject parent, float x, float y)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, 0f);
        return o;
    }

    static void Art(GameObject o, float width, float height) { o.AddComponent<Renderer>().size = new Vector3(width, height, 0f); }

    static void Box(GameObject o, float width, float height) { o.AddComponent<Collider2D>().size = new Vector2(width, height); }

    static Texture Blank(string name, int width, int height) { return new Texture { name = name, width = width, height = height }; }

    static void Picture(GameObject o, string texture, int width, int height)
    {
        AddTextureGUI picture = o.AddComponent<AddTextureGUI>();
        picture.texture = Blank(texture, width, height);
        picture.horizontalAlign = horizontalModes.center;
        picture.verticalAlign = verticalModes.center;
    }

    static void Text(string name, GameObject parent, float x, float y)
    {
        addTextGUI text = Make(name, parent, x, y).AddComponent<addTextGUI>();
        text.textTransform = new Rect(0f, 0f, 200f, 40f);
    }

    static GameObject Button(string name, GameObject parent, float x, float y, string target, string releaseTarget = "GameObject.Component.Function")
    {
        addButtonGUI button = Make(name, parent, x, y).AddComponent<addButtonGUI>();
        button.buttonTexture = Blank(name, 100, 60);
        button.buttonHoverTexture = Blank(name + "Hover", 100, 60);
        button.targetFunction = target;
        button.outTargetFunction = releaseTarget;
        button.horizontalAlign = horizontalModes.center;
        button.verticalAlign = verticalModes.center;
        return button.gameObject;
    }
}
