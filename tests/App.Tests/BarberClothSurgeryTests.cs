using GameStandIn;
using Xunit;

namespace Tests
{
    public class BarberShopTests
    {
        const string AtChair = "tick 330\nat 136.8 -1709.88 28.3\ntick 2\nkey E\ntick 230";
        const string HairUp = "mouse 0.095 0.13\nclick";
        const string Pay = "mouse 0.05 0.555\nclick\ntick 360";

        [Fact]
        public void PayingChargesTheChangedRowsSavesTheStyleAndStandingUpRestoresIt()
        {
            using (var game = new GameRun(new[] { typeof(BarberShop) }))
            {
                GameState.ChangePlayerModel(GameState.Joaat(pa.qs.I()));
                game.Do(AtChair).Do(HairUp).Do("mouse 0.205 0.13\nclick\nkey Down\nmouse 0.095 0.25\nclick\nmouse 0.095 0.37\nclick");
                game.Do(Pay);
                Assert.Equal(4700, game.Money);
                // Hair, hair colour, brows (overlay 2) and beard (overlay 1).
                Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { game.Player.Components[2][0], game.Player.HairColor[0], (int)game.Player.HeadOverlays[2][0], (int)game.Player.HeadOverlays[1][0] });
                Assert.Contains("[" + pa.qs.I() + "]", game.Read(pa.qs.a()));
                game.Do(AtChair).Do(HairUp).Do("key X\ntick 2");
                Assert.Equal(1, game.Player.Components[2][0]);
                Assert.Equal(4700, game.Money);
            }
        }

        [Fact]
        public void TheSavedHaircutIsPutBackAfterAModelChangeAndARespawn()
        {
            using (var game = new GameRun(new[] { typeof(BarberShop) }))
            {
                game.Do(AtChair).Do(HairUp).Do(HairUp).Do(Pay);
                Assert.Equal(4900, game.Money);
                GameState.ChangePlayerModel(game.Player.Model);
                game.Do("tick 320");
                Assert.Equal(2, game.Player.Components[2][0]);
                game.Player.Health = 0;
                game.Do("tick 2");
                game.Player.Health = 200;
                game.Player.Components.Clear();
                game.Do("tick 320");
                Assert.Equal(2, game.Player.Components[2][0]);
            }
        }
    }
}
