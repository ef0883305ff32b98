/*
 * Draws solid rectangles given in pixel coordinates by turning them into the screen fractions that
 * the native rectangle call takes. The resolution is read from the game on each call, with
 * 1920×1080 used for any dimension it reports as zero.
 */
using System.Drawing;
using GTA;
using GTA.Native;

namespace BlackMarketSP
{
    internal static class UI
    {
        public static unsafe int GetScreenWidth()
        {
            int width = 0;
            int height = 0;
            Function.Call(Hash.GET_ACTUAL_SCREEN_RESOLUTION, &width, &height);
            if (width > 0)
            {
                return width;
            }
            return 1920;
        }

        public static unsafe int GetScreenHeight()
        {
            int width = 0;
            int height = 0;
            Function.Call(Hash.GET_ACTUAL_SCREEN_RESOLUTION, &width, &height);
            if (height > 0)
            {
                return height;
            }
            return 1080;
        }
    }

    internal class UIResRectangle
    {
        private readonly System.Drawing.Point _pos;
        private readonly Size _size;
        private readonly Color _color;

        public UIResRectangle(System.Drawing.Point pos, Size size, Color color)
        {
            _pos = pos;
            _size = size;
            _color = color;
        }

        public void Draw()
        {
            // The native call positions a rectangle by its centre, so half the size is added. For
            // example, a 200-wide box at X 100 on a 1920 screen gives (100 + 100) / 1920 ≈ 0.104.
            float x = (_pos.X + (_size.Width / 2f)) / UI.GetScreenWidth();
            float y = (_pos.Y + (_size.Height / 2f)) / UI.GetScreenHeight();
            float width = (_size.Width / (float)UI.GetScreenWidth());
            float height = (_size.Height / (float)UI.GetScreenHeight());

            Function.Call(Hash.DRAW_RECT, x, y, width, height, _color.R, _color.G, _color.B, _color.A);
        }
    }
}
