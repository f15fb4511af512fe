/*
 * Each test starts a fresh player, builds the example's scene, and drives it through Scene's
 * Press, Click and Wait. These run the same 1/50 s frames as the example. The tests then check
 * image and text alphas, animator bools, the world's x and the quit flag.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EventSystems.PointerEventData;

// One test a job, on the example's scene, driven as the example drives it.
// The stand-in's state is static: the tests stay in this one class, which xunit runs one test at a time.
public class GameTests
{
    public GameTests()
    {
        // Reset has to come before Build. Without it the last test's objects would stay in the
        // list, and Find would return those first.
        PlayerLoop.Reset();
        Scene.Build();
    }

    static float HintAlpha => Scene.Get<Text>("Hint").color.a;
    static bool Anim(string name) => Scene.Get<Animator>("Player").GetBool(name);
    static float WorldX => GameObject.Find("World").transform.position.x;

    [Fact]
    public void TitleFadesInAndTheFirstJumpFadesItAndThePanelOut()
    {
        Scene.Wait(2);
        // Two seconds of frames let the title fade all the way in.
        Assert.Equal(1, Scene.Alpha("Title"));
        Scene.Press("Jump", true);
        Scene.Wait(1.5f);
        Assert.Equal(0, Scene.Alpha("Title"));
        Assert.True(Scene.Alpha("Panel") <= 0);
    }

    [Fact]
    public void HintStaysClearFor3SecondsThenFadesInTo06AndJumpFadesItOut()
    {
        // Just under three seconds the hint is still clear; at 2.9 + 1.5 s it has reached 0.6.
        Scene.Wait(2.9f);
        Assert.Equal(0, HintAlpha);
        Scene.Wait(1.5f);
        Assert.Equal(0.6f, HintAlpha);
        Scene.Press("Jump", true);
        Scene.Wait(1);
        Assert.Equal(0, HintAlpha);
    }

    [Fact]
    public void HoldingJumpWalksAndMovesTheWorldLeftBySpeedTimesTime()
    {
        Scene.Press("Jump", true);
        Assert.True(Anim("walkin"));
        // Press has already run one frame, so the walk is seen at once.
        Assert.True(Scene.Get<StickScr>("Stick").IsMoving);
        Scene.Wait(1);
        Assert.Equal(-2 * 1.02, WorldX, 3); // speed 2, 51 frames of 1/50 s
    }

    [Fact]
    public void ReleasingJumpKillsAndJumpThenLoadsTheSceneAnew()
    {
        Scene.Press("Jump", true);
        Scene.Press("Jump", false);
        Assert.True(Anim("dyin"));
        Assert.True(Scene.Get<StickScr>("Stick").IsDead);
        Scene.Click("Stick", InputButton.Left);
        Assert.False(Anim("winnin"));
        Scene.Wait(1);
        Assert.Equal(-0.04, WorldX, 3);
        var world = GameObject.Find("World");
        Scene.Press("Jump", true);
        // The load happens at the end of the Jump frame, so Find already returns a freshly built
        // World at x 0, not the object held from before.
        Assert.NotSame(world, GameObject.Find("World"));
        Assert.Equal(0, WorldX);
        Assert.False(Anim("dyin"));
    }

    [Fact]
    public void OnlyALeftClickOnTheStickWhileWalkingWinsAndJumpDoesNothingAfter()
    {
        // A click before any walking must not win; the win is only checked after the later left
        // click.
        Scene.Click("Stick", InputButton.Left);
        Scene.Press("Jump", true);
        Scene.Click("Stick", InputButton.Right);
        Assert.False(Anim("winnin"));
        Scene.Click("Stick", InputButton.Left);
        Assert.True(Anim("winnin"));
        Scene.Press("Jump", false);
        Assert.False(Anim("dyin"));
    }

    [Fact]
    public void AWinFadesTheCreditsPanelToBlackShowsBothCreditsThenQuits()
    {
        Scene.Press("Jump", true);
        Scene.Click("Stick", InputButton.Left);
        var credit = Scene.Get<Image>("Credits");
        // 0.9 s after the win the credits panel has not started to fade in.
        Scene.Wait(0.9f);
        Assert.Equal(0, Scene.Alpha("CreditsPanel"));
        Scene.Wait(2.6f);
        Assert.True(Scene.Alpha("CreditsPanel") >= 1);
        Assert.Equal("credit1", credit.sprite.name);
        Assert.True(credit.color.a > 0);
        Scene.Wait(2.8f);
        Assert.True(credit.color.a <= 0);
        Scene.Wait(1.2f);
        Assert.Equal("credit2", credit.sprite.name);
        Assert.True(credit.color.a > 0);
        // The game quits only after the second credit has shown, three seconds later.
        Assert.False(Application.hasQuit);
        Scene.Wait(3);
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void EscapeQuits()
    {
        // The single frame run by Press is enough for GetKeyDown to see Escape and quit.
        Scene.Press("Escape", true);
        Assert.True(Application.hasQuit);
    }
}
