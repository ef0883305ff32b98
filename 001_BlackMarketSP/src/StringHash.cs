/// <summary>
/// Computes the 32-bit FNV-1a hash of a string one UTF-16 char at a time, returning 0 for null.
/// </summary>
internal sealed class StringHash
{
    internal static uint Fnv1a(string text)
    {
        uint hash = default;
        if (text != null)
        {
            hash = 2166136261U;
            for (int i = 0; i < text.Length; ++i)
            {
                hash = (text[i] ^ hash) * 16777619U;
            }
        }
        return hash;
    }
}
