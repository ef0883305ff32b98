using System.IO;
using System.Linq;
using System.Windows.Forms;
using GameStandIn;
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
                game.Do("at -1204.24 -1557.34 4.62\nhold F 3\ntick 100");
                Assert.True(game.Player.Frozen);
                game.Do("hold Back 2\ntick 3");
                Assert.False(game.Player.Frozen);
            }
        }

        [Fact]
        public void TheRunTaskPaysSkillPointsThatTheSkillShopSpendsOnAStep()
        {
            using (var game = new GameRun(new[] { typeof(GymMod) }))
            {
                game.Do("key Right\nkey Enter\nat -1167.1 -1512.8 4.4\ntick 3");
                game.Do("key Up\nmouse 0.26 0.06\nclick\nkey Right\nmouse 0.535 0.59\nclick");
                Assert.Equal(1, GameState.Stats.Values.Max());
            }
        }

        static void InventoryFolder() => Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(VHud_Mod.Instance.GetInventoryFilePath())));

        [Fact]
        public void TheHunterShopSellsBaitAfterTheDialogue()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(HuntingJobSHVDN3) }))
            {
                InventoryFolder();
                game.Do("tick 120\nat -773.26 5597.76 33.61\nkey E\ntick 3\nmouse 0.22 0.91\nclick\ntick 3\nmouse 0.91 0.24");
                int money = game.Money;
                game.Do("click");
                Assert.Equal(money - 250, game.Money);
                Assert.Equal(1, VHud_Mod.Instance.Inventory.GetItems()["Bait"]);
            }
        }

        [Fact]
        public void TheReserveSpawnsAnimalsAndAimingIsLegalOnlyThere()
        {
            using (var game = new GameRun(new[] { typeof(HuntingJobSHVDN3) }))
            {
                game.Do("tick 30");
                int storePeds = GameState.Entities.Values.Count(e => e.Kind == EntityKind.Ped && e.Exists);
                game.Do("at 1125.88 4622.2 80.08\ntick 150");
                Assert.True(GameState.Entities.Values.Count(e => e.Kind == EntityKind.Ped && e.Exists) > storePeds);
                ScriptDomain.ControlsHeld.Add(25); // Aim
                game.Do("tick 3");
                Assert.Equal(0, GameState.WantedLevel);
                game.Do("at 0 0 72\ntick 3");
                Assert.Equal(2, GameState.WantedLevel);
                ScriptDomain.ControlsHeld.Remove(25);
                Assert.Equal(storePeds, GameState.Entities.Values.Count(e => e.Kind == EntityKind.Ped && e.Exists));
            }
        }

        [Fact]
        public void TheHuntingRingSkinsADeerTheKnifeKilled()
        {
            using (var game = new GameRun(new[] { typeof(VHud_Mod), typeof(HuntingJobSHVDN3), typeof(RadialMenu) }))
            {
                InventoryFolder();
                game.Do("tick 30\nat 1125.88 4622.2 80.08 90");
                var deer = GameState.CreateEntity(EntityKind.Ped, GameState.Joaat("a_c_deer"), new V3(1124.38f, 4622.2f, 80.6f));
                deer.Health = 0;
                deer.Extra["killer"] = game.Player.Handle;
                game.Player.Extra["weapon"] = 0x99B507EAu; // the knife in hand
                ScriptDomain.KeysHeld.Add(Keys.K);
                game.Do("mouse 0.6 0.65\ntick 5\nclick\nmouse 0.6 0.45\ntick 5\nclick");
                ScriptDomain.KeysHeld.Remove(Keys.K);
                game.Do("tick 700");
                Assert.NotEmpty(VHud_Mod.Instance.Inventory.GetItems());
            }
        }

        [Fact]
        public void ACorpseIsCarriedWithEAndDroppedWithE()
        {
            using (var game = new GameRun(new[] { typeof(NPCInteract) }))
            {
                var body = GameState.CreateEntity(EntityKind.Ped, GameState.Joaat("a_m_y_hipster_01"), new V3(0, 1, 72));
                body.Health = 0;
                game.Do("at 0 0 72\nkey E\ntick 40");
                Assert.Equal(game.Player.Handle, body.Extra["attachedTo"]);
                game.Do("key E\ntick 3");
                Assert.False(body.Extra.ContainsKey("attachedTo"));
                Assert.True(body.IsDead);
            }
        }

        [Fact]
        public void TheVehicleRingSwapsToThePassengerSeat()
        {
            using (var game = new GameRun(new[] { typeof(RadialMenu) }))
            {
                var car = GameState.CreateEntity(EntityKind.Vehicle, GameState.Joaat("blista"), game.Player.Position);
                game.Player.Vehicle = car.Handle;
                game.Player.Seat = -1;
                ScriptDomain.KeysHeld.Add(Keys.K);
                game.Do("mouse 0.4 0.65\ntick 5\nclick\nmouse 0.6 0.45\ntick 5\nclick");
                ScriptDomain.KeysHeld.Remove(Keys.K);
                Assert.Equal(0, game.Player.Seat);
            }
        }
    }
}
