using GameStandIn;
using Xunit;

namespace Tests
{
    public class ModelSelectorTests
    {
        [Fact]
        public void TheIniKeyOpensTheMenuAndApplySetsTheModelAndTheMoney()
        {
            var ini = ("scripts/ModelSelector/ModelSelector.ini", "; models\na_c_chimp\nmp_f_freemode_01\n[SelectorSectionName]\nMenuKeySetting = f6\n");
            using (var game = new GameRun(new[] { typeof(ModelSelector) }, ini))
            {
                game.Do("key F5\ntick 2");
                Assert.DoesNotContain("[menu]", game.Output);
                game.Do("key F6\ntick 2\nkey Right\nkey Down\nkey Right\nkey Right\nkey Down\nkey Enter\ntick 2");
                Assert.Equal(GameState.Joaat("mp_f_freemode_01"), game.Player.Model);
                Assert.Equal(20100, game.Money);
                Assert.Equal(0, game.Player.Components[11][0]);
            }
        }
    }
}
