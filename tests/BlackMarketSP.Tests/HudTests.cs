/*
 * Checks the HUD script's fuel, settings menu, presets, needs and respawn handling by running it
 * in a game session and reading its fields by reflection. Most tests open the settings with F12
 * and walk the menu with arrow keys, so each key sequence depends on the order of the menu items.
 * Results are read back from the instance fields, from the printed [menu] and [notify] lines, or
 * from the saved config file.
 */
using System.Linq;
using System.Reflection;
using GameStandIn;
using Xunit;

namespace Tests
{
    /// <summary>VHud_Mod's own jobs, from the game folder as the build leaves it (F12 opens the settings menu).</summary>
    public class HudTests
    {
        const string Path = "scripts/V_Hud/config.ini";

        static GameRun Start() => new GameRun(new[] { typeof(VHud_Mod) });
        /// <summary>
        /// Looks up an instance field by name, public or not, and reads it from the running
        /// VHud_Mod.Instance. A misspelt name makes GetField return null, and the call then throws.
        /// </summary>
        internal static T Field<T>(string name) => (T)typeof(VHud_Mod).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(VHud_Mod.Instance);
        /// <summary>
        /// Writes a field the same way, so a test can force a value such as hunger between ticks.
        /// </summary>
        static void Set(string name, object value) => typeof(VHud_Mod).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(VHud_Mod.Instance, value);

        [Fact]
        public void TheHudFollowsTheVehicle()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(DealershipMenu) }))
            {
                game.Do(ActivityTests.TestDrive);
                // Fuel is taken before 60 ticks of held throttle and must be lower afterwards.
                float fuel = Field<float>("currentVehicleFuel");
                game.Do("hold W 60");
                Assert.True(Field<float>("currentVehicleFuel") < fuel);
            }
        }

        [Fact]
        public void TheMenuKeyOpensTheSettingsAndAToggleIsSaved()
        {
            using (var game = Start())
            {
                game.Do("tick 5\nkey F12\ntick 2");
                string before = game.Read(Path);
                Assert.Contains("[menu] HUD settings > >Sizes<", game.Output);
                game.Do("key Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Return\ntick 2\nkey Down\ntick 1\nkey Return\ntick 2");
                Assert.False(VHud_Mod.Instance.isHealthBarVisible);
                game.Do("key Back\ntick 2\nkey Down\ntick 2");
                Assert.Contains("[notify] Settings closed", game.Output);
                // Counts the lines ending in "true" before and after the toggle. A difference of
                // exactly -1 means the health-bar toggle turned one saved value false and changed
                // nothing else.
                Assert.Equal(-1, game.Read(Path).Split('\n').Count(l => l.EndsWith("true")) - before.Split('\n').Count(l => l.EndsWith("true")));
            }
        }

        [Fact]
        public void APresetAppliesAndTheUKeyTogglesTheUnit()
        {
            using (var game = Start())
            {
                // U must flip whichever unit was set at start, so the test compares with the
                // starting value rather than a fixed one.
                bool kmph = VHud_Mod.Instance.isUnitKmph;
                game.Do("tick 5\nkey F12\ntick 2\nkey Up\ntick 1\nkey Return\ntick 2\nkey Down\ntick 1\nkey Return\ntick 2\nkey U\ntick 2");
                Assert.Contains("PreTwo", game.Output);
                Assert.NotEqual(kmph, VHud_Mod.Instance.isUnitKmph);
            }
        }

        [Fact]
        public void TextPositionListsStoreTheirOwnAxisAndKeepItAfterAStepChange()
        {
            using (var game = Start())
            {
                var hud = VHud_Mod.Instance;
                // Health X, health Y and hunger Y are captured to show that one right step on the
                // health Y list changes only that value.
                float x = hud.healthTextPosX, y = hud.healthTextPosY, hungerY = hud.hungerTextPosY;
                game.Do("tick 5\nkey F12\ntick 2\nkey Down\ntick 1\nkey Return\ntick 2\nkey Down\ntick 1\nkey Return\ntick 2");
                game.Do("key Down\ntick 1\nkey Down\ntick 1\nkey Right\ntick 1\nkey Down\ntick 1\nkey Down\ntick 1\nkey Down\ntick 1\nkey Right\ntick 1");
                Assert.Equal(x, hud.healthTextPosX);
                // The default step is 0.001, compared to three decimals: a health Y of 0.5 must
                // become 0.501.
                Assert.Equal(y + 0.001f, hud.healthTextPosY, 3);
                Assert.Equal(hungerY, hud.hungerTextPosY);
                // The step goes to 0.01; one step right on the health X list then moves it by 0.01.
                game.Do("key Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Left\ntick 1\nkey Down\ntick 1\nkey Right\ntick 1");
                Assert.Equal(x + 0.01f, hud.healthTextPosX, 2);
                // The cash position list, likewise.
                float cashX = hud.cashPosX;
                // Pressing F12 twice closes and reopens the menu, so the key walk starts again
                // from the top item.
                game.Do("key F12\ntick 2\nkey F12\ntick 2\nkey Return\ntick 2\nkey Up\ntick 1\nkey Return\ntick 2\nkey Left\ntick 1\nkey Down\ntick 1\nkey Right\ntick 1");
                Assert.Equal(cashX + 0.01f, hud.cashPosX, 2);
            }
        }

        [Fact]
        public void ThePercentageChoiceTurnsOnThePercentageText()
        {
            using (var game = Start())
            {
                game.Do("tick 5\nkey F12\ntick 2\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Return\ntick 2\nkey Down\ntick 1\nkey Right\ntick 2");
                Assert.True(VHud_Mod.Instance.showTextPercentage);
                // Only the last printed [menu] line is checked, so it shows the state after the
                // Right press.
                Assert.Contains(">Play text <Percentage><", game.Output.Split('\n').Last(l => l.StartsWith("[menu]")));
            }
        }

        [Fact]
        public void AfterADeathAndAfterAnArrestThePlayerStandsAgainWithNeedsRefilledAndTheWantedLevelCleared()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(HuntingJobSHVDN3) }))
            {
                const string Aim = "tick 30\ndown RButton\ntick 3\nup RButton\ntick 300"; // aiming outside the hunting reserve brings a wanted level
                game.Do(Aim);
                float hunger = Field<float>("hungerLevel");
                Assert.Equal(2, GameState.WantedLevel);
                game.Do("die\ntick 250");
                // Positions are compared as text, so the respawn point and the player's position
                // must format the same way.
                Assert.Equal(GameState.Hospital.ToString(), game.Player.Position.ToString());
                // Hunger must be higher than it was just before the death, which shows the needs
                // were refilled.
                Assert.True(!game.Player.IsDead && !GameState.FadedOut && GameState.WantedLevel == 0 && Field<float>("hungerLevel") > hunger);
                game.Do(Aim);
                hunger = Field<float>("hungerLevel");
                Assert.Equal(2, GameState.WantedLevel);
                game.Do("arrest\ntick 250");
                Assert.Equal(GameState.PoliceStation.ToString(), game.Player.Position.ToString());
                Assert.True(!GameState.IsBusted && !GameState.FadedOut && GameState.WantedLevel == 0 && Field<float>("hungerLevel") > hunger);
            }
        }

        [Fact]
        public void NeedsFallFromTheFirstStartSprintEmptiesStaminaAndWaterTheLungs()
        {
            using (var game = Start())
            {
                game.Do("tick 300");
                Assert.True(Field<float>("hungerLevel") < 1f && Field<float>("thirstLevel") < 1f);
                game.Do("key F12\ntick 2\nkey Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Return\ntick 2");
                Assert.Contains("[x] Health bar | [x] Armour bar | [x] Hunger bar | [x] Thirst bar", game.Output);
                game.Do("key F12\ntick 2");
                Set("hungerLevel", 0.001f);
                game.Do("tick 20");
                // Hunger of 0.001 drained for 20 ticks lands on exactly 0, so it stops at zero and
                // does not go negative.
                Assert.Equal(0f, Field<float>("hungerLevel"));
                game.Do("hold ShiftKey 400");
                // Stamina is empty after 400 ticks of sprinting. It stays at 0 for the first 100
                // idle ticks and has started to refill by 200.
                Assert.Equal(0f, Field<float>("runningBarValue"));
                game.Do("tick 100");
                Assert.Equal(0f, Field<float>("runningBarValue"));
                game.Do("tick 100");
                Assert.True(Field<float>("runningBarValue") > 0f);
                // Five units below zero height, the lung bar drains to 0 within 400 ticks.
                game.Do("at 0 0 -5\ntick 400");
                Assert.Equal(0f, Field<float>("lungBarValue"));
            }
        }
    }
}
