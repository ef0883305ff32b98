using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using GTA;
using GTA.Native;

public partial class VHud_Mod : Script
{
    private void HandleBankMenuInput()
    {
        if (!isBankMenuOpen)
            return;

        // The cursor position comes back normalised to 0 to 1, the same space as the button boxes.
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        bool isClicked = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack);

        float startX = 0.423f;
        float startY = 0.425f;

        // Buttons sit in a 3 x 2 grid numbered row by row. Centres are at x 0.423 and 0.573 and at
        // y 0.425, 0.505 and 0.585, and each box is 0.12 wide and 0.05 tall.
        for (int row = 0; row < 3; row++)
        {
            for (int col = 0; col < 2; col++)
            {
                int option = row * 2 + col;
                if (option >= 6) break;

                float buttonX = startX + col * 0.15f;
                float buttonY = startY + row * 0.08f;

                // Once the blueprint is bought, its button takes no clicks at all.
                if (option == 2 && hasBankBlueprint)
                {
                    continue;
                }
                // Define button's bounding box
                float buttonX1 = buttonX - 0.06f;
                float buttonX2 = buttonX + 0.06f;
                float buttonY1 = buttonY - 0.025f;
                float buttonY2 = buttonY + 0.025f;

                if (isClicked && IsPointInRect(mouseX, mouseY, buttonX1, buttonY1, buttonX2, buttonY2))
                {
                    switch (option)
                    {
                        case 0: // Withdraw Money
                            HandleWithdrawTransaction();
                            break;

                        case 1: // Deposit Money
                            HandleDepositTransaction();
                            break;

                        case 2: // Handle Bank Blueprint
                            if (!hasBankBlueprint)
                            {
                                // Check if the player can afford the bank blueprint
                                if (GTA.Game.Player.Money >= 500)
                                {
                                    // The 500 is taken from cash before the item is granted, and
                                    // only when cash covers it.
                                    GTA.Game.Player.Money -= 500;
                                    playerInventory.AddItem(sollatix.bct.vP(), 1);

                                    // Mark the bank as purchased
                                    hasBankBlueprint = true;

                                    // Save inventory and bank configuration
                                    SaveInventory(lastPlayerSection);
                                    SaveBank(lastPlayerSection);

                                    // Immediately apply the changes to the inventory
                                    LoadInventoryItems();

                                    GTA.UI.Notification.Show(sollatix.bct.aHW(), false);
                                }
                                else
                                {
                                    GTA.UI.Notification.Show(sollatix.bct.aHw(), false);
                                }
                            }
                            else
                            {
                                // No need to buy or load inventory
                                GTA.UI.Notification.Show(sollatix.bct.aHX(), false);
                            }
                            break;

                        case 3: // Debt Info
                            GTA.UI.Notification.Show(String.Format(sollatix.bct.aHx(), bankBalance), false);
                            break;

                        case 4:
                            HandleLoanOption();
                            break;
                        case 5: // Exit
                            // Closing the menu also stops the lG screen effect, the same one the
                            // fish market overlay plays.
                            isBankMenuOpen = false;
                            GTA.Native.Function.Call(GTA.Native.Hash.ANIMPOSTFX_STOP, sollatix.bct.lG());
                            break;
                    }
                }
            }
        }
    }

    private void DrawATMMenu()
    {
        if (!isAtmMenuOpen)
            return;


        DrawFullbankscreenOverlay();

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
        {
            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), 0.5f, 0.45f, 0.35f, 0.3f, 0f, 255, 255, 255, 255);

        }
        else
        {
           
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q(), false);
            Function.Call(Hash.DRAW_RECT, 0.5f, 0.45f, 0.35f, 0.3f, 0, 0, 0, 200, false);
        }

        const float sliderHeight = 0.05f;

        Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.bD(), 0.5f, 0.275f + sliderHeight / 2, 0.35f, sliderHeight, 0f, 255, 255, 255, 255);

        if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.q()))
        {

            Function.Call(Hash.DRAW_SPRITE, sollatix.bct.q(), sollatix.bct.aHP(), 0.5f, 0.275f + sliderHeight / 2, 0.35f, sliderHeight, 0f, 255, 255, 255, 255);

        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.q(), false);
            Function.Call(Hash.DRAW_RECT, 0.5f, 0.275f + sliderHeight / 2, 0.35f, sliderHeight, 255, 255, 255, 255, false);
        }

        DrawText(sollatix.bct.aHY(), new PointF(425, 205), 0.4f, Color.Black);

        string playerName = GetCurrentPedDisplayName();

        // Add notification about current player
        string currentPlayerInfo = sollatix.bct.aHQ() + playerName + sollatix.bct.OC();
        string infoMoney = String.Format(sollatix.bct.aHq(), bankBalance);
        DrawText(currentPlayerInfo, new PointF(668, 203), 0.25f, Color.Black);
        DrawText(infoMoney, new PointF(668, 214), 0.28f, Color.DarkRed);
        if (!string.IsNullOrEmpty(headshotTextureDict))
        {
            // If it's a streamed texture, draw that.
            if (!Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, headshotTextureDict))
            {
                Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, headshotTextureDict, false);
                // This returns before the option buttons are drawn, so no buttons appear until
                // this dictionary has loaded.
                return;
            }
            if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, headshotTextureDict))
            {
                // Draw the texture content in the center of the button
                float buttonX = 0.615f;
                // Half the slider height puts the centre at 0.3, which lines the picture up with
                // the slider band whose top is at 0.275.
                float buttonY = 0.275f + sliderHeight / 2;
                // The backing rect is 0.005 wider and 0.004 taller than the picture, leaving a
                // thin black edge around it centred at x 0.6575.
                float textureWidth = 0.03f; // Adjust as needed
                float textureHeight = 0.05f; // Adjust as needed

                // Draw a background for the texture
                Function.Call(Hash.DRAW_RECT,
                    buttonX + 0.0425f,
                    buttonY,
                    textureWidth + 0.005f,
                    textureHeight + 0.004f,
                    0, 0, 0, 255, false);

                // Draw the actual texture
                Function.Call(Hash.DRAW_SPRITE,
                    headshotTextureDict,
                    headshotTextureDict,
                    buttonX + 0.0425f,
                    buttonY,
                    textureWidth,
                    textureHeight,
                    0f,
                    255, 255, 255, 255);
            }
        }
        else if (Function.Call<bool>(Hash.HAS_STREAMED_TEXTURE_DICT_LOADED, sollatix.bct.aHR()))
        {
            string textureName = GetCurrentPlayerSection();

            string scsAmulance = sollatix.bct.A();

            // Each known player section maps to its own picture name. Any other section keeps the
            // A() value.
            if (textureName == sollatix.bct.aQ())
                scsAmulance = sollatix.bct.aHr();
            else if (textureName == sollatix.bct.aR())
                scsAmulance = sollatix.bct.aHS();
            else if (textureName == sollatix.bct.aS())
                scsAmulance = sollatix.bct.aHs();


            if (!string.IsNullOrEmpty(scsAmulance))
            {
                // Draw the texture content in the center of the button
                float buttonX = 0.615f;
                float buttonY = 0.275f + sliderHeight / 2;
                float textureWidth = 0.03f; // Adjust as needed
                float textureHeight = 0.05f; // Adjust as needed

                // Draw a background for the texture
                Function.Call(Hash.DRAW_RECT,
                    buttonX + 0.0425f,
                    buttonY,
                    textureWidth + 0.005f,
                    textureHeight + 0.004f,
                    0, 0, 0, 255, false);

                // Draw the actual texture
                Function.Call(Hash.DRAW_SPRITE,
                    sollatix.bct.aHR(),
                    scsAmulance,
                    buttonX + 0.0425f,
                    buttonY,
                    textureWidth,
                    textureHeight,
                    0f,
                    255, 255, 255, 255);
            }
        }
        else
        {
            Function.Call(Hash.REQUEST_STREAMED_TEXTURE_DICT, sollatix.bct.aHR(), false);
        }

        // Draw ATM button options
        string[] atmOptions = new string[] { sollatix.bct.aHU(), sollatix.bct.aHu(), sollatix.bct.agL(), sollatix.bct.aHv() };
        float startX = 0.423f;
        float startY = 0.425f;
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        for (int row = 0; row < 3; row++)
        {
            for (int col = 0; col < 2; col++)
            {
                int option = row * 2 + col;
                // The third row is never reached, because atmOptions has four entries.
                if (option >= atmOptions.Length) break;

                float buttonX = startX + col * 0.15f;
                float buttonY = startY + row * 0.08f;

                // Define button's bounding box
                float buttonX1 = buttonX - 0.06f;
                float buttonX2 = buttonX + 0.06f;
                float buttonY1 = buttonY - 0.025f;
                float buttonY2 = buttonY + 0.025f;

                // Detecta se o mouse está em cima do botão
                bool isHovered = IsPointInRect(mouseX, mouseY, buttonX1, buttonY1, buttonX2, buttonY2);

                System.Drawing.Color buttonColor = isHovered ? atmButtonHoverColor : atmButtonColor;
                System.Drawing.Color textColor = bankButtonTextColor;



                Function.Call(Hash.DRAW_RECT, buttonX, buttonY, 0.12f, 0.05f,
                    buttonColor.R, buttonColor.G, buttonColor.B, buttonColor.A, false);
                // The normalised centre is scaled to 1280x720 and raised 10 units so the label
                // sits over the middle of the button.
                DrawText(atmOptions[option], new PointF(buttonX * 1280, buttonY * 720 - 10), 0.3f, textColor, true);
            }
        }
    }

    private void HandleATMMenuInput()
    {
        if (!isAtmMenuOpen)
            return;

        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);
        bool isClicked = Function.Call<bool>(Hash.IS_DISABLED_CONTROL_JUST_PRESSED, 0, (int)GTA.Control.Attack);

        float startX = 0.423f;
        float startY = 0.425f;

        // Two rows cover the four ATM options. This layout and the option order must match
        // atmOptions in DrawATMMenu.
        for (int row = 0; row < 2; row++)
        {
            for (int col = 0; col < 2; col++)
            {
                int option = row * 2 + col;
                if (option >= 4) break;

                float buttonX = startX + col * 0.15f;
                float buttonY = startY + row * 0.08f;

                // Define button's bounding box
                float buttonX1 = buttonX - 0.06f;
                float buttonX2 = buttonX + 0.06f;
                float buttonY1 = buttonY - 0.025f;
                float buttonY2 = buttonY + 0.025f;

                if (isClicked && IsPointInRect(mouseX, mouseY, buttonX1, buttonY1, buttonX2, buttonY2))
                {
                    switch (option)
                    {
                        case 0: // Withdraw Money
                            HandleWithdrawTransaction();
                            break;

                        case 1: // Deposit Money
                            HandleDepositTransaction();
                            break;

                        case 2: // Debt Info
                            GTA.UI.Notification.Show(string.Format(sollatix.bct.aHx(), bankBalance), false);
                            break;

                        case 3: // Exit
                            isAtmMenuOpen = false;
                            GTA.Native.Function.Call(GTA.Native.Hash.ANIMPOSTFX_STOP, sollatix.bct.lG());
                            break;
                    }
                }
            }
        }
    }

    private async void HandleWithdrawTransaction()
    {
        // Display notification for withdrawal
        GTA.UI.Notification.Show(String.Format(sollatix.bct.aHw(), withdraw), false);

        // Perform the withdrawal transaction
        bankBalance += withdraw;
        GTA.Game.Player.Money += withdraw;

        var withdrawSound = "Package_Drop";
        var withdrawSoundSet = "Chop_Shop_Sounds";

        // Queue your sound
        Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, withdrawSound, withdrawSoundSet, 1);

        // Add a small delay to ensure sound plays and can stack
        Wait(10); // 10ms delay

        Random rnd = new Random();
        int maxAmount = bankBalance / 10;
        // Random.Next excludes its upper bound, hence the +1. The cap is a tenth of the debt
        // balance, at most 50000. With bankBalance at 200000 the amount is drawn from 5000 to 20000; a cap
        // under 5000 is the amount.
        int dirtyMoney = rnd.Next(Math.Min(5000, maxAmount), Math.Min(50000, maxAmount) + 1);

        Wait(0); // Small wait to ensure updates are reflected

        playerInventory.AddItem(ItemDatabase.DirtyMoney.GetName(), dirtyMoney);

        // Save the money in the player's profile
        SaveBank(lastPlayerSection);
        SaveInventory(lastPlayerSection);
        LoadInventoryItems();
        Wait(600);
    }

    private async void HandleDepositTransaction()
    {
        // Only what the debt still needs is paid, and only from cash the player carries.
        int paid = Math.Min(deposit, bankBalance);
        if (GTA.Game.Player.Money < paid)
        {
            GTA.UI.Notification.Show(sollatix.bct.abr(), false);
            return;
        }

        // Display notification for deposit
        GTA.UI.Notification.Show(String.Format(sollatix.bct.aHx(), paid), false);

        // Perform the deposit transaction
        if (bankBalance - deposit <= 0)
        {
            bankBalance = 0;
        }
        else
            bankBalance -= deposit;
        GTA.Game.Player.Money -= paid;

        // A tenth of the payment is taken as dirty money, truncated. Paying 20000 removes
        // 2000, and paying 15 removes 1.
        playerInventory.RemoveItem(ItemDatabase.DirtyMoney.GetName(), (int)(paid * 0.1), true, true);
        // Save the money in the player's profile
        SaveBank(lastPlayerSection);
        SaveInventory(lastPlayerSection);
        LoadInventoryItems();
        Wait(600);
    }

    // Function to handle loan option selection

    private async void HandleLoanOption()
    {
        int selectednumberLoan = 1;
        int loanAmounts;
        // A loan needs at least 500000 dirty money in the inventory; otherwise only the refusal
        // notice is shown.
        if (playerInventory.GetItemQuantity(ItemDatabase.DirtyMoney.GetName()) >= 500000)
        {


            switch (selectednumberLoan)
            {

                case 0:
                    loanAmounts = 10000;
                    break;

                case 1:
                    loanAmounts = 50000;
                    break;

                case 2:
                    // Section aS gets the smaller 100000 amount, and every other section gets
                    // 1000000.
                    if (GetCurrentPlayerSection() != sollatix.bct.aS())
                        loanAmounts = 1000000;
                    else
                        loanAmounts = 100000;
                    break;

                default:
                    loanAmounts = 10000;
                    break;

            }

            ProcessLoanApplication(loanAmounts);

        }
        else
        {

            GTA.UI.Notification.Show(sollatix.bct.aIa(), false);

        }
    }

    private void ProcessLoanApplication(int amount)
    {
        int paymentDays = 4;
        // The 5% interest is split evenly over the four payments. For 50000, Remaining is 52500
        // and WeeklyPayment is 52500 / 4, about 13125. The float multiply and int cast truncate,
        // so the payment can come out one below the exact quarter.
        int weeklyPayment = (int)((amount * 1.05f) / paymentDays);

        loans.Add(new Loan
        {
            Amount = amount,
            Remaining = amount + (int)(amount * 0.05f),
            WeeklyPayment = weeklyPayment,
            WeeksRemaining = paymentDays,
            LastPaymentDate = System.DateTime.Now,
            LastInterestUpdateDate = System.DateTime.Now.AddDays(28)
        });

        // The debt balance grows by the principal only; the 5% is kept in the loan's Remaining.
        bankBalance = bankBalance + amount;
        GTA.UI.Notification.Show(String.Format(sollatix.bct.aHy(), amount, weeklyPayment), false);

    }
    private void UpdateLoanInterest()
    {
        foreach (var loan in loans)
        {
            if (loan.Remaining > 0)
            {
                // Interest starts only once 28 days have passed since LastPaymentDate. A new
                // loan's LastInterestUpdateDate is already 28 days ahead, so daysPassed stays zero
                // or negative until then and nothing is added.
                System.DateTime nextInterestDate = loan.LastPaymentDate.AddDays(28);
                if (System.DateTime.Now > nextInterestDate)
                {
                    // Calculate days passed since LastInterestUpdateDate
                    System.TimeSpan sinceLastUpdate = System.DateTime.Now - loan.LastInterestUpdateDate;
                    int daysPassed = (int)sinceLastUpdate.TotalDays;

                    if (daysPassed > 0)
                    {
                        // This is a flat 2 per whole day for each loan, not a share of Remaining,
                        // so 3 days adds 6.
                        int dailyInterest = daysPassed * 2;
                        loan.Remaining += dailyInterest;

                        // Update the interest date
                        loan.LastInterestUpdateDate = loan.LastInterestUpdateDate.AddDays(daysPassed);

                        GTA.UI.Notification.Show(String.Format(sollatix.bct.aHZ(), dailyInterest, loan.Remaining), false);
                    }
                }
            }
        }
    }

    private void DrawFishMarketMenu()
    {
        // Draw full screen overlay plus menu background based on calculated dimensions.
        DrawFullFishMarketScreenOverlay();

        // Define fixed dimensions for the grid and info panel.
        int headerHeight = 50; // leave margin for menu title
        int gridCols = 4;      // 4 columns
        int gridRows = 4;      // 4 rows
        int gridHeight = gridRows * (fishMarketSlotSize.Height + 2);
        int totalHeight = headerHeight + gridHeight + 20;

        // Total width is fixed: 10 offset + 4*slot width plus an info panel width (225).
        int gridWidth = gridCols * fishMarketSlotSize.Width + (gridCols - 1) * 2;
        int infoPanelWidth = 225;
        int totalWidth = 10 + gridWidth + 5 + infoPanelWidth + 10;

        // Draw a shadow and the background for the fish market menu.
        DrawFishMarketMenuBackground(totalWidth, totalHeight);

        // Draw the title.
        int headerY = fishMarketMenuPos.Y + 10;
        DrawFishMarketText(sollatix.bct.aHz(), new PointF(fishMarketMenuPos.X + 10, headerY), 0.5f, Color.White);

        // Draw total income at the header.
        int totalIncome = CalculateFishMarketTotal();
        int xMinimalistic = fishMarketMenuPos.X + totalWidth - 160;
        int xIncomeVal = fishMarketMenuPos.X + totalWidth - 100;

        DrawFishMarketText(sollatix.bct.agz(), new PointF(xMinimalistic, headerY + 5), 0.4f, Color.White);
        // The sizes 0.0625 and 0.027777778 are 80 and 20 px at 1280x720, giving a box centred 40
        // px right of xIncomeVal.
        Function.Call(Hash.DRAW_RECT,
           (xIncomeVal + 40f) / 1280f,
           (headerY + 15f) / 720f,
           0.0625f,
           0.027777778f,
           0, 0, 0, 100, false);
        DrawFishMarketText(string.Format(sollatix.bct.aHA(), totalIncome), new PointF(xIncomeVal + 40, headerY + 6), 0.3f, Color.White, true);

        // Compute grid start Y after header.
        int gridStartY = fishMarketMenuPos.Y + headerHeight;
        // Only items with an entry in crg are listed, so the crg lookups in the grid cannot miss.
        var allItems = playerInventory.GetItems().Where(item => fishPrices.ContainsKey(item.Key)).ToList();

        // Draw inventory grid (4x4 = 16 slots) starting at the current scroll row.
        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                // fishMarketScrollRow counts scrolled rows, so each step skips four items, and fishMarketScrollRow 1 starts the
                // grid at the fifth item. fishMarketSelectedIndex indexes allItems, not a slot position.
                int idx = fishMarketScrollRow * 4 + row * 4 + col;
                if (idx < allItems.Count)
                {
                    var item = allItems[idx];
                    string key = item.Key;
                    int qty = item.Value;
                    string textureName = ItemDatabase.GetItemTextureName(key);
                    int price = fishPrices[key];
                    bool isSelected = (idx == fishMarketSelectedIndex);
                    DrawFishMarketItemSlot(row, col, key, textureName, price, qty, isSelected, gridStartY);
                }
            }
        }

        DrawFishMarketScrollbar(gridStartY);
        // Info panel: positioned to the right of the grid.
        int panelX = fishMarketMenuPos.X + 10 + gridWidth + 5 + 10; // offset for panel
        int panelY = gridStartY;
        int panelWidth = infoPanelWidth; // 225



        // Draw info panel background
        Function.Call(Hash.DRAW_RECT,
            (panelX + panelWidth / 2f) / 1280f,
            (panelY + gridHeight / 2f) / 720f,
            panelWidth / 1280f,
            gridHeight / 720f,
            0, 0, 0, 100, false);

        // Calculate dynamic item spacing and starting position
        int pricesBoxHeight = 30;
        int pricesY = panelY + 10;
        int historyY = pricesY;

        foreach (var kv in fishSaleQuantities)
        {
            string soldKey = kv.Key;
            int qty = kv.Value;
            // Every key in fishSaleQuantities must also be in crg, or this indexer throws.
            int unitPrice = fishPrices[soldKey];
            int incomeForThisRecord = unitPrice * qty;
            string historyText = string.Format(sollatix.bct.ul(), soldKey, qty);

            // Draw the item name/quantity
            DrawFishMarketText(
                historyText,
                new PointF(panelX + 10, historyY),
                0.3f,
                Color.White
            );

            // Money box parameters
            int boxRight = panelX + panelWidth - 70;
            int boxWidth = 60;
            int boxHeight = 20;

            // Draw money box background
            Function.Call(Hash.DRAW_RECT,
                (boxRight + boxWidth / 2f) / 1280f,
                (historyY + 10f) / 720f,  // 10f to center the box
                (boxWidth) / 1280f,
                (boxHeight) / 720f,
                120, 120, 120, 255, false);  // Gray background

            // Draw money text
            DrawFishMarketText(
                string.Format(sollatix.bct.aHA(), incomeForThisRecord),
                new PointF(boxRight + 15, historyY + 1),
                0.3f,
                Color.White,
                true  // centered alignment
            );

            // History rows are 30 px apart, starting 10 px below the panel top.
            historyY += pricesBoxHeight;
        }

        // Sell button dimensions
        int sellButtonWidth = 205;
        int sellButtonX = fishMarketMenuPos.X + totalWidth - 10 - sellButtonWidth;
        int sellButtonY = fishMarketMenuPos.Y + totalHeight - 60;

        // Get mouse position
        float mouseX = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorX);
        float mouseY = Function.Call<float>(Hash.GET_CONTROL_NORMAL, 0, (int)GTA.Control.CursorY);

        // Store the Sell button's bounds in screen-relative coordinates.
        fishSellButtonLeft = sellButtonX / 1280f;
        fishSellButtonRight = (sellButtonX + sellButtonWidth) / 1280f;
        fishSellButtonTop = sellButtonY / 720f;
        fishSellButtonBottom = (sellButtonY + 30f) / 720f;

        // The button is grey while hovered and green otherwise.
        Color sellBtnColor = IsPointInRect(mouseX, mouseY, fishSellButtonLeft, fishSellButtonTop, fishSellButtonRight, fishSellButtonBottom)
            ? Color.FromArgb(255, 120, 120, 120)
            : Color.FromArgb(255, 38, 143, 58);

        // Draw the Sell button
        Function.Call(Hash.DRAW_RECT,
            (sellButtonX + sellButtonWidth / 2f) / 1280f,
            (sellButtonY + 15f) / 720f,
            sellButtonWidth / 1280f,
            30 / 720f,
            sellBtnColor.R,
            sellBtnColor.G,
            sellBtnColor.B,
            sellBtnColor.A,
            false);

        DrawFishMarketText(sollatix.bct.ahA(), new PointF(sellButtonX + sellButtonWidth / 2f, sellButtonY + 5), 0.3f, Color.White, true);

    }

    private void DrawFullFishMarketScreenOverlay()
    {
        // Make sure the screen effect is running so we can hide the rest of the game with it.
        if (!Function.Call<bool>(Hash.ANIMPOSTFX_IS_RUNNING, sollatix.bct.lG()))
        {
            Function.Call(Hash.ANIMPOSTFX_PLAY, sollatix.bct.lG(), 0, true);
        }
        // Draws the overlay behind our nui, blocking out the environment.
        Function.Call(Hash.DRAW_RECT, 0.5f, 0.5f, 1f, 1f, 0, 0, 0, 10);
    }

    private void DrawFishMarketMenuBackground(int totalWidth, int totalHeight)
    {
        // Split offset across two movements (+3 in x, +3 in y)
        int centerX = fishMarketMenuPos.X + totalWidth / 2;
        int centerY = fishMarketMenuPos.Y + totalHeight / 2;

        // Southeast shadow (+3, +3)
        Function.Call(Hash.DRAW_RECT,
            (centerX + 3f) / 1280f,
            (centerY + 3f) / 720f,
            (totalWidth + 6f) / 1280f,  // Adjusted size for 6px diagonal expansion
            (totalHeight + 6f) / 720f,
            0, 100, 200, 100, false);          // Blue border

        // Northwest shadow (-3, -3)
        Function.Call(Hash.DRAW_RECT,
            (centerX - 3f) / 1280f,
            (centerY - 3f) / 720f,
            (totalWidth + 6f) / 1280f,
            (totalHeight + 6f) / 720f,
            0, 100, 200, 100, false);
        // Northeast shadow (+3, -3)
        Function.Call(Hash.DRAW_RECT,
            (centerX + 3f) / 1280f,
            (centerY - 3f) / 720f,
            (totalWidth + 6f) / 1280f,
            (totalHeight + 6f) / 720f,
            0, 100, 200, 100, false);

        // Southwest shadow (-3, +3)
        Function.Call(Hash.DRAW_RECT,
            (centerX - 3f) / 1280f,
            (centerY + 3f) / 720f,
            (totalWidth + 6f) / 1280f,
            (totalHeight + 6f) / 720f,
            0, 100, 200, 100, false);

        // Main background (original dimensions)
        Function.Call(Hash.DRAW_RECT,
            centerX / 1280f,
            centerY / 720f,
            totalWidth / 1280f,
            totalHeight / 720f,
            33, 36, 44, 200, false);    // Dark gray background
    }

    private void DrawFishMarketText(string text, System.Drawing.PointF position, float scale, System.Drawing.Color color, bool centered = false)
    {
        Function.Call(Hash.SET_TEXT_FONT, 0);
        Function.Call(Hash.SET_TEXT_SCALE, scale, scale);
        Function.Call(Hash.SET_TEXT_COLOUR, color.R, color.G, color.B, color.A);
        Function.Call(Hash.SET_TEXT_CENTRE, centered ? 1 : 0);

        // Font, scale, colour and centring apply to the next text draw only, so they are set on
        // every call. Positions are given in a 1280x720 space and divided down to the 0 to 1 range
        // the natives take.
        Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_TEXT, sollatix.bct.T());
        Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
        Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_TEXT, position.X / 1280f, position.Y / 720f);
    }

    private void DrawFishMarketItemSlot(int row, int col, string name, string textureName, int price, int quantity, bool isSelected, int gridY)
    {
        // Compute absolute position for this slot
        int slotX = fishMarketMenuPos.X + col * (fishMarketSlotSize.Width + 2) + 10; // +10 for left padding
        int slotY = gridY + row * (fishMarketSlotSize.Height + 2);

        // Default slot background color
        Function.Call(Hash.DRAW_RECT,
                  (slotX + fishMarketSlotSize.Width / 2f) / 1280f,
                  (slotY + fishMarketSlotSize.Height / 2f) / 720f,
                  fishMarketSlotSize.Width / 1280f,
                  fishMarketSlotSize.Height / 720f,
                  74, 80, 104, slotBackgroundColor.A, false);

        // Selected state outline
        if (isSelected)
        {
            // The 2 px outline marks the slot at index fishMarketSelectedIndex.
            DrawBorder(slotX, slotY, fishMarketSlotSize.Width, fishMarketSlotSize.Height, 2, fishSlotSelectedBorderColor);
        }

        // Draw item icon
        if (!string.IsNullOrEmpty(textureName))
        {
            // The icon is raised 8 px to leave room for the name at 30 px and the price at 15 px
            // above the slot's bottom edge.
            DrawTexture(sollatix.bct.k(), textureName, slotX + fishMarketSlotSize.Width / 2, slotY + fishMarketSlotSize.Height / 2 - 8, 60, 60, 0f, Color.White);
        }

        // Draw item name under icon.
        DrawFishMarketText(name, new PointF(slotX + fishMarketSlotSize.Width / 2f, slotY + fishMarketSlotSize.Height - 30), 0.25f, Color.White, true);

        // Draw price and quantity text below name.
        DrawFishMarketText(
            string.Format(sollatix.bct.aha(), price, quantity),
            new PointF(slotX + fishMarketSlotSize.Width / 2f, slotY + fishMarketSlotSize.Height - 15),
            0.2f,
            Color.White,
            true
        );
    }
}
