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

        public static void Wait(int ms) => ScriptRunner.WaitCurrent(ms);
        public static void Yield() => ScriptRunner.YieldCurrent();

        void IScriptEvents.RaiseTick() { Tick?.Invoke(this, EventArgs.Empty); }
        void IScriptEvents.RaiseKey(KeyEventArgs e, bool down) { (down ? KeyDown : KeyUp)?.Invoke(this, e); }
        void IScriptEvents.RaiseAborted() => Aborted?.Invoke(this, EventArgs.Empty);
    }
}
