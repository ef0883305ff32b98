/*
 * Runs the gym, hunting, menacing and radial-menu scripts through scripted input and checks what
 * they change. Each test builds a GameRun with the script types to load. It then hands Do a
 * newline-separated command script: teleports with at, key holds and presses, mouse points and
 * clicks, and frame ticks. Finally it asserts on the static GameState, the player or the printed
 * output. Do returns the run itself, so calls chain into Output, Money or Player. Ring and Reserve
 * bundle repeated sequences, and TestDrive is shared with other test classes that need the player
 * seated in a car.
 */
using System.Linq;
using GameStandIn;
using sollatix;
using Xunit;

namespace Tests
{
    public class ActivityTests
    {
        [Fact]
        public void AGymSpotStartsTheExerciseUntilItIsCancelled()
        {
            using (var game = new GameRun(new[] { typeof(GymMod) }))
            {
                // Holding F for three frames on the gym spot starts the exercise, and the 100
                // ticks that follow let it take hold, which freezes the player.
                game.Do("at -1204.24 -1557.34 4.62\nhold F 3\ntick 100");
                Assert.True(game.Player.Frozen);
                // Holding Back for two frames cancels the exercise, and after three more frames
                // the player must be free again.
                game.Do("hold Back 2\ntick 3");
                Assert.False(game.Player.Frozen);
            }
        }

        [Fact]
        public void TheRunTaskPaysSkillPointsThatTheSkillShopSpendsOnAStep()
        {
            using (var game = new GameRun(new[] { typeof(GymMod) }))
            {
                // Selects and starts the run task, then stands at its point for three frames so
                // the task completes and pays out.
                game.Do("key Right\nkey Enter\nat -1167.1 -1512.8 4.4\ntick 3");
                // Opens the skill shop with Up and spends the earned point through two pairs of
                // cursor placements and clicks.
                game.Do("key Up\nmouse 0.26 0.06\nclick\nkey Right\nmouse 0.535 0.59\nclick");
                // The highest stat value is exactly 1, which shows that one step was bought with
                // the points.
                Assert.Equal(1, GameState.Stats.Values.Max());
            }
        }

        [Fact]
        public void TheArrowsMoveInsideFreeTrainingWithoutClosingItOrOpeningAnotherMenu()
        {
            using (var game = new GameRun(new[] { typeof(GymMod) }))
            {
                // The first Left press opens free training; the Left, Right and Up that follow
                // must stay inside it rather than close it or open another menu.
                game.Do("key Left\ntick 1\nkey Left\nkey Right\nkey Up\ntick 1");
                Assert.Contains(GameState.ScreenText, s => s.Contains(bct.nV()));
                Assert.DoesNotContain(GameState.ScreenText, s => s.Contains(bct.Oc()) || s.Contains(bct.Od()));
            }
        }

        [Fact]
        public void TheSwimTaskSucceedsAfterThirtySecondsInTheSea()
        {
            using (var game = new GameRun(new[] { typeof(GymMod) }))
                Assert.Contains(bct.Oy(), game.Do("key Right\nkey Down\nkey Enter\nat -1300 -1600 0\ntick 950").Output);
        }
        [Fact]
        public void AfterAQuitTheNextStartStillHasTheDefaultKeys()
        {
            using (var game = new GameRun(new[] { typeof(GymMod) }))
            {
                // The quit saves the skills: the settings file then holds only its save section.
                game.Do("tick 3\nquit");
                // A new game process starts with the static key settings unset.
                var config = typeof(GymMod).GetNestedType("Config", System.Reflection.BindingFlags.NonPublic);
                // Every public Control field of Config and of its nested MiniGame is replaced
                // through reflection with a fresh instance. SetValue with a null target works only
                // because these fields are static.
                foreach (var type in new[] { config, config.GetNestedType("MiniGame") })
                    foreach (var key in type.GetFields().Where(f => f.FieldType.Name == "Control")) key.SetValue(null, System.Activator.CreateInstance(key.FieldType));
                // Starting the script domain again runs GymMod's startup against the settings the
                // quit wrote; the swim task must still start with the keys reset to default.
                ScriptDomain.Start(new[] { typeof(GymMod) });
                Assert.Contains(bct.Oy(), game.Do("key Right\nkey Down\nkey Enter\nat -1300 -1600 0\ntick 950").Output);
            }
        }

        [Fact]
        public void TheHunterShopSellsBaitAfterTheDialogue()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(HuntingJobSHVDN3) }))
            {
                // E and a click on the dialogue choice open the shop, and the cursor is then
                // placed on the bait without clicking, so the cash can be read before the
                // purchase.
                game.Do("tick 120\nat -773.26 5597.76 33.61\nkey E\ntick 3\nmouse 0.22 0.91\nclick\ntick 3\nmouse 0.91 0.24");
                int money = game.Money;
                game.Do("click");
                // Bait costs 250, and one unit lands in the inventory.
                Assert.Equal(money - 250, game.Money);
                Assert.Equal(1, VHud_Mod.Instance.Inventory.GetItems()["Bait"]);
            }
        }

        [Fact]
        public void ADeerShotInTheReserveWithTheSniperRifleNotThePistolIsSkinnedWithTheKnifeAndItsVenisonSoldAtTheCampingStore()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(HuntingJobSHVDN3), typeof(RadialMenu) }))
            {
                // At the reserve's centre, facing west (heading 90) at a deer 20 m away, aiming.
                game.Do("tick 30\nat 1125.88 4622.2 80.08 90\nped a_c_deer 1105.88 4622.2 80.08\nweapon pistol\ndown RButton\nkey LButton");
                // The reserve spawns deer of its own, so the test's deer is picked by its X below
                // 1110.
                var deer = GameState.Entities.Values.Single(e => e.Model == GameState.Joaat("a_c_deer") && e.Position.X < 1110);
                Assert.False(deer.Dead);
                // The sniper rifle, given 10 rounds, kills the deer, and the right button is
                // released afterwards to stop aiming.
                game.Do("weapon sniperrifle 10\nkey LButton\nup RButton");
                Assert.True(deer.Dead);
                // Next to the deer, facing it, the knife in hand; skinning a deer takes 7 to 15 s.
                game.Do("weapon knife\nat 1107.38 4622.2 80.08 90");
                Ring(game, "0.6 0.65", "0.6 0.45");
                // 600 ticks cover the longest skinning time, and the venison count is then between
                // 1 and 3.
                game.Do("tick 600");
                int venison = VHud_Mod.Instance.Inventory.GetItems()["Raw Venison"];
                Assert.InRange(venison, 1, 3);
                int money = game.Money;
                // At the camping store the same dialogue and shop clicks as the hunter shop sell
                // one venison for 10.
                game.Do("at -42.38 -1473.82 31.81\nkey E\ntick 3\nmouse 0.22 0.91\nclick\ntick 3\nmouse 0.91 0.24\nclick");
                Assert.Equal(money + 10, game.Money);
                // TryGetValue falls back to 0 because the entry may no longer be listed once its
                // count reaches zero. Selling one leaves venison − 1 either way.
                Assert.Equal(venison - 1, VHud_Mod.Instance.Inventory.GetItems().TryGetValue("Raw Venison", out int left) ? left : 0);
                Assert.Contains("Leveling System/Leveling", game.Read(bct.ahx()));
            }
        }

        [Fact]
        public void TheReserveSpawnsAnimalsAndAimingIsLegalOnlyThere()
        {
            using (var game = new GameRun(new[] { typeof(HuntingJobSHVDN3) }))
            {
                game.Do("tick 30");
                // Counts the peds that exist before the reserve is entered, the store's own
                // included.
                int storePeds = GameState.Entities.Values.Count(e => e.Kind == EntityKind.Ped && e.Exists);
                game.Do("at 1125.88 4622.2 80.08\ntick 150");
                Assert.True(GameState.Entities.Values.Count(e => e.Kind == EntityKind.Ped && e.Exists) > storePeds);
                game.Do("down RButton\ntick 3");
                // Aiming inside the reserve is legal, so the wanted level stays 0.
                Assert.Equal(0, GameState.WantedLevel);
                game.Do("at 0 0 72\ntick 3");
                // At 0 0 72, outside the reserve, the aim still held brings wanted level 2.
                Assert.Equal(2, GameState.WantedLevel);
                game.Do("up RButton");
                // Once the aim is released outside the reserve, the ped count is back to the count
                // before entering, so the reserve's spawned animals are gone.
                Assert.Equal(storePeds, GameState.Entities.Values.Count(e => e.Kind == EntityKind.Ped && e.Exists));
            }
        }

        // Holds the radial menu's key, opens a ring and picks an item in it (cursor points).
        static void Ring(GameRun game, string ring, string item) => game.Do("down K\nmouse " + ring + "\ntick 5\nclick\nmouse " + item + "\ntick 5\nclick\nup K");

        // A test drive at the car dealership (DealershipMenu) seats the player as the driver of a car.
        internal const string TestDrive = "tick 5\nat -32.9 -1102.2 26.15\ntick 3\nkey E\ntick 5\nmouse 0.90 0.45\nclick\ntick 3\n";

        /// <summary>
        /// Gives one of the item to a run of the hunting scripts and waits 150 ticks in the
        /// reserve, at a Y 30 above the deer test's point, so animals spawn. The chained Do returns
        /// the run itself.
        /// </summary>
        static GameRun Reserve(string item)
        {
            var game = new GameRun(new[] { typeof(VHud_Mod), typeof(HuntingJobSHVDN3), typeof(RadialMenu) });
            VHud_Mod.Instance.Inventory.AddItem(item, 1);
            return game.Do("tick 30\nat 1125.88 4652.2 80.08\ntick 150");
        }

        [Fact]
        public void TheHuntingRingTrackerMarksAnAnimal()
        {
            using (var game = Reserve("Animal Tracker"))
            {
                // One try in five fails and may be repeated.
                for (int i = 0; i < 8 && !game.Output.Contains("New animal marked on map"); i++)
                {
                    // The ring at 0.6,0.65 holds the hunting items, and the same point inside it
                    // picks the tracker. The 310 ticks after each try let it report before the
                    // loop checks again.
                    Ring(game, "0.6 0.65", "0.6 0.65");
                    game.Do("tick 310");
                }
                Assert.Contains("New animal marked on map", game.Output);
            }
        }

        [Fact]
        public void TheHuntingRingBaitDrawsAnAnimal()
        {
            using (var game = Reserve("Bait"))
            {
                // Inside the hunting ring, 0.4,0.65 picks the bait.
                Ring(game, "0.6 0.65", "0.4 0.65");
                game.Do("tick 3");
                Assert.Contains("The animal is eating the bait.", game.Output);
            }
        }

        [Fact]
        public void ACampfireKitUsedFromTheInventoryIsPlaced()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(HuntingJobSHVDN3) }))
            {
                game.Do("tick 120\nat -773.26 5597.76 33.61\nkey E\ntick 3\nmouse 0.22 0.91\nclick\ntick 3\nmouse 0.91 0.35\nclick\ntick 2\nkey Escape\ntick 2\nkey I\ntick 2\nkey Enter\ntick 5");
                Assert.Contains(GameState.Entities.Values, e => e.Model == GameState.Joaat("prop_beach_fire"));
                Assert.DoesNotContain("Campfire Kit", game.Read(InventoryTests.Inv));
            }
        }

        [Fact]
        public void MenacingHurtsAnAimedAtPedFourTimesKillsItAndECarriesTheBodyAndDropsIt()
        {
            using (var game = new GameRun(new[] { typeof(NPCInteract) }))
            {
                // Spawns a ped at 0 1 72 and aims at it to open the interaction menu. Two Down
                // presses and a click then pick menacing.
                game.Do("ped a_m_y_hipster_01 0 1 72\ndown RButton\ntick 5\nup RButton\nkey Down\nkey Down\nclick\ntick 60");
                var body = GameState.Entities.Values.First(e => e.Model == GameState.Joaat("a_m_y_hipster_01"));
                // One menace leaves the ped at 150 health.
                Assert.Equal(150, body.Health);
                // Three more clicks make four, which kill it, and E then picks up the body.
                game.Do("click\ntick 60\nclick\ntick 60\nclick\ntick 60\nkey E\ntick 40");
                // Carrying is recorded as the body's attachedTo entry holding the player's handle,
                // and the second E removes that entry.
                Assert.Equal(game.Player.Handle, body.Extra["attachedTo"]);
                game.Do("key E\ntick 3");
                Assert.False(body.Extra.ContainsKey("attachedTo"));
                Assert.True(body.IsDead);
            }
        }

        [Fact]
        public void TheVehicleRingSwapsToThePassengerSeat()
        {
            using (var game = new GameRun(new[] { typeof(RadialMenu), typeof(DealershipMenu) }))
            {
                game.Do(TestDrive);
                Ring(game, "0.4 0.65", "0.6 0.45");
                // After the swap from the driver's seat, the player is in seat 0, the passenger
                // seat.
                Assert.Equal(0, game.Player.Seat);
            }
        }

        [Fact]
        public void TheClothingRingTakesTheShoesOffAndPutsThemBack()
        {
            using (var game = new GameRun(new[] { typeof(RadialMenu) }))
            {
                Ring(game, "0.6 0.45", "0.4 0.65");
                // Slot 6's first value becomes 35 with the shoes off and returns to 0 when the
                // same item is picked again.
                Assert.Equal(35, game.Player.Components[6][0]);
                Ring(game, "0.6 0.45", "0.4 0.65");
                Assert.Equal(0, game.Player.Components[6][0]);
            }
        }

        [Fact]
        public void TheVehicleRingStopsTheEngineAndOpensTheTrunk()
        {
            using (var game = new GameRun(new[] { typeof(RadialMenu), typeof(DealershipMenu) }))
            {
                // The car is fetched right after the test drive seats the player, so its extras
                // can be checked after the two ring actions.
                var car = GameState.Get(game.Do(TestDrive).Player.Vehicle);
                Ring(game, "0.4 0.65", "0.7 0.55");
                Ring(game, "0.4 0.65", "0.4 0.65");
                // 0.7,0.55 in the vehicle ring stopped the engine, and 0.4,0.65 opened door 5, the
                // trunk.
                Assert.True(car.Extra.ContainsKey("engineOff"));
                Assert.True(car.Extra.ContainsKey("doorOpen:5"));
            }
        }
    }
}
