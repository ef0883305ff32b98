using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class FlightSchoolTests
    {
        [Fact]
        public void PassingTheTheoryOpensTheTrainingAndEightErrorsOpenTheRetryMenu()
        {
            // Ten ini questions whose answer is A, so accepting the first answer ten times passes.
            string questions = string.Concat(Enumerable.Range(1, 10).Select(i => $"[Helicopter{i}]\nQuestion=Q{i}\nA=a\nB=b\nC=c\nD=d\nAnswer=A\n"));
            using (var game = new GameRun(new[] { typeof(FlightSchoolScript) }, (@"scripts\FlightSchool.ini", questions)))
            {
                game.Do("at -906.78 -2978.55 13.99\ntick 2\nkey E\ntick 2");
                Assert.Contains("[menu] Школа полетов > >Complete: Helicopter Theory<", game.Output);
                game.Do("key Enter");
                for (int i = 0; i < 10 && !game.Output.Contains("Theory passed"); i++) game.Do("key Enter");
                Assert.Contains("Correct answers: 10/10", game.Output);
                game.Do("tick 2\nkey E\ntick 2\nkey Enter\ntick 40");
                var heli = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("atag1su"), heli.Model);
                Assert.Contains(GameState.Entities.Values, e => e.Model == GameState.Joaat("s_m_m_pilot_01") && e.Vehicle == heli.Handle);
                game.Do("hold W 2\ntick 2\nat -1178.32 -2845.85 215\nat -1090.09 -2666.45 225.29\ntick 2");
                Assert.Contains("Climbed 200 m", game.Output);
                Assert.Contains("Hover turn 1/3 completed.", game.Output);
                for (int i = 0; i < 8; i++) { heli.Health -= 10; game.Do("tick 1"); }
                game.Do("tick 1");
                Assert.Contains("[menu] Школа полетов > >Аварийное приземление (Хеликоптер)<", game.Output);
                Assert.False(heli.Exists);
            }
        }
    }
}
