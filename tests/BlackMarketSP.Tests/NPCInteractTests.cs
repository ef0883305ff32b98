using System.Diagnostics;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class NPCInteractTests
    {
        [Fact]
        public void AimingAtAPedAndRobbingItPaysIntoTheWallet()
        {
            using (var game = new GameRun(new[] { typeof(NPCInteract) }))
            {
                var ped = GameState.CreateEntity(EntityKind.Ped, GameState.Joaat("a_m_y_hipster_01"), new V3(0, 2, 72));
                ScriptDomain.ControlsHeld.Add(25); // Aim
                game.Do("tick 5");
                Assert.True(ped.Frozen);
                ScriptDomain.ControlsHeld.Remove(25);
                game.Do("click");
                var clock = Stopwatch.StartNew();
                while (game.Money == 5000 && clock.ElapsedMilliseconds < 10000) game.Do("tick 10");
                Assert.InRange(game.Money, 5150, 5649);
                Assert.False(ped.Frozen);
            }
        }
    }
}
