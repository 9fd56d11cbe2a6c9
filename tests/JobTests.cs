// One short test for each of the game's jobs, run through the game's scripts as the scene joins them.
using UnityEngine;
using Xunit;
using static Play;

public class JobTests
{
    [Fact]
    public void StartUp()
    {
        Boot("opener");
        Host.Frame();
        // After one frame in the opener, a pointer held at (872, 540) for one frame loads preload,
        // and one more frame reaches game with no further input.
        Host.pointer = new Vector2(872, 540);
        Host.Frame();
        Assert.Equal("preload", Host.sceneName);
        Host.Frame();
        Assert.Equal("game", Host.sceneName);
    }

    [Fact]
    public void SavedProgress()
    {
        Game();
        // Fresh defaults are level 1, 10 wagons, enemy decay time 10 and 9 coins; later tests
        // build on them, as 9 + coins after a game over and 2, 12 and 9.5 after a level.
        Assert.Equal(new float[] { 1, 10, 10, 9 }, new[] { Control.level, Control.maxVagonCount, Control.enemyDecayTime, Control.totalCoin });
        // Find returns only objects active in the hierarchy, so null means each panel starts
        // hidden or absent.
        foreach (string hidden in new[] { "LoadingScreen", "GamePlayButtons", "ExitPopup", "black_screen", "GamePlayUI" })
            Assert.Null(GameObject.Find(hidden));
        PlayerPrefs.SetFloat("level", 3);
        PlayerPrefs.SetFloat("vagonCount", 14);
        PlayerPrefs.SetFloat("enemyDecayTime", 9);
        PlayerPrefs.SetFloat("totalCoin", 40);
        // The values set above take effect when the game scene boots again, because PlayerPrefs
        // here lives in memory for the whole run.
        Boot("game");
        Host.Frame();
        Assert.Equal(new float[] { 3, 14, 9, 40 }, new[] { Control.level, Control.maxVagonCount, Control.enemyDecayTime, Control.totalCoin });
    }

    [Fact]
    public void Menu()
    {
        Game();
        Host.Frames(30);
        Assert.True(Sounds.mainMenuMusic.isPlaying);
        float x = GameObject.Find("HorsePlayer").transform.position.x;
        Host.Frames(30);
        float moved = GameObject.Find("HorsePlayer").transform.position.x;
        // Over the 30 frames between the two reads the menu horse moves, and it ends between -6.8
        // and -5.2.
        Assert.NotEqual(x, moved);
        Assert.InRange(moved, -6.8f, -5.2f);
        // The total coin count is drawn zero-padded to eleven digits, so the default 9 shows as
        // 00000000009.
        Assert.True(Drew("00000000009") && Drew("CURRENT LEVEL: 1") && Drew("Total Vagon: 10"));
        // One frame of Escape on the menu quits the application.
        Hold(KeyCode.Escape, 1);
        Assert.True(Host.quit);
    }

    [Fact]
    public void Starting()
    {
        Game();
        Host.Frame();
        Press("StartButton");
        // Pressing Start first sets the menu's exit flag; the mode turns to startupPlayGame only
        // later, and on the frame after that MainMenu is gone.
        Assert.True(Get<Animator>("MainMenu").GetBool("exit"));
        Assert.True(Until(() => mainControl.selectMode == "startupPlayGame", 60));
        Assert.True(Sounds.startGameSound.isPlaying);
        Host.Frame();
        Assert.Null(GameObject.Find("MainMenu"));

        Game();
        mainControl.selectMode = "introGame";
        // Calling startGame directly skips the button and its animation, and it changes the mode
        // at once.
        Get<mainFunctions>("mainControl").startGame();
        Assert.Equal("startupPlayGame", mainControl.selectMode);
        Host.Frame();
        Assert.Null(GameObject.Find("MainMenu"));
        // A second call in the same scene, after MainMenu is gone, leaves selectMode unchanged at
        // introGame.
        mainControl.selectMode = "introGame";
        Get<mainFunctions>("mainControl").startGame();
        Assert.Equal("introGame", mainControl.selectMode);
    }

    [Fact]
    public void HorseIntro()
    {
        Game();
        Host.Frame();
        // Setting the mode by hand skips the menu; the next frame shows GamePlayUI and stops the
        // menu music.
        mainControl.selectMode = "startupPlayGame";
        Host.Frame();
        Assert.NotNull(GameObject.Find("GamePlayUI"));
        Assert.False(Sounds.mainMenuMusic.isPlaying);
        GameObject horse = GameObject.Find("HorsePlayer");
        Assert.True(Until(() => horse.GetComponent<Animator>().GetBool("jumpPlayer"), 300));
        // The horse jumps at an x between -3.1 and -2.8, close to the player's starting x of about
        // -2.973 checked in RoundStart.
        Assert.InRange(horse.transform.position.x, -3.1f, -2.8f);
        Assert.True(Until(() => mainControl.selectMode == "startGame", 40));
        // Once the round starts, the horse's sound loops and the horse moves left each frame until
        // it is destroyed.
        Assert.True(horse.GetComponent<AudioSource>().isPlaying && horse.GetComponent<AudioSource>().loop);
        float x = horse.transform.position.x;
        Host.Frame();
        Assert.True(horse.transform.position.x < x);
        Assert.True(Until(() => !horse, 300));
    }

    [Fact]
    public void RoundStart()
    {
        Game("startGame");
        Assert.Equal(-2.97313f, Player.position.x, 3);
        GameObject enemy = GameObject.Find("Enemy(Clone)");
        // The expected x comes from the default 1024 by 600 screen: 5 × 1024 / 600 + 80 ≈ 88.533,
        // so a different Screen size changes where this test expects the enemy.
        Assert.Equal(5f * 1024 / 600 + 80, enemy.transform.position.x, 3);
        Assert.NotNull(GameObject.Find("GamePlayButtons"));
        Host.Frames(60);
        // After 60 frames the camera leads the player by 3.5 to 5 units.
        Assert.InRange(GameObject.Find("Camera").transform.position.x - Player.position.x, 3.5f, 5f);
    }

    [Fact]
    public void Running()
    {
        Transform player = Landed();
        float x = player.position.x;
        Host.Frames(10);
        // The ground holds the running player at y ≈ -1.275.
        Assert.Equal(-1.275f, player.position.y, 2);
        // More than 2 units in 10 frames means over 0.2 a frame, or 12 units a second at 1/60 s a
        // frame.
        Assert.True(player.position.x > x + 2);
        // A 10 degree tilt is undone within one frame, so the player is kept upright.
        player.rotation = Quaternion.Euler(0, 0, 10);
        Host.Frame();
        Assert.Equal(0, player.rotation.z, 3);

        var wall = new GameObject("wall");
        // The wall's collider is 0.5 by 2 around y = -1, so it spans y from -2 to 0, covers the
        // running height of -1.275, and puts its left face at wall.x - 0.25.
        wall.transform.position = new Vector3(player.position.x + 2, -1f, 0);
        wall.AddComponent<Collider2D>().size = new Vector2(0.5f, 2f);
        Host.Frames(20);
        // The player stops between 0.5 and 0.25 units short of the wall's center, at or before
        // that face.
        Assert.InRange(player.position.x, wall.transform.position.x - 0.5f, wall.transform.position.x - 0.25f);
        // With a Rigidbody2D the wall gains rightward velocity within two frames, pushed by the
        // blocked player.
        wall.AddComponent<Rigidbody2D>();
        Host.Frames(2);
        Assert.True(wall.GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    [Fact]
    public void Jump()
    {
        Transform player = Landed();
        Host.Hold(KeyCode.UpArrow);
        float top = player.position.y;
        for (int i = 0; i < 20; i++, Host.Frame()) top = System.Math.Max(top, player.position.y);
        // Holding Up from the ground at y ≈ -1.275 lifts the player's highest point within 20
        // frames to between 0.5 and 1.2.
        Assert.InRange(top, 0.5f, 1.2f);
        Host.Release(KeyCode.UpArrow);
        Host.Frames(40);
        // Holding the on-screen jump button for 3 frames also lifts the player above 0.
        Press("JumpBtn", 3);
        Assert.True(player.position.y > 0);
        Assert.True(Until(() => player.position.y < -1.2f, 40));
        // After landing back below -1.2 the player stays below -1, so the released jump does not
        // repeat.
        Assert.False(Until(() => player.position.y > -1f, 40));
    }

    [Fact]
    public void Crouch()
    {
        Transform player = Landed();
        Host.Hold(KeyCode.DownArrow);
        Host.Frames(10);
        float x = player.position.x;
        Host.Frames(5);
        // While crouched, the player does not move forward at all; it moves again within 30 tries
        // after Down is released.
        Assert.Equal(x, player.position.x);
        Assert.True(player.GetComponent<playerCustom>().crouched);
        Assert.True(Get<Animator>("player_animations").GetBool("crouch"));
        Host.Release(KeyCode.DownArrow);
        Host.Frame();
        Assert.False(player.GetComponent<playerCustom>().crouched);
        Assert.True(Until(() => player.position.x > x, 30));
        // The on-screen crouch button sets the same animator crouch flag as the Down key.
        Press("CrouchBtn", 5);
        Assert.True(Get<Animator>("player_animations").GetBool("crouch"));
    }

    [Fact]
    public void Coins()
    {
        Game("startGame");
        Assert.True(Until(() => Control.gameplayCoin > 0, 300));
        // The first pickup counts exactly one coin, not a whole group.
        Assert.Equal(1, Control.gameplayCoin);
        GameObject particle = GameObject.Find("coinParticle(Clone)");
        Assert.NotNull(GameObject.Find("One shot audio"));
        Host.Frame();
        // The round's coin counter is drawn padded to three digits.
        Assert.True(Drew("001"));
        // Counting the frame before, the particle is still alive 54 frames after the pickup was
        // seen and gone after 56, a life of about 0.9 s at 1/60 s a frame.
        Host.Frames(53);
        Assert.True(particle);
        Host.Frames(2);
        Assert.False(particle);
        GameObject group = GameObject.Find("CoinGroups(Clone)");
        int shown = 0;
        // At this point exactly one child of the coin group is active in the hierarchy.
        foreach (Transform child in group.transform) shown += child.gameObject.activeInHierarchy ? 1 : 0;
        Assert.Equal(1, shown);
        // This group is placed 20 units behind the player and 5 up. Load returns the registered
        // prefab, and Instantiate returns the GameObject clone because the prefab is a GameObject.
        var behind = (GameObject)Object.Instantiate(Resources.Load("CoinGroups"), new Vector2(Player.position.x - 20, 5), Quaternion.identity);
        Host.Frames(2);
        // Within two frames, no children are left under the first child of the group that was
        // placed behind the player.
        Assert.Equal(0, behind.transform.GetChild(0).childCount);
    }

    [Fact]
    public void Death()
    {
        Game("startGame");
        // Left alone, the round ends in gameOver with both the death and the collision sounds
        // playing.
        Assert.True(Until(() => mainControl.selectMode == "gameOver", 400));
        Assert.True(Sounds.playerDead.isPlaying && Sounds.playerCollision.isPlaying);
        Host.Frame();
        Transform ragdoll = GameObject.Find("PlayerRagdoll(Clone)").transform;
        float x = ragdoll.position.x;
        Assert.True(Until(() => Sounds.fallGround.isPlaying, 30));
        // The ragdoll drifts left and its govde part drops below -2.818; one second later the fall
        // sound has stopped.
        Assert.True(ragdoll.position.x < x && ragdoll.FindChild("govde").position.y < -2.818f);
        Host.Frames(60);
        Assert.False(Sounds.fallGround.isPlaying);

        Transform player = Landed();
        // With the colliders of the wagon's children turned off, the round still ends in gameOver,
        // with the death sound but not the collision sound.
        foreach (Transform body in GameObject.Find("vagon").transform) if (body.collider2D) body.collider2D.enabled = false;
        Assert.True(Until(() => mainControl.selectMode == "gameOver", 60));
        Assert.True(Sounds.playerDead.isPlaying && !Sounds.playerCollision.isPlaying);
    }

    [Fact]
    public void GameOver()
    {
        Game("startGame");
        Assert.True(Until(() => mainControl.selectMode == "gameOver", 400));
        float coins = Control.gameplayCoin;
        Host.Frame();
        // At game over the round's coins are added to the saved total, which starts from the
        // default 9.
        Assert.Equal(9 + coins, PlayerPrefs.GetFloat("totalCoin"));
        Assert.Null(GameObject.Find("GamePlayButtons"));
        // The popup is still absent 89 frames after the game-over frame; the ad has been requested
        // by frame 91, about 1.5 s in.
        Host.Frames(88);
        Assert.Null(GameObject.Find("GameOverPopup"));
        Host.Frames(2);
        Assert.Equal(1, Get<adBanner>("banner").adsAsked);
        Host.Frame();
        // The new total is then drawn unpadded, so 9 + 3 coins shows as 12.
        Assert.True(Drew((9 + coins).ToString()));
    }

    [Fact]
    public void Replay()
    {
        Game("startGame");
        mainControl.selectMode = "gameOver";
        Get<mainFunctions>("mainControl").replayGame();
        // replayGame shows the loading screen at once; two frames later a new round is running
        // with a player.
        Assert.True(Control.loadingScreen.activeInHierarchy);
        Host.Frames(2);
        Assert.Equal("startGame", mainControl.selectMode);
        Assert.NotNull(Player);
    }

    [Fact]
    public void Train()
    {
        Game();
        Transform cam = GameObject.Find("Camera").transform;
        // The condition itself moves the camera 1 unit right on each check, so the train is
        // reached by scrolling rather than by waiting.
        Assert.True(Until(() => { cam.position += new Vector3(1, 0, 0); return GameObject.Find("locomative"); }, 200));
        Host.Frames(30);
        // 11 is one more than the default maxVagonCount of 10, and no object is left under the
        // name vagon.
        Assert.Equal(11, Control.currentVagonCount);
        Assert.Null(GameObject.Find("vagon"));
        Transform last = GameObject.Find("lastVagon").transform, locomotive = GameObject.Find("locomative").transform;
        // The locomotive sits 8 units ahead of the last wagon. The last wagon shows one of its six
        // bodies and the locomotive shows none, showing its Locomative child instead.
        Assert.Equal(8, locomotive.position.x - last.position.x);
        Assert.Equal(1, Bodies(last));
        Assert.Equal(0, Bodies(locomotive));
        Assert.True(locomotive.FindChild("Locomative").gameObject.activeInHierarchy);
        Assert.False(last.FindChild("Locomative").gameObject.activeInHierarchy);
        Control.trainAnimationSpeed = 0.5f;
        Host.Frame();
        // On the next frame, trainAnimationSpeed is copied to the wheel animators.
        Assert.Equal(0.5f, ((Animator)last.FindChild("teker_01").GetComponent("Animator")).speed);
        Assert.Equal("player", Get<camera>("Camera").lockPos);
        // With the camera 40 units further on, it stops locking to the player and the cloned
        // wagons are gone.
        cam.position += new Vector3(40, 0, 0);
        Host.Frame();
        Assert.Equal("", Get<camera>("Camera").lockPos);
        Assert.Null(GameObject.Find("vagon(Clone)"));
    }

    static int Bodies(Transform wagon)
    {
        int shown = 0;
        // Counts the children named 01 through 06 whose renderers are enabled; each of the six
        // names must exist, since a null FindChild result throws on .renderer.
        for (int i = 1; i < 7; i++) shown += wagon.FindChild("0" + i).renderer.enabled ? 1 : 0;
        return shown;
    }

    [Fact]
    public void Background()
    {
        Game();
        Transform bg = GameObject.Find("Bg").transform;
        float x = bg.position.x;
        Host.Frame();
        // The background scrolls left by 0.02 units a frame.
        Assert.Equal(x - 0.02f, bg.position.x, 4);
        GameObject.Find("Camera").transform.position = new Vector3(4, 0, -10);
        Host.Frame();
        GameObject copy = GameObject.Find("Bg(Clone)");
        Assert.Equal(2, copy.layer);
        // With the camera at x 4, a copy on layer 2 is placed 20 units right of the original.
        Assert.Equal(bg.position.x + 20, copy.transform.position.x, 1);
        Control.pauseGame = true;
        x = bg.position.x;
        Host.Frame();
        // While pauseGame is set, the background does not move.
        Assert.Equal(x, bg.position.x);
        Control.pauseGame = false;
        mainControl.selectMode = "levelComplete";
        Host.Frame();
        // In levelComplete the speed decays by 2% a frame: -0.02 × 0.98 = -0.0196 after one frame.
        Assert.Equal(-0.02f * 0.98f, bg.GetComponent<loopObj>().speedx, 5);
        GameObject.Find("Camera").transform.position = new Vector3(40, 0, -10);
        Host.Frames(2);
        // With the camera 40 units on, the original background is destroyed within two frames.
        Assert.False(bg);
    }

    [Fact]
    public void Enemies()
    {
        Game();
        var enemy = (GameObject)Object.Instantiate(Resources.Load("Enemy"), new Vector2(0, 0), Quaternion.identity);
        Host.Frame();
        // After one frame the enemy settles at y = -1.305777 and has moved 0.3 units left from 0.
        Assert.Equal(-1.305777f, enemy.transform.position.y);
        Assert.Equal(-0.3f, enemy.transform.position.x, 4);
        int looks = 0;
        // Of the enemy's looks, exactly one has both its renderer and its collider enabled.
        foreach (Transform look in enemy.transform) looks += look.renderer.enabled && look.collider2D.enabled ? 1 : 0;
        Assert.Equal(1, looks);
        enemy.GetComponent<enemyCreate>().decayTime = 1;
        enemy.transform.position = new Vector3(-20, 0, 0);
        // With decayTime 1 and the enemy left behind at x -20, it survives 60 frames (1 s) and is
        // gone within 3 more.
        Host.Frames(60);
        Assert.True(enemy);
        Host.Frames(3);
        Assert.False(enemy);
        // Instantiate appends (Clone) to the source's name, so this replacement was cloned from an
        // object named Enemy(Clone). Its x after one frame is 5 × 1024 / 600 - 0.3 ≈ 8.233, the
        // spawn point less one frame's 0.3.
        Assert.Equal(5f * 1024 / 600 - 0.3f, GameObject.Find("Enemy(Clone)(Clone)").transform.position.x, 3);
    }

    [Fact]
    public void LevelComplete()
    {
        Game("startGame");
        Host.Hold(KeyCode.UpArrow);
        // While lastVagon is not found, ?. yields null and the comparison is false, so Until keeps
        // trying.
        Assert.True(Until(() => Player && Player.position.x > GameObject.Find("lastVagon")?.transform.position.x, 500));
        Host.Release(KeyCode.UpArrow);
        Host.Hold(KeyCode.DownArrow);
        float x = Player.position.x;
        Host.Frames(3);
        // Past the train, holding Down does not stop the player moving right.
        Assert.True(Player.position.x > x);
        Assert.True(Until(() => mainControl.selectMode == "levelComplete", 100));
        float speed = Control.trainAnimationSpeed;
        Host.Frame();
        // In levelComplete the train's animation speed decays by 2% a frame.
        Assert.Equal(speed * 0.98f, Control.trainAnimationSpeed, 5);
        Assert.True(Get<mainSounds>("MainSounds").trainStop.isPlaying);
        // Progress is saved for the next level: level 1 + 1, wagons 10 + 2, and decay time 10 -
        // 0.5.
        Assert.Equal(new float[] { 2, 12, 9.5f }, new[] { PlayerPrefs.GetFloat("level"), PlayerPrefs.GetFloat("vagonCount"), PlayerPrefs.GetFloat("enemyDecayTime") });
        // The popup is absent 120 frames after the mode changed and present by 122 (about 2 s),
        // with one ad request.
        Host.Frames(119);
        Assert.Null(GameObject.Find("LevelCompletePopup"));
        Host.Frames(2);
        Assert.NotNull(GameObject.Find("LevelCompletePopup"));
        Assert.Equal(1, Get<adBanner>("banner").adsAsked);
    }

    [Fact]
    public void NextLevel()
    {
        Game("startGame");
        mainControl.selectMode = "levelComplete";
        Host.Frame();
        Get<mainFunctions>("mainControl").nextLevel();
        Assert.True(Control.loadingScreen.activeInHierarchy);
        Host.Frames(3);
        Assert.Equal("introGame", mainControl.selectMode);
        // After nextLevel the menu shows level 2 with 12 wagons, and a decay time of 9.5 is in
        // effect.
        Assert.True(Drew("CURRENT LEVEL: 2") && Drew("Total Vagon: 12"));
        Assert.Equal(9.5f, Control.enemyDecayTime);
    }

    [Fact]
    public void Pause()
    {
        Transform player = Landed();
        Press("exitBtn");
        Assert.True(Control.pauseGame);
        // A timeScale of 0 makes the stub's deltaTime 0 / 60 = 0, so the next frame leaves the
        // player in place.
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(GameObject.Find("ExitPopup"));
        Assert.Null(GameObject.Find("GamePlayButtons"));
        float x = player.position.x;
        Host.Frame();
        Assert.Equal(x, player.position.x);
        // Pausing also mutes the train sound.
        Assert.Equal(0, Get<mainSounds>("MainSounds").trainPassObj.volume);
        Press("CancelButton");
        Assert.False(Control.pauseGame);
        // Cancel resumes play and sets the target volume back to 1.
        Assert.Equal(1, Control.targetVolume);
        Assert.NotNull(GameObject.Find("GamePlayButtons"));
        Host.Frame();
        Assert.True(player.position.x > x);
        // During play, Escape pauses again, just as the exit button does.
        Hold(KeyCode.Escape, 1);
        Assert.True(Control.pauseGame);
        Host.Frame();
        // ContinuousGame and PauseGame, called directly, have the same effect as the popup's
        // buttons.
        Control.ContinuousGame();
        Assert.False(Control.pauseGame);
        Assert.Equal(1, Control.targetVolume);
        Control.PauseGame();
        Assert.True(Control.pauseGame);
        Get<mainFunctions>("mainControl").exitPopup();
        Host.Frame();
        Press("ConfirmButton");
        Assert.True(Host.quit);
    }

    [Fact]
    public void Counters()
    {
        Game("startGame");
        Control.gameplayCoin = 7;
        Host.Frame();
        // Setting gameplayCoin to 7 draws 007 on the next frame.
        Assert.True(Drew("007"));
        // A GameOverPopup instantiated directly shows a totalCoin of 123 within two frames.
        Object.Instantiate(Resources.Load("GameOverPopup"), new Vector2(0, 0), Quaternion.identity);
        Control.totalCoin = 123;
        Host.Frames(2);
        Assert.True(Drew("123"));
    }

    [Fact]
    public void Widgets()
    {
        Game();
        // The screen is doubled to 2048 by 1200, and the rects below are in these pixels.
        Screen.width = 2048;
        Screen.height = 1200;
        Host.Frame();
        Drawn start = Host.drawn.Find(d => d.owner == "StartButton");
        // The rect is centered on the screen's middle at (1024, 600): x = 1024 - 200 / 2 = 924, y
        // = 600 - 120 / 2 = 540.
        Assert.Equal("(924, 540, 200, 120)", start.rect.ToString());
        Assert.Equal("(64, 60, 400, 80)", Host.drawn.Find(d => d.owner == "CoinInfo").rect.ToString());
        Assert.Equal("(564, 900, 200, 120)", Host.drawn.Find(d => d.owner == "ButtonsControl").rect.ToString());
        var button = Get<addButtonGUI>("StartButton");
        button.horizontalAlign = horizontalModes.right;
        button.verticalAlign = verticalModes.down;
        Host.Frame();
        // Right and down put the rect's right and bottom edges on that point: x = 1024 - 200 =
        // 824, y = 600 - 120 = 480.
        Assert.Equal("(824, 480, 200, 120)", Host.drawn.Find(d => d.owner == "StartButton").rect.ToString());
        button.horizontalAlign = horizontalModes.left;
        button.verticalAlign = verticalModes.top;
        Host.Frame();
        // Left and top put its left and top edges on that point instead: (1024, 600).
        Assert.Equal("(1024, 600, 200, 120)", Host.drawn.Find(d => d.owner == "StartButton").rect.ToString());
        // The pointer at (1100, 650) lies inside x 1024 to 1224 and y 600 to 720, so the hover
        // texture is drawn; with no pointer the normal texture returns.
        Host.pointer = new Vector2(1100, 650);
        Host.Frames(2);
        Assert.True(Drew("StartButtonHover"));
        Host.pointer = null;
        Host.Frames(2);
        Assert.True(Drew("StartButton"));

        new GameObject("resize").AddComponent<GUIResize>();
        Host.Frame();
        // This label is drawn outside a frame, yet it still uses the GUI.matrix that GUIResize
        // left behind, which maps (1, 1, 1, 1) to (3, 3, 2, 2) on this screen.
        GUI.Label(new Rect(1, 1, 1, 1), "resized", null);
        Assert.Equal("(3, 3, 2, 2)", Host.drawn[Host.drawn.Count - 1].rect.ToString());
        new GameObject("black").AddComponent<blackScreen>();
        Host.Frame();
        // The blackScreen component sets GUI.depth to 500.
        Assert.Equal(500, GUI.depth);

        Game("startGame");
        Assert.Equal("(17, 35, 150, 50)", Host.drawn.Find(d => d.owner == "coinBar").rect.ToString());
        Host.Hold(KeyCode.UpArrow);
        // Calling Update by hand with Up held marks the jump button down and leaves crouch up.
        Get<gamePlayButtons>("GamePlayButtons").Update();
        Assert.True(Get<addButtonGUI>("JumpBtn").isButtonDown);
        Assert.False(Get<addButtonGUI>("CrouchBtn").isButtonDown);
    }

    [Fact]
    public void TrainSounds()
    {
        Game();
        mainSounds sounds = Get<mainSounds>("MainSounds");
        Assert.False(sounds.trainPassObj.isPlaying);
        mainControl.selectMode = "levelComplete";
        Control.targetVolume = 1;
        Host.Frame();
        Assert.True(sounds.trainPassObj.isPlaying && sounds.trainPassObj.loop);
        // On levelComplete the train sound starts looping at volume 0.05, and the footsteps drop
        // to 0.05 too.
        Assert.Equal(0.05f, sounds.trainPassObj.volume, 4);
        Assert.Equal(0.05f, Sounds.footStep1.volume, 4);
        // The horn stays silent during levelComplete but sounds within a longer wait after
        // gameOver.
        Assert.False(Until(() => sounds.trainHornObj.isPlaying, 400));
        mainControl.selectMode = "gameOver";
        Assert.True(Until(() => sounds.trainHornObj.isPlaying, 600));
        // MainSounds follows the camera's position.
        Assert.Equal(GameObject.Find("Camera").transform.position, sounds.transform.position);
        Control.pauseGame = true;
        Host.Frame();
        // Pausing silences the train sound and stops the horn.
        Assert.Equal(0, sounds.trainPassObj.volume);
        Assert.False(sounds.trainHornObj.isPlaying);
    }

    [Fact]
    public void Footsteps()
    {
        Landed();
        // Footsteps alternate: step 1, then step 2 once step 1 has stopped, then step 1 again.
        Assert.True(Until(() => Sounds.footStep1.isPlaying, 20));
        Assert.True(Until(() => Sounds.footStep2.isPlaying, 20));
        Assert.False(Sounds.footStep1.isPlaying);
        Assert.True(Until(() => Sounds.footStep1.isPlaying, 20));
    }

    [Fact]
    public void ControlSetting()
    {
        Game();
        Host.Frame();
        Press("ButtonsControl");
        Assert.Equal("devButtons", Control.controlSetting);
        // The choice is saved under controlSetting right away.
        Assert.Equal("devButtons", PlayerPrefs.GetString("controlSetting"));
        Press("TouchControl");
        Assert.Equal("touch", Control.controlSetting);
        Assert.Equal("touch", PlayerPrefs.GetString("controlSetting"));
    }

    [Fact]
    public void Ads()
    {
        Game();
        Control.showAd();
        Control.showAdDirect();
        // showAd and showAdDirect each ask the banner once.
        Assert.Equal(2, Get<adBanner>("banner").adsAsked);
    }

    [Fact]
    public void CreateMap()
    {
        Game();
        GameObject bg = GameObject.Find("Bg");
        // With a count of 2, the copy named Bg2 is placed 60 units right of Bg.
        Get<camera>("Camera").createMap(bg, 2);
        Assert.Equal(bg.transform.position.x + 60, GameObject.Find("Bg2").transform.position.x, 4);
    }

    [Fact]
    public void EditorGizmos()
    {
        Transform player = Landed();
        player.GetComponent<playerCustom>().OnDrawGizmosSelected();
        // Selected gizmos draw 8 lines; the first starts 0.2245 left of the player and the sixth
        // starts 0.1115 to the right.
        Assert.Equal(8, Host.lines.Count);
        Assert.Equal(player.position.x - 0.2245f, Host.lines[0][0].x, 3);
        Assert.Equal(player.position.x + 0.1115f, Host.lines[5][0].x, 3);
        player.rotation = Quaternion.Euler(0, 0, 90);
        Host.lines.Clear();
        player.GetComponent<playerCustom>().OnDrawGizmosSelected();
        // Turned 90 degrees, the first line starts 0.2245 to the right instead, so the outline
        // turns with the player.
        Assert.Equal(player.position.x + 0.2245f, Host.lines[0][0].x, 3);
    }

    [Fact]
    public void ParticleOrder()
    {
        Game();
        var particle = (GameObject)Object.Instantiate(Resources.Load("coinParticle"), new Vector2(0, 0), Quaternion.identity);
        Host.Frame();
        // An instantiated coin particle is drawn with a sortingOrder of 3.
        Assert.Equal(3, particle.renderer.sortingOrder);
    }
}
