/*
 * Runs the game window and Main together. The Player's timer must drive frames and feed its client
 * size to GameState. Clicks on the pad buttons must press keys and count actions, and the account
 * manager's LaunchAccount must start the built game exe, write the chosen account to setting.ini
 * and wait for a retitled window. Processes the test starts are found through /proc and killed
 * afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void TheGameWindowOpensAndFramesRun()
    {
        using (Player player = new Player())
        {
            player.Show();
            int frames = GameState.FrameCount;
            Stopwatch watch = Stopwatch.StartNew();
            // Messages are pumped until three more frames run or five seconds pass, so a stalled
            // timer fails instead of hanging.
            while (GameState.FrameCount < frames + 3 && watch.ElapsedMilliseconds < 5000)
                System.Windows.Forms.Application.DoEvents();
            Assert.True(GameState.FrameCount >= frames + 3);
            Assert.Equal(new[] { 480, 320 }, new[] { GameState.ScreenWidth, GameState.ScreenHeight });
            Assert.True(new AccountManagerForm().IsWindowOpen("NRO"));
            player.Close();
        }
    }

    static void Click(global::Main main, int x, int y)
    {
        // Input's y counts from the bottom, so the top-left y is flipped; press and release take
        // two Updates.
        Input.mousePosition = new Vector3(x, GameState.ScreenHeight - y, 0);
        Input.mouseButtons[0] = true;
        main.Update();
        Input.mouseButtons[0] = false;
        main.Update();
    }

    [Fact]
    public void GamePadButtonsPressKeysAndAct()
    {
        UnityEngine.Screen.SetResolution(320, 240, false);
        GameScreen.GamePadMode = 1;
        global::Main main = new global::Main();
        main.Start();
        GameScreen screen = (GameScreen)GameState.CurrentScreen;
        screen.InactiveImage = new SpriteImage(new Texture2D(40, 40));
        GameState.KeyPressed[5] = false;
        // On 320 by 240 in pad mode 1 this point presses key 5, and the next OnGUI draws the 40 by
        // 40 inactive image first, at 275, 195.
        Click(main, 290, 210);
        Assert.True(GameState.KeyPressed[5]);
        Assert.Equal(5, ViewBase.PressedKey);
        GUI.drawn.Clear();
        main.OnGUI();
        Assert.Equal(new Rect(275, 195, 40, 40), GUI.drawn[0]);

        // With Main.abi set, the same point presses key 25 instead; abi is cleared again because
        // it is static.
        global::Main.abi = true;
        Click(main, 290, 210);
        Assert.True(GameState.KeyPressed[25]);
        global::Main.abi = false;

        int actions = CharacterInfo.Me().actionCount;
        // This point counts one action and records key 13 as pressed.
        Click(main, 285, 160);
        Assert.Equal(actions + 1, CharacterInfo.Me().actionCount);
        Assert.Equal(13, ViewBase.PressedKey);
        GUI.drawn.Clear();
        main.OnGUI();
        Assert.Equal(new Rect(287, 207, 16, 16), GUI.drawn[0]);
        GameScreen.GamePadMode = 0;
    }

    // The processes this test process has started and that still run.
    static string[] Children()
    {
        // Reads the Linux children file of every thread of this process, giving child process IDs
        // as strings.
        return Directory.GetDirectories("/proc/self/task").SelectMany(task => File.ReadAllText(task + "/children").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToArray();
    }

    [Fact]
    public void LoginStartsTheGameAndRetitlesItsWindow()
    {
        string folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../out"));
        using (AccountManagerForm manager = new AccountManagerForm())
        {
            // Where the manager's own paths point when it runs from out/.
            typeof(AccountManagerForm).GetField("settingFilePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, folder + "\\setting.ini");
            typeof(AccountManagerForm).GetField("gamePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, folder + "\\C_PC91_SP6_Stot\\VIP_6_chay_chuan.exe");
            string accounts = AccountManagerTests.Field<string>(manager, "accountFilePath");
            // Launching index 1 must write the second line, for bob, whole into setting.ini.
            File.WriteAllText(accounts, "1|alice|3|pw1\n2|bob|5|pw2");
            string[] children = Children();
            try
            {
                // LaunchAccount blocks while it waits for the window, so it runs on a task with a
                // deadline.
                Assert.True(System.Threading.Tasks.Task.Run(() => manager.LaunchAccount(1)).Wait(30000));
                Assert.Equal("2|bob|5|pw2", File.ReadAllText(Path.Combine(folder, "setting.ini")));
                // The window title gains " : " and the account's first field, so no window keeps
                // the bare title.
                Assert.True(manager.IsWindowOpen("NRO : 2"));
                Assert.False(manager.IsWindowOpen("NRO"));

                // A game that ends at once opens no window to wait for.
                typeof(AccountManagerForm).GetField("gamePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, "/bin/true");
                // /bin/true exits at once, and LaunchAccount must still return within ten seconds.
                Assert.True(System.Threading.Tasks.Task.Run(() => manager.LaunchAccount(0)).Wait(10000));
            }
            finally
            {
                File.Delete(accounts);
                // Only processes absent from the snapshot taken before launching are killed.
                foreach (string pid in Children().Except(children))
                    Process.GetProcessById(int.Parse(pid)).Kill();
            }
        }
    }
}
