/*
 * Tests buying, using, dropping and storing items against the inventory file that the HUD script
 * keeps on disk. Each game starts with the HUD script plus any shop or fridge script the test
 * names. Purchases go through Buy, which walks to the store and clicks its buy button by screen
 * fraction. Results are checked through the money total, the file text and the game output. Zone
 * checks and some menus run on real time, so several steps sleep the thread between ticks.
 */
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Threading;
using GameStandIn;
using sollatix;
using Xunit;

namespace Tests
{
    public class InventoryTests
    {
        // The inventory file's path is hidden text; the scripts create it.
        internal static readonly string Inv = Path.Combine(bct.CD(), bct.Cd(), bct.abT());
        /// <summary>
        /// The fridge script's settings file, which the fridge test appends to and rewrites.
        /// </summary>
        static readonly string FridgeIni = Path.Combine(bct.CD(), bct.aRZ());

        /// <summary>
        /// The HUD script always loads first, followed by whatever scripts the test adds.
        /// </summary>
        static GameRun Hud(params System.Type[] more)
        {
            var scripts = new System.Collections.Generic.List<System.Type> { typeof(VHud_Mod) };
            scripts.AddRange(more);
            return new GameRun(scripts.ToArray());
        }

        // The store, pharmacy and trash zones are checked twice a second of real time.
        internal static void At(GameRun game, string where) { game.Do("at " + where); Thread.Sleep(600); game.Do("tick 3"); }

        /// <summary>At the store, E opens it; each key adds the item under the cursor or moves it; the button buys the basket.</summary>
        internal static void Buy(GameRun game, string keys) { At(game, "-47.3246 -1756.773 29.421"); game.Do("key E\ntick 2\n" + keys + "\nmouse 0.58 0.595\nclick\ntick 2\nkey Back\ntick 2"); }

        [Fact]
        public void TwoItemsBoughtArePaidOneIsDrunkFromTheGridAndTheOtherIsThereAfterAQuit()
        {
            using (var game = Hud())
            {
                Buy(game, "key Enter\nkey Right\nkey Enter\nkey Enter\nkey Space");
                // The starting 5000, less the two prices of 10 and 12, leaves 4978.
                Assert.Equal(5000 - 10 - 12, game.Money);
                game.Do("key I\ntick 2");
                // The first HUD icon text on screen must be the first alcohol item, which Enter
                // then drinks before the 200 ticks and the quit.
                Assert.StartsWith("<hud_alcohol1>", GameState.ScreenText.Find(t => t.StartsWith("<hud_")));
                game.Do("key Enter\ntick 200\nquit");
                Assert.Contains("Drinking...", game.Output);
                Assert.DoesNotContain("[error]", game.Output);
                // Starting the HUD script again loads the inventory back from the file, where only
                // the undrunk item remains.
                ScriptDomain.Start(new[] { typeof(VHud_Mod) });
                game.Do("tick 5");
                Assert.Equal("Alcohol2=1", string.Join(",", VHud_Mod.Instance.Inventory.GetItems().Select(kv => kv.Key + "=" + kv.Value)));
            }
        }

        [Fact]
        public void AnItemDraggedOntoTheGapBetweenTwoSlotsStaysAndOneDraggedOffTheMenuIsDropped()
        {
            using (var game = Hud())
            {
                Buy(game, "key Enter\nkey Enter");
                // The first slot spans x 839..939 of 1280; x 940 is the gap before the second.
                game.Do("key I\ntick 2\nmouse 0.70 0.34\ndown LButton\ntick 2\nmouse 0.7344 0.34\ntick 2\nup LButton\ntick 2");
                // At 1280 pixels wide, 0.70 is x 896, inside the first slot, and 0.7344 is x 940,
                // in the gap, so the stack of two stays where it was.
                Assert.Contains("Alcohol1=2", game.Read(Inv));
                // Releasing at 0.30, which is x 384 and outside the menu, removes the whole stack
                // from the file.
                game.Do("mouse 0.70 0.34\ndown LButton\ntick 2\nmouse 0.30 0.34\ntick 2\nup LButton\ntick 2");
                Assert.DoesNotContain("Alcohol1", game.Read(Inv));
            }
        }

        [Fact]
        public void ThePharmacySellsAMedkit()
        {
            using (var game = Hud())
            {
                int money = game.Money;
                At(game, "94.8028 -224.4627 54.6369");
                game.Do("key E\ntick 2\nkey Enter\nmouse 0.42 0.595\nclick\ntick 2");
                Assert.Equal(money - 50, game.Money);
                Assert.Contains("Medkit=1", game.Read(Inv));
            }
        }

        [Fact]
        public void ADrinkGoesIntoTheFridgeAndComesBackAndF10DoesNotKeepAMovedFridge()
        {
            using (var game = Hud(typeof(FridgeReplacerMod.FridgeReplacer)))
            {
                // The user adds a fridge to the settings file (the user's own, written on the first start); F10 reads it.
                File.AppendAllText(FridgeIni, "[" + bct.are() + "]\nbox=10,10,72\n");
                game.Do("key F10\ntick 2");
                Buy(game, "key Enter\nkey Enter");
                // The fridge keeps items under a section named after the current character
                // followed by the text from bct.arF().
                string owner = VHud_Mod.Instance.GetCurrentPedDisplayName() + bct.arF();
                game.Do("at 10 10 72\ntick 5\nkey I\ntick 2\nkey Enter\ntick 2\nkey I\ntick 2");
                Assert.Contains("Alcohol1=1", game.Read(Inv));
                Assert.Contains("[" + owner + "]\nAlcohol1=1", game.Read(FridgeIni));
                Thread.Sleep(350);
                // 1.8 units off is within the 2 units the fridge opens from, so its menu stays open there.
                game.Do("at 11.8 10 72\nkey E\ntick 2");
                Thread.Sleep(5100); // the opening animation runs up to 5 s of real time
                game.Do("tick 2\nkey Enter\ntick 2\nkey Back\ntick 2");
                Assert.Contains("Alcohol1=2", game.Read(Inv));
                Assert.DoesNotContain("Alcohol1", game.Read(FridgeIni));
                // Moving the fridge to x 30 puts it 18.2 units from the player at x 11.8, beyond
                // the 2 units, so once F10 rereads the file the player is no longer near it.
                File.WriteAllText(FridgeIni, game.Read(FridgeIni).Replace("10,10,72", "30,10,72"));
                Thread.Sleep(350);
                game.Do("key F10\ntick 2");
                Assert.False(FridgeReplacerMod.FridgeReplacer.IsPlayerNearFridge());
            }
        }

        [Fact]
        public void AVendingMachineSellsAnItem()
        {
            using (var game = Hud(typeof(VendingMachine)))
            {
                int money = game.Money;
                game.Do("prop " + bct.aPS() + " 1 0 72\ntick 5\nkey E\ntick 2\nkey Enter\ntick 2\nkey Back\ntick 2");
                Assert.Equal(money - 15, game.Money);
                Assert.Contains(bct.vg() + "=1", game.Read(Inv));
            }
        }

        [Fact]
        public void ATrashBinIsSearchedOnceThenCoolsDown()
        {
            using (var game = Hud(typeof(TrashCollect)))
            {
                game.Do("prop " + bct.aPa() + " 1 0 72");
                // The search is retried every few ticks for up to 20 s of real time, until the
                // text from bct.aPO() appears.
                var clock = Stopwatch.StartNew();
                while (!game.Output.Contains(bct.aPO()) && clock.ElapsedMilliseconds < 20000) game.Do("tick 12\nkey E\ntick 1\nkey E");
                Assert.Contains(bct.aPO(), game.Output);
                game.Do("tick 200");
                Assert.True(game.Output.Contains(bct.aPp()) || game.Output.Contains(bct.aPQ()));
                game.Do("tick 12\nkey E\ntick 2");
                // A second search only 12 ticks after the first must give the text from bct.aPN().
                Assert.Contains(bct.aPN(), game.Output);
            }
        }
    }
}
