using System.Diagnostics;
using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class NPCInteractTests
    {
        [Fact]
        public void AimingAtADeerOpensNothingAndRobbingAnAimedAtPedPaysIntoTheWallet()
        {
            using (var game = new GameRun(new[] { typeof(NPCInteract) }))
            {
                game.Do("ped a_c_deer 0 2 72\nped a_m_y_hipster_01 0 -2 72\ndown RButton\ntick 5");
                var deer = GameState.Entities.Values.First(e => e.Model == GameState.Joaat("a_c_deer"));
                var ped = GameState.Entities.Values.First(e => e.Model == GameState.Joaat("a_m_y_hipster_01"));
                Assert.False(deer.Frozen);
                game.Do("at 0 0 72 180\ntick 5");
                Assert.True(ped.Frozen);
                game.Do("up RButton\nclick");
                var clock = Stopwatch.StartNew();
                while (game.Money == 5000 && clock.ElapsedMilliseconds < 10000) game.Do("tick 10");
                Assert.InRange(game.Money, 5150, 5649);
                Assert.False(ped.Frozen);
            }
        }
    }
}
