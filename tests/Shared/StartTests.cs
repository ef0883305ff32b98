using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        /// <summary>Every script of this project's script assembly starts and runs its first ticks without an error.</summary>
        [Fact]
        public void EveryScriptStartsWithoutAnError()
        {
            var assembly = typeof(StartTests).Assembly.GetReferencedAssemblies()
                .Select(System.Reflection.Assembly.Load)
                .First(a => a.GetName().Name.StartsWith("00"));
            var scripts = ScriptDomain.ScriptTypes(assembly).ToArray();
            Assert.NotEmpty(scripts);
            using (var game = new GameRun(scripts))
            {
                game.Do("tick 300");
                Assert.DoesNotContain("[error]", game.Output);
            }
        }
    }
}
