// Starts scripts the way the host does, in a fresh game folder, and drives them with host commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GameStandIn;
using ScriptHost;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public sealed class GameRun : IDisposable
    {
        static readonly string home = Environment.CurrentDirectory;
        public readonly string Folder;
        readonly Host host = new Host();

        /// <summary>The data files that ship: 001_BlackMarketSP/scripts for the game folder's scripts/, 001_BlackMarketSP/game for the game folder.</summary>
        static readonly string shipped = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../001_BlackMarketSP"));

        /// <summary>A game folder with the shipped data files and the given files (relative path, text), then the scripts started.</summary>
        public GameRun(Type[] scripts, params (string Path, string Text)[] files)
        {
            Folder = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "scripts"));
            foreach (var (from, to) in new[] { ("scripts", "scripts"), ("game", "") })
                foreach (var data in Directory.GetFiles(Path.Combine(shipped, from), "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(Folder, to, data.Substring(shipped.Length + from.Length + 2));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(data, target);
                }
            Environment.CurrentDirectory = Folder;
            foreach (var f in files) { Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(f.Path))); File.WriteAllText(f.Path, f.Text); }
            GameState.Reset();
            GameState.Out = TextWriter.Null;
            ScriptDomain.Start(scripts);
            host.Frames(1);
        }

        /// <summary>Runs host commands, one a line.</summary>
        public GameRun Do(string commands)
        {
            foreach (var line in commands.Split('\n')) host.Execute(line);
            return this;
        }

        public string Output => string.Join("\n", GameState.Log);
        public EntityData Player => GameState.Player;
        public int Money => GameState.PlayerMoney;
        public string Read(string path) => File.Exists(path) ? File.ReadAllText(path) : "";

        public void Dispose()
        {
            var started = ScriptDomain.Runners.Select(r => r.Type).ToArray();
            ScriptDomain.AbortAll();
            // A script's static Instance and open menu belong to this game; the next test's game starts without them.
            foreach (var property in started.SelectMany(t => t.Assembly.GetTypes()).Distinct()
                .SelectMany(t => new[] { "Instance", "IsMenuOpen" }.Select(n => t.GetProperty(n, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))).Where(p => p != null && p.CanWrite))
                property.SetValue(null, property.PropertyType == typeof(bool) ? (object)false : null);
            Environment.CurrentDirectory = home;
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
