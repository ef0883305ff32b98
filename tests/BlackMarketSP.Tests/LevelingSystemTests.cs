using GameStandIn;
using sollatix;
using Xunit;

namespace Tests
{
    public class LevelingSystemTests
    {
        [Fact]
        public void XpRaisesTheLevelCarriesTheRestOverSavesAndF5TogglesThePanel()
        {
            using (var game = new GameRun(new[] { typeof(LevelingSystem) }))
            {
                string skill = bct.um();
                LevelingSystem.UpdateXP(skill, 1700);
                Assert.Equal(3, LevelingSystem.GetSkillLevel(skill));
                string saved = game.Read(bct.ahx());
                Assert.Contains(skill + bct.aht() + bct.CG() + "3", saved);
                Assert.Contains(skill + bct.ahU() + bct.CG() + "200", saved);
                game.Do("key F5\ntick 8");
                Assert.Contains(skill + "@", game.Output);
                game.Do("key F5\ntick 8");
                Assert.Empty(GameState.ScreenText);
            }
        }
    }
}
