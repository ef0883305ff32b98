// Stand-in for the host API's Script base class (v2 and v3): the host runs it on its own thread (GameStandIn.ScriptRunner).
using System;
using System.Windows.Forms;
using GameStandIn;

namespace GTA
{
    public abstract class Script : IScriptEvents
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event EventHandler Aborted;
        public int Interval { get; set; }
        public string Name => GetType().FullName;
        public string Filename => GetType().Assembly.Location;
        public string BaseDirectory => System.IO.Path.GetDirectoryName(Filename);
        public bool IsRunning => true;
        public bool IsPaused { get; private set; }

        ScriptSettings settings;
        /// <summary>The ini beside the script's assembly, named after it.</summary>
        public ScriptSettings Settings => settings ?? (settings = ScriptSettings.Load(System.IO.Path.ChangeExtension(Filename, ".ini")));

        public static void Wait(int ms) => ScriptRunner.WaitCurrent(ms);
        public static void Yield() => ScriptRunner.YieldCurrent();
        public void Abort() => ScriptRunner.Current?.Finish();
        public void Pause() => IsPaused = true;
        public void Resume() => IsPaused = false;

        void IScriptEvents.RaiseTick() { if (!IsPaused) Tick?.Invoke(this, EventArgs.Empty); }
        void IScriptEvents.RaiseKey(KeyEventArgs e, bool down) { (down ? KeyDown : KeyUp)?.Invoke(this, e); }
        void IScriptEvents.RaiseAborted() => Aborted?.Invoke(this, EventArgs.Empty);
    }
}
