/*
 * Tests the tattoo shop script: the player is placed by the chair and presses E, arrow keys
 * preview a tattoo, Enter buys it or removes an owned one, and the close button leaves. The checks
 * cover money, the ped's decorations, top and heading, the rendering camera and the saved tattoo
 * file.
 */
using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class TattooShopTests
    {
        const string AtChair = "tick 3\nat 1320.64 -1653.94 51.28\ntick 3\nkey E\ntick 20";
        // With filler zone names every tattoo sorts into the last tab; Left goes there, Down picks Name1_10.
        const string PickSecond = "key Left\ntick 2\nkey Down\ntick 2";
        const string Close = "mouse 0.235 0.06\nclick\ntick 3";
        /// <summary>
        /// The (collection hash, name hash) pair the decoration list holds for the picked tattoo.
        /// </summary>
        static readonly (int, int) Second = (GameState.Joaat("Collection1"), GameState.Joaat("Hash1_10"));
        static readonly int Male = GameState.Joaat("mp_m_freemode_01");

        static GameRun Start()
        {
            var game = new GameRun(new[] { typeof(TattooShopMod) });
            GameState.ChangePlayerModel(Male);
            return game;
        }

        [Fact]
        public void SittingPreviewingAndBuyingATattooChargesItsPrice()
        {
            using (var game = Start())
            {
                game.Do(AtChair);
                // Sitting turns the player to heading 22.31 and puts on top component 91.
                Assert.Equal(22.31f, game.Player.Heading, 2);
                Assert.Equal(91, game.Player.Components[11][0]);
                game.Do(PickSecond);
                Assert.Contains("Name1_10@", game.Output);
                Assert.Contains(Second, game.Player.Decorations);
                // Previewing puts the tattoo on the ped without charging.
                Assert.Equal(5000, game.Money);
                game.Do("key Enter\ntick 3");
                // Buying costs 500, and the save lists the tattoo as slot 0 with its collection
                // and index 10.
                Assert.Equal(4500, game.Money);
                Assert.Contains(Second, game.Player.Decorations);
                Assert.Contains("Tattoo_0 = Collection1|10", game.Read(pa.qs.Gx()));
            }
        }

        [Fact]
        public void RemovingAnOwnedTattooChargesTheRemovalPrice()
        {
            using (var game = Start())
            {
                game.Do(AtChair).Do(PickSecond).Do("key Enter\ntick 3\nkey Enter\ntick 3");
                // 5000, less 500 to buy and 750 to remove on the second Enter, leaves 3750.
                Assert.Equal(3750, game.Money);
                game.Do(Close);
                Assert.Empty(game.Player.Decorations);
                Assert.Contains("Count = 0", game.Read(pa.qs.Gx()));
            }
        }

        [Fact]
        public void LeavingRestoresClothesAndCameraAndTheTattoosFollowTheModel()
        {
            using (var game = Start())
            {
                game.Do(AtChair);
                // A scripted camera renders while the player is seated; closing sets it back to 0
                // and the top back to 0.
                Assert.NotEqual(0, GameState.RenderingCamera);
                game.Do(PickSecond).Do("key Enter\ntick 3").Do(Close);
                Assert.Equal(0, GameState.RenderingCamera);
                Assert.Equal(0, game.Player.Components[11][0]);
                Assert.Equal(new[] { Second }, game.Player.Decorations);
                GameState.ChangePlayerModel(GameState.Joaat("mp_f_freemode_01"));
                game.Do("tick 3");
                // Tattoos are kept per model: the other model shows none, and going back restores
                // the bought one.
                Assert.Empty(game.Player.Decorations);
                GameState.ChangePlayerModel(Male);
                game.Do("tick 3");
                Assert.Equal(new[] { Second }, game.Player.Decorations);
            }
        }
    }
}
