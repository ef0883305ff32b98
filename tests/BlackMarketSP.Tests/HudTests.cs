using System.Linq;
using System.Reflection;
using GameStandIn;
using Xunit;

namespace Tests
{
    /// <summary>VHud_Mod's own jobs, from a config.ini written with the plain keys LoadConfig reads (the saved one has hidden keys).</summary>
    public class HudTests
    {
        const string Config = "[ControlSettings]\nspeedometer=F6\n[VisibilitySettings]\nisHealthBarVisible=true\nisArmourBarVisible=true\n" +
            "isHungerBarVisible=true\nisThirstBarVisible=true\nisRunningBarVisible=true\nisLungBarVisible=true\nisFuelBarVisible=true\nisGearVisible=true\nisHealthIconVisible=true\n" +
            "[MainDisplay]\nicon_h_position_x_lower=0.31\n[Position1]\nStore1=25.6,-1345.4,29.4\n[Position2]\nFruit1=-3026,369.6,13.5\n" +
            "[Position3]\nFuelStation1=51.4,2780.1,57.8\n[Position11]\nSuperCharger1=2598,360.8,107.5,-92.3\n[Position13]\nPharmacy1=94.8,-224.4,54.6\n" +
            "[Position15]\nMotel1=-1213.1,-191.3,39.3\n[Position19]\nBank1=149,-1041.3,29.3\n";
        const string Path = "scripts/V_Hud/config.ini";

        static GameRun Start() => new GameRun(new[] { typeof(VHud_Mod) }, (Path, Config));
        internal static T Field<T>(string name) => (T)typeof(VHud_Mod).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(VHud_Mod.Instance);
        static void Set(string name, object value) => typeof(VHud_Mod).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(VHud_Mod.Instance, value);

        [Fact]
        public void TheHudFollowsTheVehicle()
        {
            using (var game = Start())
            {
                var car = GameState.CreateEntity(EntityKind.Vehicle, GameState.Joaat("adder"), new V3(0, 0, 72));
                game.Player.Vehicle = car.Handle; game.Player.Seat = -1;
                game.Do("tick 3");
                float fuel = Field<float>("cuf");
                game.Do("hold W 60");
                Assert.True(Field<float>("cuf") < fuel);
                Assert.Contains("<health_icon>@0.31", game.Output);
            }
        }

        [Fact]
        public void TheMenuKeyOpensTheSettingsAndAToggleIsSaved()
        {
            using (var game = Start())
            {
                game.Do("tick 5\nkey F6\ntick 2");
                string before = game.Read(Path);
                Assert.Contains("[menu] HUD settings > >Sizes<", game.Output);
                game.Do("key Up\ntick 1\nkey Up\ntick 1\nkey Up\ntick 1\nkey Return\ntick 2\nkey Down\ntick 1\nkey Return\ntick 2");
                Assert.False(VHud_Mod.Instance.isHealthBarVisible);
                game.Do("key Back\ntick 2\nkey Down\ntick 2");
                Assert.Contains("[notify] Settings closed", game.Output);
                Assert.Equal(1, game.Read(Path).Split('\n').Count(l => l.EndsWith("false")) - before.Split('\n').Count(l => l.EndsWith("false")));
            }
        }

        [Fact]
        public void APresetAppliesAndTheUKeyTogglesTheUnit()
        {
            using (var game = Start())
            {
                bool kmph = VHud_Mod.Instance.isUnitKmph;
                game.Do("tick 5\nkey F6\ntick 2\nkey Up\ntick 1\nkey Return\ntick 2\nkey Down\ntick 1\nkey Return\ntick 2\nkey U\ntick 2");
                Assert.Contains("PreTwo", game.Output);
                Assert.NotEqual(kmph, VHud_Mod.Instance.isUnitKmph);
            }
        }

        [Fact]
        public void NeedsFallSprintEmptiesStaminaAndWaterTheLungs()
        {
            using (var game = Start())
            {
                Set("j", 0.001f);
                game.Do("tick 20");
                Assert.Equal(0f, Field<float>("j"));
                game.Do("hold ShiftKey 400");
                Assert.Equal(0f, Field<float>("runningBarValue"));
                game.Do("tick 100");
                Assert.Equal(0f, Field<float>("runningBarValue"));
                game.Do("tick 100");
                Assert.True(Field<float>("runningBarValue") > 0f);
                game.Do("at 0 0 -5\ntick 400");
                Assert.Equal(0f, Field<float>("lungBarValue"));
            }
        }
    }
}
