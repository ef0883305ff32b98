/*
 * Runs the citizenship, flight, boat, weapon and driving schools through whole sessions and checks
 * that each one grants its item; Owns finds that item in the inventory file the HUD script writes.
 * Quiz answers come from known question texts or from fixed answer orders. Routes are flown by
 * jumping the player from point to point, and the money total is checked at each paid step. The
 * weapon test relies on WeaponLicenseManager's static flags, so it clears them before it starts.
 */
using System;
using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class SchoolTests
    {
        /// <summary>The item was granted and saved in the inventory file.</summary>
        static bool Owns(string item) => System.IO.File.Exists(InventoryTests.Inv) && System.IO.File.ReadAllText(InventoryTests.Inv).Contains(item + "=1");

        [Fact]
        public void CitizenshipQuizFailsWithThreeRightThenPassesAndGrantsTheIdCard()
        {
            // The built-in six questions; the second answer is right for the 1st, 3rd, 5th and 6th, and four pass.
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(CitizenshipMod) }))
            {
                // Enter starts the quiz. Down with Enter picks the second answer for questions 1
                // to 3, and Enter alone picks the first for 4 to 6. That makes 1 and 3 right and
                // 2, 5 and 6 wrong; with question 4 the total is three, one short of the four
                // needed.
                game.Do("tick 5\nat 238.19 -412.08 48\ntick 2\nkey E\ntick 1\nkey Enter" + string.Concat(Enumerable.Repeat("\nkey Down\nkey Enter", 3)) + string.Concat(Enumerable.Repeat("\nkey Enter", 3)));
                Assert.Contains("Fail Title", game.Output);
                // Marks where the output stood at the failure, so the next check finds only a
                // dialog shown after it.
                int failed = game.Output.Length;
                game.Do("key Enter\ntick 1");
                Assert.Contains("Dialog Title", game.Output.Substring(failed));
                // The retry picks the second answer for all six questions, which is right on 1, 3,
                // 5 and 6: four right, enough to pass.
                game.Do("key Enter" + string.Concat(Enumerable.Repeat("\nkey Down\nkey Enter", 6)) + "\ntick 1\nkey Enter\ntick 1");
                Assert.True(Owns(sollatix.bct.vo()));
            }
        }

        [Fact]
        public void PlaneTrainingReachesItsEndAndGrantsThePilotLicence()
        {
            var route = new[] { "-1612.94 -3098.39 13.94", "-1170.51 -3353.08 13.94", "-1139.44 -3272.64 12.93", "-1412.84 -3099.3 12.94",
                "-1740.08 -2907.08 38.87", "-2118.31 -2640.74 96.57", "-1897.77 -1926.49 140.46", "-1038.02 -418.74 347.96", "-666.63 320.61 456.81",
                "-215.84 1112.23 555.94", "287.41 2293.59 359.82", "812.76 3004.02 142.8", "1319.54 3146.92 39.42", "1779.83 3259.92 40.93",
                "1732.02 3309.42 40.22", "1718.04 3254.28 40.14", "1344.54 3153.72 39.41", "1118.35 3093.09 50.32", "951.91 3050.51 69.14",
                "621.67 3137.65 138.67", "681.22 3881.52 216.49", "1177.27 4344.75 185", "1639.39 4574.31 90", "1970.58 4732.77 44", "2125.72 4805.75 40.2" };
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(FlightSchoolScript) }))
            {
                // Down before Enter picks the second school entry, the plane theory; the
                // helicopter tests take the first.
                game.Do("tick 5\nat -906.78 -2978.55 13.99\ntick 2\nkey E\ntick 1\nkey Down\nkey Enter");
                // The built-in plane questions, shuffled: the right answer is the second but for these three.
                var theory = new[] { ("параллакс", 0), ("Правые", 2), ("верхнее крыло", 3) };
                for (int i = 0; i < 10; i++)
                {
                    // Questions not in the list fall back to 1, the second answer, through
                    // DefaultIfEmpty.
                    int answer = theory.Where(t => GameState.ScreenText.Any(s => s.Contains(t.Item1))).Select(t => t.Item2).DefaultIfEmpty(1).First();
                    game.Do(string.Concat(Enumerable.Repeat("key Down\n", answer)) + "key Enter");
                }
                Assert.Contains("Correct answers: 10/10", game.Output);
                game.Do("tick 2\nkey E\ntick 1\nkey Enter\ntick 40\nhold W 2" + string.Concat(route.Select(p => $"\nat {p}\ntick 1")) + "\nkey E\ntick 1");
                Assert.Contains("Plane flight completed!", game.Output);
                Assert.True(Owns(sollatix.bct.vr()));
            }
        }

        [Fact]
        public void BoatSchoolTheoryByContextThenPaidPracticalHitRetryAndDocking()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(BoatSchoolSP) }))
            {
                game.Do("money 40000\ntick 5\nat -332.47 -2792.8 5\ntick 2\nkey E\ntick 1");
                // The built-in questions, shuffled: the right answer is the second but for these two.
                for (int i = 0; i < 10; i++)
                    game.Do((GameState.ScreenText.Any(s => s.Contains("per mile") || s.Contains("What is a mooring")) ? "" : "key Down\n") + "key E\ntick 1");
                Assert.Contains("You passed the theory test with 10/10 correct answers.", game.Output);
                Assert.Equal(40000, game.Money);
                game.Do("key E\ntick 40");
                var boat = GameState.Get(game.Player.Vehicle);
                // The theory is free and the practical costs 17500: 40000 falls to 22500, and the
                // retry after the crash takes another 17500, leaving 5000.
                Assert.Equal(22500, game.Money);
                Assert.Contains(GameState.Entities.Values, e => e.Model == GameState.Joaat("ig_fbisuit_01") && e.Vehicle == boat.Handle);
                game.Do("crash 10\nkey Enter\ntick 40");
                Assert.Contains("[menu] Licence to Drive Boat > >Licence Information<", game.Output);
                Assert.Equal(5000, game.Money);
                boat = GameState.Get(game.Player.Vehicle);
                game.Do("hold W 2");
                // Runs 72 times, for checkpoints 2 through 73, each time jumping to the last
                // existing checkpoint blip.
                for (int i = 2; i <= 73; i++)
                {
                    var next = GameState.Blips.Values.Last(b => b.Exists && b.Name == "Boat Checkpoint").Position;
                    game.Do($"at {next.X} {next.Y} {next.Z}\ntick 1");
                }
                boat.Extra["engineOff"] = true;
                game.Do("tick 1");
                Assert.Contains("Bring the boat to a halt.", game.Output);
                // Converts the heading from degrees to radians. At heading 0 the point works out
                // to (X − 0.35, Y − 3.5): 3.5 m back along the boat's facing and 0.35 m to one
                // side.
                double r = boat.Heading * Math.PI / 180;   // the hand-over point, 3.5 m behind the boat
                game.Do($"at {boat.Position.X + 3.5 * Math.Sin(r) - 0.35 * Math.Cos(r)} {boat.Position.Y - 3.5 * Math.Cos(r) - 0.35 * Math.Sin(r)} {boat.Position.Z}\ntick 1\nkey E\ntick 320\nat 1319.7 4230.75 32.92\ntick 1\nkey E\ntick 400");
                Assert.True(Owns(sollatix.bct.vq()));
            }
        }
    

        [Fact]
        public void WeaponSchoolPracticeFailsAtNineMissesPassesAtTenHitsOfTenAndTheWeaponShopThenSells()
        {
            WeaponLicenseManager.HasWeaponCode = WeaponLicenseManager.HasWeaponLicence = false;   // a new game (the flags are static)
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(WeaponSchool), typeof(WeaponShop) }))
            {
                // The built-in five questions in order; the right answers are 1, 1, 1, 1 and 0.
                game.Do("tick 5\nat 13.34 -1097.74 28.87\ntick 2\nkey E\ntick 1\nkey Enter" + string.Concat(new[] { 1, 1, 1, 1, 0 }.Select(a =>
                    string.Concat(Enumerable.Repeat("\nkey Right", a)) + "\nkey Enter" + string.Concat(Enumerable.Repeat("\nkey Right", 4 - a)) + "\nkey Enter")));
                // Before the practice is passed, the shop must not open.
                game.Do("at -662.1 -935.3 20.8\nkey E\ntick 2");
                Assert.False(WeaponShop.isShopOpen);
                // 9 rounds at nothing, then the 10 targets: 10 hits of 19 rounds, 53%.
                game.Do("at 13.34 -1097.74 28.87 180\ntick 1\nkey E\ntick 2\ndown RButton" + string.Concat(Enumerable.Repeat("\nkey LButton", 9)));
                ShootTheTargets(game);
                Assert.Contains(sollatix.bct.aRV(), game.Output);
                Assert.False(Owns(sollatix.bct.vp()));
                // This time the player brings an own pistol with 30 rounds; it is kept with them.
                game.Do("weapon pistol 30\nat 13.34 -1097.74 28.87\ntick 1\nkey E\ntick 2\ndown RButton");
                ShootTheTargets(game);
                Assert.Contains(sollatix.bct.aRU(), game.Output);
                Assert.True(Owns(sollatix.bct.vp()));
                // The player's own 30 rounds are read back under the ammo key, which uses the
                // pistol hash as an unsigned number. The unchecked cast turns a negative hash into
                // that form without an overflow check.
                Assert.Equal(30, Convert.ToInt32(game.Player.Extra["ammo:" + unchecked((uint)GameState.Joaat("weapon_pistol"))]));
                // The shop's sniper tab (the sixth) has one weapon, at 50; it goes into the inventory file.
                game.Do("at -662.1 -935.3 20.8\nkey E\ntick 2" + string.Concat(Enumerable.Repeat("\nkey E", 5)) + "\nkey Enter\ntick 2\nkey Escape\ntick 2");
                // 5000 less 50, 100, 100 and 50; the last 50 is the sniper weapon bought here.
                Assert.Equal(5000 - 50 - 100 - 100 - 50, game.Money);
                Assert.True(Owns(sollatix.bct.xm()));
            }
        }

        /// <summary>Faces each practice target as it stands and shoots it once while aiming, then lets the aim go.</summary>
        static void ShootTheTargets(GameRun game)
        {
            for (int shot = 0; shot < 10; shot++)
            {
                game.Do("tick 2");
                // Single requires exactly one live target at a time, so the targets must stand one
                // after another.
                var target = GameState.Entities.Values.Single(e => e.Exists && !e.Dead && e.Model == GameState.Joaat(sollatix.bct.ayE()));
                var p = game.Player.Position;
                // Heading in degrees, with 0 facing +Y. A target 5 units north gives atan2(0, 5) =
                // 0, and one 5 units east gives atan2(-5, 0) = -90.
                double heading = Math.Atan2(-(target.Position.X - p.X), target.Position.Y - p.Y) * 180 / Math.PI;
                game.Do(FormattableString.Invariant($"at {p.X} {p.Y} {p.Z} {heading}\nkey LButton"));
            }
            // Lets go of the aim that the caller started with down RButton.
            game.Do("tick 2\nup RButton\ntick 2");
        }

        [Fact]
        public void DrivingSchoolMenuShowsAnOwnedLicenceFromTheInventoryAsPassed()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(DrivingSchoolSP.DrivingSchool) }))
            {
                game.Do("tick 30");
                // After 30 start-up ticks, writing the count straight into the inventory
                // dictionary makes the player own the licence without taking the school.
                VHud_Mod.Instance.Inventory.GetItems()[sollatix.bct.vs()] = 1;
                game.Do("at 240.38 -1379.77 34.74\ntick 2\nkey E\ntick 1");
                // The menu line must list the three entries in this order, with the first one
                // highlighted.
                Assert.Contains($"[menu] {sollatix.bct.avD()} > >{sollatix.bct.avT()}< | {sollatix.bct.avt()} | {sollatix.bct.avV()}", game.Output);
            }
        }
    }
}
