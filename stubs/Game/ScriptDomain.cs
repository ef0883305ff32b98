// Stand-in for the script host's scheduler (the host's part and no more): each script runs on its own thread, one
// at a time; Wait/Yield hand control back to the host until the next frame or until that much game time passed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GameStandIn
{
    /// <summary>What an API stand-in's Script class offers the host.</summary>
    public interface IScriptEvents
    {
        int Interval { get; }
        void RaiseTick();
        void RaiseKey(KeyEventArgs e, bool down);
        void RaiseAborted();
    }

    public sealed class ScriptRunner
    {
        [ThreadStatic] public static ScriptRunner Current;
        public readonly Type Type;
        public object Instance;
        public bool Finished;
        bool aborting;
        int nextTick;
        readonly SemaphoreSlim resume = new SemaphoreSlim(0), done = new SemaphoreSlim(0);
        readonly Queue<(KeyEventArgs, bool)> keys = new Queue<(KeyEventArgs, bool)>();
        readonly Thread thread;

        public ScriptRunner(Type type)
        {
            Type = type;
            thread = new Thread(Main) { IsBackground = true, Name = type.FullName };
            thread.Start();
        }

        public void QueueKey(KeyEventArgs e, bool down) { lock (keys) keys.Enqueue((e, down)); }

        /// <summary>Runs this script for one frame; returns when it yields.</summary>
        public void RunFrame(bool abort = false)
        {
            if (Finished) return;
            aborting = abort;
            resume.Release();
            if (!done.Wait(20000))
            {
                GameState.Print($"[error] {Type.Name}: did not yield within 20 s; stopped");
                Finished = true;
            }
        }

        void Main()
        {
            Current = this;
            resume.Wait();
            try
            {
                try { Instance = Activator.CreateInstance(Type); }
                catch (TargetInvocationException ex) when (ex.InnerException != null) { throw ex.InnerException; }
                var events = (IScriptEvents)Instance;
                while (!aborting)
                {
                    while (true)
                    {
                        (KeyEventArgs e, bool down) k;
                        lock (keys) { if (keys.Count == 0) break; k = keys.Dequeue(); }
                        events.RaiseKey(k.e, k.down);
                    }
                    if (GameState.GameTime >= nextTick)
                    {
                        nextTick = GameState.GameTime + Math.Max(0, events.Interval);
                        events.RaiseTick();
                    }
                    Yield();
                }
            }
            catch (ThreadAbortException) { Thread.ResetAbort(); }
            catch (Exception ex)
            {
                GameState.Print($"[error] {Type.Name}: {ex.GetType().Name}: {ex.Message}{Environment.NewLine}{ex.StackTrace}");
            }
            if (aborting && Instance is IScriptEvents ev)
            {
                try { ev.RaiseAborted(); } catch (Exception ex) { GameState.Print($"[error] {Type.Name}: {ex.Message}"); }
            }
            Finished = true;
            done.Release();
        }

        /// <summary>Hands control back to the host until the next frame.</summary>
        public void Yield()
        {
            // The host quits: the script's thread is aborted, as the real host does.
            if (aborting) Thread.CurrentThread.Abort();
            done.Release();
            resume.Wait();
            if (aborting) Thread.CurrentThread.Abort();
        }

        /// <summary>Hands control back until at least ms of game time have passed (one frame at least).</summary>
        public void Wait(int ms)
        {
            int until = GameState.GameTime + ms;
            do Yield(); while (GameState.GameTime < until);
        }

        public static void WaitCurrent(int ms)
        {
            if (Current == null) Thread.Sleep(0);
            else Current.Wait(ms);
        }

        public static void YieldCurrent()
        {
            if (Current != null) Current.Yield();
        }
    }

    /// <summary>The scripts the host started, and the frame loop.</summary>
    public static class ScriptDomain
    {
        public static readonly List<ScriptRunner> Runners = new List<ScriptRunner>();
        public static readonly HashSet<int> ControlsHeld = new HashSet<int>();
        /// <summary>The keys held down now (Game.IsKeyPressed).</summary>
        public static readonly HashSet<Keys> KeysHeld = new HashSet<Keys>();

        /// <summary>Every public, non-abstract class deriving from a type named GTA.Script.</summary>
        public static IEnumerable<Type> ScriptTypes(Assembly assembly)
        {
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
            foreach (var t in types)
            {
                if (!t.IsPublic || t.IsAbstract || t.IsGenericTypeDefinition) continue;
                for (var b = t.BaseType; b != null; b = b.BaseType)
                    if (b.FullName == "GTA.Script") { yield return t; break; }
            }
        }

        public static void Start(IEnumerable<Type> types)
        {
            foreach (var t in types) Runners.Add(new ScriptRunner(t));
        }

        public static void RunFrame()
        {
            GameState.BeginFrame(ControlsHeld);
            foreach (var r in Runners.ToList()) r.RunFrame();
            GameState.EndFrame();
        }

        public static void QueueKey(Keys key, bool down)
        {
            var e = new KeyEventArgs(key);
            if (down) KeysHeld.Add(key); else KeysHeld.Remove(key);
            foreach (var r in Runners) r.QueueKey(e, down);
        }

        public static void AbortAll()
        {
            foreach (var r in Runners) r.RunFrame(abort: true);
            Runners.Clear();
            ControlsHeld.Clear();
            KeysHeld.Clear();
        }
    }
}
