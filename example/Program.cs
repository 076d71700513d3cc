// The start: does the engine's part (builds the scenes, runs the frames), as the README says.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        // Only this first line goes to the menu: "start" and "exit" call its methods, and any
        // other text calls neither.
        string line = Console.ReadLine();
        if (line == "start") menu.StartGame();
        if (line == "exit") menu.Exit();
        // The game is built only if the menu call left the loaded scene named "Game"; otherwise
        // Main ends after reading one line.
        if (SceneManager.loadedScene != "Game") return;
        var (player, camera, boardText) = Game();
        // Each later line is one frame's keys; the loop ends at end of input or once
        // Application.quit is set.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Frame(line);
            Vector3 p = player.transform.position;
            Console.WriteLine($"x {p.x:0.00} y {p.y:0.00} {(Movement.FacingRight ? "right" : "left")} camera {camera.transform.position.x:0.00}"
                + (boardText.activeSelf ? " board: " + boardText.GetComponent<Text>().text : ""));
        }
    }

    public static void Frame(string keys)
    {
        // 'd' wins over 'a' when a line holds both, and a line with neither gives 0.
        Input.horizontal = keys.Contains('d') ? 1 : keys.Contains('a') ? -1 : 0;
        // Clearing first makes a key count as pressed only in the frame whose line names it.
        Input.keysDown.Clear();
        if (keys.Contains('j')) Input.keysDown.Add(KeyCode.Space);
        if (keys.Contains('q')) Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame();
    }

    public static (GameObject player, GameObject camera, GameObject boardText) Game()
    {
        // Clearing the static object list drops the Menu object and any earlier game, so each call
        // builds a fresh scene.
        GameObject.scene.Clear();
        // A box of height 1 centred at y -0.5 has its top at y 0, where the player stands.
        var ground = At("Ground", 0, -0.5f);
        ground.layer = 8;
        ground.AddComponent<Collider2D>().size = new Vector2(100, 1);
        var player = new GameObject("Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Player>();
        var movement = player.AddComponent<Movement>();
        movement.Movespeed = 5;
        movement.JumpForce = 8;
        // 1 << 8 = 256 matches only layer 8, which only the ground has.
        movement.WhatIsGround = 1 << 8;
        movement.animator = player.AddComponent<Animator>();
        movement.groundCheck = movement.playerGraphics = player.transform;
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        var follow = camera.AddComponent<CameraFollow>();
        follow.maxLeftCamera = At("Left Bound", -20, 0).transform;
        follow.maxRightCamera = At("Right Bound", 20, 0).transform;
        var boardText = new GameObject("Board Text");
        boardText.AddComponent<Text>();
        boardText.SetActive(false);
        // The 1 by 2 trigger at x 3 spans x 2.5 to 3.5 and y 0 to 2, so a player walking along y 0
        // enters it at x 2.5.
        var board = At("Board", 3, 1);
        var trigger = board.AddComponent<Collider2D>();
        trigger.size = new Vector2(1, 2);
        trigger.isTrigger = true;
        var intObject = board.AddComponent<IntObject>();
        intObject.boardText = "Soru: 2 + 2 kac eder?";
        intObject.boardTextOb = boardText;
        return (player, camera, boardText);
    }

    static GameObject At(string name, float x, float y)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }
}
