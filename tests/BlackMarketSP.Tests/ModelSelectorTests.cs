using Xunit;

namespace Tests
{
    public class ModelSelectorTests
    {
        [Fact]
        public void TheDefaultKeyOpensTheMenuAndApplySetsTheMoney()
        {
            // No models file: the list holds the default model and the key is F5.
            using (var game = new GameRun(new[] { typeof(ModelSelector) }))
            {
                game.Do("key F5\ntick 2\nkey Down\nkey Right\nkey Right\nkey Down\nkey Enter\ntick 2");
                Assert.Contains("[menu] Menu Title > >Player List <player_zero>< | Bank List <100> | Apply", game.Output);
                Assert.Equal(20100, game.Money);
            }
        }
    }
}
