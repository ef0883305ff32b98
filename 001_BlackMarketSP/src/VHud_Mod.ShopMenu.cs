/*
 * Draws two purchase screens on the game HUD, a six-column shop grid and a four-column pharmacy
 * grid, and fills the shared checkoutCart that both screens list and total. Each screen method
 * returns at once unless its open flag is set. Otherwise it draws, in order, a background, a
 * title, the running total from CalculateTotalCost, four grid rows picked by a scroll row, a grid
 * scrollbar, up to 12 cart entries with their own scrollbar, and a buy button that changes colour
 * on hover. All layout is worked out in a 1280×720 pixel space, and every position and size is
 * divided by 1280 or 720 before it reaches a native, which expects screen fractions. The draw
 * natives only last one frame, so the screens must be drawn again every frame while open.
 */
using System;
using System.Linq;
using GTA;
using GTA.Native;
using System.Drawing;
using System.Windows.Forms;
using NativeUI;

public partial class VHud_Mod : Script
{
    /// <summary>
    /// Sets font, scale, colour and centring first, because these settings apply to the text
    /// command that follows. The position is given in 1280×720 pixels and converted to screen
    /// fractions, so (640, 360) becomes (0.5, 0.5). When centred is true, that point marks the
    /// text's horizontal middle rather than its left edge.
    /// </summary>
    private void DrawText(string text, PointF position, float scale, Color color, bool centered = false, bool wrap = false)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, centered ? 1 : 0);

        if (wrap)
        {
            // The wrap box does not depend on position. It spans four slot widths plus their 2 px
            // gaps from shop_menu_pos.X, so X 100 with width 100 wraps between 100/1280 and
            // 508/1280.
            Function.Call(Hash.SET_TEXT_WRAP, shop_menu_pos.X / 1280f, (shop_menu_pos.X + 4 * (shop_menu_ChildSize.Width + 2)) / 1280f);
        }

        float x = position.X / 1280f;
        float y = position.Y / 720f;

        // 开始文本命令
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.agx());

        // 限制文本长度
        string limitedText = text;
        // Strings longer than 50 characters keep their first 47 and get the sollatix.bct.agY() suffix
        // appended. A null text throws here.
        if (text.Length > 50)
        {
            limitedText = text.Substring(0, 47) + sollatix.bct.agY();
        }

        // 显示文本
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, limitedText);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Follows the same steps as DrawText, including the 50-character cut, but its wrap box comes
    /// from shop_menu_buy_pos and shop_menu_buy_ChildSize. The shop screen uses it for all its
    /// text, and the pharmacy screen uses it for slot labels and cart prices.
    /// </summary>
    private void DrawShopText(string text, PointF position, float scale, Color color, bool centered = false, bool wrap = false)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, centered ? 1 : 0);

        if (wrap)
        {
            Function.Call(Hash.SET_TEXT_WRAP, shop_menu_buy_pos.X / 1280f, (shop_menu_buy_pos.X + 4 * (shop_menu_buy_ChildSize.Width + 2)) / 1280f);
        }

        float x = position.X / 1280f;
        float y = position.Y / 720f;

        // 开始文本命令
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.agx());

        // 限制文本长度
        string limitedText = text;
        if (text.Length > 50)
        {
            limitedText = text.Substring(0, 47) + sollatix.bct.agY();
        }

        // 显示文本
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, limitedText);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Sums price times quantity over every cart entry, so an empty cart gives 0. For example, two
    /// of a 150 item and one of a 40 item give 340. Both screens call this every frame, so the
    /// total follows cart changes at once. The sum is int arithmetic, which wraps silently in C#'s
    /// default unchecked context.
    /// </summary>
    private int CalculateTotalCost()
    {
        int total = 0;

        foreach (var entry in checkoutCart)
        {
            total += ItemDatabase.ItemPrices[entry.Key] * entry.Value;
        }
        return total;
    }

    /// <summary>
    /// Turns the panel's top-left corner and size into a centre point, because DRAW_SPRITE and
    /// DRAW_RECT place shapes by their centre. For an 860×478 panel, the centre is 430 and 239 px
    /// from the corner.
    /// </summary>
    private void DrawshopMenuBackground(int totalWidth, int totalHeight)
    {
        int center_x = shop_menu_buy_pos.X + totalWidth / 2;
        int center_y = shop_menu_buy_pos.Y + totalHeight / 2;

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), sollatix.bct.agy(), center_x / 1280f, center_y / 720f,
                totalWidth / 1280f, totalHeight / 720f, 0f, 255, 255, 255, 255);
        }
        else
        {
            // The texture dictionary is requested again on every frame until it reports loaded.
            // Until then, a translucent grey rectangle of the same size stands in, so the panel
            // shows before streaming finishes.
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.k(), false);

            Function.Call(Hash.DRAW_RECT, center_x / 1280f, center_y / 720f,
                totalWidth / 1280f, totalHeight / 720f, 120, 120, 120, 200, false);
        }
    }

    /// <summary>
    /// Lays out a title bar, then a 6×4 item grid on the left and a checkout column on the right.
    /// All positions are derived from shop_menu_buy_pos and shop_menu_buy_ChildSize.
    /// </summary>
    private void DrawShopMenu()
    {
        if (!isShopMenuOpen)
            return;

        // 左右区域大小和位置计算
        int navbarHeight = 50;
        int navbarSpacing = 0;
        // Each row is one slot height plus a 2 px gap. With slot height 100, the grid is 408 px
        // tall, and the panel is 50 + 408 + 20 = 478 px.
        int grid_height_pixels = 4 * (shop_menu_buy_ChildSize.Height + 2); // 网格高度
        int total_navbarHeight_pixels = navbarHeight + navbarSpacing + grid_height_pixels + 20;

        int grid_width_pixels = 6 * shop_menu_buy_ChildSize.Width + 10;
        int checkout_width_pixels = 225;
        // Adds a 10 px margin, the grid (six slot widths plus 10), a 5 px gap, the 225 px checkout
        // column and another 10 px margin. With slot width 100, the grid is 610 px and the panel
        // is 860 px wide.
        int totalWidth = 10 + grid_width_pixels + 5 + checkout_width_pixels + 10;

        // The background is drawn before everything else in this method, so the rest comes after
        // it in draw order.
        DrawshopMenuBackground(totalWidth, total_navbarHeight_pixels);

        int navbar_start_y = shop_menu_buy_pos.Y + 10;

        DrawShopText(sollatix.bct.agZ(), new PointF(shop_menu_buy_pos.X + 10 + 1, navbar_start_y + 1), 0.5f, Color.White, false, false);

        int totalCost = CalculateTotalCost();

        // The "total" label starts 160 px left of the panel's right edge. The amount is centred at
        // pos_x + 20, which is 80 px from that edge.
        int totl_pos_x = shop_menu_buy_pos.X + totalWidth - 160;
        int pos_x = shop_menu_buy_pos.X + totalWidth - 100;

        DrawShopText(sollatix.bct.agz(), new PointF(totl_pos_x, navbar_start_y + 3), 0.4f, Color.White, false, false);
        DrawShopText(string.Format(sollatix.bct.aHA(), totalCost), new PointF(pos_x + 20, navbar_start_y + 4), 0.35f, Color.LightGreen, true, false);

        // 水平网格 4行
        int gridY = shop_menu_buy_pos.Y + navbarHeight + navbarSpacing;

        // Only 24 slots are drawn on any frame, however long shopItems is. Scrolling moves this
        // window through the list by whole rows.
        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 6; col++)
            {
                // shopScrollRow counts whole rows, so the first visible item is shopScrollRow * 6.
                // For example, offset 2, row 1, col 3 gives 12 + 6 + 3 = 21.
                int index = shopScrollRow * 6 + row * 6 + col; // 计算物品索引

                // Slots past the end of shopItems are left empty, so the last row may be only
                // partly filled.
                if (index < shopItems.Count)
                {
                    string itemName = shopItems[index];
                    string textureName = ItemDatabase.GetItemTextureName(itemName);
                    int price = ItemDatabase.ItemPrices[itemName];
                    // Compares the absolute list index with selectedShopIndex, so the highlight
                    // stays on its item while scrolling. A selection scrolled out of view is not
                    // drawn.
                    bool isSelected = (index == selectedShopIndex);
                    DrawShopItemSlot(row, col, itemName, textureName, price, isSelected, gridY);
                }
            }
        }

        // 绘制滚动条
        DrawScrollbarForShop(gridY);

        // 右侧购物清单
        int listX = shop_menu_buy_pos.X + 10 + grid_width_pixels + 5 + 10;
        int listY = gridY;
        int itemHeight = 30; // 每个条目的高度

        // Cart entries start 10 px below the grid top and sit 30 px apart, so 12 entries take 360
        // px.
        int Y = listY + 10;

        const int maxVisibleItems = 12;
        // Both screens read the same checkoutCart, so the cart and its total are shared with the
        // pharmacy screen.
        int total = checkoutCart.Count;
        // The offset is read here but not clamped. Limiting it is left to whatever changes
        // checkoutScrollOffset.
        int start = checkoutScrollOffset;

        // 只在需要时绘制滚动条
        if (total > maxVisibleItems)
        {
            // The cart scrollbar sits 10 px inside the checkout column's right edge. Its track
            // starts 10 px below the grid top and ends 10 px above the grid bottom.
            int scrollbarX = listX + checkout_width_pixels - 10;
            int scrollbarY = listY + 10;
            int scrollbarHeight = grid_height_pixels - 20; // 购物清单的高度与网格相同
            int scrollbarWidth = 5;

            // 绘制滚动条背景
            Function.Call(Hash.DRAW_RECT,
                (scrollbarX + scrollbarWidth / 2f) / 1280f, // X位置
                (scrollbarY + scrollbarHeight / 2f) / 720f, // Y位置
                scrollbarWidth / 1280f, // 宽度
                scrollbarHeight / 720f, // 高度
                100, 100, 100, 200, false); // 颜色和透明度

            // 计算滚动条的高度和位置
            float scrollbarHandleHeight = Math.Max(20f, (float)maxVisibleItems / total * scrollbarHeight);
            // The handle takes the visible share of the track, never less than 20 px, and moves in
            // proportion to checkoutScrollOffset. Example: 24 entries and a 400 px track give a 200 px
            // handle, and offset 6 moves it 6 * 200 / 12 = 100 px down. Inside this branch total
            // exceeds 12, so the divisor is at least 1 either way.
            float scrollbarHandleY = scrollbarY + (checkoutScrollOffset * (scrollbarHeight - scrollbarHandleHeight)) / Math.Max(1, total - maxVisibleItems);

            // 确保滚动条不超出边界
            if (scrollbarHandleY + scrollbarHandleHeight > listY + grid_height_pixels - 10)
            {
                // Keeps the handle bottom at the track end, which an checkoutScrollOffset above total
                // - 12 would otherwise pass.
                scrollbarHandleY = listY + grid_height_pixels - 10 - scrollbarHandleHeight;
            }

            // 绘制滚动条手柄
            Function.Call(Hash.DRAW_RECT,
                (scrollbarX + scrollbarWidth / 2f) / 1280f, // X位置
                (scrollbarHandleY + scrollbarHandleHeight / 2f) / 720f, // Y位置
                scrollbarWidth / 1280f, // 宽度
                scrollbarHandleHeight / 720f, // 高度
                200, 200, 200, 255, false); // 颜色和透明度
        }

        // Shows at most 12 entries, starting at checkoutScrollOffset. An offset past the end shows
        // nothing.
        foreach (var entry in checkoutCart.Skip(start).Take(maxVisibleItems))
        {
            string itemName = entry.Key;
            int quantity = entry.Value;
            int totalPrice = ItemDatabase.ItemPrices[itemName] * quantity;

            DrawShopText(string.Format(sollatix.bct.aHa(), itemName, quantity), new PointF(listX + 10, Y), 0.3f, Color.White, false, false);

            // The price box is 60×20 px and is centred 30 px right of rect_posx. It therefore
            // spans from 70 to 10 px short of the list's right edge, which leaves room for the
            // scrollbar. The price text is centred in the box, 1 px below the entry's Y.
            int rect_posx = listX + checkout_width_pixels - 70;

            // 在右边绘制价格背景
            Function.Call(Hash.DRAW_RECT, (rect_posx + 30f) / 1280f, (Y + 10f) / 720f, 60 / 1280f, 20 / 720f, 34, 33, 33, 180, false);
            DrawShopText(string.Format(sollatix.bct.aHA(), totalPrice), new PointF(rect_posx + 30, (Y + 1)), 0.3f, Color.White, true, false);

            Y += itemHeight;
        }



        // 购买按钮
        int buybtnWidth = 205;
        int buybtnHeight = 30;
        // The button is right-aligned 10 px inside the panel and starts 60 px above its bottom.
        // For an 860×478 panel, its corner is 645 px right and 418 px down from shop_menu_buy_pos.
        int buybtnX = shop_menu_buy_pos.X + totalWidth - 10 - buybtnWidth;
        int buybtnY = shop_menu_buy_pos.Y + total_navbarHeight_pixels - 60;

        // The disabled-control query still reports the cursor while player controls are disabled.
        // It returns 0–1 fractions of the screen, so the button bounds below are converted into
        // the same units before the hover test.
        float mouseX_eng = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY_eng = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        float buybtnLeft = buybtnX / 1280f;
        float buybtnRight = (buybtnX + buybtnWidth) / 1280f;
        float buybtnTop = buybtnY / 720f;
        float buybtnBottom = (buybtnY + buybtnHeight) / 720f;

        Color shop_buybtn_color;
        // Only the colour reacts to the cursor here: grey while hovered, green otherwise. Clicks
        // are not read in this method.
        if (IsPointInRect(mouseX_eng, mouseY_eng, buybtnLeft, buybtnTop, buybtnRight, buybtnBottom))
        {
            shop_buybtn_color = Color.FromArgb(255, 120, 120, 120);
        }
        else
        {
            shop_buybtn_color = Color.FromArgb(255, 38, 143, 58);
        }

        //绘制购买按钮背景
        Function.Call(Hash.DRAW_RECT, (buybtnX + buybtnWidth / 2f) / 1280f, (buybtnY + buybtnHeight / 2f) / 720f, buybtnWidth / 1280f, buybtnHeight / 720f,
            shop_buybtn_color.R, shop_buybtn_color.G, shop_buybtn_color.B, shop_buybtn_color.A, false);

        // The label is centred on the button's horizontal middle, 6 px below its top.
        DrawShopText(sollatix.bct.aHB(), new PointF(buybtnX + buybtnWidth / 2f, buybtnY + 6), 0.32f, Color.White, true, false);
    }

    /// <summary>
    /// Places a slot at its column and row with 2 px gaps after a 10 px left margin. With slot
    /// width 100, column 3 starts at shop_menu_buy_pos.X + 316. The slot draws a background sprite
    /// that depends on selection, a 60×60 icon raised 8 px above centre, the name 30 px above the
    /// bottom, and the price 15 px above it.
    /// </summary>
    private void DrawShopItemSlot(int row, int col, string name, string textureName, int price, bool isSelected, int gridY)
    {
        // 计算网格起始位置
        int gridX = shop_menu_buy_pos.X + col * (shop_menu_buy_ChildSize.Width + 2) + 10;
        int posY = gridY + row * (shop_menu_buy_ChildSize.Height + 2);

        // 绘制物品背景
        float slotX = (gridX + shop_menu_buy_ChildSize.Width / 2f) / 1280f;
        float slotY = (posY + shop_menu_buy_ChildSize.Height / 2f) / 720f;
        float slotWidth = shop_menu_buy_ChildSize.Width / 1280f;
        float slotHeight = shop_menu_buy_ChildSize.Height / 720f;

        string picName = isSelected ? sollatix.bct.aHC() : sollatix.bct.aHb();

        // Unlike the panel background, this method never requests the dictionary. While it is not
        // loaded, the slot falls back to a plain rectangle in btnColorNormal.
        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), picName, slotX, slotY, slotWidth, slotHeight, 0f, 255, 255, 255, 255);
        }
        else
        {
            // 绘制默认背景
            Function.Call(Hash.DRAW_RECT, slotX, slotY, slotWidth, slotHeight,
                btnColorNormal.R, btnColorNormal.G, btnColorNormal.B, btnColorNormal.A, false);
        }

        // 绘制物品贴图
        if (!string.IsNullOrEmpty(textureName))
        {
            DrawTexture(
                sollatix.bct.k(),
                textureName,
                gridX + shop_menu_buy_ChildSize.Width / 2,
                posY + shop_menu_buy_ChildSize.Height / 2 - 8,
                60, 60, 0f, Color.White);
        }

        // 绘制物品名字
        DrawShopText(name, new PointF(gridX + shop_menu_buy_ChildSize.Width / 2f, posY + shop_menu_buy_ChildSize.Height - 30), 0.25f, btnColorSelect, true, false);

        // 绘制物品价格
        DrawShopText(string.Format(sollatix.bct.aHc(), price), new PointF(gridX + shop_menu_buy_ChildSize.Width / 2f, posY + shop_menu_buy_ChildSize.Height - 15), 0.2f, btnColorSelect, true, false);
    }

    /// <summary>
    /// Draws the grid scrollbar just right of the six columns. The track is always drawn, but the
    /// handle appears only when the items fill more than four rows.
    /// </summary>
    private void DrawScrollbarForShop(int gridY)
    {
        int scrollbarWidth = 5;
        // This X value is passed straight to DRAW_RECT as the centre of the 5 px track, 20 px past
        // the last column's gap. With slot width 100, that is shop_menu_buy_pos.X + 632.
        int scrollbarX = shop_menu_buy_pos.X + 6 * (shop_menu_buy_ChildSize.Width + 2) + 10 + 10;
        int scrollbarY = gridY;
        int scrollbarHeight = 4 * (shop_menu_buy_ChildSize.Height + 2);


        // 绘制滚动条背景
        Function.Call(Hash.DRAW_RECT,
            scrollbarX / 1280f,
            (scrollbarY + scrollbarHeight / 2) / 720f,
            scrollbarWidth / 1280f,
            scrollbarHeight / 720f,
            50, 50, 50, 180, false);

        // 只在需要时绘制滚动条
        int totalRows = (int)Math.Ceiling((double)shopItems.Count / 6);

        // Returning here also keeps the divisor totalRows - 4 below from being zero or negative.
        if (totalRows <= 4) return; // 如果没有超出显示范围，不需要滚动条

        // The handle takes visible rows over total rows of the track. With 5 rows that is 80%, and
        // shopScrollRow 1 out of a possible 1 puts it at the bottom.
        float scrollbarRatio = 4f / totalRows;
        float scrollbarPosition = (float)shopScrollRow / (totalRows - 4);

        int scrollbarheight = (int)(scrollbarHeight * scrollbarRatio);
        // The handle height and offset are truncated to whole pixels. The offset is not clamped,
        // so the handle stays inside the track only while shopScrollRow is between 0 and totalRows
        // - 4.
        int scrollbaroffset = (int)((scrollbarHeight - scrollbarheight) * scrollbarPosition);

        // 绘制滚动条
        Function.Call(Hash.DRAW_RECT,
            scrollbarX / 1280f,
            (scrollbarY + scrollbarheight / 2 + scrollbaroffset) / 720f,
            scrollbarWidth / 1280f,
            scrollbarheight / 720f,
            100, 100, 100, 255, false);
    }

    ////////////////////////
    /// 菜单2
    ////////////////////////

    private void DrawPharmacyText(string text, PointF position, float scale, Color color, bool centered = false, bool wrap = false)
    {
        // Uses the same steps as DrawShopText, including its wrap box and its 50-character cut.
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, centered ? 1 : 0);

        if (wrap)
        {
            Function.Call(Hash.SET_TEXT_WRAP, shop_menu_buy_pos.X / 1280f, (shop_menu_buy_pos.X + 4 * (shop_menu_buy_ChildSize.Width + 2)) / 1280f);
        }

        float x = position.X / 1280f;
        float y = position.Y / 720f;

        // 开始文本命令
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.agx());

        // 限制文本长度
        string limitedText = text;
        if (text.Length > 50)
        {
            limitedText = text.Substring(0, 47) + sollatix.bct.agY();
        }

        // 显示文本
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, limitedText);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, x, y);
    }

    /// <summary>
    /// Same as DrawshopMenuBackground, but anchored at pharmacy_menu_pos and using the
    /// sollatix.bct.aHD() sprite.
    /// </summary>
    private void DrawpharmacyMenuBackground(int totalWidth, int totalHeight)
    {
        int center_x = pharmacy_menu_pos.X + totalWidth / 2;
        int center_y = pharmacy_menu_pos.Y + totalHeight / 2;

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), sollatix.bct.aHD(), center_x / 1280f, center_y / 720f,
                totalWidth / 1280f, totalHeight / 720f, 0f, 255, 255, 255, 255);
        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.k(), false);

            Function.Call(Hash.DRAW_RECT, center_x / 1280f, center_y / 720f,
                totalWidth / 1280f, totalHeight / 720f, 120, 120, 120, 200, false);
        }
    }

    /// <summary>
    /// Pharmacy screen with the same layout as the shop, but a 4x4 grid over pharmacyItems
    /// scrolled by pharmacyScrollRow. It is gated by isPharmacyMenuOpen and shares the cart.
    /// </summary>
    private void DrawPharmacyMenu()
    {
        // Like the shop screen, this draws nothing unless its open flag is set. Both flags can be
        // on at once.
        if (!isPharmacyMenuOpen)
            return;

        // 左右区域大小和位置计算
        int navbarHeight = 50;
        int navbarSpacing = 0;
        int grid_height_pixels = 4 * (pharmacy_menu_ChildSize.Height + 2); // 网格高度
        int total_navbarHeight_pixels = navbarHeight + navbarSpacing + grid_height_pixels + 20;

        // Four columns plus 6 px. With slot width 100, the grid is 406 px and the panel is 10 +
        // 406 + 5 + 225 + 10 = 656 px wide.
        int grid_width_pixels = 4 * pharmacy_menu_ChildSize.Width + 6;
        int checkout_width_pixels = 225;
        int totalWidth = 10 + grid_width_pixels + 5 + checkout_width_pixels + 10;

        DrawpharmacyMenuBackground(totalWidth, total_navbarHeight_pixels);

        int navbar_start_y = pharmacy_menu_pos.Y + 10;

        DrawPharmacyText(sollatix.bct.aHd(), new PointF(pharmacy_menu_pos.X + 10 + 1, navbar_start_y + 1), 0.5f, Color.White, false, false);

        int totalCost = CalculateTotalCost();

        int totl_pos_x = pharmacy_menu_pos.X + totalWidth - 160;
        int pos_x = pharmacy_menu_pos.X + totalWidth - 100;

        DrawPharmacyText(sollatix.bct.agz(), new PointF(totl_pos_x, navbar_start_y + 3), 0.4f, Color.White, false, false);
        DrawPharmacyText(string.Format(sollatix.bct.aHA(), totalCost), new PointF(pos_x + 20, navbar_start_y + 4), 0.35f, Color.White, true, false);

        // 水平网格 4行
        int gridY = pharmacy_menu_pos.Y + navbarHeight + navbarSpacing;

        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                // The scroll row advances four items at a time here. For example,
                // pharmacyScrollRow 2, row 1, col 3 gives 8 + 4 + 3 = 15.
                int index = pharmacyScrollRow * 4 + row * 4 + col; // 计算物品索引

                if (index < pharmacyItems.Count)
                {
                    string itemName = pharmacyItems[index];
                    string textureName = ItemDatabase.GetItemTextureName(itemName);
                    int price = ItemDatabase.ItemPrices[itemName];
                    // The highlight compares absolute indices, as in the shop grid, so the
                    // selection follows its item through scrolling.
                    bool isSelected = (index == selectedPharmacyIndex);

                    DrawPharmacyItemSlot(row, col, itemName, textureName, price, isSelected, gridY);
                }
            }
        }

        // 绘制滚动条
        DrawScrollbarForPharmacy(gridY);

        // 右侧购物清单
        int listX = pharmacy_menu_pos.X + 10 + grid_width_pixels + 5 + 10;
        int listY = gridY;
        int itemHeight = 30; // 每个条目的高度

        int Y = listY + 10;

        const int maxVisibleItems = 12;
        // This list and its scroll offset are the same ones the shop screen shows, so changes made
        // on either screen appear on both.
        int total = checkoutCart.Count;
        int start = checkoutScrollOffset;

        // 只在需要时绘制滚动条
        if (total > maxVisibleItems)
        {
            int scrollbarX = listX + checkout_width_pixels - 10;
            int scrollbarY = listY + 10;
            int scrollbarHeight = grid_height_pixels - 20; // 购物清单的高度与网格相同
            int scrollbarWidth = 5;

            // 绘制滚动条背景
            Function.Call(Hash.DRAW_RECT,
                (scrollbarX + scrollbarWidth / 2f) / 1280f, // X位置
                (scrollbarY + scrollbarHeight / 2f) / 720f, // Y位置
                scrollbarWidth / 1280f, // 宽度
                scrollbarHeight / 720f, // 高度
                100, 100, 100, 200, false); // 颜色和透明度

            // 计算滚动条的高度和位置
            float scrollbarHandleHeight = Math.Max(20f, (float)maxVisibleItems / total * scrollbarHeight);
            // Uses the same handle rule as the shop screen's cart scrollbar: the visible share of
            // the track, at least 20 px, moved in proportion to checkoutScrollOffset.
            float scrollbarHandleY = scrollbarY + (checkoutScrollOffset * (scrollbarHeight - scrollbarHandleHeight)) / Math.Max(1, total - maxVisibleItems);

            // 确保滚动条不超出边界
            if (scrollbarHandleY + scrollbarHandleHeight > listY + grid_height_pixels - 10)
            {
                scrollbarHandleY = listY + grid_height_pixels - 10 - scrollbarHandleHeight;
            }

            // 绘制滚动条手柄
            Function.Call(Hash.DRAW_RECT,
                (scrollbarX + scrollbarWidth / 2f) / 1280f, // X位置
                (scrollbarHandleY + scrollbarHandleHeight / 2f) / 720f, // Y位置
                scrollbarWidth / 1280f, // 宽度
                scrollbarHandleHeight / 720f, // 高度
                200, 200, 200, 255, false); // 颜色和透明度
        }

        // Shows at most 12 entries from checkoutScrollOffset onward, 30 px apart. The label is
        // built from the sollatix.bct.ul() format, and the price is drawn through DrawShopText.
        foreach (var entry in checkoutCart.Skip(start).Take(maxVisibleItems))
        {
            string itemName = entry.Key;
            int quantity = entry.Value;
            int totalPrice = ItemDatabase.ItemPrices[itemName] * quantity;

            DrawPharmacyText(string.Format(sollatix.bct.ul(), itemName, quantity), new PointF(listX + 10, Y), 0.3f, Color.White, false, false);

            int rect_posx = listX + checkout_width_pixels - 70;

            // 在右边绘制价格背景
            Function.Call(Hash.DRAW_RECT, (rect_posx + 30f) / 1280f, (Y + 10f) / 720f, 60 / 1280f, 20 / 720f, 34, 33, 33, 180, false);
            DrawShopText(string.Format(sollatix.bct.aHA(), totalPrice), new PointF(rect_posx + 30, (Y + 1)), 0.3f, Color.White, true, false);

            Y += itemHeight;
        }


        // 购买按钮
        int buybtnWidth = 205;
        int buybtnHeight = 30;
        int buybtnX = pharmacy_menu_pos.X + totalWidth - 10 - buybtnWidth;
        // With a 656×478 panel, the button's corner lands 441 px right and 418 px down from
        // pharmacy_menu_pos.
        int buybtnY = pharmacy_menu_pos.Y + total_navbarHeight_pixels - 60;

        float mouseX_eng = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY_eng = Function.Call<float>(Hash.GET_DISABLED_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        float buybtnLeft = buybtnX / 1280f;
        float buybtnRight = (buybtnX + buybtnWidth) / 1280f;
        float buybtnTop = buybtnY / 720f;
        float buybtnBottom = (buybtnY + buybtnHeight) / 720f;


        Color pharmacy_buybtn_color;
        if (IsPointInRect(mouseX_eng, mouseY_eng, buybtnLeft, buybtnTop, buybtnRight, buybtnBottom))
        {
            pharmacy_buybtn_color = Color.FromArgb(255, 120, 120, 120);
        }
        else
        {
            // The hover colour is the same grey as the shop's, but the idle colour differs from
            // the shop's green.
            pharmacy_buybtn_color = Color.FromArgb(255, 88, 101, 242);
        }

        // 绘制购买按钮背景
        Function.Call(Hash.DRAW_RECT, (buybtnX + buybtnWidth / 2f) / 1280f, (buybtnY + buybtnHeight / 2f) / 720f, buybtnWidth / 1280f, buybtnHeight / 720f,
            pharmacy_buybtn_color.R, pharmacy_buybtn_color.G, pharmacy_buybtn_color.B, pharmacy_buybtn_color.A, false);

        DrawPharmacyText(sollatix.bct.aHB(), new PointF(buybtnX + buybtnWidth / 2f, buybtnY + 6), 0.32f, Color.White, true, false);
    }

    /// <summary>
    /// Same layout as DrawShopItemSlot, but positioned from pharmacy_menu_pos and
    /// pharmacy_menu_ChildSize. Its name and price text go through DrawShopText.
    /// </summary>
    private void DrawPharmacyItemSlot(int row, int col, string name, string textureName, int price, bool isSelected, int gridY)
    {
        // 计算网格起始位置
        int gridX = pharmacy_menu_pos.X + col * (pharmacy_menu_ChildSize.Width + 2) + 10;
        int posY = gridY + row * (pharmacy_menu_ChildSize.Height + 2);

        // 绘制物品背景
        float slotX = (gridX + pharmacy_menu_ChildSize.Width / 2f) / 1280f;
        float slotY = (posY + pharmacy_menu_ChildSize.Height / 2f) / 720f;
        float slotWidth = pharmacy_menu_ChildSize.Width / 1280f;
        float slotHeight = pharmacy_menu_ChildSize.Height / 720f;

        string picName = isSelected ? sollatix.bct.aHC() : sollatix.bct.aHb();

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.k()))
        {

            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.k(), picName, slotX, slotY, slotWidth, slotHeight, 0f, 255, 255, 255, 255);
        }
        else
        {
            // 绘制默认背景
            Function.Call(Hash.DRAW_RECT, slotX, slotY, slotWidth, slotHeight,
                btnColorNormal.R, btnColorNormal.G, btnColorNormal.B, btnColorNormal.A, false);
        }

        // 绘制物品贴图

        if (!string.IsNullOrEmpty(textureName))
        {
            DrawTexture(
                sollatix.bct.k(),
                textureName,
                gridX + pharmacy_menu_ChildSize.Width / 2,
                posY + pharmacy_menu_ChildSize.Height / 2 - 8,
                60, 60, 0f, Color.White);
        }

        // 绘制物品名字
        DrawShopText(name, new PointF(gridX + pharmacy_menu_ChildSize.Width / 2f, posY + pharmacy_menu_ChildSize.Height - 30), 0.25f, btnColorSelect, true, false);

        // 绘制物品价格
        DrawShopText(string.Format(sollatix.bct.aHc(), price), new PointF(gridX + pharmacy_menu_ChildSize.Width / 2f, posY + pharmacy_menu_ChildSize.Height - 15), 0.2f, btnColorSelect, true, false);
    }

    /// <summary>
    /// The track sits right of the four pharmacy columns. The handle only appears past four rows of
    /// four items, so 17 items already give ceil(17 / 4) = 5 rows, an 80% handle, and one possible
    /// scroll step.
    /// </summary>
    private void DrawScrollbarForPharmacy(int gridY)
    {
        int scrollbarWidth = 5;
        int scrollbarX = pharmacy_menu_pos.X + 4 * (pharmacy_menu_ChildSize.Width + 2) + 10 + 10;
        int scrollbarY = gridY;
        int scrollbarHeight = 4 * (pharmacy_menu_ChildSize.Height + 2);

        // 绘制滚动条背景
        Function.Call(Hash.DRAW_RECT,
            scrollbarX / 1280f,
            (scrollbarY + scrollbarHeight / 2) / 720f,
            scrollbarWidth / 1280f,
            scrollbarHeight / 720f,
            50, 50, 50, 180, false);

        // 只在需要时绘制滚动条
        int totalRows = (int)Math.Ceiling((double)pharmacyItems.Count / 4);

        // Returning here also keeps the divisor totalRows - 4 below from being zero or negative.
        if (totalRows <= 4) return; // 如果没有超出显示范围，不需要滚动条

        float scrollbarRatio = 4f / totalRows;
        float scrollbarPosition = (float)pharmacyScrollRow / (totalRows - 4);

        int scrollbarheight = (int)(scrollbarHeight * scrollbarRatio);
        int scrollbaroffset = (int)((scrollbarHeight - scrollbarheight) * scrollbarPosition);

        // 绘制滚动条
        Function.Call(Hash.DRAW_RECT,
            scrollbarX / 1280f,
            (scrollbarY + scrollbarheight / 2 + scrollbaroffset) / 720f,
            scrollbarWidth / 1280f,
            scrollbarheight / 720f,
            100, 100, 100, 255, false);
    }

    /////////////////////////
    // 购物逻辑
    ///////////////////////

    private void AddToCheckout(string itemName)
    {
        // The first add creates an entry with quantity 1, and each repeat adds 1. Adding one item
        // three times therefore leaves a single entry of 3, which both screens list on one line
        // and price at three times the unit price.
        if (checkoutCart.ContainsKey(itemName))
        {
            // 如果物品已存在，增加数量
            checkoutCart[itemName] += 1;
        }
        else
        {
            // 如果物品不存在，添加到清单
            checkoutCart[itemName] = 1;
        }
    }

}
