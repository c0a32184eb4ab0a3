// Stand-in for the Unity engine's player, which runs the game. It is a window titled as the account manager's
// LaunchAccount expects. It creates the game's Main, calls Start once, then Update and OnGUI on a timer, and
// feeds the window's size and mouse to the UnityEngine stand-in. It holds no game logic.
// Command line: VIP_6_chay_chuan.exe [HOST PORT], the game's server; with none the game runs offline.
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using UnityEngine;

public class Player : Form
{
    private readonly global::Main main = new global::Main();
    private readonly Timer timer = new Timer { Interval = 33 };

    public Player()
    {
        Text = "NRO";
        ClientSize = new Size(480, 320);
        Load += (sender, e) =>
        {
            Feed();
            main.Start();
            timer.Start();
        };
        timer.Tick += (sender, e) =>
        {
            Feed();
            main.Update();
            GUI.drawn.Clear();
            main.OnGUI();
        };
        FormClosed += (sender, e) => timer.Stop();
    }

    private void Feed()
    {
        UnityEngine.Screen.SetResolution(ClientSize.Width, ClientSize.Height, false);
        Point pointer = PointToClient(Control.MousePosition);
        Input.mousePosition = new Vector3(pointer.X, ClientSize.Height - pointer.Y, 0);
        Input.mouseButtons[0] = (Control.MouseButtons & MouseButtons.Left) != 0;
    }
}

internal static class Start
{
    // Started by a path with backslashes (as LaunchAccount does), Mono takes the folder above as the base:
    // the game's assemblies are looked up beside this exe.
    [STAThread]
    private static void Main()
    {
        string folder = Path.GetDirectoryName(typeof(Start).Assembly.Location.Replace('\\', '/'));
        AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
        {
            string path = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        };
        Run();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void Run()
    {
        System.Windows.Forms.Application.Run(new Player());
    }
}
