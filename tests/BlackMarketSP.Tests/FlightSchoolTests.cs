using System.Linq;
using GameStandIn;
using Xunit;

namespace Tests
{
    public class FlightSchoolTests
    {
        // The built-in helicopter questions (asked in a shuffled order) and the place of the right answer in each.
        static readonly (string Question, int Answer)[] Theory = { ("parallel takeoff", 1), ("hover turns", 1), ("cruise heading", 2),
            ("critical engine", 0), ("minimum height", 1), ("side drift cannot", 1), ("Right steep turns", 1), ("4-engine", 1), ("power recovery", 1), ("upper wing", 3) };

        [Fact]
        public void PassingTheTheoryOpensTheTrainingAndEightErrorsOpenTheRetryMenu()
        {
            using (var game = new GameRun(new[] { typeof(FlightSchoolScript) }))
            {
                game.Do("at -906.78 -2978.55 13.99\ntick 2\nkey E\ntick 2");
                Assert.Contains("[menu] Школа полетов > >Complete: Helicopter Theory<", game.Output);
                game.Do("key Enter");
                for (int i = 0; i < 10; i++)
                {
                    int answer = Theory.Single(t => GameState.ScreenText.Any(s => s.Contains(t.Question))).Answer;
                    game.Do(string.Concat(Enumerable.Repeat("key Down\n", answer)) + "key Enter");
                }
                Assert.Contains("Correct answers: 10/10", game.Output);
                game.Do("tick 2\nkey E\ntick 2\nkey Enter\ntick 40");
                var heli = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("atag1su"), heli.Model);
                Assert.Contains(GameState.Entities.Values, e => e.Model == GameState.Joaat("s_m_m_pilot_01") && e.Vehicle == heli.Handle);
                game.Do("hold W 2\ntick 2\nat -1178.32 -2845.85 215\nat -1090.09 -2666.45 225.29\ntick 2");
                Assert.Contains("Climbed 200 m", game.Output);
                Assert.Contains("Hover turn 1/3 completed.", game.Output);
                for (int i = 0; i < 8; i++) game.Do("crash 10");
                game.Do("tick 1");
                Assert.Contains("[menu] Школа полетов > >Аварийное приземление (Хеликоптер)<", game.Output);
                Assert.False(heli.Exists);
            }
        }
    }
}
