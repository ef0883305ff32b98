// Stand-in for the host's v3-only API (ScriptHookVDotNet3): GTA.UI notifications, help, subtitles and screen, and
// GTA.Math.Vector4; text goes to the game state's output.
using System.Drawing;

namespace GTA.UI
{
    public enum NotificationIcon { DetonateBomb }

    public static class Notification
    {
        public static int Show(string message, bool blinking = false) { GameStandIn.GameState.Notify(message); return 0; }
        public static int Show(NotificationIcon icon, string sender, string subject, string message, bool fadeIn = false, bool blinking = false)
        {
            GameStandIn.GameState.Notify(sender + " | " + subject + " | " + message);
            return 0;
        }
    }

    public static class Screen
    {
        public static Size Resolution => new Size(1920, 1080);
        public static void ShowHelpTextThisFrame(string helpText) => GameStandIn.GameState.Help(helpText);
        public static void ShowSubtitle(string message, int duration = 2500) => GameStandIn.GameState.Subtitle(message);
    }
}

namespace GTA.Math
{
    public struct Vector4
    {
        public float X, Y, Z, W;
        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
    }
}
