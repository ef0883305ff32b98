using System.Diagnostics;
using System.IO;
using System.Threading;
using GameStandIn;
using sollatix;
using Xunit;

namespace Tests
{
    // The inventory file's folder is named by hidden strings; each game folder gets it (as the installed mod has it).
    public class InventoryTests
    {
        internal static readonly string Inv = Path.Combine(bct.CD(), bct.Cd(), bct.abT());
        static readonly (string, string) Keys = ("scripts/V_Hud/config.ini", "[ControlSettings]\nspedometertoggletwo=I\n");
        static readonly string FridgeIni = Path.Combine(bct.CD(), bct.aRZ());

        static GameRun Hud(params System.Type[] more) => Hud(new (string, string)[0], more);
        static GameRun Hud((string, string)[] files, params System.Type[] more)
        {
            var all = new System.Collections.Generic.List<(string, string)> { Keys, (Inv, "[" + VHud_Mod_LoopConstants.Lg027 + "]\nAlcohol2=1\nAlcohol1=2\n") };
            all.AddRange(files);
            var scripts = new System.Collections.Generic.List<System.Type> { typeof(VHud_Mod) };
            scripts.AddRange(more);
            return new GameRun(scripts.ToArray(), all.ToArray());
        }

        // The store, pharmacy and trash zones are checked twice a second of real time.
        static void At(GameRun game, string where) { game.Do("at " + where); Thread.Sleep(600); game.Do("tick 3"); }

        [Fact]
        public void TheGridListsTheSavedItemsFirstAndEnterDrinksTheSelectedOne()
        {
            using (var game = Hud())
            {
                game.Do("tick 5\nkey I\ntick 2");
                Assert.StartsWith("<hud_alcohol1>", GameState.ScreenText.Find(t => t.StartsWith("<hud_")));
                game.Do("key Right\ntick 2\nkey Enter\ntick 200");
                Assert.Contains("Drinking...", game.Output);
                Assert.DoesNotContain("Alcohol2", game.Read(Inv));
                Assert.Contains("Alcohol1=2", game.Read(Inv));
            }
        }

        [Fact]
        public void TheStoreBasketIsBoughtAndPaid()
        {
            using (var game = Hud())
            {
                int money = game.Money;
                At(game, "-47.3246 -1756.773 29.421");
                game.Do("key E\ntick 2\nkey Enter\nkey Right\nkey Enter\nkey Enter\nkey Space\nmouse 0.58 0.595\nclick\ntick 2");
                Assert.Equal(money - 10 - 12, game.Money);
                Assert.Contains("Alcohol1=3", game.Read(Inv));
                Assert.Contains("Alcohol2=2", game.Read(Inv));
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
            var ini = (FridgeIni, "[" + bct.are() + "]\nbox=10,10,72\n");
            using (var game = Hud(new[] { ini }, typeof(FridgeReplacerMod.FridgeReplacer)))
            {
                string owner = VHud_Mod.Instance.GetCurrentPedDisplayName() + bct.arF();
                game.Do("at 10 10 72\ntick 5\nkey I\ntick 2\nkey Enter\ntick 2\nkey I\ntick 2");
                Assert.Contains("Alcohol1=1", game.Read(Inv));
                Assert.Contains("[" + owner + "]\nAlcohol1=1", game.Read(FridgeIni));
                Thread.Sleep(350);
                game.Do("key E\ntick 2");
                Thread.Sleep(5100); // the opening animation runs up to 5 s of real time
                game.Do("tick 2\nkey Enter\ntick 2\nkey Back\ntick 2");
                Assert.Contains("Alcohol1=2", game.Read(Inv));
                Assert.DoesNotContain("Alcohol1", game.Read(FridgeIni));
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
                var clock = Stopwatch.StartNew();
                while (!game.Output.Contains(bct.aPO()) && clock.ElapsedMilliseconds < 20000) game.Do("tick 12\nkey E\ntick 1\nkey E");
                Assert.Contains(bct.aPO(), game.Output);
                game.Do("tick 200");
                Assert.True(game.Output.Contains(bct.aPp()) || game.Output.Contains(bct.aPQ()));
                game.Do("tick 12\nkey E\ntick 2");
                Assert.Contains(bct.aPN(), game.Output);
            }
        }
    }
}
