/*
 * Runs one round through HEALTH. It stays in Setup without input, and Space hides the wait and
 * help UI and starts a countdown shown in both texts. The round reaches GameOver once gameTime has
 * passed, and R reloads scene 0 through the builder registered with SceneManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void SpaceStartsTheTimedRoundWhichEndsPastGameTimeAndRReloadsSceneZero()
    {
        HEALTH health = GameScene.health;
        health.gameTime = 2;
        Program.Run(3);
        Assert.Equal(HEALTH.GameState.Setup, health.gameState);
        Assert.False(health.gameOver1.enabled);

        Input.Press(KeyCode.Space);
        Frame();
        Assert.False(health.wait.enabled);
        Assert.False(health.helpText.activeSelf);
        Program.Run(0.5f);
        Assert.Equal("1", health.time2D.text);
        Assert.Equal("1", health.time3D.text);
        Assert.False(health.gameOver1.enabled);
        Program.Run(1.5f);
        Assert.Equal(HEALTH.GameState.GameOver, health.gameState);
        Assert.True(health.gameOver1.enabled);
        Assert.True(health.gameOver2.enabled);

        SceneManager.Register(0, GameScene.Build);
        Input.Press(KeyCode.R);
        Frame();
        // After the reload the old HEALTH compares equal to null, and the only one found is the
        // new GameScene.health.
        Assert.True(health == null);
        Assert.True(Object.FindObjectOfType<HEALTH>() == GameScene.health);
        Assert.Equal(HEALTH.GameState.Setup, GameScene.health.gameState);
    }
}
