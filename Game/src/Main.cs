using System;
using UnityEngine;

/// <summary>
/// The class the engine calls: Start sets up the game, Update and OnGUI run the current screen each frame.
/// The game's command line may name its server: VIP_6_chay_chuan.exe HOST PORT; with none it runs offline.
/// </summary>
public class Main : MonoBehaviour
{
    public static bool abi;
    private GameScreen screen;

    public void Start()
    {
        GameState.ScreenWidth = Screen.width;
        GameState.ScreenHeight = Screen.height;
        screen = new GameScreen();
        GameState.CurrentScreen = screen;
        Connect(Environment.GetCommandLineArgs());
    }

    public static void Connect(string[] args)
    {
        if (args.Length == 3)
            NetworkClient.GetInstance().session.Connect(args[1], int.Parse(args[2]));
    }

    public void Update()
    {
        bool down = Input.GetMouseButton(0);
        GameState.PointerX = (int)Input.mousePosition.x;
        GameState.PointerY = Screen.height - (int)Input.mousePosition.y;
        if (down)
            GameState.IsPointerDown = true;
        else if (GameState.IsPointerDown)
            GameState.IsPointerReleased = true;
        GameState.FrameCount++;
        screen.OnUpdate();
        if (!down)
            GameState.ClearPointer();
    }

    public void OnGUI()
    {
        screen.Paint(new Canvas());
    }
}
