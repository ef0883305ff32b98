// Stand-in for the host API's GTA.Native: Function.Call hands the native's name and plain arguments to the game
// stand-in (GameStandIn.Natives).
using System;
using GameStandIn;
using GTA.Math;

namespace GTA.Native
{
    /// <summary>
    /// Function.Call turns each InputArgument into a plain value with Plain (handles and enums
    /// become int, 64-bit numbers are cut to int, doubles become float), takes the native's name
    /// from Hash or Natives.NameOf, runs it through Natives.Call and converts the result back with
    /// Convert.
    /// </summary>
    public class InputArgument
    {
        internal readonly object Value;
        public InputArgument(object value) { Value = value; }
        public InputArgument(IntPtr value) { Value = value; }
        internal object Plain()
        {
            switch (Value)
            {
                case null: return 0;
                case INativeValue n: return n.NativeValue;
                case OutputArgument o: return o.Out;
                case Enum e: return Convert.ToInt32(e);
                case uint u: return unchecked((int)u);
                case long l: return (int)l;
                case ulong ul: return unchecked((int)ul);
                case double d: return (float)d;
                default: return Value;
            }
        }
        public static implicit operator InputArgument(bool v) => new InputArgument(v);
        public static implicit operator InputArgument(byte v) => new InputArgument((int)v);
        public static implicit operator InputArgument(int v) => new InputArgument(v);
        public static implicit operator InputArgument(uint v) => new InputArgument(v);
        public static implicit operator InputArgument(float v) => new InputArgument(v);
        public static implicit operator InputArgument(string v) => new InputArgument(v);
        public static implicit operator InputArgument(Enum v) => new InputArgument(v);
        public static implicit operator InputArgument(Entity v) => new InputArgument(v);
        public static implicit operator InputArgument(Player v) => new InputArgument(v);
        public static implicit operator InputArgument(Blip v) => new InputArgument(v);
        public static implicit operator InputArgument(Camera v) => new InputArgument(v);
        public static implicit operator InputArgument(Model v) => new InputArgument(v);
        public static implicit operator InputArgument(OutputArgument v) => new InputArgument(v);
        // Called by the phone, radial menu, traffic and real estate (ui.cs): a pointer the native writes into.
        public static unsafe implicit operator InputArgument(void* v) => new InputArgument(new IntPtr(v));
    }

    /// <summary>A value a native writes into.</summary>
    public class OutputArgument : IDisposable
    {
        internal readonly OutValue Out = new OutValue();
        public OutputArgument() { }
        public T GetResult<T>() => Function.Convert<T>(Out.Value);
        /// <summary>
        /// Dispose does nothing here, since the value lives in a managed OutValue; the library's
        /// OutputArgument frees the native memory it allocated.
        /// </summary>
        public void Dispose() { }
    }

    internal interface INativeValue { int NativeValue { get; } }

    public static class Function
    {
        static string NameOf(Hash hash) => Enum.IsDefined(typeof(Hash), hash) ? hash.ToString() : Natives.NameOf(unchecked((ulong)hash));

        static object Invoke(Hash hash, InputArgument[] args)
        {
            var plain = new object[args?.Length ?? 0];
            for (int i = 0; i < plain.Length; i++) plain[i] = args[i]?.Plain() ?? 0;
            return Natives.Call(NameOf(hash), plain);
        }

        public static void Call(Hash hash, params InputArgument[] arguments) => Invoke(hash, arguments);
        public static T Call<T>(Hash hash, params InputArgument[] arguments) => Convert<T>(Invoke(hash, arguments));

        internal static T Convert<T>(object value)
        {
            var t = typeof(T);
            if (value == null) return t == typeof(string) ? (T)(object)null : default(T);
            if (value is T v) return v;
            if (value is V3 p3 && t == typeof(Vector3)) return (T)(object)Vector3.Of(p3);
            if (t == typeof(bool)) return (T)(object)(System.Convert.ToInt32(value) != 0);
            if (t == typeof(uint) && value is int n) return (T)(object)unchecked((uint)n);
            if (t.IsEnum) return (T)Enum.ToObject(t, System.Convert.ToInt32(value));
            if (typeof(Entity).IsAssignableFrom(t)) return (T)(object)Entity.FromHandle(System.Convert.ToInt32(value));
            if (t == typeof(Blip)) return (T)(object)new Blip(System.Convert.ToInt32(value));
            if (t == typeof(string)) return (T)(object)value.ToString();
            try { return (T)System.Convert.ChangeType(value, t); } catch (Exception) { return default(T); }
        }
    }
}
