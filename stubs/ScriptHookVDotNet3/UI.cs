// Stand-in for the host's v3-only API (ScriptHookVDotNet3): GTA.UI notifications, help text, subtitles, screen and
// fonts, and GTA.WindowTitle; the text goes to the game state's output as the game would show it.
using System.Drawing;

namespace GTA.UI
{
    public enum Font { ChaletLondon = 0, ChaletComprimeCologne = 4 }

    public enum NotificationIcon { DetonateBomb,
        // Called by the dealerships, schools and mileage.
        ChatArrow,
        // Called by the phone, radial menu, traffic and real estate.
        Call911, BankMaze }

    public enum Alignment { Center = 0 }

    /// <summary>A texture drawn on screen (positions in 1280x720 units); drawing prints it as a sprite.</summary>
    public class Sprite
    {
        public string TextureDict, TextureName;
        public SizeF Size;
        public PointF Position;
        public Sprite(string textureDict, string textureName, SizeF size, PointF position) { TextureDict = textureDict; TextureName = textureName; Size = size; Position = position; }
        public void Draw() => GameStandIn.GameState.DrawText("<" + TextureName + ">", Position.X / Screen.Width, Position.Y / Screen.Height);
        // Called by the economy and jobs.
        public Sprite(string textureDict, string textureName, SizeF size, PointF position, Color color, float rotation) : this(textureDict, textureName, size, position) { }

        // Called by the phone, radial menu, traffic and real estate.
        public Color Color = Color.White;
    }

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
        public const float Width = 1280f, Height = 720f;
        public static Size Resolution => new Size(1920, 1080);
        public static void ShowSubtitle(string message, int duration = 2500) => GameStandIn.GameState.Subtitle(message);
        public static void ShowHelpTextThisFrame(string message, bool beep = true) => GameStandIn.GameState.Help(message);
        // Called by the economy and jobs.
        public static void ShowHelpText(string message, int duration = -1, bool beep = true, bool looped = false) => GameStandIn.GameState.Help(message);
        public static float AspectRatio => (float)Resolution.Width / Resolution.Height;

        // Called by the phone, radial menu, traffic and real estate: help text, and the screen effects through the game's natives.
        public static bool IsEffectActive(ScreenEffect effect) => GTA.Native.Function.Call<bool>(GTA.Native.Hash.ANIMPOSTFX_IS_RUNNING, effect.ToString());
        public static void StartEffect(ScreenEffect effect, int duration = 0, bool looped = false) => GTA.Native.Function.Call(GTA.Native.Hash.ANIMPOSTFX_PLAY, effect.ToString(), duration, looped);
        public static void StopEffects() => GTA.Native.Function.Call(GTA.Native.Hash.ANIMPOSTFX_STOP_ALL);
    }

    // Called by the phone, radial menu, traffic and real estate: the screen effects they start, and a text drawn on screen (positions in 1280x720 units).
    public enum ScreenEffect { FocusIn, FocusOut }

    public class TextElement
    {
        public string Caption;
        public PointF Position;
        public float Scale;
        public Color Color;
        public TextElement(string caption, PointF position, float scale, Color color) { Caption = caption; Position = position; Scale = scale; Color = color; }
        public void Draw() => GameStandIn.GameState.DrawText(Caption, Position.X / Screen.Width, Position.Y / Screen.Height);
    }
}

namespace GTA
{
    public enum WindowTitle { CELL_EMASH_SOD, FMMC_KEY_TIP8,
        // Called by the dealerships, schools and mileage.
        EnterMessage20, FMMC_KEY_TIP10 }
}
