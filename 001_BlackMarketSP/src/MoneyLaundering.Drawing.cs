/*
 * Draws the modal cash-entry dialog and a generic progress bar using raw game draw natives.
 * DrawCashInputDialog lays out a full-screen tint, headings, an input box, three quick-amount
 * buttons, a confirm button and a balance line. It reads cashSelectedButton to pick the
 * highlighted element and cashQueryInput for the digits shown. The button and text helpers take
 * pixel coordinates and convert them to screen fractions just before each native call, while
 * DrawBar expects fractions already. Nothing here changes dialog state, so the caller repaints the
 * dialog every tick to keep it on screen.
 */
using System;
using System.Drawing;
using System.Globalization;
using GTA;
using GTA.Math;
using GTA.Native;
using GTA.UI;
using Font = GTA.UI.Font;

public partial class MoneyLaundering : Script
{
    /// <summary>
    /// Layout is in 1920x1080 pixels scaled to the real resolution; DrawScreenRect and
    /// DrawScreenText turn pixels into the 0..1 screen units the natives use.
    /// </summary>
    private void DrawCashInputDialog()
    {
        // The resolution is read on every call, so a change of resolution is picked up on the next
        // frame.
        SizeF resolution = Screen.Resolution;
        float width = resolution.Width;
        float height = resolution.Height;
        // These are scale factors from the 1920x1080 design grid. At 2560x1440 both are 1.333, so
        // the input box at design y 540 lands at pixel y 720.
        float scaleX = width / 1920f;
        float scaleY = height / 1080f;
        float centreX = width * 0.5f;

        // A full-screen rect centred on the screen with alpha 145 tints everything behind the
        // dialog.
        DrawScreenRect(width * 0.5f, height * 0.5f, width, height, Color.FromArgb(145, 20, 155, 125));

        // A large, nearly transparent line (alpha 45, no outline) sits 40 design pixels above the
        // heading as a faint decoration. The same pattern repeats at 342 for the second heading.
        DrawScreenText("                ...", centreX, 150f * scaleY, 2.1f * scaleY, Color.FromArgb(45, 255, 255, 255), Font.ChaletComprimeCologne, false);
        DrawScreenText(locale.Get("Insert black money"), centreX, 190f * scaleY, 0.9f * scaleY, Color.White, Font.ChaletLondon, true);
        DrawScreenText("Menü mit der Maus, Anzahl mit der Tastatur eingeben", centreX, 342f * scaleY, 2.2f * scaleY, Color.FromArgb(45, 255, 255, 255), Font.ChaletComprimeCologne, false);
        DrawScreenText(locale.Get("Choose an amount and confirm"), centreX, 350f * scaleY, 1f * scaleY, Color.White, Font.ChaletLondon, true);
        DrawScreenText(locale.Get("Mouse controlled for menu, keyboard to enter the quantity"), centreX, 400f * scaleY, 0.78f * scaleY, Color.White, Font.ChaletLondon, true);

        float inputWidth = 210f * scaleX;
        float inputHeight = 58f * scaleY;
        float inputY = 540f * scaleY;
        // When the input box has focus (cashSelectedButton 0), it uses lower alpha (30 fill and 55
        // border, against 60 and 120). Its digits are then drawn black instead of white.
        DrawButton(centreX, inputY, inputWidth, inputHeight, cashSelectedButton == 0 ? Color.FromArgb(30, 255, 255, 255) : Color.FromArgb(60, 255, 255, 255), cashSelectedButton == 0 ? Color.FromArgb(55, 255, 255, 255) : Color.FromArgb(120, 255, 255, 255));
        // Empty or blank input is shown as "0" without changing cashQueryInput.
        string input = string.IsNullOrWhiteSpace(cashQueryInput) ? "0" : cashQueryInput;
        // Text is placed by its top, so y is raised 23 design pixels to sit near the middle of the
        // 58-pixel box.
        DrawScreenText(input, centreX, inputY - 23f * scaleY, 0.62f * scaleY, cashSelectedButton == 0 ? Color.Black : Color.White, Font.ChaletLondon, true);

        float buttonY = 635f * scaleY;
        float buttonWidth = 140f * scaleX;
        float buttonHeight = 44f * scaleY;
        float gap = 18f * scaleX;
        // The row width for three 140-wide buttons and two 18-wide gaps is 456 design pixels.
        float totalButtons = buttonWidth * 3f + gap * 2f;
        // Centres the three buttons: the first centre is half the row width left of centre plus
        // half a button.
        float firstButtonX = centreX - totalButtons / 2f + buttonWidth / 2f;

        // At 1920 wide, firstButtonX is 960 - 228 + 70 = 802, so the three centres are 802, 960
        // and 1118. The labels are literal text; the amounts actually applied come from
        // quickAmounts[0..2] in HandleCashKeyboard for focus 1 to 3.
        DrawDialogButton(firstButtonX, buttonY, buttonWidth, buttonHeight, "$900", cashSelectedButton == 1);
        DrawDialogButton(firstButtonX + buttonWidth + gap, buttonY, buttonWidth, buttonHeight, "$9,000", cashSelectedButton == 2);
        DrawDialogButton(firstButtonX + (buttonWidth + gap) * 2f, buttonY, buttonWidth, buttonHeight, "$90,000", cashSelectedButton == 3);

        float continueY = 785f * scaleY;
        float continueWidth = 220f * scaleX;
        float continueHeight = 58f * scaleY;
        // The confirm button (focus 4) is nearly opaque white when unfocused and drops to alpha 55
        // when focused. Its border stays fully opaque, and a dark "$" is drawn over it.
        DrawButton(centreX, continueY, continueWidth, continueHeight, cashSelectedButton == 4 ? Color.FromArgb(55, 255, 255, 255) : Color.FromArgb(235, 255, 255, 255), Color.FromArgb(255, 255, 255, 255));
        DrawScreenText("$", centreX, continueY - 20f * scaleY, 0.56f * scaleY, Color.FromArgb(25, 25, 25), Font.ChaletLondon, true);

        // The balance line sits 82 design pixels above the bottom edge. The left phrase is
        // right-aligned to end 100 pixels left of centre, the amount is centred, and the right
        // phrase starts 100 pixels right of centre.
        float descriptionY = height - 82f * scaleY;
        DrawScreenText3("Your cash balance is", centreX - 100f * scaleX, descriptionY, 0.65f * scaleY, Color.White, Font.ChaletLondon, true);
        DrawScreenText(GetFreeCash().ToString(CultureInfo.InvariantCulture) + "$", centreX, descriptionY - 2f * scaleY, 0.65f * scaleY, Color.Black, Font.ChaletLondon, true);
        DrawScreenText2("$1000 free.", centreX + 100f * scaleX, descriptionY, 0.65f * scaleY, Color.White, Font.ChaletLondon, true);
        DrawScreenText("You can free your money here - bill aspirations with green paper", centreX, height - 35f * scaleY, 0.38f * scaleY, Color.FromArgb(210, 255, 255, 255), Font.ChaletLondon, false);
    }

    /// <summary>
    /// A quick-amount button uses the same selected/unselected alpha pair as the input box, and its
    /// label turns black when selected.
    /// </summary>
    private void DrawDialogButton(float x, float y, float width, float height, string label, bool selected)
    {
        DrawButton(x, y, width, height, selected ? Color.FromArgb(35, 255, 255, 255) : Color.FromArgb(70, 255, 255, 255), selected ? Color.FromArgb(55, 255, 255, 255) : Color.FromArgb(120, 255, 255, 255));
        // Offset and scale are not scaled by resolution, unlike the rest of the dialog.
        DrawScreenText(label, x, y - 15f, 0.42f, selected ? Color.Black : Color.White, Font.ChaletLondon, true);
    }

    /// <summary>
    /// The fill is drawn first and then the border, so the border rects are drawn over the fill's
    /// edges. As with every DRAW_RECT here, x and y are the centre.
    /// </summary>
    private void DrawButton(float x, float y, float width, float height, Color fill, Color glow)
    {
        DrawScreenRect(x, y, width, height, fill);
        // The thickness is in raw pixels and is not scaled, so the border stays 2 pixels wide at
        // any resolution.
        float lineThickness = 2.0f;
        // The four thin rects draw a 2-pixel border centred on the fill's edges.
        DrawScreenRect(x, y - height / 2f, width, lineThickness, glow);
        DrawScreenRect(x, y + height / 2f, width, lineThickness, glow);
        DrawScreenRect(x - width / 2f, y, lineThickness, height, glow);
        DrawScreenRect(x + width / 2f, y, lineThickness, height, glow);
    }

    /// <summary>
    /// Converts a pixel-space centre and size into the 0..1 fractions DRAW_RECT takes. At
    /// 1920x1080, a 1920x1080 rect at (960, 540) becomes size 1x1 at 0.5, 0.5.
    /// </summary>
    private void DrawScreenRect(float x, float y, float width, float height, Color color)
    {
        SizeF resolution = Screen.Resolution;
        Function.Call(Hash.DRAW_RECT, x / resolution.Width, y / resolution.Height, width / resolution.Width, height / resolution.Height, color.R, color.G, color.B, color.A);
    }

    private void DrawScreenText(string text, float x, float y, float scale, Color color, Font font, bool outline)
    {
        // Text settings apply to the text command that follows, so font, scale, colour and
        // alignment are set again on every call.
        Function.Call(Hash.SET_TEXT_FONT, (int)font);
        // The size goes in the second scale argument; the first is passed as 0.
        Function.Call(Hash.SET_TEXT_SCALE, 0f, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        // With centring on, x is the horizontal middle of the text.
        Function.Call(Hash.SET_TEXT_CENTRE, true);

        if (outline)
        {
            Function.Call(Hash.SET_TEXT_OUTLINE);
        }

        // A "STRING" command with one substring component draws the given text as is, rather than
        // looking up a label.
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        // Both coordinates are converted from pixels to screen fractions here, and y marks the top
        // of the text.
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x / Screen.Resolution.Width, y / Screen.Resolution.Height);
    }

    /// <summary>
    /// This matches DrawScreenText except that centring is off, so x is the left edge where the
    /// text starts.
    /// </summary>
    private void DrawScreenText2(string text, float x, float y, float scale, Color color, Font font, bool outline)
    {
        Function.Call(Hash.SET_TEXT_FONT, (int)font);
        Function.Call(Hash.SET_TEXT_SCALE, 0f, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, false);

        if (outline)
        {
            Function.Call(Hash.SET_TEXT_OUTLINE);
        }

        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x / Screen.Resolution.Width, y / Screen.Resolution.Height);
    }

    /// <summary>
    /// This variant differs only in alignment. It is used where text must end at a given x, as with
    /// the left part of the balance line.
    /// </summary>
    private void DrawScreenText3(string text, float x, float y, float scale, Color color, Font font, bool outline)
    {
        Function.Call(Hash.SET_TEXT_FONT, (int)font);
        Function.Call(Hash.SET_TEXT_SCALE, 0f, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_RIGHT_JUSTIFY, true);
        // Right-justified text ends at the wrap edge, so x is the right edge of the text.
        Function.Call(Hash.SET_TEXT_WRAP, 0f, x / Screen.Resolution.Width);

        if (outline)
        {
            Function.Call(Hash.SET_TEXT_OUTLINE);
        }

        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x / Screen.Resolution.Width, y / Screen.Resolution.Height);
    }

    /// <summary>
    /// Arguments are already in 0..1 screen units; value/max is clamped to 0..1, so overshoot fills
    /// the bar and a negative value draws nothing.
    /// </summary>
    private void DrawBar(Vector2 center, float width, float height, float value, float max, Color bg, Color fill, string title)
    {
        // frame is the border thickness and innerFrame a gap between border and bar, both already
        // in screen fractions.
        float frame = 0.001f;
        float innerFrame = 0.0002f;
        Color accent = Color.FromArgb(50, 244, 244, 244);

        // For width 0.1, frameWidth is 0.1 + 0.0004 + 0.002 = 0.1024.
        float frameWidth = width + innerFrame * 2f + frame * 2f;
        float frameHeight = height + innerFrame * 2f + frame * 2f;
        // These are half the outer size, used as offsets from center to reach the outer edges.
        float frameCenterX = frameWidth / 2f;
        float frameCenterY = frameHeight / 2f;

        // The top border's centre sits half a thickness inside the outer top edge, so the strip
        // lies fully within the outer box. The other three borders follow the same rule.
        Function.Call(Hash.DRAW_RECT,
            center.X,
            center.Y - frameCenterY + frame / 2f,
            frameWidth,
            frame,
            accent.R, accent.G, accent.B, accent.A);

        Function.Call(Hash.DRAW_RECT,
            center.X,
            center.Y + frameCenterY - frame / 2f,
            frameWidth,
            frame,
            accent.R, accent.G, accent.B, accent.A);

        Function.Call(Hash.DRAW_RECT,
            center.X - frameCenterX + frame / 2f,
            center.Y,
            frame,
            frameHeight,
            accent.R, accent.G, accent.B, accent.A);

        Function.Call(Hash.DRAW_RECT,
            center.X + frameCenterX - frame / 2f,
            center.Y,
            frame,
            frameHeight,
            accent.R, accent.G, accent.B, accent.A);

        // The background covers the whole bar area and is drawn before the fill, so the fill
        // appears over it.
        Function.Call(Hash.DRAW_RECT,
            center.X,
            center.Y,
            width,
            height,
            bg.R, bg.G, bg.B, bg.A);

        // Example: a value of 30 with max 120 fills 0.25 of the width.
        float filled = Math.Max(0f, Math.Min(1f, value / max)) * width;

        // A rect is placed by its centre, so the left-anchored fill is centred half its width from
        // the left edge.
        Function.Call(Hash.DRAW_RECT,
            center.X - width / 2 + filled / 2,
            center.Y,
            filled,
            height,
            fill.R, fill.G, fill.B, fill.A);

        // The title uses font 0 at a fixed 0.35 scale, in white with a drop shadow, centred on the
        // bar.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, 0.35f, 0.35f);
        Function.Call(Hash.SET_TEXT_COLOUR, 255, 255, 255, 255);
        Function.Call(Hash.SET_TEXT_DROP_SHADOW, 0, 0, 0, 0, 255);
        Function.Call(Hash.SET_TEXT_CENTRE, true);
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, "STRING");
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, title);
        // The title's top is placed 0.4 of the bar height above the centre, just inside the bar's
        // top edge at 0.5.
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, center.X, center.Y - height / 2.5f);
    }
}
