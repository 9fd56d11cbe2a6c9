// The rules, branches and error paths that the jobs rest on.
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
    [Fact]
    public void LevelCompleteSavesOnceAndKeepsEnemyDecayAtFive()
    {
        // Starting from empty prefs with enemyDecayTime set to 5 lets the check below show that
        // completing the level leaves that value at 5.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetFloat("enemyDecayTime", 5);
        Boot("game", "startGame");
        Host.Frame();
        Control.gameplayCoin = 3;
        // selectMode is static, so switching it needs no reload, and the next frame runs the
        // level-complete path.
        mainControl.selectMode = "levelComplete";
        Host.Frame();
        Assert.Equal(new float[] { 5, 12, 2 }, new[] { PlayerPrefs.GetFloat("enemyDecayTime"), PlayerPrefs.GetFloat("totalCoin"), PlayerPrefs.GetFloat("level") });
        // Zeroing the saved values and running more frames shows the level-complete save happens
        // only once.
        PlayerPrefs.SetFloat("totalCoin", 0);
        PlayerPrefs.SetFloat("level", 0);
        Host.Frames(5);
        Assert.Equal(new float[] { 0, 0 }, new[] { PlayerPrefs.GetFloat("totalCoin"), PlayerPrefs.GetFloat("level") });
    }

    [Fact]
    public void GameOverSavesCoinsOnceAndOnlyWhenThereAreAny()
    {
        Game("startGame");
        mainControl.selectMode = "gameOver";
        // Game cleared the prefs, so a totalCoin of 0 here means nothing was saved while the
        // player had no coins.
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetFloat("totalCoin"));
        Control.gameplayCoin = 2;
        Host.Frame();
        Assert.Equal(11, PlayerPrefs.GetFloat("totalCoin"));
        // The coins have already been saved once, so this later change must not reach totalCoin.
        Control.gameplayCoin = 5;
        Host.Frame();
        Assert.Equal(11, Control.totalCoin);
    }

    [Fact]
    public void NoJumpWhileCrouchedAndNoCrouchWhileJumping()
    {
        Transform player = Landed();
        Host.Hold(KeyCode.DownArrow);
        Host.Frames(10);
        Host.Hold(KeyCode.UpArrow);
        Host.Frames(5);
        // Pressing up while crouched must not lift the player above -1.2.
        Assert.True(player.position.y < -1.2f);
        Host.Release(KeyCode.DownArrow);
        Host.Release(KeyCode.UpArrow);
        // Waits for the crouch to end and the player to rise before the jump half of the test.
        Assert.True(Until(() => !player.GetComponent<playerCustom>().crouched && player.position.y > -1.28f, 60));
        Host.Frames(30);

        Host.Hold(KeyCode.UpArrow);
        Host.Frames(2);
        Host.Release(KeyCode.UpArrow);
        // Holding down in mid-jump must neither set the crouch flag nor stop the player moving
        // more than one unit right in five frames.
        Host.Hold(KeyCode.DownArrow);
        float x = player.position.x;
        Host.Frames(5);
        Assert.False(Get<Animator>("player_animations").GetBool("crouch"));
        Assert.True(player.position.x > x + 1);
    }

    [Fact]
    public void NoExitPopupAtGameOverOrLevelComplete()
    {
        foreach (string mode in new[] { "gameOver", "levelComplete" })
        {
            Game("startGame");
            mainControl.selectMode = mode;
            // exitPopup is called directly, with no frame in between, right after the mode is set.
            Get<mainFunctions>("mainControl").exitPopup();
            Assert.False(Control.pauseGame);
            Assert.Null(GameObject.Find("ExitPopup"));
        }
    }

    [Fact]
    public void ButtonTargetsThatAreMissingAreLogged()
    {
        Game();
        var button = Get<addButtonGUI>("StartButton");
        // The first entry names the game object and the second the component, as the two logged
        // errors show.
        button.executeTargetFunction(new[] { "Nowhere", "mainMenu", "exit" });
        Assert.Equal("Error!! This Game Object not found!", Host.log[Host.log.Count - 1]);
        button.executeTargetFunction(new[] { "MainMenu", "nothing", "exit" });
        Assert.Equal("Error!! This Companent not found on the Game Object!", Host.log[Host.log.Count - 1]);
        // Neither failed target changed the mode.
        Assert.Equal("introGame", mainControl.selectMode);
    }

    [Fact]
    public void NoNewEnemyOnceLastVagonExists()
    {
        Game();
        // An empty object with this name is all the enemy sees of the last wagon.
        new GameObject("lastVagon");
        var enemy = (GameObject)Object.Instantiate(Resources.Load("Enemy"), new Vector2(-20, 0), Quaternion.identity);
        Host.Frame();
        // A decay time of 1 lets the enemy go within the 70 frames that follow.
        enemy.GetComponent<enemyCreate>().decayTime = 1;
        Host.Frames(70);
        // Unity's bool conversion is false for a destroyed object.
        Assert.False(enemy);
        // A copy made from the clone would carry this name, so none was spawned.
        Assert.Null(GameObject.Find("Enemy(Clone)(Clone)"));
    }
}
