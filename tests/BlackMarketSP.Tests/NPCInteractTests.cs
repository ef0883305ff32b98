/*
 * Tests the NPC interaction script with peds spawned around the player at the origin. The heading
 * passed to `at` decides which ped is aimed at while the right button is held. Animals must stay
 * unfrozen with no menu, and an aimed-at person freezes and shows the Rob row.
 */
using System.Diagnostics;
using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class NPCInteractTests
    {
        [Fact]
        public void AimingAtADeerOrADogOpensNothingAndRobbingAnAimedAtPedPaysIntoTheWallet()
        {
            using (var game = new GameRun(new[] { typeof(NPCInteract) }))
            {
                game.Do("ped a_c_deer 0 2 72\nped a_c_chop 2 0 72\nped a_m_y_hipster_01 0 -2 72\ndown RButton\ntick 5");
                var deer = GameState.Entities.Values.First(e => e.Model == GameState.Joaat("a_c_deer"));
                var dog = GameState.Entities.Values.First(e => e.Model == GameState.Joaat("a_c_chop"));
                var ped = GameState.Entities.Values.First(e => e.Model == GameState.Joaat("a_m_y_hipster_01"));
                // Heading 0 faces the deer at y 2; headings 270 and 180 then turn the player to
                // the dog and the person.
                Assert.False(deer.Frozen);
                game.Do("at 0 0 72 270\ntick 5");
                Assert.False(dog.Frozen);
                Assert.DoesNotContain(Rob, GameState.ScreenText);
                game.Do("at 0 0 72 180\ntick 5");
                Assert.True(ped.Frozen);
                Assert.Contains(Rob, GameState.ScreenText);
                // Releasing the aim and clicking picks Rob; the payout comes over later frames, so
                // ticks repeat until the money moves or 10 seconds of wall time pass.
                game.Do("up RButton\nclick");
                var clock = Stopwatch.StartNew();
                while (game.Money == 5000 && clock.ElapsedMilliseconds < 10000) game.Do("tick 10");
                // The payout added to 5000 lies between 150 and 649, and the person is unfrozen
                // afterwards.
                Assert.InRange(game.Money, 5150, 5649);
                Assert.False(ped.Frozen);
            }
        }

        // The NPC menu's first row, Rob, as drawn.
        static readonly string Rob = sollatix.bct.ahY() + "@0.60,0.40";

        [Fact]
        public void APedShotDeadWithAPistolIsCarriedWithEAndDroppedWithE()
        {
            using (var game = new GameRun(new[] { typeof(NPCInteract) }))
            {
                // Fires the pistol while aiming at the ped five units ahead, which must kill it.
                game.Do("ped a_m_y_hipster_01 0 5 72\nweapon pistol\ndown RButton\ntick 5\nkey LButton\nup RButton\ntick 5");
                var body = GameState.Entities.Values.First(e => e.Model == GameState.Joaat("a_m_y_hipster_01"));
                Assert.True(body.IsDead);
                // Standing one unit from the body, E and 40 ticks attach it to the player's
                // handle; a second E detaches it, and it stays dead.
                game.Do("at 0 4 72\nkey E\ntick 40");
                Assert.Equal(game.Player.Handle, body.Extra["attachedTo"]);
                game.Do("key E\ntick 3");
                Assert.False(body.Extra.ContainsKey("attachedTo"));
                Assert.True(body.IsDead);
            }
        }
    }
}
