using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class RealStateVTests
    {
        [Fact]
        public void AtTheOfficeEOpensTheListAndBuyPaysForTheFirstProperty()
        {
            // The script keeps its properties beside the host (the base directory), not in the game folder.
            string saved = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scripts", "VHud.Properties.ini");
            if (File.Exists(saved)) File.Delete(saved);
            using (var game = new GameRun(new[] { typeof(RealStateV.RealStateV) }))
            {
                game.Do("money 500000\nat -704.3737 267.8156 82.9774\ntick 5\nkey E\ntick 60\nmouse 0.30 0.30\nclick\ntick 5");
                Assert.Contains("Buy@", game.Output);
                game.Do("mouse 0.54 0.79\nclick\ntick 5");
                Assert.Equal(500000 - 121000, game.Money);
                Assert.Contains("[notify] You bought", game.Output);
            }
        }
    }
}
