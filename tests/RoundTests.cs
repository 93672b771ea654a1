/*
 * Tests that play rounds in the game scene: Play seeds saved values and clicks Play, and Fly
 * steers the bird by setting its position every frame. Checks read component state, audio play
 * counts, saved ints and which objects still exist in the engine world.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RoundTests : GameTest
{
    static Rigidbody2D Bird => Get<Rigidbody2D>("Bird");

    /// <summary>
    /// Each access scans the current objects, so pipes spawned or destroyed since the last access
    /// are reflected.
    /// </summary>
    static GameObject[] Pipes => Engine.Objects().Where(o => o.GetComponent<PIPES>() != null).ToArray();

    static void Play(params (string, int)[] saved)
    {
        Begin(saved);
        Do("click Play");
    }

    // Keeps the bird level with the next gap, or `above` higher, as a player steering there would.
    static void Fly(float seconds, float above = 0)
    {
        // Sixty frames per simulated second: Fly(9.5f) runs 570 frames, and Fly(0.01f) runs one
        // frame, since only frame 0 is below 0.6.
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            // The next gap is the first pipe still right of x = -2; before any pipe exists the
            // bird is held at y = 0.
            var next = Pipes.FirstOrDefault(p => p.transform.position.x > -2);
            Bird.position = new Vector2(0, (next == null ? 0 : next.transform.position.y) + above);
            // Velocity is cleared each frame so gravity never builds up between the positions set
            // here.
            Bird.velocity = new Vector2(0, 0);
            Engine.Frame();
        }
    }

    [Fact]
    public void RoundCountsDownThenSendsFasterPipes()
    {
        Play();
        // One second in, the countdown that starts at 3 reads 2, the bird sits between -1 and 0,
        // and the spawner's sound has played once.
        Do("wait 1");
        Assert.Equal("2", Get<Text>("Countdown").text);
        Assert.InRange(Bird.position.y, -1, 0);
        Assert.Equal(1, Get<AudioSource>("PipeSpawner").plays);
        Do("wait 4.5");
        Assert.False(Shown("Countdown"));
        var first = Assert.Single(Pipes);
        Assert.Equal("BonusPipe(Clone)", first.name);
        Assert.InRange(first.transform.position.y, -4, 4);
        float speed = first.GetComponent<PIPES>().moveSpeed;
        // Fifteen more seconds remove the first pipe, and every pipe left must move faster than it
        // did.
        Do("wait 15");
        Assert.DoesNotContain(first, Engine.Objects());
        Assert.All(Pipes, p => Assert.True(p.GetComponent<PIPES>().moveSpeed > speed));
    }

    [Fact]
    public void SpaceFlapsWithTheSavedStrength()
    {
        Play();
        // The 3.1 second wait gets past the countdown; the default strength of 15 gives an upward
        // speed between 14 and 15.
        Do("wait 3.1", "press Space");
        Assert.InRange(Bird.velocity.y, 14, 15);
        Assert.Equal(true, Get<Animator>("Bird").parameters["SpaceKey"]);
        // Begin resets the save, and activating HawkWings in the inventory raises the strength to
        // 25 for the next round.
        Begin(("PurchasedHawkWings", 1));
        Do("click BurdPack", "wait 0.1", "click HawkWingActivate", "click MainMenu", "click Play", "wait 3.1", "press Space");
        Assert.InRange(Bird.velocity.y, 24, 25);
    }

    [Fact]
    public void RightShiftMakesFatBoyHeavy()
    {
        Play(("FatBoyActive", 1));
        Do("wait 3.1", "hold RightShift", "wait 0.1");
        Assert.Equal(10, Bird.gravityScale);
        Assert.True(Shown("Mass"));
        Do("release RightShift", "wait 0.1");
        Assert.Equal(5, Bird.gravityScale);
        Assert.False(Shown("Mass"));
    }

    [Fact]
    public void PassingAGapScoresWithSoundAndBest()
    {
        Play();
        // By 9.5 seconds the first pipe, present from 5.5 seconds, has been passed once.
        Fly(9.5f);
        Assert.Equal("1", Get<Text>("Score").text);
        Assert.Equal(1, Get<AudioSource>("Logic").plays);
        Assert.Equal(1, Saved("HighestScore"));
        Assert.Equal("1", Get<Text>("Best").text);
    }

    [Fact]
    public void TouchingACoinCountsItAndRemovesIt()
    {
        Play(("TotalCoin", 10));
        Fly(6);
        var coin = Engine.Find("Coin");
        // Steps one frame at a time for up to 210 frames, stopping as soon as the coin is gone.
        for (int frame = 0; frame < 210 && Engine.Objects().Contains(coin); frame++)
        {
            Fly(0.01f);
        }
        Assert.DoesNotContain(coin, Engine.Objects());
        // The sound outlives the coin.
        Assert.Equal(1, Get<AudioSource>("One shot audio").plays);
        // The counter and total are checked a second later: the seeded 10 plus one coin saves 11.
        Fly(1);
        Assert.Equal("1", Get<Text>("Coins").text);
        Assert.Equal(11, Saved("TotalCoin"));
    }

    [Fact]
    public void FallingEndsTheRoundAndRestartReloadsIt()
    {
        Play();
        // Five seconds with no flaps lets the bird fall and end the round.
        Do("wait 5");
        Assert.True(Shown("GameOver"));
        Do("click Restart");
        Assert.False(Shown("GameOver"));
        Assert.Equal("3", Get<Text>("Countdown").text);
        Assert.InRange(Bird.position.y, -0.1f, 0);
        Do("wait 5", "click MainMenu");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BirdWearsHawkWingsWhileActive()
    {
        Play(("HawkWingActive", 1));
        Assert.Equal("HawkWings", Get<SpriteRenderer>("Bird").sprite.name);
        Assert.Equal(1, Get<Animator>("Bird").parameters["HawkWings"]);
        // Play starts again with an empty save, so the plain sprite and a HawkWings parameter of 0
        // are expected.
        Play();
        Assert.Equal("Burd", Get<SpriteRenderer>("Bird").sprite.name);
        Assert.Equal(0, Get<Animator>("Bird").parameters["HawkWings"]);
    }

    [Fact]
    public void ScoreAndCoinRules()
    {
        // A lower score leaves the best; the coin total saved during the round survives Restart.
        Play(("HighestScore", 5));
        // One gap passed scores 1, below the saved best of 5, so Best still reads 5.
        Fly(9.5f);
        Assert.Equal("5", Get<Text>("Best").text);
        Do("wait 5", "click Restart");
        // The round's coin counter starts again at 0 after Restart.
        Assert.Equal("0", Get<Text>("Coins").text);
        Assert.Equal(1, Saved("TotalCoin"));
    }

    [Fact]
    public void PipeAndKeyRules()
    {
        // Right Shift without FatBoy active keeps gravity 5.
        Play();
        Do("wait 3.1", "hold RightShift", "wait 0.1", "release RightShift");
        Assert.Equal(5, Bird.gravityScale);
        Assert.False(Shown("Mass"));

        // Hitting a pipe ends the round, and Space flaps no more.
        Fly(7, 5);
        Assert.True(Shown("GameOver"));
        Assert.InRange(Bird.position.y, -20, 20);
        Do("press Space");
        // Once the round is over, Space leaves the bird falling.
        Assert.True(Bird.velocity.y < 0);
    }
}
