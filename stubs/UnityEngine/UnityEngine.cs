// Stand-in for the Unity engine's UnityEngine.dll: only the members the game's scripts call.
// It answers from the machine it runs on (platform, OS text, screen size). There is no renderer
// and no audio here: the rects drawn in a frame are only kept, for whoever looks, until the player clears them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, IPhonePlayer, LinuxPlayer }

    public enum iPhoneGeneration { iPhone3GS, iPhone4, iPhone4S, iPhone5 }

    public static class Application
    {
        // The one platform this stand-in runs on.
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
            GC.Collect();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public static class Screen
    {
        private static int w = -1, h = -1;

        public static int width { get { return w >= 0 ? w : System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width; } }

        public static int height { get { return h >= 0 ? h : System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height; } }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            w = width;
            h = height;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    // The player feeds the pointer: its position (from the bottom left, as the engine gives it) and buttons.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool[] mouseButtons = new bool[3];

        public static bool GetMouseButton(int button)
        {
            return mouseButtons[button];
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Texture2D
    {
        public static readonly Texture2D whiteTexture = new Texture2D(1, 1);
        public readonly int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class MonoBehaviour
    {
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static readonly List<Rect> drawn = new List<Rect>();

        public static void DrawTexture(Rect position, Texture2D image)
        {
            drawn.Add(position);
        }

        public static void Label(Rect position, string text)
        {
            drawn.Add(position);
        }
    }
}
