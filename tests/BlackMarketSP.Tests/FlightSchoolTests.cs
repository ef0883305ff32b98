/*
 * Drives the flight school script with scripted key presses, jumps and ticks, and checks its
 * helicopter course from the theory test to the finish. Both tests answer the ten shuffled theory
 * questions the same way: they find which known question is on screen and press Down as often as
 * that question's answer index. One test then crashes until the retry menu shows. The other flies
 * the checkpoint route and lands on the finish blip.
 */
using System;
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
                // The highlighted entry is printed between > and <, so this checks that the
                // helicopter theory is the first entry, which Enter then opens.
                Assert.Contains("[menu] Школа полетов > >Complete: Helicopter Theory<", game.Output);
                game.Do("key Enter");
                for (int i = 0; i < 10; i++)
                {
                    // Single throws unless exactly one known question is on screen. The answer is
                    // a zero-based place, so "critical engine" (0) gets only Enter and "upper
                    // wing" (3) gets three Downs first.
                    int answer = Theory.Single(t => GameState.ScreenText.Any(s => s.Contains(t.Question))).Answer;
                    game.Do(string.Concat(Enumerable.Repeat("key Down\n", answer)) + "key Enter");
                }
                Assert.Contains("Correct answers: 10/10", game.Output);
                game.Do("tick 2\nkey E\ntick 2\nkey Enter\ntick 40");
                var heli = GameState.Get(game.Player.Vehicle);
                Assert.Equal(GameState.Joaat("atag1su"), heli.Model);
                Assert.Contains(GameState.Entities.Values, e => e.Model == GameState.Joaat("s_m_m_pilot_01") && e.Vehicle == heli.Handle);
                // Holding W starts the climb, and the two jumps reach the first checkpoints, which
                // the script reports as the 200 m climb and the first of three hover turns.
                game.Do("hold W 2\ntick 2\nat -1178.32 -2845.85 215\nat -1090.09 -2666.45 225.29\ntick 2");
                Assert.Contains("Climbed 200 m", game.Output);
                Assert.Contains("Hover turn 1/3 completed.", game.Output);
                // Eight crashes of 10 are the errors that end the lesson; after them the retry
                // menu must show and the helicopter must be gone.
                for (int i = 0; i < 8; i++) game.Do("crash 10");
                game.Do("tick 1");
                Assert.Contains("[menu] Школа полетов > >Аварийное приземление (Хеликоптер)<", game.Output);
                Assert.False(heli.Exists);
            }
        }

        [Fact]
        public void TheTouchAndGoKeepsTheEngineRunningAndTheFinishBlipMarksTheFinish()
        {
            // The nine points passed in order before the 275 m checkpoint; the repeated point is
            // entered twice in a row.
            var route = new[] { "-1178.32 -2845.85 215", "-1090.09 -2666.45 225.29", "-842.35 -2240.37 225.29", "-654.5 -1733.39 225.29", "-724.76 -1444.14 3",
                "-724.76 -1444.14 180", "-342.14 -1009.58 325.72", "-342.14 -1009.58 325.72", "272.82 -311.62 377.04" };
            using (var game = new GameRun(new[] { typeof(FlightSchoolScript) }))
            {
                game.Do("at -906.78 -2978.55 13.99\ntick 2\nkey E\ntick 2\nkey Enter");
                for (int i = 0; i < 10; i++)
                {
                    int answer = Theory.Single(t => GameState.ScreenText.Any(s => s.Contains(t.Question))).Answer;
                    game.Do(string.Concat(Enumerable.Repeat("key Down\n", answer)) + "key Enter");
                }
                // W goes down and stays down, so the helicopter is still under throttle when it
                // reaches the 275 m point.
                game.Do("tick 2\nkey E\ntick 2\nkey Enter\ntick 40\nhold W 2" + string.Concat(route.Select(p => $"\nat {p}\ntick 1")) + "\ndown W\nat 1537.43 223.5 275.31\ntick 1");
                // Stage 11 begins at the 275 m checkpoint with the helicopter still moving.
                Assert.False(GameState.Get(game.Player.Vehicle).Extra.ContainsKey("engineOff"));
                game.Do("up W\ntick 2");
                Assert.Contains("Follow the standard route", game.Output);
                // The standard route, then the finish where its blip points.
                game.Do(string.Concat(new[] { "1629.28 458.26 316.58", "1381.11 851.3 341.79", "1019.41 1081.33 422.95", "459.18 1064.86 467.63", "-172.72 740 467.55",
                    "-659.26 78.28 467.23", "-1062.23 -1104.36 466.89", "-1243.65 -2236.99 330.28", "-1204.14 -2673.27 195.58", "-1228.37 -3284.31 50.86" }.Select(p => $"at {p}\ntick 1\n")));
                var finish = GameState.Blips.Values.Single(b => b.Exists && b.Name == "Finish").Position;
                // Invariant formatting writes the blip's coordinates with a '.' decimal point,
                // whatever culture the machine uses.
                game.Do(FormattableString.Invariant($"at {finish.X} {finish.Y} {finish.Z}\ntick 1\nkey E\ntick 1"));
                Assert.Contains("Helicopter flight completed!", game.Output);
            }
        }
    }
}
