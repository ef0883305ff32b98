using GameStandIn;
using Xunit;

namespace Tests
{
    public class DealershipTests
    {
        [Fact]
        public void BuyingABicyclePaysSpawnsItWithThePlayerInItAndRecordsIt()
        {
            var list = ("scripts/srmdt.txt", "BMX,BMX,bmx,800\nCruiser,Cruiser,cruiser,1200\n");
            using (var game = new GameRun(new[] { typeof(Bicycledealership) }, list))
            {
                game.Do("tick 5\nat -1108.34 -1693.13 4.37\ntick 3\nkey E\ntick 3\nmouse 0.90 0.71\nclick\ntick 5");
                Assert.Equal(4200, game.Money);
                var bike = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("bmx"), bike.Model);
                Assert.Contains(GameState.Joaat("bmx") + ";", game.Read(@"scripts\VHud\OwnedVehicles.txt"));
            }
        }
    }
}
