/*
 * Exercises the bank, ATM, loans, fish market, fishing and per-character cash through VHud_Mod's
 * inventory. Hud builds each run with the inventory, fishing and leveling scripts, optionally
 * passing files to write and adding items that no store sells. OpenBank walks into the bank zone
 * and waits real time for its zone check before pressing E. Assertions read the money, the output
 * and the ini files the scripts save.
 */
using System;
using System.IO;
using System.Threading;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class BankFishingTests
    {
        /// <summary>
        /// Path of the inventory save file, the same one InventoryTests uses.
        /// </summary>
        static readonly string Inventory = InventoryTests.Inv;
        const string Bank = "at 149.05 -1041.3 29.37\ntick 5";

        /// <summary>Starts the scripts and puts the items (that no store sells) into V Hud's inventory.</summary>
        static GameRun Hud(params (string Item, int Count)[] items) => Hud(new (string, string)[0], items);
        /// <summary>
        /// Each (path, content) pair goes to GameRun along with the scripts, and the items are
        /// added only after the scripts are running.
        /// </summary>
        static GameRun Hud((string, string)[] files, params (string Item, int Count)[] items)
        {
            var game = new GameRun(new[] { typeof(VHud_Mod), typeof(FishingScript), typeof(LevelingSystem) }, files);
            foreach (var (item, count) in items) VHud_Mod.Instance.Inventory.AddItem(item, count);
            return game;
        }

        static void OpenBank(GameRun game)
        {
            game.Do(Bank);
            Thread.Sleep(600); // the zone check runs twice a second of real time
            game.Do("tick 2\nkey E\ntick 3");
        }

        [Fact]
        public void BankCardWithdrawsBuysTheBlueprintDepositsAndSaves()
        {
            using (var game = Hud())
            {
                OpenBank(game);
                // The withdraw ends in the script's turn and waits 600 ms of game time; then the blueprint is bought.
                game.Do("mouse 0.423 0.425\nclick\ntick 2");
                Assert.Contains("Black Money=", game.Read(Inventory));
                game.Do("tick 18\nmouse 0.423 0.505\nclick\ntick 3");
                // After the withdraw and the blueprint purchase, the player has 5500 cash.
                Assert.Equal(5500, game.Money);
                Assert.Contains(sollatix.bct.vP() + "=", game.Read(Inventory));
                // With less cash than the debt nothing is paid; the debt is then paid, and a second deposit finds none left.
                game.Do("money 500\nmouse 0.573 0.425\nclick\ntick 20");
                // 500 is below the debt, so the deposit pays nothing and the cash stays at 500.
                Assert.Equal(500, game.Money);
                game.Do("money 5500\nclick\ntick 20\nclick\ntick 20\nmouse 0.573 0.585\nclick\ntick 3");
                // Starting from 5500, the two deposits together take a single payment, leaving
                // 4500; the click at 0.573,0.585 follows before the bank file is read.
                Assert.Equal(4500, game.Money);
                Assert.Contains("[player_zero]\nLg043=0\nLg044=True", game.Read("scripts/V_Hud/bank.ini"));
            }
        }

        [Fact]
        public void LoanNeedsDirtyMoneyIsSavedAndOldLoansGainInterestByTheDay()
        {
            // Returns the ticks of the current local time moved back by the given number of days,
            // used for the two timestamps in the seeded loan line.
            long Ago(int days) => DateTime.Now.AddDays(-days).Ticks;
            using (var game = Hud(new[] { ("scripts/V_Hud/loans.ini", $"[player_zero]\nLg0451=50000,52500,13124,4,{Ago(40)},{Ago(12)}\n") }, ("Black Money", 500000)))
            {
                OpenBank(game);
                game.Do("mouse 0.423 0.585\nclick\ntick 3");
                ScriptDomain.AbortAll();
                string loans = game.Read("scripts/V_Hud/loans.ini");
                // The seeded loan, dated 40 and 12 days back, has grown from 52500 to 52524. The
                // new loan is stored under the next key with the same starting amounts.
                Assert.Contains("Lg0451=50000,52524,", loans);
                Assert.Contains("Lg0452=50000,52500,13124,4,", loans);
                Assert.Contains("Lg043=50000", game.Read("scripts/V_Hud/bank.ini"));
            }
        }

        [Fact]
        public void AtmNeedsTheBlueprintThenWithdraws()
        {
            using (var game = Hud())
            {
                game.Do("prop prop_atm_01 1 0 72");
                Thread.Sleep(600);
                game.Do("tick 2\nkey E\ntick 3");
                // Without the blueprint, the ATM only shows the error subtitle.
                Assert.Contains("[subtitle] " + VHud_lng.VHud_error_iFruit_not_installed, game.Output);
                OpenBank(game);
                // Buys the blueprint and makes the deposit, then walks to 0 0 72, beside the ATM
                // prop placed at 1 0 72.
                game.Do("mouse 0.423 0.505\nclick\ntick 3\nmouse 0.573 0.585\nclick\ntick 3\nat 0 0 72");
                Thread.Sleep(600);
                game.Do("tick 2\nkey E\ntick 3\nmouse 0.423 0.425\nclick\ntick 3");
                Assert.Equal(5500, game.Money);
            }
        }

        [Fact]
        public void FishMarketSellsTheMarkedFish()
        {
            using (var game = Hud(("Soles", 2), ("Sardine", 1)))
            {
                game.Do("at -1845 -1195 13\ntick 3\nkey H\ntick 3\nkey Enter\ntick 2\nkey Enter\ntick 2\nmouse 0.42 0.60\nclick\ntick 3");
                // The two Soles sell for 680 on top of the 5000, while the Sardine stays in the
                // inventory.
                Assert.Equal(5680, game.Money);
                Assert.DoesNotContain("Soles", game.Read(Inventory));
                Assert.Contains("Sardine=1", game.Read(Inventory));
            }
        }

        [Fact]
        public void FishingWithARodCatchesAFishOfTheLevel()
        {
            using (var game = Hud(("Fishing Rod", 1)))
            {
                game.Do("tick 30\nat -1850 -1250 8\ntick 10\nmouse 0 0\nkey E\ntick 320");
                Assert.Contains("[subtitle] Fishing start msg", game.Output);
                Assert.Contains("[subtitle] Fish sale ", game.Output);
                // Any fish from the price table with a count of 1 passes, because which fish is
                // caught depends on the level.
                Assert.Contains(FishingScript.FishPrices.Keys, fish => game.Read(Inventory).Contains(fish + "=1"));
            }
        }

        [Fact]
        public void EachCharacterKeepsItsOwnCash()
        {
            using (var game = Hud())
            {
                game.Do("money 7000\ntick 70");
                // Switching to player_one shows that character's own 5000, while player_zero's
                // 7000 is saved under its own section.
                GameState.ChangePlayerModel(GameState.Joaat("player_one"));
                game.Do("tick 3");
                Assert.Equal(5000, game.Money);
                Assert.Contains("[player_zero]\nLg042=7000", game.Read("scripts/V_Hud/cash.ini"));
                GameState.ChangePlayerModel(GameState.Joaat("player_zero"));
                game.Do("tick 3");
                Assert.Equal(7000, game.Money);
            }
        }
    }
}
