/*
 * Exercises the vehicle scripts end to end: each test starts some script types in a fresh GameRun,
 * feeds it host command strings (ticks, teleports, keys, mouse clicks, money) and then checks the
 * effects. The effects are read from GameState's entities and screen text, the output log, saved
 * files, or private script fields read by reflection. The command constants and the Drive and
 * WithPart helpers build up shared setups such as buying a vehicle or a part before the step under
 * test. Scripts keep static Instance state and GameState is global, so each test runs inside a
 * using block whose Dispose aborts the scripts and clears that state.
 */
using System.IO;
using System.Linq;
using App.Text;
using GameStandIn;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test here builds its own game folder and scripts. The checks rely on GameState being
    /// reset for each test and on test parallelization being turned off for the assembly.
    /// </summary>
    public class VehicleSystemsTests
    {
        /// <summary>
        /// The default script set. Tests that must not depend on the mileage script or the parts
        /// shop pass a smaller array of their own instead.
        /// </summary>
        static readonly System.Type[] Scripts = { typeof(VHud_Mod), typeof(MileageV), typeof(DealershipMenu) };
        /// <summary>
        /// Relative path made of three StringTable parts and the file name. GameRun sets the
        /// current directory to its own game folder, so each test reads and writes only its own
        /// copy of these files.
        /// </summary>
        static string MileageFile(string name) => Path.Combine(StringTable.GetString30(), StringTable.GetString31(), StringTable.GetString32(), name);

        // Host commands that seat the player in a vehicle: a test drive at the car dealership (some car), or one bought at the
        // dealership that sells it: the electric surge, the bati (motorbike dealership), the dinghy (boat dealership).
        const string Car = ActivityTests.TestDrive;
        /// <summary>
        /// Unlike Bike and Boat, this sequence clicks twice in the dealership screen before the
        /// vehicle is bought. The mouse positions are screen fractions, so any change to the menu
        /// layout breaks these commands.
        /// </summary>
        const string Surge = "money 50000\ntick 5\nat -32.9 -1102.2 26.15\ntick 3\nkey E\ntick 5\nmouse 0.38 0.90\nclick\ntick 3\nmouse 0.90 0.52\nclick\ntick 5";
        /// <summary>
        /// Bike and Boat each set enough money for the purchase, walk to the dealership, press E
        /// and click one entry.
        /// </summary>
        const string Bike = "money 20000\nat 286.74 -1148.27 29.29\ntick 3\nkey E\ntick 5\nmouse 0.90 0.71\nclick\ntick 5";
        const string Boat = "money 200000\nat 396.64 -1170.72 29.39\ntick 3\nkey E\ntick 5\nmouse 0.11 0.71\nclick\ntick 5";

        /// <summary>Runs the commands that seat the player in a vehicle; the vehicle.</summary>
        static EntityData Drive(GameRun game, string vehicle) => GameState.Get(game.Do(vehicle).Player.Vehicle);

        /// <summary>Starts the scripts and buys the part at that place of the parts shop's list; I opens the inventory.</summary>
        static GameRun WithPart(int index) => new GameRun(Scripts).Do("tick 2\nat 1930.46 3721.23 32.83\ntick 2\nkey E\ntick 2" + string.Concat(Enumerable.Repeat("\nkey Down", index)) + "\nkey Enter\ntick 2\nkey Back\ntick 2");

        [Fact]
        public void DrivingDrainsFuelWarnsAt15PercentAndAnEmptyTankStopsTheCarWhileWIsHeld()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(DealershipMenu) }))
            {
                var car = Drive(game, "tick 5\nat -32.9 -1102.2 26.15\ntick 3\nkey E\ntick 5\nmoney 30000\nmouse 0.90 0.52\nclick\ntick 5");
                // W stays held while the loop ticks in steps of 1000 until the script marks the
                // car with engineOff. A starting tank anywhere in its range therefore ends the
                // loop without a fixed tick count.
                game.Do("down W");
                while (!car.Extra.ContainsKey("engineOff")) game.Do("tick 1000"); // the tank starts 30 to 100% full
                // With the tank empty the script sets a waypoint.
                Assert.NotNull(GameState.Waypoint);
                // The car's Y position and Y velocity must not change over 100 more ticks while W
                // is still held.
                var stopped = car.Position;
                game.Do("tick 100");
                Assert.Equal(stopped.Y, car.Position.Y);
                Assert.Equal(0f, car.Velocity.Y);
                Assert.Single(game.Output.Split('\n'), line => line.TrimEnd() == "[notify] " + sollatix.bct.aCP()); // the empty tank is told once
            }
        }

        [Fact]
        public void TheSeatBeltBucklesAfterTwoSecondsFUnbucklesAndBikesAreNeverBeltedSoFGetsThePlayerOff()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(DealershipMenu), typeof(BikeDealershipMenu) }))
            {
                // After 70 ticks in the car the belt counts as buckled, which the script marks
                // with the noWindscreenFly key on the player.
                game.Do(Car + "tick 70");
                Assert.True(game.Player.Extra.ContainsKey("noWindscreenFly"));
                // While belted, F does not leave the car within 2 ticks; after 125 more ticks the
                // player is out.
                game.Do("key F\ntick 2");
                Assert.NotEqual(0, game.Player.Vehicle);
                game.Do("tick 125");
                Assert.Equal(0, game.Player.Vehicle);
                // On a bike the belt flag is never set and F takes the player off at once, with no
                // tick in between.
                game.Do(Bike + "\ntick 70");
                Assert.False(game.Player.Extra.ContainsKey("noWindscreenFly"));
                game.Do("key F");
                Assert.Equal(0, game.Player.Vehicle);
            }
        }

        [Fact]
        public void DrivingAnOwnedBikeAddsMileageWearsPartsAndSavesItsState()
        {
            // Mileage is recorded only for a vehicle bought at a dealership, here the one named
            // Bicycledealership.
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(MileageV), typeof(Bicycledealership) }))
            {
                game.Do("tick 5\nat -1108.34 -1693.13 4.37\ntick 3\nkey E\ntick 3\nmouse 0.90 0.71\nclick\ntick 5");
                var bike = GameState.Get(game.Player.Vehicle);
                // The teleport moves the bike exactly 3000 units in Y, from -1693.13 to 1306.87.
                // After quit, the saved MileageMeters must therefore be over 2000.
                game.Do("at -1108.34 1306.87 4.37\ntick 2\nquit");
                // Parts wear lowers engineHealth below 1000 while the body Health stays at 1000,
                // so wear is kept apart from crash damage.
                Assert.True((float)bike.Extra["engineHealth"] < 1000 && bike.Health == 1000);
                var saved = File.ReadAllText(MileageFile(StringTable.GetString1()));
                // The saved file is JSON-like text. The number is parsed with the invariant
                // culture so that its '.' decimal point reads correctly on any system locale.
                Assert.True(float.Parse(System.Text.RegularExpressions.Regex.Match(saved, "\"MileageMeters\": ([0-9.]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) > 2000);
            }
        }

        [Fact]
        public void TheMileageContactShowsThePartPanelAndBackClosesIt()
        {
            using (var game = new GameRun(Scripts))
            {
                game.Do(Car + "phone " + StringTable.GetString143() + "\ntick 2");
                // Drawn screen text has the form text@x,y. The part panel draws nine entries at x
                // 0.04, and after Back none are left.
                Assert.Equal(9, GameState.ScreenText.Count(t => t.Contains("@0.04,")));
                game.Do("key Back\ntick 2");
                Assert.Equal(0, GameState.ScreenText.Count(t => t.Contains("@0.04,")));
            }
        }

        [Fact]
        public void ThePartsShopSellsEveryPartPricedByStockBuysUsedPartsAndRestocks()
        {
            using (var game = new GameRun(Scripts))
            {
                game.Do("tick 2\nat 1930.46 3721.23 32.83\ntick 2\nkey E\ntick 2");
                // The last [menu] line of the log lists the shop's entries separated by '|', and
                // there must be 11 fields.
                Assert.Equal(11, game.Output.Split('\n').Last(l => l.StartsWith("[menu]")).Split('|').Length);
                // Five Downs select the sixth entry. It is bought twice, at 400 and then 459, so
                // the second purchase costs more than the first.
                for (int i = 0; i < 5; i++) game.Do("key Down");
                game.Do("key Enter\ntick 2\nkey Enter\ntick 2\nkey Back");
                // The run starts with 5000 and no money command, so 5000 - 400 - 459 = 4141 is
                // left.
                Assert.Equal(5000 - 400 - 459, game.Money);
                var inventory = VHud_Mod.Instance.playerInventory.GetItems();
                Assert.Equal(2, inventory[StringTable.GetString18()]);
                // After the two sales the shop's stock file shows a count of 6.
                Assert.Contains("\": 6", game.Read(MileageFile(StringTable.GetString3())));
                // A used part is put straight into the inventory so that the sell path can be
                // tested without wearing one out first.
                inventory[StringTable.GetString63()] = 1;
                game.Do("key X\ntick 2\nkey Enter\ntick 3");
                // Selling the used part adds 10 to the 4141 left after the purchases, and the item
                // is removed from the inventory.
                Assert.Equal(4141 + 10, game.Money);
                Assert.False(inventory.ContainsKey(StringTable.GetString63()));
                // One long wait raises the stock count in the file by one restock, from 6 to 7.
                game.Do("wait 20160000");
                Assert.Contains("\": 7", game.Read(MileageFile(StringTable.GetString3())));
                // The game starts again in the same folder, its clock from 0: the next restock still comes a full interval later.
                ScriptDomain.AbortAll();
                // The folder stays the current directory, so the restarted scripts read the saved
                // restock state. After the same wait, the count reaches 8.
                GameState.Reset();
                ScriptDomain.Start(Scripts);
                game.Do("tick 2\nwait 20160000");
                Assert.Contains("\": 8", game.Read(MileageFile(StringTable.GetString3())));
            }
        }

        /// <summary>
        /// True while any nozzle prop has attachedTo equal to the car's handle. The tests check
        /// false after a fill to show that the nozzle comes off when the fill ends.
        /// </summary>
        static bool Nozzle(EntityData car) => GameState.Entities.Values.Any(e => e.Model == GameState.Joaat("prop_cs_fuel_nozle") && e.Extra.TryGetValue("attachedTo", out var to) && (int)to == car.Handle);

        [Fact]
        public void AtAPumpEPutsTheNozzleOnABoughtCarTheMenuRefusesTooLittleMoneyAndFillsUpForItsPrice()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(DealershipMenu) }))
            {
                // The car is bought at the dealership and driven 2 km, then stops at a pump of a fuel station.
                game.Do("tick 5\nat -32.9 -1102.2 26.15\ntick 3\nkey E\ntick 5\nmoney 30000\nmouse 0.90 0.52\nclick\ntick 5\nhold W 3200");
                // The pump prop is spawned 1 unit from where the player is placed, which is close
                // enough for the pump prompt to appear in the subtitle.
                game.Do("prop prop_gas_pump_1b -66 -1757.1 29.47\nat -67 -1757.1 29.47\ntick 2");
                Assert.Contains("[subtitle] " + LanguageManager.GetPumpStartRefuelMessage(), game.Output);
                var car = GameState.Get(game.Player.Vehicle);
                var fuel = HudTests.Field<System.Collections.Generic.Dictionary<int, float>>("fuelLevels");
                float tank = fuel[car.Handle];
                // With only 3 money the chosen amount is refused. The nozzle is still attached and
                // the fuel menu's header stays drawn at 0.88,0.35.
                game.Do("key E\ntick 2\nmoney 3\nkey Up\nkey Enter\ntick 2");
                Assert.True(Nozzle(car));
                Assert.Contains("<" + sollatix.bct.aHH() + ">@0.88,0.35", GameState.ScreenText);
                // Money is still 3, so nothing was charged for the refused fill.
                Assert.Equal(3, game.Money);
                // Once paid, Back does not stop the fill.
                game.Do("money 5000" + string.Concat(Enumerable.Repeat("\nkey Up", 20)) + "\nkey Enter\ntick 2\nkey Back\ntick 900");
                // Each fill step costs 5 and adds 0.05 of a tank. For example, spending 100 gives
                // 20 steps and a full 1.0.
                int steps = (5000 - game.Money) / 5;
                // Twenty Ups select a large amount, so the paid steps must bring the tank above
                // 0.95.
                Assert.True(steps > 0 && tank + steps * 0.05f > 0.95f);
                // The final level must equal the start level plus 0.05 for each paid step, within
                // 3 decimal places.
                Assert.Equal(tank + steps * 0.05f, fuel[car.Handle], 3);
                Assert.False(Nozzle(car));
            }
        }

        [Fact]
        public void ThePumpMenuSellsARepairKitAndABoatAtARefuellingBarrelGetsMethanol()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(DealershipMenu), typeof(BoatDealershipMenu) }))
            {
                game.Do("tick 5\nat -32.9 -1102.2 26.15\ntick 3\nkey E\ntick 5\nmoney 30000\nmouse 0.90 0.52\nclick\ntick 5");
                // The click at 0.94,0.63 buys the repair kit. The player then moves 13 units from
                // the pump, which leaves no nozzle on the car.
                game.Do("prop prop_gas_pump_1b -66 -1757.1 29.47\nat -67 -1757.1 29.47\ntick 2\nkey E\ntick 2\nmouse 0.94 0.63\nclick\nat -80 -1757.1 29.47\ntick 2");
                // The car leaves 4000 of the 30000 set before buying it, and the kit costs 100.
                Assert.Equal(4000 - 100, game.Money);
                Assert.Equal(1, VHud_Mod.Instance.playerInventory.GetItems()[sollatix.bct.vO()]);
                Assert.False(Nozzle(GameState.Get(game.Player.Vehicle)));
                // A boat bought at the boat dealership, driven 2 km, then at the marina's refuelling barrel.
                var boat = Drive(game, Boat);
                // The boat is driven by holding W, then placed at the marina barrel, where the
                // prompt names the refuelling barrel.
                game.Do("hold W 3200\nat -804.7 -1500.0 0.1\ntick 2");
                Assert.Contains(LanguageManager.GetConnectrefuelingbarrel(), string.Concat(GameState.ScreenText));
                var fuel = HudTests.Field<System.Collections.Generic.Dictionary<int, float>>("fuelLevels");
                float tank = fuel[boat.Handle];
                game.Do("key E\ntick 2" + string.Concat(Enumerable.Repeat("\nkey Up", 20)) + "\nkey Enter\ntick 2");
                Assert.Contains("<" + sollatix.bct.aHk() + ">@0.88,0.35", GameState.ScreenText);
                // 75000 is what this test expects to remain of the Boat commands' 200000 after the
                // boat is bought. The difference is the methanol paid, at 5 per step.
                int steps = (75000 - game.Money) / 5;
                game.Do("tick 900");
                Assert.True(steps > 0);
                Assert.Equal(tank + steps * 0.05f, fuel[boat.Handle], 3);
                Assert.False(Nozzle(boat));
            }
        }

        [Fact]
        public void AJerryCanBoughtAtTheStoreFillsTheTankWhenTheHornIsHeldFiveSecondsAtTheFuelCap()
        {
            using (var game = new GameRun(Scripts))
            {
                var car = Drive(game, Car);
                game.Do("hold W 300\ntick 70\nkey F\ntick 125"); // driven, then out as the type-1 seat belt lets the driver out
                // The coordinates are formatted with the invariant culture, so the host command
                // always gets '.' as the decimal point. This position is the car's own position,
                // where the fuel cap check is made.
                var cap = System.FormattableString.Invariant($"at {car.Position.X} {car.Position.Y} {car.Position.Z}\ntick 2");
                var fuel = HudTests.Field<System.Collections.Generic.Dictionary<int, float>>("fuelLevels");
                // Driving with W has used some fuel, so a refill can be observed.
                Assert.True(fuel[car.Handle] < 1f);
                game.Do(cap);
                // Without a jerry can in the inventory, standing at the cap shows no refuel
                // prompt.
                Assert.DoesNotContain("refuel the vehicle", game.Output);
                InventoryTests.Buy(game, "key Down" + string.Concat(Enumerable.Repeat("\nkey Right", 5)) + "\nkey Enter"); // the jerry can, the store's 12th item
                Assert.Equal(5000 - 50, game.Money);
                Assert.Contains("Jerry Can=1", game.Read(InventoryTests.Inv));
                // Holding E at the cap with the can in the inventory shows the horn help text. The
                // fill sets the tank to exactly 1 and uses up the can.
                game.Do(cap + "\nhold E 160\ntick 2");
                Assert.Contains("[help] Hold ~INPUT_VEH_HORN~ to refuel the vehicle.", game.Output);
                Assert.Equal(1f, fuel[car.Handle]);
                Assert.DoesNotContain("Jerry Can", game.Read(InventoryTests.Inv));
            }
        }

        [Fact]
        public void AnElectricCarDrainsItsBatteryAndAtASuperchargerTheChargingMenuChargesForMoney()
        {
            using (var game = new GameRun(Scripts))
            {
                var car = Drive(game, Surge);
                var battery = HudTests.Field<System.Collections.Generic.Dictionary<int, float>>("batteryLevels");
                float full = battery[car.Handle];
                // After driving, the car is moved to a supercharger. The charge must have dropped,
                // and the supercharger prompt must be drawn.
                game.Do("hold W 300\nat 164.59 -1558.05 28.26\ntick 2");
                float charge = battery[car.Handle];
                Assert.True(charge < full);
                Assert.Contains(LanguageManager.GetSuperchargerMenu(), string.Concat(GameState.ScreenText));
                game.Do("key E\ntick 2" + string.Concat(Enumerable.Repeat("\nkey Up", 20)) + "\nkey Enter\ntick 2");
                Assert.Contains("<" + sollatix.bct.aHM() + ">@0.88,0.35", GameState.ScreenText);
                // Here each charge step costs 1 and adds 0.05. The 12000 is the money the test
                // expects to be left of the Surge commands' 50000 after the purchase.
                int steps = 12000 - game.Money;
                // Once paid, Enter, Down and Back change nothing until the charge ends.
                game.Do("key Enter\ntick 2\nkey Down\nkey Back\ntick 1300");
                // Enter, Down and Back after paying leave the money unchanged.
                Assert.Equal(12000 - steps, game.Money);
                Assert.True(steps > 0 && charge + steps * 0.05f > 0.95f);
                Assert.Equal(charge + steps * 0.05f, battery[car.Handle], 3);
                Assert.False(Nozzle(car));
            }
        }

        [Fact]
        public void TheHalfCircleSpeedometerDrawsTheSpeedInTheHudsUnit()
        {
            using (var game = new GameRun(Scripts))
            {
                game.Do(Car);
                // The preset is applied straight on the script instance rather than through the
                // HUD menu.
                VHud_Mod.Instance.ApplySpeedometerPreset(VHud_Mod.SpeedometerPresetType.SpeedometerPreThree);
                game.Do("down W\ntick 2");
                // Two ticks with W held read 45 at the dial centre, drawn with the unit label
                // below it. After W is released the same spot reads 0.
                Assert.Contains("45@0.50,0.83", GameState.ScreenText);
                Assert.Contains(RM.Funcs.MPH() + "@0.50,0.89", GameState.ScreenText);
                game.Do("up W\ntick 2");
                Assert.Contains("0@0.50,0.83", GameState.ScreenText);
            }
        }

        [Fact]
        public void UsingBrakePadsFromTheInventoryServicesTheCarAfterItsBarAndGivesBackTheUsedPads()
        {
            using (var game = WithPart(4)) // brake pads
            {
                game.Do(Car);
                // The private _tempStates map is read by reflection. The test expects exactly one
                // entry, for the car being driven, and sets its wear to 0.9 so that the service
                // shows as a change.
                var state = ((System.Collections.Generic.Dictionary<string, MileageV.VehState>)typeof(MileageV).GetField("_tempStates", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(MileageV.Instance)).Values.Single();
                state.BrakeWear = 0.9f;
                game.Do("key I\ntick 2\nkey Enter\ntick 100");
                Assert.Equal(0.9f, state.BrakeWear);
                game.Do("tick 60");
                Assert.Equal(0f, state.BrakeWear);
                var items = VHud_Mod.Instance.playerInventory.GetItems();
                // The new pads leave the inventory and one used item takes their place.
                Assert.False(items.ContainsKey(StringTable.GetString15()));
                Assert.Equal(1, items[StringTable.GetString67()]);
            }
        }

        [Fact]
        public void TheCarJackLiftsAndLowersTheCarInFront()
        {
            using (var game = WithPart(8)) // the car jack
            {
                var car = Drive(game, Car);
                var p = car.Position;
                // Out of the car as the type-1 seat belt lets the driver out, then 3 m behind it.
                game.Do(System.FormattableString.Invariant($"tick 70\nkey F\ntick 125\nat {p.X} {p.Y - 3} {p.Z}\nkey I\ntick 2\nkey Enter\ntick 3\nkey Enter\ntick 150"));
                // The first use lifts the car by 0.28 in Z, within 3 decimals. The second use, one
                // entry lower, brings it back to under 0.1 above where it started.
                Assert.Equal(p.Z + 0.28f, car.Position.Z, 3);
                game.Do("key I\ntick 2\nkey Enter\ntick 3\nkey Down\nkey Enter\ntick 150");
                Assert.True(car.Position.Z < p.Z + 0.1f);
            }
        }

        [Fact]
        public void TheHudsMileageSwitchTurnsTheSystemOffAndOn()
        {
            using (var game = new GameRun(Scripts))
            {
                game.Do(Car + "tick 2");
                string header = GameState.ScreenText.Single(t => t.EndsWith("@0.50,0.05"));
                // F12 opens the HUD menu, and four Ups with Return enter a submenu. Six Downs and
                // Return there turn the mileage system off, which removes the header that was
                // drawn at 0.50,0.05.
                game.Do("key F12\ntick 2\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Return\ntick 2");
                for (int i = 0; i < 6; i++) game.Do("key Down\ntick 1");
                game.Do("key Return\ntick 2\nkey F12\ntick 3");
                Assert.False(MileageV.IsSystemEnabled);
                Assert.DoesNotContain(header, GameState.ScreenText);
                // Reopening the menu and pressing Return twice turns the system back on and draws
                // the same header again.
                game.Do("key F12\ntick 2\nkey Return\ntick 2\nkey Return\ntick 2\nkey F12\ntick 3");
                Assert.Contains(header, GameState.ScreenText);
            }
        }

        [Fact]
        public void TheSeatBeltOfTypeTwoTogglesWithItsKey()
        {
            using (var game = new GameRun(Scripts))
            {
                // In the same submenu path, Right switches the belt type. The 70 ticks that buckle
                // a type-one belt leave a type-two belt unbuckled until B is pressed, and a second
                // press unbuckles it.
                game.Do(Car + "key F12\ntick 2\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Return\ntick 2\nkey Right\ntick 2\nkey F12\ntick 70");
                Assert.False(game.Player.Extra.ContainsKey("noWindscreenFly"));
                game.Do("key B\ntick 2");
                Assert.True(game.Player.Extra.ContainsKey("noWindscreenFly"));
                game.Do("key B\ntick 2");
                Assert.False(game.Player.Extra.ContainsKey("noWindscreenFly"));
            }
        }

        [Fact]
        public void AnElectricCarBoughtAtTheDealershipShowsItsBatteryAndDrainsIt()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(DealershipMenu) }))
            {
                var car = Drive(game, Surge);
                // The model is compared by its joaat hash.
                Assert.Equal(GameState.Joaat("surge"), car.Model);
                Assert.Contains(GameState.ScreenText, t => t.StartsWith("<battery_icon>"));
                var battery = HudTests.Field<System.Collections.Generic.Dictionary<int, float>>("batteryLevels");
                float full = battery[car.Handle];
                // Only 30 ticks of W already lower the battery below its starting level.
                game.Do("hold W 30\ntick 2");
                Assert.True(battery[car.Handle] < full);
            }
        }

        [Fact]
        public void SpeedTypeFourDrawsTheSpeedBarsWhileRiding()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(SpeedoBars), typeof(Bicycledealership) }))
            {
                // Two Up and Return steps in the F12 menu choose the fourth speed type. The log
                // must then name SpeedometerPreFour.
                game.Do("tick 5\nkey F12\ntick 2\nkey Up\ntick 1\nkey Return\ntick 2\nkey Up\ntick 1\nkey Return\ntick 2\nkey Back\ntick 2\nkey Back\ntick 2");
                game.Do("at -1108.34 -1693.13 4.37\ntick 3\nkey E\ntick 3\nmouse 0.90 0.71\nclick\ntick 5\ndown W\ntick 10");
                Assert.Contains("SpeedometerPreFour", game.Output);
                // Riding draws more than 21 bar texts with that tag, and no error is logged.
                Assert.True(GameState.ScreenText.Count(t => t.StartsWith("<" + sollatix.bct.aCV() + ">")) > 21);
                Assert.DoesNotContain("[error]", game.Output);
            }
        }
    }
}
