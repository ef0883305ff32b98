// Stand-in for the host's v3 GTA.Chrono: the game clock from the game state.
using System;

namespace GTA.Chrono
{
    public struct GameClockTime
    {
        public int Hour, Minute;
    }

    public static class GameClock
    {
        public static GameClockTime TimeOfDay => new GameClockTime { Hour = GameStandIn.GameState.ClockHour, Minute = GameStandIn.GameState.ClockMinute };
        public static DayOfWeek DayOfWeek => GameStandIn.GameState.DayOfWeek;
    }
}
