/*
 * Drives the game through Program.Game and Program.Frame, one frame per call, and checks position,
 * facing, jumping, camera and board text. Frames last 0.02 s, so with 'd' held the player gains
 * 0.1 in x per frame.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Program;

// one class: the engine's state is static
public class GameTests
{
    GameObject player, camera, boardText;

    /// <summary>
    /// xUnit makes a new instance for each test, so this resets the static quit flag and facing and
    /// rebuilds the scene before every test.
    /// </summary>
    public GameTests()
    {
        Application.quit = false;
        Movement.FacingRight = true;
        (player, camera, boardText) = Game();
    }

    static void Frames(string keys, int count)
    {
        for (int i = 0; i < count; i++) Frame(keys);
    }

    [Fact]
    public void MenuExitsOrStartsTheGame()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // The first Main reads only "exit"; the second reads "start", runs one frame on "d", then
        // stops at end of input.
        Console.SetIn(new StringReader("exit\nstart\nd\n"));
        Main();
        Assert.True(Application.quit);
        Application.quit = false;
        Main();
        Assert.Equal("Game Exit\nx 0.10 y 0.00 right camera 0.00\n", output.ToString());
    }

    [Fact]
    public void EscapeQuits()
    {
        Frame("d");
        Assert.False(Application.quit);
        Frame("q");
        Assert.True(Application.quit);
    }

    [Fact]
    public void WalksTurnsAndStopsInTheAir()
    {
        Frames("d", 10);
        Assert.Equal(1, player.transform.position.x, 3);
        Assert.Equal(5, player.GetComponent<Animator>().floats["Speed"]);
        Frame("a");
        Assert.False(Movement.FacingRight);
        Assert.Equal(-1, player.transform.localScale.x);
        player.transform.position = new Vector3(0, 5, 0);
        Frame("");
        Assert.Equal(0, player.transform.position.x);
    }

    [Fact]
    public void JumpsOnlyFromTheGroundAndLands()
    {
        Frame("j");
        Assert.True(player.transform.position.y > 0);
        Frames("", 50);
        float y = player.transform.position.y;
        // This jump key comes while the player is airborne, so it must not lift it; landing snaps
        // y back to exactly 0.
        Frame("j");
        Assert.True(player.transform.position.y < y);
        Frames("", 40);
        Assert.Equal(0, player.transform.position.y);
    }

    [Fact]
    public void CameraFollowsWithinTheBounds()
    {
        player.transform.position = new Vector3(2, 0, 0);
        Frame("");
        Assert.Equal(new Vector3(2, 1, -1), camera.transform.position);
        player.transform.position = new Vector3(50, 0, 0);
        Frame("");
        // 20 - 80/9 is the right bound less the camera's half-width, orthographicSize 5 times
        // aspect 16/9, about 11.11.
        Assert.Equal(20 - 80f / 9, camera.transform.position.x, 3);
    }

    [Fact]
    public void BoardShowsWhileThePlayerIsInIt()
    {
        // After 20 frames x is 2, short of the trigger's left edge 2.5; after 30 it is 3, inside;
        // after 40 it is 4, past the right edge 3.5.
        Frames("d", 20);
        Assert.False(boardText.activeSelf);
        Frames("d", 10);
        Assert.True(boardText.activeSelf);
        Assert.Equal("Soru: 2 + 2 kac eder?", boardText.GetComponent<Text>().text);
        Frames("d", 10);
        Assert.False(boardText.activeSelf);
    }
}
