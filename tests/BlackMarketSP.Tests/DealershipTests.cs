/*
 * Covers buying, test drives and reselling at the bicycle, car, motorbike, luxury and boat
 * dealerships. Each test starts a run with the dealership scripts, opens the menu with E at its
 * location and clicks buttons by screen point. It then checks the cash, the vehicle the player
 * sits in, that vehicle's extras and OwnedVehicles.txt. Spawned reports whether a vehicle of a
 * model is among the entities. The selling tests pair a dealership with SellVehicle to sell back
 * what was just bought.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class DealershipTests
    {
        /// <summary>
        /// Matches only kind and model hash, ignoring Exists, so the false checks hold only if
        /// removed vehicles leave Entities.
        /// </summary>
        static bool Spawned(string model) => GameState.Entities.Values.Any(e => e.Kind == EntityKind.Vehicle && e.Model == GameState.Joaat(model));

        [Fact]
        public void BuyingABicyclePaysSpawnsItWithThePlayerInItAndRecordsIt()
        {
            using (var game = new GameRun(new[] { typeof(Bicycledealership) }))
            {
                game.Do("tick 5\nat -1108.34 -1693.13 4.37\ntick 3\nkey E\ntick 3\nmouse 0.90 0.71\nclick\ntick 5");
                // The bmx costs 800 of the 5000.
                Assert.Equal(4200, game.Money);
                var bike = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("bmx"), bike.Model);
                // The owned-vehicle record starts with the model hash followed by a semicolon.
                Assert.Contains(GameState.Joaat("bmx") + ";", game.Read(@"scripts\VHud\OwnedVehicles.txt"));
            }
        }

        [Fact]
        public void BuyingACarRefusesTooLittleMoneyThenPaysWithTheChosenColourAndPlate()
        {
            using (var game = new GameRun(new[] { typeof(DealershipMenu) }))
            {
                game.Do("tick 5\nat -32.9 -1102.2 26.15\ntick 3\nkey E\ntick 5\nmouse 0.90 0.52\nclick\ntick 3");
                Assert.Contains("Pas assez d'argent", game.Output);
                // Reopens the menu, picks the colour at 0.131,0.673 and types the plate into the
                // field at 0.5,0.138. It then sets the cash to 30000 and buys.
                game.Do("at -32.9 -1102.2 26.15\nkey E\ntick 5\nmouse 0.131 0.673\nclick\nmouse 0.5 0.138\nclick\ntick 2\ntype AB12\nkey Enter\ntick 3\nmoney 30000\nmouse 0.90 0.52\nclick\ntick 5");
                // The asterope costs 26000 of the 30000.
                Assert.Equal(4000, game.Money);
                var car = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("asterope"), car.Model);
                Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0), car.Extra["primaryColor"]);
                Assert.Equal("AB12", car.Extra["plate"]);
                Assert.Contains(GameState.Joaat("asterope") + ";", game.Read(@"scripts\VHud\OwnedVehicles.txt"));
            }
        }

        [Fact]
        public void ATestDriveEndsAfterAMinuteAndReopeningShowsThePreviewAgain()
        {
            using (var game = new GameRun(new[] { typeof(DealershipMenu) }))
            {
                game.Do("tick 5\nat -32.9 -1102.2 26.15\ntick 3\nkey E\ntick 5\nmouse 0.90 0.45\nclick\ntick 3");
                Assert.True(Spawned("asterope") && GameState.Get(game.Player.Vehicle) != null);
                game.Do("tick 1900");
                Assert.False(Spawned("asterope"));
                // After the drive ends, the player is back at the dealership's Y, matched to one
                // decimal place.
                Assert.Equal(-1102.2f, game.Player.Position.Y, 1);
                game.Do("key E\ntick 5");
                Assert.True(Spawned("asterope"));
                // A second Right during the preview's swap still ends on the vehicle selected.
                game.Do("tick 40\nkey Right\ntick 3\nkey Right\ntick 60");
                Assert.True(Spawned("surge") && !Spawned("fugitive"));
            }
        }

        [Fact]
        public void BuyingAMotorbikeWithATypedPlateRecordsItAndLetsTheHudShowAgain()
        {
            using (var game = new GameRun(new[] { typeof(BikeDealershipMenu) }))
            {
                game.Do("tick 5\nat 286.74 -1148.27 29.29\ntick 3\nkey E\ntick 5\nmouse 0.5 0.138\nclick\ntick 2\ntype AB12\nkey Enter\ntick 3\nmoney 20000\nmouse 0.90 0.71\nclick\ntick 5");
                // 20000 less the bati's 15000.
                Assert.Equal(5000, game.Money);
                var bike = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("bati"), bike.Model);
                Assert.Equal("AB12", bike.Extra["plate"]);
                Assert.False(BikeDealershipMenu.IsMenuOpen);
            }
        }

        [Fact]
        public void TheLuxuryDealershipSellsWithColourAndPlateTestDrivesAndShowsThePreviewOnReopening()
        {
            // The list is the user's own file, at the path written in LuxuryDealershipMenu.cs.
            string source = File.ReadAllText(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../../001_BlackMarketSP/src/LuxuryDealershipMenu.cs"));
            // The regex takes the first string path literal in that source and turns its doubled
            // backslashes into single ones. The resulting pair seeds that file with the Adder at
            // 20000 and the Zentorno at 30000.
            var list = (Regex.Match(source, "string path = \"(.*?)\";").Groups[1].Value.Replace(@"\\", @"\"), "Adder,Truffade Adder,adder,20000\nZentorno,Pegassi Zentorno,zentorno,30000\n");
            const string open = "at -803.18 -224.01 37.22\ntick 3\nkey E\ntick 5\n";
            using (var game = new GameRun(new[] { typeof(LuxuryDealershipMenu) }, list))
            {
                game.Do("tick 5\n" + open + "mouse 0.90 0.72\nclick\ntick 3");
                Assert.Contains("[notify] Not enough money!", game.Output);
                // Screen text carries each label followed by @ and its position.
                Assert.Contains("TEST DRIVE VEHICLE (60 seconds)@0.90,0.64", game.Output);
                game.Do(open + "mouse 0.926 0.511\nclick\nmouse 0.5 0.138\nclick\ntick 2\ntype AB12\nkey Enter\ntick 3\nmoney 30000\nmouse 0.90 0.72\nclick\ntick 5");
                // 30000 less the Adder's 20000.
                Assert.Equal(10000, game.Money);
                var car = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("adder"), car.Model);
                Assert.Equal(System.Drawing.Color.FromArgb(255, 0, 0), car.Extra["primaryColor"]);
                Assert.Equal("AB12", car.Extra["plate"]);
                // Right selects the Zentorno, and 0.90,0.65 starts its test drive.
                game.Do(open + "key Right\ntick 5\nmouse 0.90 0.65\nclick\ntick 3");
                Assert.Equal(GameState.Joaat("zentorno"), GameState.Get(game.Player.Vehicle).Model);
                game.Do("tick 1900");
                Assert.False(Spawned("zentorno"));
                game.Do("key E\ntick 5");
                Assert.True(Spawned("zentorno"));
            }
        }

        [Fact]
        public void ABoughtBoatIsSpawnedInTheWaterWithThePlayerInIt()
        {
            using (var game = new GameRun(new[] { typeof(BoatDealershipMenu) }))
            {
                game.Do("tick 5\nat 396.64 -1170.72 29.39\ntick 3\nkey E\ntick 5\nmoney 200000\nmouse 0.11 0.71\nclick\ntick 5");
                // 200000 less the dinghy's 125000.
                Assert.Equal(75000, game.Money);
                var boat = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("dinghy"), boat.Model);
                // Both the boat and the player are below Z 1, in the water.
                Assert.True(boat.Position.Z < 1 && game.Player.Position.Z < 1);
                Assert.False(BoatDealershipMenu.IsMenuOpen);
            }
        }

        [Fact]
        public void SellingARecordedVehiclePaysItsListedPriceForItsHealth()
        {
            using (var game = new GameRun(new[] { typeof(Bicycledealership), typeof(SellVehicle) }))
            {
                game.Do("tick 5\nat -1108.34 -1693.13 4.37\ntick 3\nkey E\ntick 3\nmouse 0.90 0.71\nclick\ntick 5");
                int bike = game.Player.Vehicle;
                game.Do("at 1224.73 2725.33 36.90\ntick 2\nkey E\ntick 3");
                Assert.Equal(4200 + 760, game.Money); // 95% of the shipped list's 800
                Assert.Null(GameState.Get(bike));
                // The sold bike must also be gone from the attached-vehicles table.
                Assert.DoesNotContain(VHud.VHud.AttachedVehicles.Keys, v => v.Handle == bike);
            }
        }

        [Fact]
        public void ACarBoughtAtTheDealershipIsSoldBackAtTheRing()
        {
            using (var game = new GameRun(new[] { typeof(DealershipMenu), typeof(SellVehicle) }))
            {
                game.Do("money 30000\ntick 5\nat -32.9 -1102.2 26.15\ntick 3\nkey E\ntick 5\nmouse 0.90 0.52\nclick\ntick 5\nat 1224.73 2725.33 36.90\ntick 2\nkey E\ntick 3");
                // 30000 − 26000 + 24700 = 28700: the car sells back for 24700, which is 95% of its
                // 26000 price at full health.
                Assert.Equal(30000 - 26000 + 24700, game.Money); // 95% of the list price at full health
                Assert.Null(GameState.Get(game.Player.Vehicle));
            }
        }
    }
}
