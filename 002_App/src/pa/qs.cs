/*
 * Serves a fixed table of short strings by position. Each public accessor names one slice of the
 * shared byte buffer apv. On its first call it decodes that slice through apx and keeps the result
 * in apw, so later calls return the stored string without decoding again. The static constructor
 * builds both arrays before any static member can be used, so callers need no setup step and no
 * call order. An accessor's offset is the previous accessor's offset plus its length, and an entry
 * that is never called is never turned into a string.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using GTA;
using System.Windows.Forms;

namespace pa
{
  [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
  internal partial class qs
  {
    /// <summary>
    /// Shared UTF-8 buffer for every entry, which must be assigned before any accessor runs. The
    /// slices are laid end to end, each starting where the previous one ends, so the last one
    /// (0x1330 + 0x8 = 0x1338, i.e. 4920) is the smallest length this buffer can have.
    /// </summary>
    internal static byte[] apv;
    /// <summary>
    /// Per-index cache of decoded entries, which must be assigned before any accessor runs. A null
    /// slot means "not decoded yet". Indices run 0 to 535, so the array needs at least 536 slots.
    /// </summary>
    internal static string[] apw;

    /// <summary>
    /// The byte table is not part of this source: apv is a blank placeholder of filler letters from a
    /// fixed-seed Random (no text), sized for every slot, so that different slices differ.
    /// </summary>
    static qs()
    {
      // The fixed seed makes this Random produce the same sequence on every run of the same
      // runtime. Next(26) returns 0 to 25, so each byte written below falls between 'a' (97) and
      // 'z' (122). Each of those is a single-byte UTF-8 character, so in this fill a decoded entry
      // has exactly as many characters as its slice has bytes.
      var filler = new System.Random(376);
      // The size must reach at least the end of the last slice. If it were smaller, the accessors
      // whose slices pass the end would throw ArgumentOutOfRangeException from Encoding.GetString
      // on their first call, while earlier entries would still work.
      apv = new byte[0x1338];
      // Overwrites every position of the freshly zeroed array, one draw per byte in index order.
      // For example, a draw of 3 gives 'a' + 3 = 100, which is 'd'. Because the draws run along
      // the array, the bytes at neighbouring offsets come from different draws.
      for (int i = 0; i < apv.Length; i++) apv[i] = (byte)('a' + filler.Next(26));
      // A new string array starts with every slot null, which the accessors read as "not decoded
      // yet". The first call of any accessor therefore goes through apx. The highest slot used is
      // 535, by PX(), so 536 is the exact count needed.
      apw = new string[536];
    }

    /// <summary>
    /// Decodes one slice and files it in the cache. index chooses the apw slot, while offset and
    /// length choose the bytes in apv. It does not check whether the slot is already filled; the
    /// accessors do that with their ?? test. A direct call would simply decode again and replace
    /// whatever the slot held.
    /// </summary>
    static string apx(int index, int offset, int length)
    {
      // Reads length bytes starting at offset. The call throws ArgumentOutOfRangeException if
      // offset plus length runs past apv's end. The standard UTF8 encoding replaces malformed byte
      // sequences with U+FFFD instead of throwing, so a slice that cut a multi-byte character in
      // two would not fail here.
      string value = Encoding.UTF8.GetString(apv, offset, length);
      // Storing before returning is what makes the next call of the same accessor take the cached
      // branch. Without this line, every call would decode again and allocate a new string. For
      // example, the first A() call finds apw[0] null, decodes bytes 0 to 5 and stores them, and
      // the second call returns apw[0] directly.
      apw[index] = value;
      // Returns the very reference just stored, so the first call and every later cached call hand
      // out the same string instance.
      return (value);
    }
    
    /// <summary>
    /// The ?? operator evaluates its right side only when the left side is null. apx therefore runs
    /// once per slot, and later calls cost a single array read. The decimal cache index and the hex
    /// index given to apx must name the same slot, as 0 and 0x0 do here. If they differed, the
    /// decoded value would be filed in the wrong slot and this accessor would decode on every call.
    /// </summary>
    public static string A() => apw[0] ?? apx(0x0, 0x0, 0x6);
    /// <summary>
    /// Starts where A() ends: 0x0 + 0x6 = 0x6. Its 0x1E = 30 bytes run from offset 6 up to 36,
    /// which is 0x24, the offset B() uses next.
    /// </summary>
    public static string a() => apw[1] ?? apx(0x1, 0x6, 0x1E);
    /// <summary>
    /// A short slice: 0x24 + 0x4 = 0x28, which is where b() begins. Inserting or lengthening a
    /// slice here would shift the offsets of all later entries.
    /// </summary>
    public static string B() => apw[2] ?? apx(0x2, 0x24, 0x4);
    public static string b() => apw[3] ?? apx(0x3, 0x28, 0x4);
    public static string C() => apw[4] ?? apx(0x4, 0x2C, 0x8);
    public static string c() => apw[5] ?? apx(0x5, 0x34, 0x7);
    public static string D() => apw[6] ?? apx(0x6, 0x3B, 0x5);
    public static string d() => apw[7] ?? apx(0x7, 0x40, 0x6);
    public static string E() => apw[8] ?? apx(0x8, 0x46, 0x6);
    public static string e() => apw[9] ?? apx(0x9, 0x4C, 0x4);
    public static string F() => apw[10] ?? apx(0xA, 0x50, 0x8);
    public static string f() => apw[11] ?? apx(0xB, 0x58, 0x5);
    public static string G() => apw[12] ?? apx(0xC, 0x5D, 0x6);
    public static string g() => apw[13] ?? apx(0xD, 0x63, 0xB);
    public static string H() => apw[14] ?? apx(0xE, 0x6E, 0x4);
    public static string h() => apw[15] ?? apx(0xF, 0x72, 0x7);
    /// <summary>
    /// 0x79 = 121, plus 0x10 = 16 bytes, ends at 137 = 0x89. That is i()'s offset on the next line,
    /// and i() also takes 16 bytes.
    /// </summary>
    public static string I() => apw[16] ?? apx(0x10, 0x79, 0x10);
    public static string i() => apw[17] ?? apx(0x11, 0x89, 0x10);
    public static string J() => apw[18] ?? apx(0x12, 0x99, 0x1A);
    public static string j() => apw[19] ?? apx(0x13, 0xB3, 0x10);
    public static string K() => apw[20] ?? apx(0x14, 0xC3, 0x3);
    public static string k() => apw[21] ?? apx(0x15, 0xC6, 0x2);
    /// <summary>
    /// A 32-byte slice (0x20): 0xC8 = 200 plus 32 gives 232 = 0xE8, which is where l() begins.
    /// </summary>
    public static string L() => apw[22] ?? apx(0x16, 0xC8, 0x20);
    public static string l() => apw[23] ?? apx(0x17, 0xE8, 0x10);
    /// <summary>
    /// The length is zero, so this reads no bytes and its end equals its start, 0xF8. That is why
    /// m() below begins at the same offset. The decoded result is still a non-null string, so the
    /// ?? test finds it cached on later calls just as for any other entry.
    /// </summary>
    public static string M() => apw[24] ?? apx(0x18, 0xF8, 0x0);
    /// <summary>
    /// Shares offset 0xF8 with M() only because M()'s slice is empty. Its own 13 bytes (0xD) end at
    /// 0x105, where N() begins.
    /// </summary>
    public static string m() => apw[25] ?? apx(0x19, 0xF8, 0xD);
    public static string N() => apw[26] ?? apx(0x1A, 0x105, 0x9);
    public static string n() => apw[27] ?? apx(0x1B, 0x10E, 0x4);
    /// <summary>
    /// A one-byte slice at 0x112. With the constructor's a-to-z fill this decodes to a single
    /// character, and the next entry starts one byte later at 0x113.
    /// </summary>
    public static string O() => apw[28] ?? apx(0x1C, 0x112, 0x1);
    public static string o() => apw[29] ?? apx(0x1D, 0x113, 0x8);
    public static string P() => apw[30] ?? apx(0x1E, 0x11B, 0xA);
    public static string p() => apw[31] ?? apx(0x1F, 0x125, 0x9);
    public static string Q() => apw[32] ?? apx(0x20, 0x12E, 0xA);
    public static string q() => apw[33] ?? apx(0x21, 0x138, 0x12);
    public static string R() => apw[34] ?? apx(0x22, 0x14A, 0x8);
    public static string r() => apw[35] ?? apx(0x23, 0x152, 0x7);
    public static string S() => apw[36] ?? apx(0x24, 0x159, 0x4);
    public static string s() => apw[37] ?? apx(0x25, 0x15D, 0x6);
    /// <summary>
    /// One of the longer slices: 0x36 = 54 bytes from 0x163 = 355 end at 409 = 0x199, the offset
    /// t() uses.
    /// </summary>
    public static string T() => apw[38] ?? apx(0x26, 0x163, 0x36);
    public static string t() => apw[39] ?? apx(0x27, 0x199, 0x15);
    public static string U() => apw[40] ?? apx(0x28, 0x1AE, 0x15);
    public static string u() => apw[41] ?? apx(0x29, 0x1C3, 0xD);
    public static string V() => apw[42] ?? apx(0x2A, 0x1D0, 0x17);
    public static string v() => apw[43] ?? apx(0x2B, 0x1E7, 0x5);
    public static string W() => apw[44] ?? apx(0x2C, 0x1EC, 0x8);
    public static string w() => apw[45] ?? apx(0x2D, 0x1F4, 0x9);
    public static string X() => apw[46] ?? apx(0x2E, 0x1FD, 0xC);
    public static string x() => apw[47] ?? apx(0x2F, 0x209, 0x7);
    public static string Y() => apw[48] ?? apx(0x30, 0x210, 0xB);
    public static string y() => apw[49] ?? apx(0x31, 0x21B, 0xA);
    public static string Z() => apw[50] ?? apx(0x32, 0x225, 0xA);
    public static string z() => apw[51] ?? apx(0x33, 0x22F, 0x7);
    public static string aA() => apw[52] ?? apx(0x34, 0x236, 0xF);
    public static string aa() => apw[53] ?? apx(0x35, 0x245, 0x12);
    public static string aB() => apw[54] ?? apx(0x36, 0x257, 0x8);
    public static string ab() => apw[55] ?? apx(0x37, 0x25F, 0xA);
    public static string aC() => apw[56] ?? apx(0x38, 0x269, 0xB);
    public static string ac() => apw[57] ?? apx(0x39, 0x274, 0x5);
    public static string aD() => apw[58] ?? apx(0x3A, 0x279, 0x3);
    public static string ad() => apw[59] ?? apx(0x3B, 0x27C, 0x3);
    public static string aE() => apw[60] ?? apx(0x3C, 0x27F, 0x7);
    public static string ae() => apw[61] ?? apx(0x3D, 0x286, 0x7);
    public static string aF() => apw[62] ?? apx(0x3E, 0x28D, 0x7);
    public static string af() => apw[63] ?? apx(0x3F, 0x294, 0x6);
    public static string aG() => apw[64] ?? apx(0x40, 0x29A, 0x6);
    public static string ag() => apw[65] ?? apx(0x41, 0x2A0, 0x6);
    public static string aH() => apw[66] ?? apx(0x42, 0x2A6, 0x5);
    public static string ah() => apw[67] ?? apx(0x43, 0x2AB, 0x8);
    public static string aI() => apw[68] ?? apx(0x44, 0x2B3, 0x8);
    public static string ai() => apw[69] ?? apx(0x45, 0x2BB, 0x4);
    public static string aJ() => apw[70] ?? apx(0x46, 0x2BF, 0x10);
    public static string aj() => apw[71] ?? apx(0x47, 0x2CF, 0x9);
    public static string aK() => apw[72] ?? apx(0x48, 0x2D8, 0x9);
    public static string ak() => apw[73] ?? apx(0x49, 0x2E1, 0x5);
    public static string aL() => apw[74] ?? apx(0x4A, 0x2E6, 0x5);
    public static string al() => apw[75] ?? apx(0x4B, 0x2EB, 0x5);
    public static string aM() => apw[76] ?? apx(0x4C, 0x2F0, 0x5);
    public static string am() => apw[77] ?? apx(0x4D, 0x2F5, 0x4);
    public static string aN() => apw[78] ?? apx(0x4E, 0x2F9, 0x9);
    public static string an() => apw[79] ?? apx(0x4F, 0x302, 0x9);
    /// <summary>
    /// 0x29 = 41 bytes from 0x30B = 779 end at 820 = 0x334, where ao() begins.
    /// </summary>
    public static string aO() => apw[80] ?? apx(0x50, 0x30B, 0x29);
    public static string ao() => apw[81] ?? apx(0x51, 0x334, 0x10);
    public static string aP() => apw[82] ?? apx(0x52, 0x344, 0xB);
    public static string ap() => apw[83] ?? apx(0x53, 0x34F, 0x8);
    public static string aQ() => apw[84] ?? apx(0x54, 0x357, 0x8);
    /// <summary>
    /// Another one-byte slice: 0x35F + 0x1 = 0x360, the offset of aR() on the next line.
    /// </summary>
    public static string aq() => apw[85] ?? apx(0x55, 0x35F, 0x1);
    public static string aR() => apw[86] ?? apx(0x56, 0x360, 0x1D);
    public static string ar() => apw[87] ?? apx(0x57, 0x37D, 0xD);
    public static string aS() => apw[88] ?? apx(0x58, 0x38A, 0xE);
    /// <summary>
    /// as is a reserved C# keyword, so the @ prefix is required for it to be used as a method name.
    /// Callers must also write the prefix, as qs.@as().
    /// </summary>
    public static string @as() => apw[89] ?? apx(0x59, 0x398, 0x1C);
    public static string aT() => apw[90] ?? apx(0x5A, 0x3B4, 0x7);
    public static string at() => apw[91] ?? apx(0x5B, 0x3BB, 0x1B);
    public static string aU() => apw[92] ?? apx(0x5C, 0x3D6, 0x16);
    public static string au() => apw[93] ?? apx(0x5D, 0x3EC, 0x17);
    public static string aV() => apw[94] ?? apx(0x5E, 0x403, 0x14);
    public static string av() => apw[95] ?? apx(0x5F, 0x417, 0x10);
    public static string aW() => apw[96] ?? apx(0x60, 0x427, 0xB);
    public static string aw() => apw[97] ?? apx(0x61, 0x432, 0x3);
    public static string aX() => apw[98] ?? apx(0x62, 0x435, 0x3);
    public static string ax() => apw[99] ?? apx(0x63, 0x438, 0x16);
    public static string aY() => apw[100] ?? apx(0x64, 0x44E, 0xB);
    public static string ay() => apw[101] ?? apx(0x65, 0x459, 0xB);
    public static string aZ() => apw[102] ?? apx(0x66, 0x464, 0x11);
    public static string az() => apw[103] ?? apx(0x67, 0x475, 0x6);
    public static string BA() => apw[104] ?? apx(0x68, 0x47B, 0xF);
    public static string Ba() => apw[105] ?? apx(0x69, 0x48A, 0xF);
    public static string BB() => apw[106] ?? apx(0x6A, 0x499, 0x16);
    public static string Bb() => apw[107] ?? apx(0x6B, 0x4AF, 0x12);
    public static string BC() => apw[108] ?? apx(0x6C, 0x4C1, 0x1B);
    public static string Bc() => apw[109] ?? apx(0x6D, 0x4DC, 0x5);
    public static string BD() => apw[110] ?? apx(0x6E, 0x4E1, 0x12);
    public static string Bd() => apw[111] ?? apx(0x6F, 0x4F3, 0x15);
    public static string BE() => apw[112] ?? apx(0x70, 0x508, 0xD);
    public static string Be() => apw[113] ?? apx(0x71, 0x515, 0x10);
    public static string BF() => apw[114] ?? apx(0x72, 0x525, 0x4);
    public static string Bf() => apw[115] ?? apx(0x73, 0x529, 0xD);
    public static string BG() => apw[116] ?? apx(0x74, 0x536, 0x5);
    public static string Bg() => apw[117] ?? apx(0x75, 0x53B, 0xE);
    public static string BH() => apw[118] ?? apx(0x76, 0x549, 0x4);
    public static string Bh() => apw[119] ?? apx(0x77, 0x54D, 0x3);
    public static string BI() => apw[120] ?? apx(0x78, 0x550, 0x1);
    public static string Bi() => apw[121] ?? apx(0x79, 0x551, 0x7);
    public static string BJ() => apw[122] ?? apx(0x7A, 0x558, 0x2);
    public static string Bj() => apw[123] ?? apx(0x7B, 0x55A, 0x3);
    public static string BK() => apw[124] ?? apx(0x7C, 0x55D, 0x3);
    public static string Bk() => apw[125] ?? apx(0x7D, 0x560, 0xA);
    public static string BL() => apw[126] ?? apx(0x7E, 0x56A, 0x9);
    public static string Bl() => apw[127] ?? apx(0x7F, 0x573, 0x3);
    public static string BM() => apw[128] ?? apx(0x80, 0x576, 0x3);
    public static string Bm() => apw[129] ?? apx(0x81, 0x579, 0xB);
    public static string BN() => apw[130] ?? apx(0x82, 0x584, 0x8);
    public static string Bn() => apw[131] ?? apx(0x83, 0x58C, 0x4);
    public static string BO() => apw[132] ?? apx(0x84, 0x590, 0x6);
    public static string Bo() => apw[133] ?? apx(0x85, 0x596, 0x6);
    public static string BP() => apw[134] ?? apx(0x86, 0x59C, 0x4);
    public static string Bp() => apw[135] ?? apx(0x87, 0x5A0, 0x4);
    public static string BQ() => apw[136] ?? apx(0x88, 0x5A4, 0x1C);
    public static string Bq() => apw[137] ?? apx(0x89, 0x5C0, 0xA);
    public static string BR() => apw[138] ?? apx(0x8A, 0x5CA, 0x22);
    public static string Br() => apw[139] ?? apx(0x8B, 0x5EC, 0x10);
    public static string BS() => apw[140] ?? apx(0x8C, 0x5FC, 0x15);
    public static string Bs() => apw[141] ?? apx(0x8D, 0x611, 0x6);
    public static string BT() => apw[142] ?? apx(0x8E, 0x617, 0x7);
    public static string Bt() => apw[143] ?? apx(0x8F, 0x61E, 0x8);
    public static string BU() => apw[144] ?? apx(0x90, 0x626, 0x6);
    public static string Bu() => apw[145] ?? apx(0x91, 0x62C, 0x4);
    public static string BV() => apw[146] ?? apx(0x92, 0x630, 0x4);
    public static string Bv() => apw[147] ?? apx(0x93, 0x634, 0x6);
    /// <summary>
    /// 0x28 = 40 bytes from 0x63A = 1594 end at 1634 = 0x662. The two one-byte entries Bw() and
    /// BX() follow there.
    /// </summary>
    public static string BW() => apw[148] ?? apx(0x94, 0x63A, 0x28);
    /// <summary>
    /// A single byte at 0x662. BX() takes the very next byte, 0x663, and Bx() resumes at 0x664.
    /// </summary>
    public static string Bw() => apw[149] ?? apx(0x95, 0x662, 0x1);
    public static string BX() => apw[150] ?? apx(0x96, 0x663, 0x1);
    public static string Bx() => apw[151] ?? apx(0x97, 0x664, 0x12);
    public static string BY() => apw[152] ?? apx(0x98, 0x676, 0xA);
    public static string By() => apw[153] ?? apx(0x99, 0x680, 0xC);
    public static string BZ() => apw[154] ?? apx(0x9A, 0x68C, 0x4);
    public static string Bz() => apw[155] ?? apx(0x9B, 0x690, 0x4);
    public static string bA() => apw[156] ?? apx(0x9C, 0x694, 0x14);
    public static string ba() => apw[157] ?? apx(0x9D, 0x6A8, 0xF);
    public static string bB() => apw[158] ?? apx(0x9E, 0x6B7, 0xD);
    public static string bb() => apw[159] ?? apx(0x9F, 0x6C4, 0xF);
    public static string bC() => apw[160] ?? apx(0xA0, 0x6D3, 0xD);
    public static string bc() => apw[161] ?? apx(0xA1, 0x6E0, 0x10);
    public static string bD() => apw[162] ?? apx(0xA2, 0x6F0, 0xF);
    public static string bd() => apw[163] ?? apx(0xA3, 0x6FF, 0xF);
    public static string bE() => apw[164] ?? apx(0xA4, 0x70E, 0xD);
    public static string be() => apw[165] ?? apx(0xA5, 0x71B, 0xD);
    public static string bF() => apw[166] ?? apx(0xA6, 0x728, 0xD);
    public static string bf() => apw[167] ?? apx(0xA7, 0x735, 0xD);
    public static string bG() => apw[168] ?? apx(0xA8, 0x742, 0xD);
    public static string bg() => apw[169] ?? apx(0xA9, 0x74F, 0xD);
    public static string bH() => apw[170] ?? apx(0xAA, 0x75C, 0x10);
    public static string bh() => apw[171] ?? apx(0xAB, 0x76C, 0x10);
    public static string bI() => apw[172] ?? apx(0xAC, 0x77C, 0xD);
    public static string bi() => apw[173] ?? apx(0xAD, 0x789, 0xD);
    public static string bJ() => apw[174] ?? apx(0xAE, 0x796, 0xF);
    public static string bj() => apw[175] ?? apx(0xAF, 0x7A5, 0xD);
    public static string bK() => apw[176] ?? apx(0xB0, 0x7B2, 0xF);
    public static string bk() => apw[177] ?? apx(0xB1, 0x7C1, 0xF);
    public static string bL() => apw[178] ?? apx(0xB2, 0x7D0, 0x6);
    public static string bl() => apw[179] ?? apx(0xB3, 0x7D6, 0x6);
    public static string bM() => apw[180] ?? apx(0xB4, 0x7DC, 0x7);
    public static string bm() => apw[181] ?? apx(0xB5, 0x7E3, 0x7);
    public static string bN() => apw[182] ?? apx(0xB6, 0x7EA, 0x6);
    public static string bn() => apw[183] ?? apx(0xB7, 0x7F0, 0x8);
    public static string bO() => apw[184] ?? apx(0xB8, 0x7F8, 0x3);
    public static string bo() => apw[185] ?? apx(0xB9, 0x7FB, 0x3);
    public static string bP() => apw[186] ?? apx(0xBA, 0x7FE, 0x6);
    public static string bp() => apw[187] ?? apx(0xBB, 0x804, 0x6);
    public static string bQ() => apw[188] ?? apx(0xBC, 0x80A, 0x6);
    public static string bq() => apw[189] ?? apx(0xBD, 0x810, 0x6);
    public static string bR() => apw[190] ?? apx(0xBE, 0x816, 0x6);
    public static string br() => apw[191] ?? apx(0xBF, 0x81C, 0x6);
    public static string bS() => apw[192] ?? apx(0xC0, 0x822, 0x5);
    public static string bs() => apw[193] ?? apx(0xC1, 0x827, 0x7);
    public static string bT() => apw[194] ?? apx(0xC2, 0x82E, 0x7);
    public static string bt() => apw[195] ?? apx(0xC3, 0x835, 0x6);
    public static string bU() => apw[196] ?? apx(0xC4, 0x83B, 0x9);
    public static string bu() => apw[197] ?? apx(0xC5, 0x844, 0x9);
    public static string bV() => apw[198] ?? apx(0xC6, 0x84D, 0x4);
    public static string bv() => apw[199] ?? apx(0xC7, 0x851, 0x5);
    public static string bW() => apw[200] ?? apx(0xC8, 0x856, 0x8);
    public static string bw() => apw[201] ?? apx(0xC9, 0x85E, 0x6);
    public static string bX() => apw[202] ?? apx(0xCA, 0x864, 0x6);
    public static string bx() => apw[203] ?? apx(0xCB, 0x86A, 0x4);
    public static string bY() => apw[204] ?? apx(0xCC, 0x86E, 0x6);
    public static string by() => apw[205] ?? apx(0xCD, 0x874, 0x4);
    public static string bZ() => apw[206] ?? apx(0xCE, 0x878, 0x4);
    public static string bz() => apw[207] ?? apx(0xCF, 0x87C, 0x5);
    public static string CA() => apw[208] ?? apx(0xD0, 0x881, 0x4);
    public static string Ca() => apw[209] ?? apx(0xD1, 0x885, 0x5);
    public static string CB() => apw[210] ?? apx(0xD2, 0x88A, 0x7);
    public static string Cb() => apw[211] ?? apx(0xD3, 0x891, 0x5);
    public static string CC() => apw[212] ?? apx(0xD4, 0x896, 0x5);
    public static string Cc() => apw[213] ?? apx(0xD5, 0x89B, 0x6);
    public static string CD() => apw[214] ?? apx(0xD6, 0x8A1, 0x7);
    public static string Cd() => apw[215] ?? apx(0xD7, 0x8A8, 0x8);
    public static string CE() => apw[216] ?? apx(0xD8, 0x8B0, 0x5);
    public static string Ce() => apw[217] ?? apx(0xD9, 0x8B5, 0x5);
    public static string CF() => apw[218] ?? apx(0xDA, 0x8BA, 0x6);
    public static string Cf() => apw[219] ?? apx(0xDB, 0x8C0, 0x7);
    public static string CG() => apw[220] ?? apx(0xDC, 0x8C7, 0x6);
    public static string Cg() => apw[221] ?? apx(0xDD, 0x8CD, 0x4);
    public static string CH() => apw[222] ?? apx(0xDE, 0x8D1, 0x4);
    /// <summary>
    /// Starts a run of two-byte slices that continues through cE(). That run covers indices 223 to
    /// 268, which is 46 entries. At 2 bytes each they span 92 = 0x5C bytes, so 0x8D5 + 0x5C =
    /// 0x931, the offset ce() uses.
    /// </summary>
    public static string Ch() => apw[223] ?? apx(0xDF, 0x8D5, 0x2);
    public static string CI() => apw[224] ?? apx(0xE0, 0x8D7, 0x2);
    public static string Ci() => apw[225] ?? apx(0xE1, 0x8D9, 0x2);
    public static string CJ() => apw[226] ?? apx(0xE2, 0x8DB, 0x2);
    public static string Cj() => apw[227] ?? apx(0xE3, 0x8DD, 0x2);
    public static string CK() => apw[228] ?? apx(0xE4, 0x8DF, 0x2);
    public static string Ck() => apw[229] ?? apx(0xE5, 0x8E1, 0x2);
    public static string CL() => apw[230] ?? apx(0xE6, 0x8E3, 0x2);
    public static string Cl() => apw[231] ?? apx(0xE7, 0x8E5, 0x2);
    public static string CM() => apw[232] ?? apx(0xE8, 0x8E7, 0x2);
    public static string Cm() => apw[233] ?? apx(0xE9, 0x8E9, 0x2);
    public static string CN() => apw[234] ?? apx(0xEA, 0x8EB, 0x2);
    public static string Cn() => apw[235] ?? apx(0xEB, 0x8ED, 0x2);
    public static string CO() => apw[236] ?? apx(0xEC, 0x8EF, 0x2);
    public static string Co() => apw[237] ?? apx(0xED, 0x8F1, 0x2);
    public static string CP() => apw[238] ?? apx(0xEE, 0x8F3, 0x2);
    public static string Cp() => apw[239] ?? apx(0xEF, 0x8F5, 0x2);
    public static string CQ() => apw[240] ?? apx(0xF0, 0x8F7, 0x2);
    public static string Cq() => apw[241] ?? apx(0xF1, 0x8F9, 0x2);
    public static string CR() => apw[242] ?? apx(0xF2, 0x8FB, 0x2);
    public static string Cr() => apw[243] ?? apx(0xF3, 0x8FD, 0x2);
    public static string CS() => apw[244] ?? apx(0xF4, 0x8FF, 0x2);
    public static string Cs() => apw[245] ?? apx(0xF5, 0x901, 0x2);
    public static string CT() => apw[246] ?? apx(0xF6, 0x903, 0x2);
    public static string Ct() => apw[247] ?? apx(0xF7, 0x905, 0x2);
    public static string CU() => apw[248] ?? apx(0xF8, 0x907, 0x2);
    public static string Cu() => apw[249] ?? apx(0xF9, 0x909, 0x2);
    public static string CV() => apw[250] ?? apx(0xFA, 0x90B, 0x2);
    public static string Cv() => apw[251] ?? apx(0xFB, 0x90D, 0x2);
    public static string CW() => apw[252] ?? apx(0xFC, 0x90F, 0x2);
    public static string Cw() => apw[253] ?? apx(0xFD, 0x911, 0x2);
    public static string CX() => apw[254] ?? apx(0xFE, 0x913, 0x2);
    public static string Cx() => apw[255] ?? apx(0xFF, 0x915, 0x2);
    public static string CY() => apw[256] ?? apx(0x100, 0x917, 0x2);
    public static string Cy() => apw[257] ?? apx(0x101, 0x919, 0x2);
    public static string CZ() => apw[258] ?? apx(0x102, 0x91B, 0x2);
    public static string Cz() => apw[259] ?? apx(0x103, 0x91D, 0x2);
    public static string cA() => apw[260] ?? apx(0x104, 0x91F, 0x2);
    public static string ca() => apw[261] ?? apx(0x105, 0x921, 0x2);
    public static string cB() => apw[262] ?? apx(0x106, 0x923, 0x2);
    public static string cb() => apw[263] ?? apx(0x107, 0x925, 0x2);
    public static string cC() => apw[264] ?? apx(0x108, 0x927, 0x2);
    public static string cc() => apw[265] ?? apx(0x109, 0x929, 0x2);
    public static string cD() => apw[266] ?? apx(0x10A, 0x92B, 0x2);
    public static string cd() => apw[267] ?? apx(0x10B, 0x92D, 0x2);
    public static string cE() => apw[268] ?? apx(0x10C, 0x92F, 0x2);
    /// <summary>
    /// Ends the run of two-byte slices and goes back to varied lengths. Its 6 bytes from 0x931 end
    /// at 0x937, where cF() begins.
    /// </summary>
    public static string ce() => apw[269] ?? apx(0x10D, 0x931, 0x6);
    public static string cF() => apw[270] ?? apx(0x10E, 0x937, 0x7);
    public static string cf() => apw[271] ?? apx(0x10F, 0x93E, 0x5);
    public static string cG() => apw[272] ?? apx(0x110, 0x943, 0x1B);
    public static string cg() => apw[273] ?? apx(0x111, 0x95E, 0x7);
    public static string cH() => apw[274] ?? apx(0x112, 0x965, 0x4);
    public static string ch() => apw[275] ?? apx(0x113, 0x969, 0x4);
    public static string cI() => apw[276] ?? apx(0x114, 0x96D, 0xD);
    public static string ci() => apw[277] ?? apx(0x115, 0x97A, 0xD);
    public static string cJ() => apw[278] ?? apx(0x116, 0x987, 0x11);
    /// <summary>
    /// 0x26 = 38 bytes from 0x998 = 2456 end at 2494 = 0x9BE, the offset of cK().
    /// </summary>
    public static string cj() => apw[279] ?? apx(0x117, 0x998, 0x26);
    public static string cK() => apw[280] ?? apx(0x118, 0x9BE, 0x5);
    public static string ck() => apw[281] ?? apx(0x119, 0x9C3, 0xC);
    public static string cL() => apw[282] ?? apx(0x11A, 0x9CF, 0x20);
    public static string cl() => apw[283] ?? apx(0x11B, 0x9EF, 0x7);
    public static string cM() => apw[284] ?? apx(0x11C, 0x9F6, 0x2);
    public static string cm() => apw[285] ?? apx(0x11D, 0x9F8, 0x4);
    public static string cN() => apw[286] ?? apx(0x11E, 0x9FC, 0x4);
    public static string cn() => apw[287] ?? apx(0x11F, 0xA00, 0x7);
    public static string cO() => apw[288] ?? apx(0x120, 0xA07, 0x23);
    public static string co() => apw[289] ?? apx(0x121, 0xA2A, 0xE);
    public static string cP() => apw[290] ?? apx(0x122, 0xA38, 0xD);
    public static string cp() => apw[291] ?? apx(0x123, 0xA45, 0x5);
    public static string cQ() => apw[292] ?? apx(0x124, 0xA4A, 0x9);
    public static string cq() => apw[293] ?? apx(0x125, 0xA53, 0x8);
    public static string cR() => apw[294] ?? apx(0x126, 0xA5B, 0x24);
    public static string cr() => apw[295] ?? apx(0x127, 0xA7F, 0x5);
    public static string cS() => apw[296] ?? apx(0x128, 0xA84, 0xD);
    public static string cs() => apw[297] ?? apx(0x129, 0xA91, 0x12);
    /// <summary>
    /// Longer than its neighbours: 0x42 = 66 bytes from 0xAA3 = 2723 end at 2789 = 0xAE5, where
    /// ct() begins.
    /// </summary>
    public static string cT() => apw[298] ?? apx(0x12A, 0xAA3, 0x42);
    public static string ct() => apw[299] ?? apx(0x12B, 0xAE5, 0x11);
    public static string cU() => apw[300] ?? apx(0x12C, 0xAF6, 0x8);
    public static string cu() => apw[301] ?? apx(0x12D, 0xAFE, 0x3);
    public static string cV() => apw[302] ?? apx(0x12E, 0xB01, 0x10);
    public static string cv() => apw[303] ?? apx(0x12F, 0xB11, 0x3);
    public static string cW() => apw[304] ?? apx(0x130, 0xB14, 0x10);
    public static string cw() => apw[305] ?? apx(0x131, 0xB24, 0xB);
    public static string cX() => apw[306] ?? apx(0x132, 0xB2F, 0x1B);
    public static string cx() => apw[307] ?? apx(0x133, 0xB4A, 0x9);
    public static string cY() => apw[308] ?? apx(0x134, 0xB53, 0x1B);
    public static string cy() => apw[309] ?? apx(0x135, 0xB6E, 0x8);
    public static string cZ() => apw[310] ?? apx(0x136, 0xB76, 0xA);
    public static string cz() => apw[311] ?? apx(0x137, 0xB80, 0x10);
    public static string DA() => apw[312] ?? apx(0x138, 0xB90, 0x10);
    public static string Da() => apw[313] ?? apx(0x139, 0xBA0, 0x10);
    public static string DB() => apw[314] ?? apx(0x13A, 0xBB0, 0x12);
    public static string Db() => apw[315] ?? apx(0x13B, 0xBC2, 0xF);
    public static string DC() => apw[316] ?? apx(0x13C, 0xBD1, 0xE);
    public static string Dc() => apw[317] ?? apx(0x13D, 0xBDF, 0xD);
    public static string DD() => apw[318] ?? apx(0x13E, 0xBEC, 0x11);
    public static string Dd() => apw[319] ?? apx(0x13F, 0xBFD, 0x10);
    public static string DE() => apw[320] ?? apx(0x140, 0xC0D, 0xC);
    public static string De() => apw[321] ?? apx(0x141, 0xC19, 0xB);
    public static string DF() => apw[322] ?? apx(0x142, 0xC24, 0xE);
    public static string Df() => apw[323] ?? apx(0x143, 0xC32, 0xE);
    public static string DG() => apw[324] ?? apx(0x144, 0xC40, 0xE);
    public static string Dg() => apw[325] ?? apx(0x145, 0xC4E, 0xB);
    public static string DH() => apw[326] ?? apx(0x146, 0xC59, 0xA);
    public static string Dh() => apw[327] ?? apx(0x147, 0xC63, 0xA);
    public static string DI() => apw[328] ?? apx(0x148, 0xC6D, 0xE);
    public static string Di() => apw[329] ?? apx(0x149, 0xC7B, 0xE);
    public static string DJ() => apw[330] ?? apx(0x14A, 0xC89, 0xA);
    public static string Dj() => apw[331] ?? apx(0x14B, 0xC93, 0x11);
    public static string DK() => apw[332] ?? apx(0x14C, 0xCA4, 0xA);
    public static string Dk() => apw[333] ?? apx(0x14D, 0xCAE, 0x12);
    public static string DL() => apw[334] ?? apx(0x14E, 0xCC0, 0x8);
    public static string Dl() => apw[335] ?? apx(0x14F, 0xCC8, 0x7);
    public static string DM() => apw[336] ?? apx(0x150, 0xCCF, 0x9);
    public static string Dm() => apw[337] ?? apx(0x151, 0xCD8, 0x9);
    public static string DN() => apw[338] ?? apx(0x152, 0xCE1, 0x5);
    public static string Dn() => apw[339] ?? apx(0x153, 0xCE6, 0x9);
    public static string DO() => apw[340] ?? apx(0x154, 0xCEF, 0x7);
    public static string Do() => apw[341] ?? apx(0x155, 0xCF6, 0x5);
    public static string DP() => apw[342] ?? apx(0x156, 0xCFB, 0x8);
    public static string Dp() => apw[343] ?? apx(0x157, 0xD03, 0x8);
    public static string DQ() => apw[344] ?? apx(0x158, 0xD0B, 0xA);
    public static string Dq() => apw[345] ?? apx(0x159, 0xD15, 0x6);
    public static string DR() => apw[346] ?? apx(0x15A, 0xD1B, 0xB);
    public static string Dr() => apw[347] ?? apx(0x15B, 0xD26, 0x4);
    public static string DS() => apw[348] ?? apx(0x15C, 0xD2A, 0x8);
    public static string Ds() => apw[349] ?? apx(0x15D, 0xD32, 0xE);
    /// <summary>
    /// 0x13 = 19 bytes from 0xD40 = 3392 end at 3411 = 0xD53, the offset of Dt().
    /// </summary>
    public static string DT() => apw[350] ?? apx(0x15E, 0xD40, 0x13);
    public static string Dt() => apw[351] ?? apx(0x15F, 0xD53, 0x8);
    public static string DU() => apw[352] ?? apx(0x160, 0xD5B, 0x5);
    public static string Du() => apw[353] ?? apx(0x161, 0xD60, 0x7);
    public static string DV() => apw[354] ?? apx(0x162, 0xD67, 0xB);
    public static string Dv() => apw[355] ?? apx(0x163, 0xD72, 0x7);
    public static string DW() => apw[356] ?? apx(0x164, 0xD79, 0xD);
    public static string Dw() => apw[357] ?? apx(0x165, 0xD86, 0x7);
    public static string DX() => apw[358] ?? apx(0x166, 0xD8D, 0x7);
    public static string Dx() => apw[359] ?? apx(0x167, 0xD94, 0x9);
    public static string DY() => apw[360] ?? apx(0x168, 0xD9D, 0x7);
    public static string Dy() => apw[361] ?? apx(0x169, 0xDA4, 0x8);
    public static string DZ() => apw[362] ?? apx(0x16A, 0xDAC, 0x6);
    public static string Dz() => apw[363] ?? apx(0x16B, 0xDB2, 0xB);
    public static string dA() => apw[364] ?? apx(0x16C, 0xDBD, 0xB);
    public static string da() => apw[365] ?? apx(0x16D, 0xDC8, 0x7);
    public static string dB() => apw[366] ?? apx(0x16E, 0xDCF, 0x9);
    public static string db() => apw[367] ?? apx(0x16F, 0xDD8, 0x9);
    public static string dC() => apw[368] ?? apx(0x170, 0xDE1, 0xB);
    public static string dc() => apw[369] ?? apx(0x171, 0xDEC, 0xF);
    public static string dD() => apw[370] ?? apx(0x172, 0xDFB, 0x7);
    public static string dd() => apw[371] ?? apx(0x173, 0xE02, 0xD);
    public static string dE() => apw[372] ?? apx(0x174, 0xE0F, 0xB);
    public static string de() => apw[373] ?? apx(0x175, 0xE1A, 0xC);
    /// <summary>
    /// 0xE26 = 3622 plus 0xD = 13 gives 3635 = 0xE33, which is the offset df() takes on the next
    /// line.
    /// </summary>
    public static string dF() => apw[374] ?? apx(0x176, 0xE26, 0xD);
    /// <summary>
    /// Its end, 0xE33 + 0x5 = 0xE38, is where the next entry, dH(), starts with index 376.
    /// </summary>
    public static string df() => apw[375] ?? apx(0x177, 0xE33, 0x5);
    /// <summary>
    /// From here to PX() the offsets on each line follow offset = 0xE38 + 8 × (index − 376), with 8
    /// bytes each. For example, index 433 gives 3640 + 456 = 4096 = 0x1000 (fV), and index 535
    /// gives 3640 + 1272 = 4912 = 0x1330 (PX). An entry with another length would have to be placed
    /// after these, or the offsets below it would have to be recomputed.
    /// </summary>
    public static string dH() => apw[376] ?? apx(0x178, 0xE38, 0x8);
    /// <summary>
    /// Index 377 gives 0xE38 + 8 = 0xE40, following the formula above.
    /// </summary>
    public static string EM() => apw[377] ?? apx(0x179, 0xE40, 0x8);
    public static string EX() => apw[378] ?? apx(0x17A, 0xE48, 0x8);
    public static string eW() => apw[379] ?? apx(0x17B, 0xE50, 0x8);
    public static string FD() => apw[380] ?? apx(0x17C, 0xE58, 0x8);
    public static string Fd() => apw[381] ?? apx(0x17D, 0xE60, 0x8);
    public static string FE() => apw[382] ?? apx(0x17E, 0xE68, 0x8);
    public static string Fe() => apw[383] ?? apx(0x17F, 0xE70, 0x8);
    public static string FF() => apw[384] ?? apx(0x180, 0xE78, 0x8);
    public static string Ff() => apw[385] ?? apx(0x181, 0xE80, 0x8);
    public static string FG() => apw[386] ?? apx(0x182, 0xE88, 0x8);
    public static string Fg() => apw[387] ?? apx(0x183, 0xE90, 0x8);
    public static string FH() => apw[388] ?? apx(0x184, 0xE98, 0x8);
    public static string Fh() => apw[389] ?? apx(0x185, 0xEA0, 0x8);
    public static string FI() => apw[390] ?? apx(0x186, 0xEA8, 0x8);
    public static string Fi() => apw[391] ?? apx(0x187, 0xEB0, 0x8);
    public static string FJ() => apw[392] ?? apx(0x188, 0xEB8, 0x8);
    public static string Fj() => apw[393] ?? apx(0x189, 0xEC0, 0x8);
    public static string FK() => apw[394] ?? apx(0x18A, 0xEC8, 0x8);
    public static string Fk() => apw[395] ?? apx(0x18B, 0xED0, 0x8);
    public static string FL() => apw[396] ?? apx(0x18C, 0xED8, 0x8);
    public static string Fl() => apw[397] ?? apx(0x18D, 0xEE0, 0x8);
    public static string FM() => apw[398] ?? apx(0x18E, 0xEE8, 0x8);
    public static string Fm() => apw[399] ?? apx(0x18F, 0xEF0, 0x8);
    public static string FQ() => apw[400] ?? apx(0x190, 0xEF8, 0x8);
    public static string FS() => apw[401] ?? apx(0x191, 0xF00, 0x8);
    public static string fa() => apw[402] ?? apx(0x192, 0xF08, 0x8);
    public static string fB() => apw[403] ?? apx(0x193, 0xF10, 0x8);
    public static string fE() => apw[404] ?? apx(0x194, 0xF18, 0x8);
    public static string fH() => apw[405] ?? apx(0x195, 0xF20, 0x8);
    public static string fh() => apw[406] ?? apx(0x196, 0xF28, 0x8);
    public static string fI() => apw[407] ?? apx(0x197, 0xF30, 0x8);
    public static string fi() => apw[408] ?? apx(0x198, 0xF38, 0x8);
    public static string fJ() => apw[409] ?? apx(0x199, 0xF40, 0x8);
    public static string fj() => apw[410] ?? apx(0x19A, 0xF48, 0x8);
    public static string fK() => apw[411] ?? apx(0x19B, 0xF50, 0x8);
    public static string fk() => apw[412] ?? apx(0x19C, 0xF58, 0x8);
    public static string fL() => apw[413] ?? apx(0x19D, 0xF60, 0x8);
    public static string fl() => apw[414] ?? apx(0x19E, 0xF68, 0x8);
    public static string fM() => apw[415] ?? apx(0x19F, 0xF70, 0x8);
    public static string fm() => apw[416] ?? apx(0x1A0, 0xF78, 0x8);
    public static string fN() => apw[417] ?? apx(0x1A1, 0xF80, 0x8);
    public static string fn() => apw[418] ?? apx(0x1A2, 0xF88, 0x8);
    public static string fO() => apw[419] ?? apx(0x1A3, 0xF90, 0x8);
    public static string fo() => apw[420] ?? apx(0x1A4, 0xF98, 0x8);
    public static string fP() => apw[421] ?? apx(0x1A5, 0xFA0, 0x8);
    public static string fp() => apw[422] ?? apx(0x1A6, 0xFA8, 0x8);
    public static string fQ() => apw[423] ?? apx(0x1A7, 0xFB0, 0x8);
    public static string fq() => apw[424] ?? apx(0x1A8, 0xFB8, 0x8);
    public static string fR() => apw[425] ?? apx(0x1A9, 0xFC0, 0x8);
    public static string fr() => apw[426] ?? apx(0x1AA, 0xFC8, 0x8);
    public static string fS() => apw[427] ?? apx(0x1AB, 0xFD0, 0x8);
    public static string fs() => apw[428] ?? apx(0x1AC, 0xFD8, 0x8);
    public static string fT() => apw[429] ?? apx(0x1AD, 0xFE0, 0x8);
    public static string ft() => apw[430] ?? apx(0x1AE, 0xFE8, 0x8);
    public static string fU() => apw[431] ?? apx(0x1AF, 0xFF0, 0x8);
    public static string fu() => apw[432] ?? apx(0x1B0, 0xFF8, 0x8);
    /// <summary>
    /// The offset first reaches 0x1000 here. It is still well inside apv, so nothing changes in how
    /// apx reads the slice.
    /// </summary>
    public static string fV() => apw[433] ?? apx(0x1B1, 0x1000, 0x8);
    public static string fv() => apw[434] ?? apx(0x1B2, 0x1008, 0x8);
    public static string fW() => apw[435] ?? apx(0x1B3, 0x1010, 0x8);
    public static string fw() => apw[436] ?? apx(0x1B4, 0x1018, 0x8);
    public static string fX() => apw[437] ?? apx(0x1B5, 0x1020, 0x8);
    public static string fx() => apw[438] ?? apx(0x1B6, 0x1028, 0x8);
    public static string fY() => apw[439] ?? apx(0x1B7, 0x1030, 0x8);
    public static string fy() => apw[440] ?? apx(0x1B8, 0x1038, 0x8);
    public static string fZ() => apw[441] ?? apx(0x1B9, 0x1040, 0x8);
    public static string fz() => apw[442] ?? apx(0x1BA, 0x1048, 0x8);
    public static string GA() => apw[443] ?? apx(0x1BB, 0x1050, 0x8);
    public static string Ga() => apw[444] ?? apx(0x1BC, 0x1058, 0x8);
    public static string GB() => apw[445] ?? apx(0x1BD, 0x1060, 0x8);
    public static string Gb() => apw[446] ?? apx(0x1BE, 0x1068, 0x8);
    public static string GC() => apw[447] ?? apx(0x1BF, 0x1070, 0x8);
    public static string Gc() => apw[448] ?? apx(0x1C0, 0x1078, 0x8);
    public static string GD() => apw[449] ?? apx(0x1C1, 0x1080, 0x8);
    public static string Gd() => apw[450] ?? apx(0x1C2, 0x1088, 0x8);
    public static string GE() => apw[451] ?? apx(0x1C3, 0x1090, 0x8);
    public static string Ge() => apw[452] ?? apx(0x1C4, 0x1098, 0x8);
    public static string GF() => apw[453] ?? apx(0x1C5, 0x10A0, 0x8);
    public static string Gf() => apw[454] ?? apx(0x1C6, 0x10A8, 0x8);
    public static string GG() => apw[455] ?? apx(0x1C7, 0x10B0, 0x8);
    public static string Gg() => apw[456] ?? apx(0x1C8, 0x10B8, 0x8);
    public static string GH() => apw[457] ?? apx(0x1C9, 0x10C0, 0x8);
    public static string Gh() => apw[458] ?? apx(0x1CA, 0x10C8, 0x8);
    public static string GI() => apw[459] ?? apx(0x1CB, 0x10D0, 0x8);
    public static string Gi() => apw[460] ?? apx(0x1CC, 0x10D8, 0x8);
    public static string GJ() => apw[461] ?? apx(0x1CD, 0x10E0, 0x8);
    public static string Gj() => apw[462] ?? apx(0x1CE, 0x10E8, 0x8);
    public static string GK() => apw[463] ?? apx(0x1CF, 0x10F0, 0x8);
    public static string Gk() => apw[464] ?? apx(0x1D0, 0x10F8, 0x8);
    public static string GL() => apw[465] ?? apx(0x1D1, 0x1100, 0x8);
    public static string Gl() => apw[466] ?? apx(0x1D2, 0x1108, 0x8);
    public static string GM() => apw[467] ?? apx(0x1D3, 0x1110, 0x8);
    public static string Gm() => apw[468] ?? apx(0x1D4, 0x1118, 0x8);
    public static string GN() => apw[469] ?? apx(0x1D5, 0x1120, 0x8);
    public static string Gn() => apw[470] ?? apx(0x1D6, 0x1128, 0x8);
    public static string GO() => apw[471] ?? apx(0x1D7, 0x1130, 0x8);
    public static string Go() => apw[472] ?? apx(0x1D8, 0x1138, 0x8);
    public static string GP() => apw[473] ?? apx(0x1D9, 0x1140, 0x8);
    public static string Gp() => apw[474] ?? apx(0x1DA, 0x1148, 0x8);
    public static string GQ() => apw[475] ?? apx(0x1DB, 0x1150, 0x8);
    public static string Gq() => apw[476] ?? apx(0x1DC, 0x1158, 0x8);
    public static string GR() => apw[477] ?? apx(0x1DD, 0x1160, 0x8);
    public static string Gr() => apw[478] ?? apx(0x1DE, 0x1168, 0x8);
    public static string GS() => apw[479] ?? apx(0x1DF, 0x1170, 0x8);
    public static string Gs() => apw[480] ?? apx(0x1E0, 0x1178, 0x8);
    public static string GT() => apw[481] ?? apx(0x1E1, 0x1180, 0x8);
    public static string Gt() => apw[482] ?? apx(0x1E2, 0x1188, 0x8);
    public static string GU() => apw[483] ?? apx(0x1E3, 0x1190, 0x8);
    public static string Gu() => apw[484] ?? apx(0x1E4, 0x1198, 0x8);
    public static string GV() => apw[485] ?? apx(0x1E5, 0x11A0, 0x8);
    public static string Gv() => apw[486] ?? apx(0x1E6, 0x11A8, 0x8);
    public static string GW() => apw[487] ?? apx(0x1E7, 0x11B0, 0x8);
    public static string Gw() => apw[488] ?? apx(0x1E8, 0x11B8, 0x8);
    public static string GX() => apw[489] ?? apx(0x1E9, 0x11C0, 0x8);
    public static string Gx() => apw[490] ?? apx(0x1EA, 0x11C8, 0x8);
    public static string GY() => apw[491] ?? apx(0x1EB, 0x11D0, 0x8);
    public static string Gy() => apw[492] ?? apx(0x1EC, 0x11D8, 0x8);
    public static string GZ() => apw[493] ?? apx(0x1ED, 0x11E0, 0x8);
    public static string Gz() => apw[494] ?? apx(0x1EE, 0x11E8, 0x8);
    public static string gA() => apw[495] ?? apx(0x1EF, 0x11F0, 0x8);
    public static string ga() => apw[496] ?? apx(0x1F0, 0x11F8, 0x8);
    public static string gB() => apw[497] ?? apx(0x1F1, 0x1200, 0x8);
    public static string gb() => apw[498] ?? apx(0x1F2, 0x1208, 0x8);
    public static string gC() => apw[499] ?? apx(0x1F3, 0x1210, 0x8);
    public static string gc() => apw[500] ?? apx(0x1F4, 0x1218, 0x8);
    public static string gD() => apw[501] ?? apx(0x1F5, 0x1220, 0x8);
    public static string gd() => apw[502] ?? apx(0x1F6, 0x1228, 0x8);
    public static string gE() => apw[503] ?? apx(0x1F7, 0x1230, 0x8);
    public static string ge() => apw[504] ?? apx(0x1F8, 0x1238, 0x8);
    public static string gF() => apw[505] ?? apx(0x1F9, 0x1240, 0x8);
    public static string gf() => apw[506] ?? apx(0x1FA, 0x1248, 0x8);
    public static string gG() => apw[507] ?? apx(0x1FB, 0x1250, 0x8);
    public static string gg() => apw[508] ?? apx(0x1FC, 0x1258, 0x8);
    public static string gH() => apw[509] ?? apx(0x1FD, 0x1260, 0x8);
    public static string gh() => apw[510] ?? apx(0x1FE, 0x1268, 0x8);
    public static string gI() => apw[511] ?? apx(0x1FF, 0x1270, 0x8);
    /// <summary>
    /// Index 512 is 0x200, and its offset 0x1278 = 4728 = 0xE38 + 8 × 136 keeps to the eight-byte
    /// stride.
    /// </summary>
    public static string gn() => apw[512] ?? apx(0x200, 0x1278, 0x8);
    /// <summary>
    /// The @ prefix makes or read as a plain identifier. The method's name itself is or, and the
    /// prefix is not part of it.
    /// </summary>
    public static string @or() => apw[513] ?? apx(0x201, 0x1280, 0x8);
    public static string oS() => apw[514] ?? apx(0x202, 0x1288, 0x8);
    public static string os() => apw[515] ?? apx(0x203, 0x1290, 0x8);
    public static string oT() => apw[516] ?? apx(0x204, 0x1298, 0x8);
    public static string ot() => apw[517] ?? apx(0x205, 0x12A0, 0x8);
    public static string oU() => apw[518] ?? apx(0x206, 0x12A8, 0x8);
    public static string ou() => apw[519] ?? apx(0x207, 0x12B0, 0x8);
    public static string oV() => apw[520] ?? apx(0x208, 0x12B8, 0x8);
    public static string ov() => apw[521] ?? apx(0x209, 0x12C0, 0x8);
    public static string oW() => apw[522] ?? apx(0x20A, 0x12C8, 0x8);
    public static string PB() => apw[523] ?? apx(0x20B, 0x12D0, 0x8);
    public static string Pb() => apw[524] ?? apx(0x20C, 0x12D8, 0x8);
    public static string PC() => apw[525] ?? apx(0x20D, 0x12E0, 0x8);
    public static string Pc() => apw[526] ?? apx(0x20E, 0x12E8, 0x8);
    public static string PD() => apw[527] ?? apx(0x20F, 0x12F0, 0x8);
    public static string Pd() => apw[528] ?? apx(0x210, 0x12F8, 0x8);
    public static string PE() => apw[529] ?? apx(0x211, 0x1300, 0x8);
    public static string Pe() => apw[530] ?? apx(0x212, 0x1308, 0x8);
    public static string PF() => apw[531] ?? apx(0x213, 0x1310, 0x8);
    public static string Pf() => apw[532] ?? apx(0x214, 0x1318, 0x8);
    public static string PW() => apw[533] ?? apx(0x215, 0x1320, 0x8);
    public static string Pw() => apw[534] ?? apx(0x216, 0x1328, 0x8);
    /// <summary>
    /// Uses the last cache slot, 535, and the last eight bytes of apv. Adding another accessor
    /// would need apw to grow past 536 slots and apv past 0x1338 bytes. Otherwise the first call
    /// throws IndexOutOfRangeException from the apw read, or ArgumentOutOfRangeException from
    /// GetString.
    /// </summary>
    public static string PX() => apw[535] ?? apx(0x217, 0x1330, 0x8);
  }
}
