using System.IO;
using System.Linq;
using App.Text;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class VehicleSystemsTests
    {
        static readonly System.Type[] Scripts = { typeof(VHud_Mod), typeof(MileageV) };
        static string MileageFile(string name) => Path.Combine(StringTable.GetString30(), StringTable.GetString31(), StringTable.GetString32(), name);

        /// <summary>Seats the player as driver of a new vehicle of the given model and class.</summary>
        static EntityData Drive(string model, int cls = 0)
        {
            var car = GameState.CreateEntity(EntityKind.Vehicle, GameState.Joaat(model), GameState.Player.Position);
            car.Extra["class"] = cls;
            GameState.Player.Vehicle = car.Handle;
            GameState.Player.Seat = -1;
            return car;
        }

        [Fact]
        public void DrivingDrainsFuelWarnsAt15PercentAndStopsTheEngineWhenEmpty()
        {
            using (var game = new GameRun(Scripts, ("scripts/V_Hud/consumption_rate.ini", "Lg010\nLg016=0.001\n")))
            {
                var car = Drive("blista");
                game.Do("tick 2\nhold W 60\ntick 2");
                Assert.NotNull(GameState.Waypoint);
                Assert.True(car.Extra.ContainsKey("engineOff"));
                Assert.Equal(0f, car.Velocity.Y);
            }
        }

        [Fact]
        public void TheSeatBeltBucklesAfterTwoSecondsFUnbucklesAndBikesAreNeverBelted()
        {
            using (var game = new GameRun(Scripts))
            {
                Drive("blista");
                game.Do("tick 70");
                Assert.True(game.Player.Extra.ContainsKey("noWindscreenFly"));
                game.Do("key F\ntick 2");
                Assert.NotEqual(0, game.Player.Vehicle);
                game.Do("tick 125");
                Assert.Equal(0, game.Player.Vehicle);
                Drive("bati", 8);
                game.Do("tick 70");
                Assert.False(game.Player.Extra.ContainsKey("noWindscreenFly"));
            }
        }

        [Fact]
        public void DrivingAnOwnedBikeAddsMileageWearsPartsAndSavesItsState()
        {
            var list = ("scripts/srmdt.txt", "BMX,BMX,bmx,800\n");
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(MileageV), typeof(Bicycledealership) }, list))
            {
                game.Do("tick 5\nat -1108.34 -1693.13 4.37\ntick 3\nkey E\ntick 3\nmouse 0.90 0.71\nclick\ntick 5");
                var bike = GameState.Get(game.Player.Vehicle);
                game.Do("at -1108.34 1306.87 4.37\ntick 2\nquit");
                Assert.True(bike.Health < 1000);
                var saved = File.ReadAllText(MileageFile(StringTable.GetString1()));
                Assert.True(float.Parse(System.Text.RegularExpressions.Regex.Match(saved, "\"MileageMeters\": ([0-9.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) > 2000);
            }
        }

        [Fact]
        public void TheMileageContactShowsThePartPanelAndBackClosesIt()
        {
            using (var game = new GameRun(Scripts))
            {
                Drive("blista");
                game.Do("tick 3\nphone " + StringTable.GetString143() + "\ntick 2");
                Assert.Equal(9, GameState.ScreenText.Count(t => t.Contains("@0.04,")));
                game.Do("key Back\ntick 2");
                Assert.Equal(0, GameState.ScreenText.Count(t => t.Contains("@0.04,")));
            }
        }

        [Fact]
        public void ThePartsShopSellsEveryPartPricedByStockBuysUsedPartsAndRestocks()
        {
            var stock = (MileageFile(StringTable.GetString3()), "{\"Counters\":{\"" + StringTable.GetString19() + "\":7},\"LastRestockTime\":-20160000}");
            using (var game = new GameRun(Scripts, stock))
            {
                game.Do("tick 2\nat 1930.46 3721.23 32.83\ntick 2\nkey E\ntick 2");
                Assert.Equal(11, game.Output.Split('\n').Last(l => l.StartsWith("[menu]")).Split('|').Length);
                for (int i = 0; i < 5; i++) game.Do("key Down");
                game.Do("key Enter\ntick 2\nkey Enter\ntick 2\nkey Back");
                Assert.Equal(5000 - 400 - 459, game.Money);
                var inventory = VHud_Mod.Instance.playerInventory.GetItems();
                Assert.Equal(2, inventory[StringTable.GetString18()]);
                Assert.Contains("\": 6", game.Read(MileageFile(StringTable.GetString3())));
                inventory[StringTable.GetString63()] = 1;
                game.Do("key X\ntick 2\nkey Enter\ntick 3");
                Assert.Equal(4141 + 10, game.Money);
                Assert.False(inventory.ContainsKey(StringTable.GetString63()));
            }
        }

        [Fact]
        public void TheNozzleOpensTheRefuelMenuEachStepCostsAndFillsAndTheRepairKitButtonAddsItsItem()
        {
            using (var game = new GameRun(Scripts))
            {
                var car = Drive("blista");
                game.Do("tick 2");
                var fuel = (System.Collections.Generic.Dictionary<int, float>)typeof(VHud_Mod).GetField("cum", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(VHud_Mod.Instance);
                fuel[car.Handle] = 0.5f;
                GameState.CreateEntity(EntityKind.Prop, GameState.Joaat("prop_cs_fuel_nozle"), car.Position).Extra["attachedTo"] = car.Handle;
                game.Do("tick 2\nmouse 0.94 0.63\nclick\nkey Up\nkey Up\nkey Enter\ntick 2");
                Assert.Equal(4890, game.Money);
                Assert.Equal(1, VHud_Mod.Instance.playerInventory.GetItems()[sollatix.bct.vO()]);
                game.Do("tick 125");
                Assert.Equal(0.6f, fuel[car.Handle], 3);
                Assert.DoesNotContain(GameState.ScreenText, t => t.Contains("@0.87,"));
            }
        }

        [Fact]
        public void HoldingTheHornFiveSecondsAtTheFuelCapWithAJerryCanFillsTheTankAndUsesTheCan()
        {
            using (var game = new GameRun(Scripts))
            {
                var car = Drive("blista");
                game.Do("tick 2");
                game.Player.Vehicle = 0;
                VHud_Mod.Instance.playerInventory.GetItems()["Jerry Can"] = 1;
                game.Do("tick 2\nhold E 160\ntick 2");
                var fuel = (System.Collections.Generic.Dictionary<int, float>)typeof(VHud_Mod).GetField("cum", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(VHud_Mod.Instance);
                Assert.Equal(1f, fuel[car.Handle]);
                Assert.False(VHud_Mod.Instance.playerInventory.GetItems().ContainsKey("Jerry Can"));
            }
        }
    }
}
