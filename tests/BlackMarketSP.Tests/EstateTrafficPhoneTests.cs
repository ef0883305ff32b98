/*
 * Exercises property buying, mortgages and resale, the traffic cameras' fines, and the phone's
 * apps. Property tests delete the properties file first, so each starts with nothing owned, and
 * they open the listings through the Office and Stairs scripts. Traffic tests set up a zone with
 * the road command after a test drive. Phone tests buy the cellphone through InventoryTests.Buy,
 * open the phone with NumPad1 and move through it with Press. Results come from the cash, the
 * output, the screen text and the files the scripts write.
 */
using System;
using System.IO;
using System.Linq;
using GameStandIn;
using sollatix;
using Xunit;

namespace Tests
{
    public class EstateTrafficPhoneTests
    {
        // RealStateV keeps its properties beside the host (the base directory), not in the game folder.
        static readonly string Estates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts", "VHud.Properties.ini");
        /// <summary>
        /// Sets the cash to 500000, walks to the office and presses E. It waits 60 ticks for the
        /// screen, then clicks the first card at 0.30,0.30.
        /// </summary>
        const string Office = "money 500000\nat -704.3737 267.8156 82.9774\ntick 5\nkey E\ntick 60\nmouse 0.30 0.30\nclick\ntick 5\n";

        const string Stairs = "\nmouse 0.48 0.12\nclick\ntick 2\n";

        static GameRun Estate() => new GameRun(new[] { typeof(RealStateV.RealStateV) });

        [Fact]
        public void AMortgageIsPaidEachMinuteAndRepossessedAfterThreeMisses()
        {
            if (File.Exists(Estates)) File.Delete(Estates);
            using (var game = Estate())
            {
                // 0.67,0.79 buys with a mortgage.
                game.Do(Office + "mouse 0.67 0.79\nclick\ntick 5");
                // wait 60000 moves the clock on by one minute, which takes one payment of 10587.
                game.Do("wait 60000\ntick 1");
                Assert.Equal(500000 - 10587, game.Money);
                // Another character pays nothing on it.
                game.Do("model player_one\nwait 60000\ntick 1");
                // A minute played as another character leaves the cash unchanged.
                Assert.Equal(500000 - 10587, game.Money);
                game.Do("model player_zero\nmoney 0");
                // With no cash, each of the three minutes misses a payment, and the third miss
                // repossesses the property.
                for (int i = 0; i < 3; i++) game.Do("wait 60000\ntick 1");
                Assert.Contains("no longer owned", game.Output);
                // Owner = 0 in the saved file marks the property as unowned.
                Assert.Contains("Owner = 0", File.ReadAllText(Estates));
            }
        }

        [Fact]
        public void ABoughtPropertySellsForItsPriceAfterARestart()
        {
            if (File.Exists(Estates)) File.Delete(Estates);
            using (var game = Estate())
            {
                // 0.54,0.79 buys the property outright for 121000.
                Assert.Equal(500000 - 121000, game.Do(Office + "mouse 0.54 0.79\nclick\ntick 5").Money);
                // Held for several frames, the HUD key hides the bought property's blip once.
                int blips = GameState.Blips.Count;
                game.Do("hold F3 4\ntick 2");
                // Although F3 is held for four frames, exactly one blip disappears.
                Assert.Equal(blips - 1, GameState.Blips.Count);
                // The second card of the interiors is the second of the listings named Stairs Hollywood.
                Assert.Equal(500000 - 391000, game.Do("money 500000" + Stairs + "mouse 0.30 0.55\nclick\ntick 2\nmouse 0.54 0.79\nclick\ntick 5").Money);
            }
            // A new run loads ownership from the file the first run wrote.
            using (var game = Estate())
            {
                // 0.61,0.79 sells the Shack.
                game.Do(Office + "mouse 0.61 0.79\nclick\ntick 5");
                Assert.Contains("[notify] You sold Shack in the Mojave", game.Output);
                // The sale returns more than 70% of 121000, so the cash ends above 584700.
                Assert.True(game.Money > 500000 + 121000 * 0.7);
                // The first listing of that name is still for sale.
                Assert.Equal(500000 - 400000, game.Do("money 500000" + Stairs + "mouse 0.30 0.30\nclick\ntick 2\nmouse 0.54 0.79\nclick\ntick 5").Money);
            }
        }

        [Fact]
        public void FEntersABoughtPropertyETurnsTheTvOnAndFGoesOut()
        {
            if (File.Exists(Estates)) File.Delete(Estates);
            using (var game = Estate())
            {
                // Sets up an interior at 265 -1001 -100 with a prop in it, then buys the Shack.
                // The player walks to its door and presses F, and 200 ticks let the entry finish.
                game.Do("interior 265 -1001 -100 15\nprop 1036195894 265.6 -1000.5 -99\n" + Office + "mouse 0.54 0.79\nclick\ntick 5\nat 1900.1719 3772.9207 31.8744\ntick 5\nkey F\ntick 200");
                Assert.Contains("[help] Enter in: Shack in the Mojave", game.Output);
                // Inside, the player is below −90, within the interior placed at −100.
                Assert.True(game.Player.Position.Z < -90);
                game.Do("key E\ntick 5");
                Assert.Contains("to turn off the TV", game.Output);
                game.Do("key F\ntick 200");
                // Going out puts the player back above 30, outdoors at the Shack.
                Assert.True(game.Player.Position.Z > 30);
            }
        }

        /// <summary>
        /// Fine totals saved by TrafficControl.
        /// </summary>
        const string Fines = "sollatix_speed_camera\\traffic_violation.ini";

        [Fact]
        public void ADriveUnderTheLimitIsNotFinedSpeedingInA50ZoneIsAndAnUnpaidFineBringsAWantedLevel()
        {
            using (var game = new GameRun(new[] { typeof(TrafficControl), typeof(DealershipMenu) }))
            {
                // After the test drive and 900 ticks, holding W through this zone stays under its
                // limit, so no camera fires.
                game.Do(ActivityTests.TestDrive + "at 2404.681 1011.585 80\nroad 2404.681 1011.585 80 50 258\ntick 900\nhold W 20");
                Assert.DoesNotContain("SPEED CAM", game.Output);
                // The second zone fines the same drive $250 for speeding.
                game.Do("at -276.906 -1529.573 27\nroad -276.906 -1529.573 27 50 258\nhold W 20\ntick 100");
                Assert.Contains("[notify] SPEED CAM | ~r~$250 ~w~ | ~w~Speeding", game.Output);
                Assert.Contains("SpeedCamera = 250", game.Read(Fines));
                // 28800000 ms is eight hours, after which the unpaid fine gives wanted level 1.
                game.Do("wait 28800000\ntick 1");
                Assert.Equal(1, GameState.WantedLevel);
            }
        }

        // The test drive's car faces heading 71.4 and drives at 20 m/s; each drive crosses a speed zone (50 m in radius, its
        // limit above 20 m/s) from east-south-east of its centre. The pavement drive needs more than 150 frames on the
        // pavement, longer than the zone: it is turned back once, W held.
        [Fact]
        public void DrivingOnThePavementOrAgainstTrafficIsFinedDrivingWithTrafficIsNot()
        {
            using (var game = new GameRun(new[] { typeof(TrafficControl), typeof(DealershipMenu) }))
            {
                // The zone's heading, 71.4, matches the car's, so driving with traffic gives
                // neither fine.
                game.Do(ActivityTests.TestDrive + "tick 900\nroad 2404.681 1011.585 80 60 258 71.4\nat 2434.681 1001.585 80\nhold W 70\ntick 100");
                Assert.DoesNotContain("Driving against traffic", game.Output);
                Assert.DoesNotContain("Driving on the sidewalk", game.Output);
                // This zone's heading, 251.4, is 180 degrees from the car's 71.4, so the same
                // drive goes against traffic.
                game.Do("road 2181.467 2726.524 46 60 258 251.4\nat 2211.467 2716.524 46\nhold W 70\ntick 100");
                Assert.Contains("[notify] SPEED CAM | ~r~$150 ~w~ | ~w~Driving against traffic", game.Output);
                // This zone has no heading. The car is moved back to -355 -809 after 75 frames
                // with W still down, so it spends 75 + 80 = 155 frames on the pavement, more than
                // the 150 needed.
                game.Do("road -397.563 -794.817 36 60 2\nat -355 -809 36\ndown W\ntick 75\nat -355 -809 36\ntick 80\nup W\ntick 100");
                Assert.Contains("[notify] SPEED CAM | ~r~$250 ~w~ | ~w~Driving on the sidewalk", game.Output);
                // The two fines add up: 150 + 250 = 400.
                Assert.Contains("SpeedCamera = 400", game.Read(Fines));
            }
        }

        // The phone opens only with its item in the inventory: the Cellphone, the store's 11th item (second row, fifth).
        static GameRun WithPhone(System.Type[] scripts)
        {
            var game = new GameRun(scripts);
            // From the first item, Down and four Rights reach the eleventh, and Enter buys it.
            InventoryTests.Buy(game, "key Down\nkey Right\nkey Right\nkey Right\nkey Right\nkey Enter");
            return game;
        }
        static readonly System.Type[] PhoneScripts = { typeof(VHud_Mod), typeof(SPPhone) };
        /// <summary>
        /// NumPad1 opens the phone, and 40 ticks let it appear.
        /// </summary>
        const string OpenPhone = "tick 5\nkey NumPad1\ntick 40\n";

        [Fact]
        public void TheStoreSellsTheCellphoneThatThePhoneKeyNeeds()
        {
            using (var game = new GameRun(PhoneScripts))
            {
                game.Do(OpenPhone);
                // Without the cellphone item, no Contacts label appears.
                Assert.DoesNotContain(GameState.ScreenText, t => t.StartsWith("Contacts@"));
                InventoryTests.Buy(game, "key Down\nkey Right\nkey Right\nkey Right\nkey Right\nkey Enter");
                // The cellphone costs 100.
                Assert.Equal(5000 - 100, game.Money);
                game.Do(OpenPhone);
                Assert.Contains(GameState.ScreenText, t => t.StartsWith("Contacts@"));
            }
        }

        [Fact]
        public void PhoneNotesAreAddedAndOneDeletePressRemovesOne()
        {
            using (var game = WithPhone(PhoneScripts))
            {
                game.Do(OpenPhone + "key Right\ntick 2\nkey Right\ntick 2\nkey Enter\ntick 2");
                foreach (var note in new[] { "milk", "eggs", "tea" })
                    game.Do("key Enter\ntick 2\nkey Enter\ntick 2\ntype " + note + "\nkey Enter\ntick 3\nkey Up\ntick 2\nkey Enter\ntick 2");
                game.Do("key Down\ntick 2\nhold Delete 4\ntick 2");
                // One held Delete lasting four frames removes only MILK, leaving EGGS and TEA.
                // Titles are saved in upper case, with the indexes renumbered from 0.
                Assert.Equal("[0]\nTitle=EGGS\nNoteContent=\n[1]\nTitle=TEA\nNoteContent=\n", game.Read("scripts/SPPhone/notes.ini").Replace("\r", ""));
            }
        }

        [Fact]
        public void SelectOnThePhoneRadioSwitchesItOn()
        {
            using (var game = WithPhone(PhoneScripts))
            {
                game.Do(OpenPhone + "key Down\ntick 2\nkey Right\ntick 2\nkey Right\ntick 2\nkey Enter\ntick 2\nkey Enter\ntick 2");
                // The station label appears at its screen position.
                Assert.Contains("Radio station 1@0.88,0.49", GameState.ScreenText);
            }
        }

        [Fact]
        public void CallingTheServiceContactsShowsTheFineThenPaysItThroughTrafficControl()
        {
            using (var game = WithPhone(new[] { typeof(VHud_Mod), typeof(SPPhone), typeof(TrafficControl), typeof(DealershipMenu) }))
            {
                game.Do(ActivityTests.TestDrive + "at -276.906 -1529.573 27\nroad -276.906 -1529.573 27 50 258\nhold W 20\ntick 100"); // fined 250 for speeding
                game.Do(OpenPhone + "key Enter\ntick 2\nkey Down\ntick 2\nkey Down\ntick 2\nkey Enter\ntick 5");
                System.Threading.Thread.Sleep(6200); // a call lasts 6 s of real time
                game.Do("tick 80");
                Assert.Contains("[notify] SDH | Picture | ~r~250 REGISTRADO", game.Output);
                // 5000 less the 100 for the phone and 5 for the call.
                Assert.Equal(5000 - 100 - 5, game.Money);
                game.Do(OpenPhone + "key Enter\ntick 2\nkey Down\ntick 2\nkey Enter\ntick 5");
                System.Threading.Thread.Sleep(6200);
                game.Do("tick 80");
                // Paying the 250 fine costs 262 more, and the saved total drops to 0.
                Assert.Equal(5000 - 100 - 5 - 262, game.Money);
                Assert.Contains("SpeedCamera = 0", game.Read(Fines));
            }
        }
    

        // Each key (or "type TEXT", confirmed with Enter) followed by a few frames.
        static string Press(params string[] keys) => string.Concat(Array.ConvertAll(keys, k => (k.StartsWith("type ") ? k + "\nkey Enter" : "key " + k) + "\ntick 3\n"));
        /// <summary>
        /// Joins all screen text with " | ", so one Contains can match across neighbouring items.
        /// </summary>
        static string Screen => string.Join(" | ", GameState.ScreenText);
        static GameRun Phone() => WithPhone(PhoneScripts);

        [Fact]
        public void AClockAlarmIsAddedSwitchedOffAndDeleted()
        {
            using (var game = Phone())
            {
                // The typed 630 is saved as the alarm's time.
                game.Do(OpenPhone + Press("Down", "Right", "Enter", "Down", "Right", "Up", "Enter", "Enter", "type 630", "Up", "Enter"));
                Assert.Contains("Time=630", game.Read("scripts/SPPhone/alarms.ini"));
                // Enter on the alarm switches it off, and Delete then leaves the file empty.
                game.Do(Press("Enter"));
                Assert.Contains("Enabled=False", game.Read("scripts/SPPhone/alarms.ini"));
                game.Do(Press("Delete"));
                Assert.Equal("", game.Read("scripts/SPPhone/alarms.ini"));
            }
        }

        [Fact]
        public void TheStopwatchRunsAndStopsWithALap()
        {
            using (var game = Phone())
            {
                game.Do(OpenPhone + Press("Down", "Right", "Enter", "Down", "Right", "Right", "Up", "Enter"));
                // Sleeps 1.1 s of real time so the stopwatch passes one second.
                System.Threading.Thread.Sleep(1100);
                game.Do("tick 2\n" + Press("Enter"));
                Assert.Contains("00:00:01@", Screen);
                Assert.Contains("1. Lap:@", Screen);
                Assert.Contains("0 m 1 s", Screen);
            }
        }

        [Fact]
        public void TheCalculatorAddsSevenAndEight()
        {
            using (var game = Phone())
            {
                game.Do(OpenPhone + Press("Down", "Down", "Enter", "Down", "Enter", "Down", "Down", "Right", "Right", "Right", "Enter", "Up", "Up", "Left", "Left", "Enter", "Down", "Down", "Down", "Right", "Right", "Enter"));
                Assert.Contains("15@", Screen);
            }
        }

        [Fact]
        public void TheGalleryMovesToTheNextImage()
        {
            using (var game = Phone())
            {
                game.Do(OpenPhone + Press("Down", "Down", "Right", "Enter"));
                string first = Screen;
                game.Do(Press("Right"));
                // Compares the screen only from the first galleryImage tag onward, so changes
                // earlier in the screen text do not count.
                Assert.NotEqual(first.Substring(first.IndexOf("<galleryImage")), Screen.Substring(Screen.IndexOf("<galleryImage")));
            }
        }

        [Fact]
        public void AChosenWallpaperIsShownAndSaved()
        {
            using (var game = Phone())
            {
                game.Do(OpenPhone + Press("Down", "Down", "Right", "Right", "Enter", "Enter", "Down", "Down", "Enter"));
                // The third wallpaper is shown, and its name becomes the whole content of the
                // file.
                Assert.Contains("<sHudSPhoneWallpaper3>@", Screen);
                Assert.Equal("sHudSPhoneWallpaper3", game.Read("scripts/SPPhone/wallpaper.txt"));
            }
        }

        [Fact]
        public void AnEditedNoteIsSavedInPlace()
        {
            using (var game = Phone())
            {
                game.Do(OpenPhone + Press("Right", "Right", "Enter", "Enter", "Enter", "type milk", "Up", "Enter", "Down", "Enter", "Enter", "type bread", "Up", "Enter"));
                // Editing replaces note 0 rather than adding a second note.
                Assert.Equal("[0]\nTitle=BREAD\nNoteContent=\n", game.Read("scripts/SPPhone/notes.ini").Replace("\r", ""));
            }
        }

        [Fact]
        public void AnAddedContactIsSavedAndCalled()
        {
            using (var game = Phone())
            {
                game.Do(OpenPhone + Press("Enter", "Enter", "Enter", "type Bob", "Down", "Enter", "type 555", "Down", "Down", "Down", "Enter"));
                // The contact's name is stored in upper case.
                Assert.Contains("Name=BOB\nNumber=555", game.Read("scripts/SPPhone/Contacts.ini").Replace("\r", ""));
                game.Do(Press("Down", "Down", "Down", "Enter"));
                // The calling screen shows the saved contact's name and number.
                Assert.Contains("<sHudSPhoneActualCalling>@0.80,0.36 | BOB:555@", Screen);
            }
        }
    }
}
