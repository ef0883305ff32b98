/*
 * Checks that XP raises a skill's level and is saved with the leftover, that a restarted script
 * reads it back, and that F5 shows and hides the panel.
 */
using System.Collections;
using System.Reflection;
using GameStandIn;
using sollatix;
using Xunit;

namespace Tests
{
    public class LevelingSystemTests
    {
        [Fact]
        public void XpRaisesTheLevelCarriesTheRestOverSavesLoadsAgainAndF5TogglesThePanel()
        {
            using (var game = new GameRun(new[] { typeof(LevelingSystem) }))
            {
                string skill = bct.um();
                LevelingSystem.UpdateXP(skill, 1700);
                // 1700 XP reaches level 3, and the save records level 3 with 200 left over.
                Assert.Equal(3, LevelingSystem.GetSkillLevel(skill));
                string saved = game.Read(bct.ahx());
                Assert.Contains(skill + bct.aht() + bct.CG() + "3", saved);
                Assert.Contains(skill + bct.ahU() + bct.CG() + "200", saved);
                // Quit and start again in the same folder, as a new process: no levels in memory.
                ScriptDomain.AbortAll();
                ((IDictionary)typeof(LevelingSystem).GetField("skillsData", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
                // With skillsData cleared, the restarted script can only get the level from the
                // file.
                ScriptDomain.Start(new[] { typeof(LevelingSystem) });
                game.Do("tick 1");
                LevelingSystem.UpdateXP(skill, 1300);
                // The loaded 200 plus 1300 more gives level 4.
                Assert.Equal(4, LevelingSystem.GetSkillLevel(skill));
                game.Do("key F5\ntick 8");
                Assert.Contains(skill + "@", game.Output);
                game.Do("key F5\ntick 8");
                Assert.Empty(GameState.ScreenText);
            }
        }
    }
}
