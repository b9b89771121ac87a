/*
 * Drives the game through Program's Load and Frame and checks the state line that each returns.
 * The scene is static and shared, so each test starts from its own Load, usually through Level,
 * which loads level 1, plays the given frames in order and returns the last frame's state. The
 * static constructor captures the very first menu state before any test can change it.
 */
using UnityEngine;
using Xunit;
using static Program;

// One class, as the stand-in's state is static.
public class GameTests
{
    private static readonly string firstMenu;

    static GameTests()
    {
        Load(0); // before any level is played
        firstMenu = State();
        Frame("air touch Untagged"); // no player yet
    }

    private static string Level(params string[] frames)
    {
        Load(1);
        // Aggregate discards the running value and keeps only the latest Frame result, and with no
        // frames it returns "".
        return frames.Aggregate("", (_, frame) => Frame(frame));
    }

    [Fact]
    public void Menu()
    {
        Assert.Equal("scene=0 sounds=music", firstMenu);
        Load(0);
        Assert.StartsWith("scene=0", Frame(""));
        Assert.StartsWith("scene=1", Frame("x"));
    }

    [Fact]
    public void Running()
    {
        Assert.Contains("velocity=8,0 pesos=49 flipX=False anim=IsGrounded,IsRunning ", Level("right"));
        Assert.Contains("velocity=-8,0 pesos=49 flipX=True anim=IsGrounded,IsRunning ", Level("left"));
    }

    [Fact]
    public void Jump()
    {
        Assert.Contains("velocity=0,12 pesos=49 flipX=False anim=IsGrounded,Jump ", Level("jump"));
        Assert.Contains("velocity=0,6 ", Frame("release"));
        Assert.Contains("velocity=0,12 pesos=49 flipX=False anim= ", Level("", "air", "jump"));
        // One ground frame, then eleven frames in the air, then the jump, which is expected to add
        // no upward velocity.
        Assert.Contains("velocity=0,0 ", Level(Enumerable.Repeat("air", 11).Prepend("").Append("jump").ToArray()));
    }

    [Fact]
    public void Ladder()
    {
        Assert.Contains("velocity=0,8 ", Level("touch Escada", "w"));
        Assert.Contains("velocity=0,0 ", Level("w"));
    }

    [Fact]
    public void Weights()
    {
        Assert.Contains("pesos=50 flipX=False anim=Transformed,IsGrounded ", Level("touch Peso"));
        Assert.Single(GameObject.live, g => g.tag == "Peso");
        Assert.Contains("pesos=51 flipX=False anim=IsGrounded ", Frame("touch Peso"));
    }

    [Fact]
    public void Death()
    {
        Assert.Equal("scene=0 sounds=music,death", Level("touch Morte"));
        Assert.EndsWith("sounds=music", Frame("x"));
    }

    [Fact]
    public void Exit()
    {
        Level("");
        // A touch by an untagged object's collider must not end the level, as the next frame still
        // shows level 1.
        GameObject.live.First(g => g.tag == "Finish").SendMessage("OnTriggerEnter2D", new GameObject().AddComponent<Collider2D>());
        Assert.StartsWith("scene=1 ", Frame(""));
        Assert.Equal("scene=0 sounds=music,win", Frame("touch Finish"));
    }
}
