/*
 * Serves a fixed set of strings by cutting slices out of one shared UTF-8 byte array and caching
 * each decoded slice by slot number. Each public accessor passes its own slot number, byte offset
 * and byte length to efv, but only while its efu slot is still null; efv decodes the slice, stores
 * it and returns it, so later calls get the stored reference back without decoding again. The
 * static constructor fills eft and creates efu before any accessor body can run, because the
 * runtime runs an explicit static constructor before the first access to any static member.
 * Accessors do not call one another, so they may be called in any order. No locking is used, so
 * two threads that reach an empty slot together may each decode it, and the later store is the one
 * that remains.
 */
namespace sollatix {
	using System.Text;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	[StructLayout(LayoutKind.Auto, CharSet=CharSet.Auto)]
	internal partial class bct {
		
		/// <summary>
		/// Packed UTF-8 bytes for every string this class serves, laid end to end with no
		/// separators or length prefixes. Each accessor carries its own byte offset and byte length
		/// into this array. The array must be assigned before any accessor runs, and it must hold
		/// at least 18350 bytes, because the last slot reads 8 bytes from offset 18342. Offsets run
		/// contiguously: each one equals the previous offset plus the previous length. For example,
		/// a() reads 18 bytes at 0, B() reads 1 byte at 18, and b() reads 39 bytes at 19, so C()
		/// starts at 58. Inserting or resizing an entry means shifting every later offset by the
		/// same byte difference.
		/// </summary>
		internal static byte[] eft;
		
		/// <summary>
		/// Decoded-string cache, one slot per accessor, indexed in declaration order from 0 to 1866.
		/// A null slot means "not decoded yet", so it must start out all null and have at least 1867
		/// elements. Storing null into a slot would only force a re-decode on the next call, never
		/// an error.
		/// </summary>
		internal static string[] efu;
		
		/// <summary>
		/// The byte table is not part of this source: eft is a blank placeholder of filler letters
		/// from a fixed-seed Random (no text), sized for every slot, so that different slices differ.
		/// </summary>
		static bct() {
			// Seed 375 makes Random produce the same sequence on every run of the same runtime, so
			// each accessor returns the same text from one run to the next.
			var filler = new System.Random(375);
			// Sized to the exact end of the last slice. An accessor added after ul() needs this
			// length raised by its own byte count, or its first call throws inside GetString.
			eft = new byte[18350];
			// Next(26) returns 0 to 25, so every byte is between 97 and 122, a lowercase ASCII
			// letter. Each is a one-byte UTF-8 character, so an n-byte slice decodes to exactly n
			// characters and no slice boundary can split a multi-byte sequence.
			for (int i = 0; i < eft.Length; i++) eft[i] = (byte)('a' + filler.Next(26));
			// A new string array starts with every element null, so no slot needs clearing. Adding
			// an accessor past index 1866 requires growing this length along with eft.
			efu = new string[1867];
		}
		
		/// <summary>
		/// Decodes one slice and memoizes it. The accessors call it only when their slot is null;
		/// it turns length bytes starting at offset into a string, stores the string at efu[col],
		/// and returns that same reference so the caller's ?? expression yields it. col is not
		/// compared with offset or length, so the three literals in each accessor have to be kept
		/// in step by hand.
		/// </summary>
		private static string efv(
					int col, 
					int offset, 
					int length) {
			// Encoding.UTF8 replaces invalid byte sequences with U+FFFD instead of throwing, so a
			// misaligned offset silently gives wrong text. Only a negative offset or length, or a
			// range running past eft.Length, throws ArgumentOutOfRangeException; a null eft throws
			// ArgumentNullException. A length of 0 gives the empty string.
			string value = System.Text.Encoding.UTF8.GetString(bct.eft, offset, length);
			// The store runs only after decoding succeeds, so an exception above leaves the slot
			// null and the next call tries again. A col of 1867 or more throws
			// IndexOutOfRangeException here, after the decode has already been done.
			bct.efu[col] = value;
			// Returning the local instead of reading efu[col] again means the result does not
			// depend on another thread writing the same slot between the store and the return.
			return value;
		}
		
		/// <summary>
		/// Slot 0 asks for zero bytes at offset 0, so its value is the empty string. That string is
		/// non-null, so it is cached after the first call, and because it uses no bytes, a() also
		/// starts at offset 0.
		/// </summary>
		public static string A() {
			// The ?? operator reads efu[0] once and calls efv only when that read gives null, so
			// the decode is paid for on the first call and not again unless the slot is cleared.
			return (bct.efu[0] ?? bct.efv(0, 0, 0));
		}
		
		/// <summary>
		/// Slot 1 covers bytes 0 to 17. 0 + 18 = 18 is where B() begins.
		/// </summary>
		public static string a() {
			return (bct.efu[1] ?? bct.efv(1, 0, 18));
		}
		
		/// <summary>
		/// A 1-byte slice at 18. With the current table that byte is one lowercase letter, so B()
		/// returns a one-character string.
		/// </summary>
		public static string B() {
			return (bct.efu[2] ?? bct.efv(2, 18, 1));
		}
		
		/// <summary>
		/// Bytes 19 to 57 (39 bytes). Offsets are literals and nothing recomputes them, so
		/// lengthening this entry by k bytes means adding k to C()'s offset and to every offset
		/// after it.
		/// </summary>
		public static string b() {
			return (bct.efu[3] ?? bct.efv(3, 19, 39));
		}
		
		/// <summary>
		/// Slot 4 reads 58 to 103. 58 + 46 = 104, the start of c().
		/// </summary>
		public static string C() {
			return (bct.efu[4] ?? bct.efv(4, 58, 46));
		}
		
		/// <summary>
		/// c() and D() are adjacent single bytes at 104 and 105. Swapping their offsets would swap
		/// their results with no error.
		/// </summary>
		public static string c() {
			return (bct.efu[5] ?? bct.efv(5, 104, 1));
		}
		
		public static string D() {
			return (bct.efu[6] ?? bct.efv(6, 105, 1));
		}
		
		/// <summary>
		/// Bytes 106 to 116. The next offset, 117, is 106 + 11.
		/// </summary>
		public static string d() {
			return (bct.efu[7] ?? bct.efv(7, 106, 11));
		}
		
		/// <summary>
		/// Slot 8 reads 117 to 139, and e() picks up at 140 = 117 + 23.
		/// </summary>
		public static string E() {
			return (bct.efu[8] ?? bct.efv(8, 117, 23));
		}
		
		/// <summary>
		/// 22 bytes from 140 end at 161. F() starts at 162.
		/// </summary>
		public static string e() {
			return (bct.efu[9] ?? bct.efv(9, 140, 22));
		}
		
		/// <summary>
		/// Slot 10 covers 162 to 201. 162 + 40 = 202, which is f()'s offset.
		/// </summary>
		public static string F() {
			return (bct.efu[10] ?? bct.efv(10, 162, 40));
		}
		
		/// <summary>
		/// 47 bytes from 202 reach 248, leaving 249 for G().
		/// </summary>
		public static string f() {
			return (bct.efu[11] ?? bct.efv(11, 202, 47));
		}
		
		/// <summary>
		/// Slot 12 ends at 260, that is 249 + 12 − 1, and g() begins at 261.
		/// </summary>
		public static string G() {
			return (bct.efu[12] ?? bct.efv(12, 249, 12));
		}
		
		/// <summary>
		/// Ten bytes, 261 to 270. H() follows at 271.
		/// </summary>
		public static string g() {
			return (bct.efu[13] ?? bct.efv(13, 261, 10));
		}
		
		/// <summary>
		/// 9 bytes at 271 stop at 279, and h() starts at 280.
		/// </summary>
		public static string H() {
			return (bct.efu[14] ?? bct.efv(14, 271, 9));
		}
		
		/// <summary>
		/// A 2-byte slice covering 280 and 281, so the cached string has two characters with the
		/// current table.
		/// </summary>
		public static string h() {
			return (bct.efu[15] ?? bct.efv(15, 280, 2));
		}
		
		/// <summary>
		/// Slot 16 reads 282 to 302. 282 + 21 = 303, i()'s start.
		/// </summary>
		public static string I() {
			return (bct.efu[16] ?? bct.efv(16, 282, 21));
		}
		
		/// <summary>
		/// Four bytes, 303 to 306, then J() at 307.
		/// </summary>
		public static string i() {
			return (bct.efu[17] ?? bct.efv(17, 303, 4));
		}
		
		/// <summary>
		/// 34 bytes, 307 through 340. j() begins at 341.
		/// </summary>
		public static string J() {
			return (bct.efu[18] ?? bct.efv(18, 307, 34));
		}
		
		/// <summary>
		/// Slot 19 reads 341 to 359. 341 + 19 = 360 for K().
		/// </summary>
		public static string j() {
			return (bct.efu[19] ?? bct.efv(19, 341, 19));
		}
		
		/// <summary>
		/// Slot 20 reads 360 to 366, and k() follows at 367.
		/// </summary>
		public static string K() {
			return (bct.efu[20] ?? bct.efv(20, 360, 7));
		}
		
		public static string k() {
			return (bct.efu[21] ?? bct.efv(21, 367, 4));
		}
		
		/// <summary>
		/// Ten bytes, 371 to 380, leaving 381 for the single-byte l().
		/// </summary>
		public static string L() {
			return (bct.efu[22] ?? bct.efv(22, 371, 10));
		}
		
		/// <summary>
		/// Slot 23 is one byte at 381. M() starts right after it, at 382.
		/// </summary>
		public static string l() {
			return (bct.efu[23] ?? bct.efv(23, 381, 1));
		}
		
		/// <summary>
		/// Five bytes, 382 to 386. 382 + 5 = 387 is m()'s offset.
		/// </summary>
		public static string M() {
			return (bct.efu[24] ?? bct.efv(24, 382, 5));
		}
		
		/// <summary>
		/// 12 bytes from 387 end at 398, and N() starts at 399.
		/// </summary>
		public static string m() {
			return (bct.efu[25] ?? bct.efv(25, 387, 12));
		}
		
		public static string N() {
			return (bct.efu[26] ?? bct.efv(26, 399, 7));
		}
		
		/// <summary>
		/// Slot 27 reads 406 to 413. 406 + 8 = 414 for O().
		/// </summary>
		public static string n() {
			return (bct.efu[27] ?? bct.efv(27, 406, 8));
		}
		
		public static string O() {
			return (bct.efu[28] ?? bct.efv(28, 414, 6));
		}
		
		/// <summary>
		/// Ten bytes, 420 to 429, so P() starts at 430.
		/// </summary>
		public static string o() {
			return (bct.efu[29] ?? bct.efv(29, 420, 10));
		}
		
		/// <summary>
		/// 13 bytes, 430 to 442. p() follows at 443.
		/// </summary>
		public static string P() {
			return (bct.efu[30] ?? bct.efv(30, 430, 13));
		}
		
		public static string p() {
			return (bct.efu[31] ?? bct.efv(31, 443, 10));
		}
		
		/// <summary>
		/// Slot 32 reads 453 to 464, and q() starts at 465.
		/// </summary>
		public static string Q() {
			return (bct.efu[32] ?? bct.efv(32, 453, 12));
		}
		
		public static string q() {
			return (bct.efu[33] ?? bct.efv(33, 465, 10));
		}
		
		/// <summary>
		/// Slot 34 reads 475 to 483. 475 + 9 = 484, the single byte that r() returns.
		/// </summary>
		public static string R() {
			return (bct.efu[34] ?? bct.efv(34, 475, 9));
		}
		
		public static string r() {
			return (bct.efu[35] ?? bct.efv(35, 484, 1));
		}
		
		public static string S() {
			return (bct.efu[36] ?? bct.efv(36, 485, 10));
		}
		
		/// <summary>
		/// Slot 37 is the byte at 495, between S()'s last byte, 494, and T()'s first byte, 496.
		/// </summary>
		public static string s() {
			return (bct.efu[37] ?? bct.efv(37, 495, 1));
		}
		
		public static string T() {
			return (bct.efu[38] ?? bct.efv(38, 496, 6));
		}
		
		/// <summary>
		/// 21 bytes, 502 to 522. U() takes over at 523.
		/// </summary>
		public static string t() {
			return (bct.efu[39] ?? bct.efv(39, 502, 21));
		}
		
		/// <summary>
		/// Slot 40 covers 523 to 555. 523 + 33 = 556, where u() begins.
		/// </summary>
		public static string U() {
			return (bct.efu[40] ?? bct.efv(40, 523, 33));
		}
		
		/// <summary>
		/// Slot 41 is a 74-byte slice, 556 through 629. V() starts at 630.
		/// </summary>
		public static string u() {
			return (bct.efu[41] ?? bct.efv(41, 556, 74));
		}
		
		public static string V() {
			return (bct.efu[42] ?? bct.efv(42, 630, 5));
		}
		
		/// <summary>
		/// 33 bytes from 635 end at 667. W() starts at 668.
		/// </summary>
		public static string v() {
			return (bct.efu[43] ?? bct.efv(43, 635, 33));
		}
		
		public static string W() {
			return (bct.efu[44] ?? bct.efv(44, 668, 20));
		}
		
		/// <summary>
		/// Slot 45 reads 688 to 714. 688 + 27 = 715 for X().
		/// </summary>
		public static string w() {
			return (bct.efu[45] ?? bct.efv(45, 688, 27));
		}
		
		/// <summary>
		/// 43 bytes from 715 end at 757, and x() starts at 758.
		/// </summary>
		public static string X() {
			return (bct.efu[46] ?? bct.efv(46, 715, 43));
		}
		
		public static string x() {
			return (bct.efu[47] ?? bct.efv(47, 758, 28));
		}
		
		/// <summary>
		/// 63 bytes, 786 to 848. y() starts at 849.
		/// </summary>
		public static string Y() {
			return (bct.efu[48] ?? bct.efv(48, 786, 63));
		}
		
		public static string y() {
			return (bct.efu[49] ?? bct.efv(49, 849, 10));
		}
		
		/// <summary>
		/// Slot 50 reads 859 to 871. 859 + 13 = 872, z()'s offset.
		/// </summary>
		public static string Z() {
			return (bct.efu[50] ?? bct.efv(50, 859, 13));
		}
		
		public static string z() {
			return (bct.efu[51] ?? bct.efv(51, 872, 9));
		}
		
		/// <summary>
		/// aA() is slot 52, directly after z() at slot 51. Its 28 bytes run from 881 to 908.
		/// </summary>
		public static string aA() {
			return (bct.efu[52] ?? bct.efv(52, 881, 28));
		}
		
		/// <summary>
		/// Slot 53 reads 909 to 944. 909 + 36 = 945, the start of aB().
		/// </summary>
		public static string aa() {
			return (bct.efu[53] ?? bct.efv(53, 909, 36));
		}
		
		/// <summary>
		/// 46 bytes from 945 end at 990. ab() starts at 991.
		/// </summary>
		public static string aB() {
			return (bct.efu[54] ?? bct.efv(54, 945, 46));
		}
		
		public static string ab() {
			return (bct.efu[55] ?? bct.efv(55, 991, 8));
		}
		
		/// <summary>
		/// Slot 56 is 50 bytes, 999 to 1048, and ac() starts at 1049.
		/// </summary>
		public static string aC() {
			return (bct.efu[56] ?? bct.efv(56, 999, 50));
		}
		
		public static string ac() {
			return (bct.efu[57] ?? bct.efv(57, 1049, 20));
		}
		
		public static string aD() {
			return (bct.efu[58] ?? bct.efv(58, 1069, 16));
		}
		
		public static string ad() {
			return (bct.efu[59] ?? bct.efv(59, 1085, 9));
		}
		
		/// <summary>
		/// Slot 60 reads 1094 to 1124. 1094 + 31 = 1125 for ae().
		/// </summary>
		public static string aE() {
			return (bct.efu[60] ?? bct.efv(60, 1094, 31));
		}
		
		public static string ae() {
			return (bct.efu[61] ?? bct.efv(61, 1125, 7));
		}
		
		public static string aF() {
			return (bct.efu[62] ?? bct.efv(62, 1132, 9));
		}
		
		public static string af() {
			return (bct.efu[63] ?? bct.efv(63, 1141, 16));
		}
		
		public static string aG() {
			return (bct.efu[64] ?? bct.efv(64, 1157, 11));
		}
		
		public static string ag() {
			return (bct.efu[65] ?? bct.efv(65, 1168, 10));
		}
		
		public static string aH() {
			return (bct.efu[66] ?? bct.efv(66, 1178, 12));
		}
		
		public static string ah() {
			return (bct.efu[67] ?? bct.efv(67, 1190, 8));
		}
		
		public static string aI() {
			return (bct.efu[68] ?? bct.efv(68, 1198, 12));
		}
		
		public static string ai() {
			return (bct.efu[69] ?? bct.efv(69, 1210, 6));
		}
		
		/// <summary>
		/// Slot 70 covers 1216 to 1236, and aj() starts at 1237.
		/// </summary>
		public static string aJ() {
			return (bct.efu[70] ?? bct.efv(70, 1216, 21));
		}
		
		public static string aj() {
			return (bct.efu[71] ?? bct.efv(71, 1237, 13));
		}
		
		public static string aK() {
			return (bct.efu[72] ?? bct.efv(72, 1250, 9));
		}
		
		public static string ak() {
			return (bct.efu[73] ?? bct.efv(73, 1259, 15));
		}
		
		/// <summary>
		/// 13 bytes from 1274 end at 1286. al() starts at 1287.
		/// </summary>
		public static string aL() {
			return (bct.efu[74] ?? bct.efv(74, 1274, 13));
		}
		
		public static string al() {
			return (bct.efu[75] ?? bct.efv(75, 1287, 10));
		}
		
		public static string aM() {
			return (bct.efu[76] ?? bct.efv(76, 1297, 4));
		}
		
		public static string am() {
			return (bct.efu[77] ?? bct.efv(77, 1301, 13));
		}
		
		public static string aN() {
			return (bct.efu[78] ?? bct.efv(78, 1314, 4));
		}
		
		public static string an() {
			return (bct.efu[79] ?? bct.efv(79, 1318, 11));
		}
		
		public static string aO() {
			return (bct.efu[80] ?? bct.efv(80, 1329, 11));
		}
		
		public static string ao() {
			return (bct.efu[81] ?? bct.efv(81, 1340, 7));
		}
		
		public static string aP() {
			return (bct.efu[82] ?? bct.efv(82, 1347, 8));
		}
		
		/// <summary>
		/// Slot 83 reads 1355 to 1380. 1355 + 26 = 1381, aQ()'s offset.
		/// </summary>
		public static string ap() {
			return (bct.efu[83] ?? bct.efv(83, 1355, 26));
		}
		
		public static string aQ() {
			return (bct.efu[84] ?? bct.efv(84, 1381, 11));
		}
		
		public static string aq() {
			return (bct.efu[85] ?? bct.efv(85, 1392, 22));
		}
		
		public static string aR() {
			return (bct.efu[86] ?? bct.efv(86, 1414, 10));
		}
		
		public static string ar() {
			return (bct.efu[87] ?? bct.efv(87, 1424, 14));
		}
		
		public static string aS() {
			return (bct.efu[88] ?? bct.efv(88, 1438, 10));
		}
		
		/// <summary>
		/// The @ prefix lets the keyword as serve as a method name, so callers write bct.@as().
		/// Slot 89 reads 1448 to 1453, and aT() follows at 1454.
		/// </summary>
		public static string @as() {
			return (bct.efu[89] ?? bct.efv(89, 1448, 6));
		}
		
		public static string aT() {
			return (bct.efu[90] ?? bct.efv(90, 1454, 4));
		}
		
		public static string at() {
			return (bct.efu[91] ?? bct.efv(91, 1458, 12));
		}
		
		public static string aU() {
			return (bct.efu[92] ?? bct.efv(92, 1470, 14));
		}
		
		public static string au() {
			return (bct.efu[93] ?? bct.efv(93, 1484, 5));
		}
		
		public static string aV() {
			return (bct.efu[94] ?? bct.efv(94, 1489, 16));
		}
		
		public static string av() {
			return (bct.efu[95] ?? bct.efv(95, 1505, 19));
		}
		
		public static string aW() {
			return (bct.efu[96] ?? bct.efv(96, 1524, 15));
		}
		
		public static string aw() {
			return (bct.efu[97] ?? bct.efv(97, 1539, 13));
		}
		
		public static string aX() {
			return (bct.efu[98] ?? bct.efv(98, 1552, 13));
		}
		
		/// <summary>
		/// Slot 99 is 53 bytes, 1565 to 1617, and aY() starts at 1618.
		/// </summary>
		public static string ax() {
			return (bct.efu[99] ?? bct.efv(99, 1565, 53));
		}
		
		public static string aY() {
			return (bct.efu[100] ?? bct.efv(100, 1618, 8));
		}
		
		public static string ay() {
			return (bct.efu[101] ?? bct.efv(101, 1626, 13));
		}
		
		public static string aZ() {
			return (bct.efu[102] ?? bct.efv(102, 1639, 10));
		}
		
		public static string az() {
			return (bct.efu[103] ?? bct.efv(103, 1649, 11));
		}
		
		/// <summary>
		/// Slot 104 reads 1660 to 1692. 1660 + 33 = 1693 for Ba().
		/// </summary>
		public static string BA() {
			return (bct.efu[104] ?? bct.efv(104, 1660, 33));
		}
		
		public static string Ba() {
			return (bct.efu[105] ?? bct.efv(105, 1693, 14));
		}
		
		public static string BB() {
			return (bct.efu[106] ?? bct.efv(106, 1707, 30));
		}
		
		public static string Bb() {
			return (bct.efu[107] ?? bct.efv(107, 1737, 15));
		}
		
		public static string BC() {
			return (bct.efu[108] ?? bct.efv(108, 1752, 17));
		}
		
		public static string Bc() {
			return (bct.efu[109] ?? bct.efv(109, 1769, 36));
		}
		
		public static string BD() {
			return (bct.efu[110] ?? bct.efv(110, 1805, 11));
		}
		
		public static string Bd() {
			return (bct.efu[111] ?? bct.efv(111, 1816, 31));
		}
		
		public static string BE() {
			return (bct.efu[112] ?? bct.efv(112, 1847, 10));
		}
		
		public static string Be() {
			return (bct.efu[113] ?? bct.efv(113, 1857, 7));
		}
		
		/// <summary>
		/// 58 bytes from 1864 end at 1921. Bf() starts at 1922.
		/// </summary>
		public static string BF() {
			return (bct.efu[114] ?? bct.efv(114, 1864, 58));
		}
		
		public static string Bf() {
			return (bct.efu[115] ?? bct.efv(115, 1922, 13));
		}
		
		public static string BG() {
			return (bct.efu[116] ?? bct.efv(116, 1935, 20));
		}
		
		public static string Bg() {
			return (bct.efu[117] ?? bct.efv(117, 1955, 9));
		}
		
		public static string BH() {
			return (bct.efu[118] ?? bct.efv(118, 1964, 9));
		}
		
		/// <summary>
		/// Slot 119 covers 1973 to 2023, and BI() begins at 2024.
		/// </summary>
		public static string Bh() {
			return (bct.efu[119] ?? bct.efv(119, 1973, 51));
		}
		
		public static string BI() {
			return (bct.efu[120] ?? bct.efv(120, 2024, 19));
		}
		
		public static string Bi() {
			return (bct.efu[121] ?? bct.efv(121, 2043, 20));
		}
		
		public static string BJ() {
			return (bct.efu[122] ?? bct.efv(122, 2063, 21));
		}
		
		public static string Bj() {
			return (bct.efu[123] ?? bct.efv(123, 2084, 10));
		}
		
		public static string BK() {
			return (bct.efu[124] ?? bct.efv(124, 2094, 21));
		}
		
		public static string Bk() {
			return (bct.efu[125] ?? bct.efv(125, 2115, 28));
		}
		
		public static string BL() {
			return (bct.efu[126] ?? bct.efv(126, 2143, 17));
		}
		
		public static string Bl() {
			return (bct.efu[127] ?? bct.efv(127, 2160, 21));
		}
		
		public static string BM() {
			return (bct.efu[128] ?? bct.efv(128, 2181, 15));
		}
		
		/// <summary>
		/// Slot 129 is 65 bytes, 2196 to 2260. 2196 + 65 = 2261, BN()'s offset.
		/// </summary>
		public static string Bm() {
			return (bct.efu[129] ?? bct.efv(129, 2196, 65));
		}
		
		public static string BN() {
			return (bct.efu[130] ?? bct.efv(130, 2261, 10));
		}
		
		public static string Bn() {
			return (bct.efu[131] ?? bct.efv(131, 2271, 38));
		}
		
		public static string BO() {
			return (bct.efu[132] ?? bct.efv(132, 2309, 11));
		}
		
		public static string Bo() {
			return (bct.efu[133] ?? bct.efv(133, 2320, 18));
		}
		
		public static string BP() {
			return (bct.efu[134] ?? bct.efv(134, 2338, 36));
		}
		
		public static string Bp() {
			return (bct.efu[135] ?? bct.efv(135, 2374, 10));
		}
		
		public static string BQ() {
			return (bct.efu[136] ?? bct.efv(136, 2384, 34));
		}
		
		public static string Bq() {
			return (bct.efu[137] ?? bct.efv(137, 2418, 11));
		}
		
		public static string BR() {
			return (bct.efu[138] ?? bct.efv(138, 2429, 18));
		}
		
		/// <summary>
		/// 54 bytes from 2447 end at 2500, so BS() starts at 2501.
		/// </summary>
		public static string Br() {
			return (bct.efu[139] ?? bct.efv(139, 2447, 54));
		}
		
		public static string BS() {
			return (bct.efu[140] ?? bct.efv(140, 2501, 11));
		}
		
		public static string Bs() {
			return (bct.efu[141] ?? bct.efv(141, 2512, 23));
		}
		
		public static string BT() {
			return (bct.efu[142] ?? bct.efv(142, 2535, 13));
		}
		
		public static string Bt() {
			return (bct.efu[143] ?? bct.efv(143, 2548, 14));
		}
		
		public static string BU() {
			return (bct.efu[144] ?? bct.efv(144, 2562, 33));
		}
		
		public static string Bu() {
			return (bct.efu[145] ?? bct.efv(145, 2595, 8));
		}
		
		public static string BV() {
			return (bct.efu[146] ?? bct.efv(146, 2603, 14));
		}
		
		public static string Bv() {
			return (bct.efu[147] ?? bct.efv(147, 2617, 9));
		}
		
		public static string BW() {
			return (bct.efu[148] ?? bct.efv(148, 2626, 18));
		}
		
		public static string Bw() {
			return (bct.efu[149] ?? bct.efv(149, 2644, 11));
		}
		
		/// <summary>
		/// Slot 150 reads 2655 to 2692, and Bx() takes the next 4 bytes from 2693.
		/// </summary>
		public static string BX() {
			return (bct.efu[150] ?? bct.efv(150, 2655, 38));
		}
		
		public static string Bx() {
			return (bct.efu[151] ?? bct.efv(151, 2693, 4));
		}
		
		public static string BY() {
			return (bct.efu[152] ?? bct.efv(152, 2697, 11));
		}
		
		public static string By() {
			return (bct.efu[153] ?? bct.efv(153, 2708, 16));
		}
		
		public static string BZ() {
			return (bct.efu[154] ?? bct.efv(154, 2724, 5));
		}
		
		public static string Bz() {
			return (bct.efu[155] ?? bct.efv(155, 2729, 6));
		}
		
		public static string bA() {
			return (bct.efu[156] ?? bct.efv(156, 2735, 8));
		}
		
		/// <summary>
		/// ba(), bB(), bb() and bC() are four consecutive 1-byte slices at 2743, 2744, 2745 and
		/// 2746, slots 157 to 160, so each offset is one past the one before.
		/// </summary>
		public static string ba() {
			return (bct.efu[157] ?? bct.efv(157, 2743, 1));
		}
		
		public static string bB() {
			return (bct.efu[158] ?? bct.efv(158, 2744, 1));
		}
		
		public static string bb() {
			return (bct.efu[159] ?? bct.efv(159, 2745, 1));
		}
		
		public static string bC() {
			return (bct.efu[160] ?? bct.efv(160, 2746, 1));
		}
		
		public static string bc() {
			return (bct.efu[161] ?? bct.efv(161, 2747, 7));
		}
		
		public static string bD() {
			return (bct.efu[162] ?? bct.efv(162, 2754, 12));
		}
		
		/// <summary>
		/// Slot 163 reads 80 bytes, 2766 to 2845. bE() starts at 2846.
		/// </summary>
		public static string bd() {
			return (bct.efu[163] ?? bct.efv(163, 2766, 80));
		}
		
		/// <summary>
		/// 88 bytes from 2846 end at 2933, and be() starts at 2934.
		/// </summary>
		public static string bE() {
			return (bct.efu[164] ?? bct.efv(164, 2846, 88));
		}
		
		public static string be() {
			return (bct.efu[165] ?? bct.efv(165, 2934, 41));
		}
		
		public static string bF() {
			return (bct.efu[166] ?? bct.efv(166, 2975, 45));
		}
		
		public static string bf() {
			return (bct.efu[167] ?? bct.efv(167, 3020, 49));
		}
		
		public static string bG() {
			return (bct.efu[168] ?? bct.efv(168, 3069, 34));
		}
		
		public static string bg() {
			return (bct.efu[169] ?? bct.efv(169, 3103, 4));
		}
		
		public static string bH() {
			return (bct.efu[170] ?? bct.efv(170, 3107, 23));
		}
		
		public static string bh() {
			return (bct.efu[171] ?? bct.efv(171, 3130, 15));
		}
		
		public static string bI() {
			return (bct.efu[172] ?? bct.efv(172, 3145, 14));
		}
		
		public static string bi() {
			return (bct.efu[173] ?? bct.efv(173, 3159, 13));
		}
		
		public static string bJ() {
			return (bct.efu[174] ?? bct.efv(174, 3172, 15));
		}
		
		public static string bj() {
			return (bct.efu[175] ?? bct.efv(175, 3187, 7));
		}
		
		/// <summary>
		/// Slot 176 reads 3194 to 3230. 3194 + 37 = 3231 for bk().
		/// </summary>
		public static string bK() {
			return (bct.efu[176] ?? bct.efv(176, 3194, 37));
		}
		
		public static string bk() {
			return (bct.efu[177] ?? bct.efv(177, 3231, 17));
		}
		
		public static string bL() {
			return (bct.efu[178] ?? bct.efv(178, 3248, 13));
		}
		
		/// <summary>
		/// 59 bytes, 3261 to 3319. bM() starts at 3320.
		/// </summary>
		public static string bl() {
			return (bct.efu[179] ?? bct.efv(179, 3261, 59));
		}
		
		public static string bM() {
			return (bct.efu[180] ?? bct.efv(180, 3320, 14));
		}
		
		public static string bm() {
			return (bct.efu[181] ?? bct.efv(181, 3334, 10));
		}
		
		/// <summary>
		/// Slots 182 to 185 are four 17-byte slices in a row, at 3344, 3361, 3378 and 3395, each
		/// offset 17 past the one before.
		/// </summary>
		public static string bN() {
			return (bct.efu[182] ?? bct.efv(182, 3344, 17));
		}
		
		public static string bn() {
			return (bct.efu[183] ?? bct.efv(183, 3361, 17));
		}
		
		public static string bO() {
			return (bct.efu[184] ?? bct.efv(184, 3378, 17));
		}
		
		public static string bo() {
			return (bct.efu[185] ?? bct.efv(185, 3395, 17));
		}
		
		public static string bP() {
			return (bct.efu[186] ?? bct.efv(186, 3412, 19));
		}
		
		public static string bp() {
			return (bct.efu[187] ?? bct.efv(187, 3431, 24));
		}
		
		public static string bQ() {
			return (bct.efu[188] ?? bct.efv(188, 3455, 26));
		}
		
		public static string bq() {
			return (bct.efu[189] ?? bct.efv(189, 3481, 28));
		}
		
		public static string bR() {
			return (bct.efu[190] ?? bct.efv(190, 3509, 25));
		}
		
		public static string br() {
			return (bct.efu[191] ?? bct.efv(191, 3534, 23));
		}
		
		public static string bS() {
			return (bct.efu[192] ?? bct.efv(192, 3557, 17));
		}
		
		public static string bs() {
			return (bct.efu[193] ?? bct.efv(193, 3574, 22));
		}
		
		public static string bT() {
			return (bct.efu[194] ?? bct.efv(194, 3596, 24));
		}
		
		public static string bt() {
			return (bct.efu[195] ?? bct.efv(195, 3620, 19));
		}
		
		public static string bU() {
			return (bct.efu[196] ?? bct.efv(196, 3639, 35));
		}
		
		public static string bu() {
			return (bct.efu[197] ?? bct.efv(197, 3674, 29));
		}
		
		public static string bV() {
			return (bct.efu[198] ?? bct.efv(198, 3703, 40));
		}
		
		public static string bv() {
			return (bct.efu[199] ?? bct.efv(199, 3743, 27));
		}
		
		public static string bW() {
			return (bct.efu[200] ?? bct.efv(200, 3770, 18));
		}
		
		public static string bw() {
			return (bct.efu[201] ?? bct.efv(201, 3788, 34));
		}
		
		/// <summary>
		/// Slot 202 reads 3822 to 3872. 3822 + 51 = 3873, where bx() starts.
		/// </summary>
		public static string bX() {
			return (bct.efu[202] ?? bct.efv(202, 3822, 51));
		}
		
		/// <summary>
		/// 70 bytes from 3873 end at 3942, leaving 3943 for the 3-byte bY().
		/// </summary>
		public static string bx() {
			return (bct.efu[203] ?? bct.efv(203, 3873, 70));
		}
		
		/// <summary>
		/// Three bytes, 3943 to 3945, so the cached string has three characters with the current
		/// table. by() follows at 3946.
		/// </summary>
		public static string bY() {
			return (bct.efu[204] ?? bct.efv(204, 3943, 3));
		}
		
		public static string by() {
			return (bct.efu[205] ?? bct.efv(205, 3946, 10));
		}
		
		public static string bZ() {
			return (bct.efu[206] ?? bct.efv(206, 3956, 14));
		}
		
		public static string bz() {
			return (bct.efu[207] ?? bct.efv(207, 3970, 8));
		}
		
		public static string CA() {
			return (bct.efu[208] ?? bct.efv(208, 3978, 18));
		}
		
		public static string Ca() {
			return (bct.efu[209] ?? bct.efv(209, 3996, 16));
		}
		
		public static string CB() {
			return (bct.efu[210] ?? bct.efv(210, 4012, 24));
		}
		
		public static string Cb() {
			return (bct.efu[211] ?? bct.efv(211, 4036, 35));
		}
		
		public static string CC() {
			return (bct.efu[212] ?? bct.efv(212, 4071, 13));
		}
		
		public static string Cc() {
			return (bct.efu[213] ?? bct.efv(213, 4084, 18));
		}
		
		public static string CD() {
			return (bct.efu[214] ?? bct.efv(214, 4102, 7));
		}
		
		public static string Cd() {
			return (bct.efu[215] ?? bct.efv(215, 4109, 4));
		}
		
		public static string CE() {
			return (bct.efu[216] ?? bct.efv(216, 4113, 8));
		}
		
		/// <summary>
		/// Ce() and CF() are single bytes at 4121 and 4122, then Cf() reads 5 bytes from 4123 and
		/// CG() one byte at 4128 = 4123 + 5.
		/// </summary>
		public static string Ce() {
			return (bct.efu[217] ?? bct.efv(217, 4121, 1));
		}
		
		public static string CF() {
			return (bct.efu[218] ?? bct.efv(218, 4122, 1));
		}
		
		public static string Cf() {
			return (bct.efu[219] ?? bct.efv(219, 4123, 5));
		}
		
		public static string CG() {
			return (bct.efu[220] ?? bct.efv(220, 4128, 1));
		}
		
		public static string Cg() {
			return (bct.efu[221] ?? bct.efv(221, 4129, 18));
		}
		
		public static string CH() {
			return (bct.efu[222] ?? bct.efv(222, 4147, 5));
		}
		
		public static string Ch() {
			return (bct.efu[223] ?? bct.efv(223, 4152, 5));
		}
		
		public static string CI() {
			return (bct.efu[224] ?? bct.efv(224, 4157, 22));
		}
		
		public static string Ci() {
			return (bct.efu[225] ?? bct.efv(225, 4179, 16));
		}
		
		public static string CJ() {
			return (bct.efu[226] ?? bct.efv(226, 4195, 16));
		}
		
		/// <summary>
		/// Slot 227 reads 56 bytes, 4211 to 4266. CK() starts at 4267.
		/// </summary>
		public static string Cj() {
			return (bct.efu[227] ?? bct.efv(227, 4211, 56));
		}
		
		public static string CK() {
			return (bct.efu[228] ?? bct.efv(228, 4267, 21));
		}
		
		public static string Ck() {
			return (bct.efu[229] ?? bct.efv(229, 4288, 27));
		}
		
		public static string CL() {
			return (bct.efu[230] ?? bct.efv(230, 4315, 19));
		}
		
		public static string Cl() {
			return (bct.efu[231] ?? bct.efv(231, 4334, 19));
		}
		
		public static string CM() {
			return (bct.efu[232] ?? bct.efv(232, 4353, 54));
		}
		
		public static string Cm() {
			return (bct.efu[233] ?? bct.efv(233, 4407, 12));
		}
		
		public static string CN() {
			return (bct.efu[234] ?? bct.efv(234, 4419, 9));
		}
		
		public static string Cn() {
			return (bct.efu[235] ?? bct.efv(235, 4428, 31));
		}
		
		public static string CO() {
			return (bct.efu[236] ?? bct.efv(236, 4459, 15));
		}
		
		/// <summary>
		/// Slot 237 is 60 bytes, 4474 to 4533, and CP() starts at 4534.
		/// </summary>
		public static string Co() {
			return (bct.efu[237] ?? bct.efv(237, 4474, 60));
		}
		
		public static string CP() {
			return (bct.efu[238] ?? bct.efv(238, 4534, 17));
		}
		
		public static string Cp() {
			return (bct.efu[239] ?? bct.efv(239, 4551, 28));
		}
		
		public static string CQ() {
			return (bct.efu[240] ?? bct.efv(240, 4579, 14));
		}
		
		public static string Cq() {
			return (bct.efu[241] ?? bct.efv(241, 4593, 12));
		}
		
		/// <summary>
		/// 52 bytes from 4605 end at 4656. Cr() starts at 4657.
		/// </summary>
		public static string CR() {
			return (bct.efu[242] ?? bct.efv(242, 4605, 52));
		}
		
		public static string Cr() {
			return (bct.efu[243] ?? bct.efv(243, 4657, 34));
		}
		
		public static string CS() {
			return (bct.efu[244] ?? bct.efv(244, 4691, 23));
		}
		
		public static string Cs() {
			return (bct.efu[245] ?? bct.efv(245, 4714, 26));
		}
		
		public static string CT() {
			return (bct.efu[246] ?? bct.efv(246, 4740, 27));
		}
		
		public static string Ct() {
			return (bct.efu[247] ?? bct.efv(247, 4767, 48));
		}
		
		public static string CU() {
			return (bct.efu[248] ?? bct.efv(248, 4815, 16));
		}
		
		public static string Cu() {
			return (bct.efu[249] ?? bct.efv(249, 4831, 29));
		}
		
		public static string CV() {
			return (bct.efu[250] ?? bct.efv(250, 4860, 23));
		}
		
		public static string Cv() {
			return (bct.efu[251] ?? bct.efv(251, 4883, 19));
		}
		
		public static string CW() {
			return (bct.efu[252] ?? bct.efv(252, 4902, 36));
		}
		
		public static string Cw() {
			return (bct.efu[253] ?? bct.efv(253, 4938, 26));
		}
		
		public static string CX() {
			return (bct.efu[254] ?? bct.efv(254, 4964, 35));
		}
		
		public static string Cx() {
			return (bct.efu[255] ?? bct.efv(255, 4999, 19));
		}
		
		public static string CY() {
			return (bct.efu[256] ?? bct.efv(256, 5018, 21));
		}
		
		public static string Cy() {
			return (bct.efu[257] ?? bct.efv(257, 5039, 9));
		}
		
		public static string CZ() {
			return (bct.efu[258] ?? bct.efv(258, 5048, 39));
		}
		
		public static string Cz() {
			return (bct.efu[259] ?? bct.efv(259, 5087, 11));
		}
		
		public static string cA() {
			return (bct.efu[260] ?? bct.efv(260, 5098, 21));
		}
		
		public static string ca() {
			return (bct.efu[261] ?? bct.efv(261, 5119, 33));
		}
		
		public static string cB() {
			return (bct.efu[262] ?? bct.efv(262, 5152, 11));
		}
		
		public static string cb() {
			return (bct.efu[263] ?? bct.efv(263, 5163, 4));
		}
		
		/// <summary>
		/// Slot 264 reads 5167 to 5214. 5167 + 48 = 5215 for cc().
		/// </summary>
		public static string cC() {
			return (bct.efu[264] ?? bct.efv(264, 5167, 48));
		}
		
		public static string cc() {
			return (bct.efu[265] ?? bct.efv(265, 5215, 16));
		}
		
		public static string cD() {
			return (bct.efu[266] ?? bct.efv(266, 5231, 44));
		}
		
		public static string cd() {
			return (bct.efu[267] ?? bct.efv(267, 5275, 10));
		}
		
		public static string cE() {
			return (bct.efu[268] ?? bct.efv(268, 5285, 29));
		}
		
		public static string ce() {
			return (bct.efu[269] ?? bct.efv(269, 5314, 15));
		}
		
		public static string cF() {
			return (bct.efu[270] ?? bct.efv(270, 5329, 11));
		}
		
		public static string cf() {
			return (bct.efu[271] ?? bct.efv(271, 5340, 41));
		}
		
		public static string cG() {
			return (bct.efu[272] ?? bct.efv(272, 5381, 49));
		}
		
		public static string cg() {
			return (bct.efu[273] ?? bct.efv(273, 5430, 10));
		}
		
		public static string cH() {
			return (bct.efu[274] ?? bct.efv(274, 5440, 37));
		}
		
		public static string ch() {
			return (bct.efu[275] ?? bct.efv(275, 5477, 7));
		}
		
		public static string cI() {
			return (bct.efu[276] ?? bct.efv(276, 5484, 8));
		}
		
		/// <summary>
		/// Slot 277 is 84 bytes, 5492 to 5575. cJ() starts at 5576.
		/// </summary>
		public static string ci() {
			return (bct.efu[277] ?? bct.efv(277, 5492, 84));
		}
		
		/// <summary>
		/// Three bytes, 5576 to 5578, then cj() at 5579.
		/// </summary>
		public static string cJ() {
			return (bct.efu[278] ?? bct.efv(278, 5576, 3));
		}
		
		public static string cj() {
			return (bct.efu[279] ?? bct.efv(279, 5579, 14));
		}
		
		public static string cK() {
			return (bct.efu[280] ?? bct.efv(280, 5593, 14));
		}
		
		public static string ck() {
			return (bct.efu[281] ?? bct.efv(281, 5607, 4));
		}
		
		public static string cL() {
			return (bct.efu[282] ?? bct.efv(282, 5611, 5));
		}
		
		/// <summary>
		/// cl(), cM(), cm() and cN() are four 6-byte slices at 5616, 5622, 5628 and 5634. cn()
		/// starts at 5640 = 5634 + 6.
		/// </summary>
		public static string cl() {
			return (bct.efu[283] ?? bct.efv(283, 5616, 6));
		}
		
		public static string cM() {
			return (bct.efu[284] ?? bct.efv(284, 5622, 6));
		}
		
		public static string cm() {
			return (bct.efu[285] ?? bct.efv(285, 5628, 6));
		}
		
		public static string cN() {
			return (bct.efu[286] ?? bct.efv(286, 5634, 6));
		}
		
		public static string cn() {
			return (bct.efu[287] ?? bct.efv(287, 5640, 8));
		}
		
		public static string cO() {
			return (bct.efu[288] ?? bct.efv(288, 5648, 8));
		}
		
		public static string co() {
			return (bct.efu[289] ?? bct.efv(289, 5656, 6));
		}
		
		public static string cP() {
			return (bct.efu[290] ?? bct.efv(290, 5662, 6));
		}
		
		public static string cp() {
			return (bct.efu[291] ?? bct.efv(291, 5668, 7));
		}
		
		public static string cQ() {
			return (bct.efu[292] ?? bct.efv(292, 5675, 6));
		}
		
		public static string cq() {
			return (bct.efu[293] ?? bct.efv(293, 5681, 6));
		}
		
		public static string cR() {
			return (bct.efu[294] ?? bct.efv(294, 5687, 5));
		}
		
		public static string cr() {
			return (bct.efu[295] ?? bct.efv(295, 5692, 3));
		}
		
		public static string cS() {
			return (bct.efu[296] ?? bct.efv(296, 5695, 4));
		}
		
		public static string cs() {
			return (bct.efu[297] ?? bct.efv(297, 5699, 14));
		}
		
		public static string cT() {
			return (bct.efu[298] ?? bct.efv(298, 5713, 24));
		}
		
		public static string ct() {
			return (bct.efu[299] ?? bct.efv(299, 5737, 4));
		}
		
		/// <summary>
		/// Slot 300 reads 5741 to 5776. 5741 + 36 = 5777 for cu().
		/// </summary>
		public static string cU() {
			return (bct.efu[300] ?? bct.efv(300, 5741, 36));
		}
		
		public static string cu() {
			return (bct.efu[301] ?? bct.efv(301, 5777, 18));
		}
		
		/// <summary>
		/// cV(), cv(), cW() and cw() are four 12-byte slices at 5795, 5807, 5819 and 5831, which is
		/// why cX() starts at 5843.
		/// </summary>
		public static string cV() {
			return (bct.efu[302] ?? bct.efv(302, 5795, 12));
		}
		
		public static string cv() {
			return (bct.efu[303] ?? bct.efv(303, 5807, 12));
		}
		
		public static string cW() {
			return (bct.efu[304] ?? bct.efv(304, 5819, 12));
		}
		
		public static string cw() {
			return (bct.efu[305] ?? bct.efv(305, 5831, 12));
		}
		
		public static string cX() {
			return (bct.efu[306] ?? bct.efv(306, 5843, 10));
		}
		
		public static string cx() {
			return (bct.efu[307] ?? bct.efv(307, 5853, 11));
		}
		
		public static string cY() {
			return (bct.efu[308] ?? bct.efv(308, 5864, 12));
		}
		
		public static string cy() {
			return (bct.efu[309] ?? bct.efv(309, 5876, 13));
		}
		
		public static string cZ() {
			return (bct.efu[310] ?? bct.efv(310, 5889, 6));
		}
		
		/// <summary>
		/// 33 bytes from 5895 end at 5927, and DA() starts at 5928.
		/// </summary>
		public static string cz() {
			return (bct.efu[311] ?? bct.efv(311, 5895, 33));
		}
		
		/// <summary>
		/// Slot 312 reads 5928 to 5958. Da() takes 5 bytes from 5959.
		/// </summary>
		public static string DA() {
			return (bct.efu[312] ?? bct.efv(312, 5928, 31));
		}
		
		public static string Da() {
			return (bct.efu[313] ?? bct.efv(313, 5959, 5));
		}
		
		public static string DB() {
			return (bct.efu[314] ?? bct.efv(314, 5964, 14));
		}
		
		public static string Db() {
			return (bct.efu[315] ?? bct.efv(315, 5978, 6));
		}
		
		public static string DC() {
			return (bct.efu[316] ?? bct.efv(316, 5984, 7));
		}
		
		public static string Dc() {
			return (bct.efu[317] ?? bct.efv(317, 5991, 4));
		}
		
		public static string DD() {
			return (bct.efu[318] ?? bct.efv(318, 5995, 8));
		}
		
		public static string Dd() {
			return (bct.efu[319] ?? bct.efv(319, 6003, 9));
		}
		
		public static string DE() {
			return (bct.efu[320] ?? bct.efv(320, 6012, 9));
		}
		
		public static string De() {
			return (bct.efu[321] ?? bct.efv(321, 6021, 6));
		}
		
		public static string DF() {
			return (bct.efu[322] ?? bct.efv(322, 6027, 7));
		}
		
		public static string Df() {
			return (bct.efu[323] ?? bct.efv(323, 6034, 4));
		}
		
		public static string DG() {
			return (bct.efu[324] ?? bct.efv(324, 6038, 5));
		}
		
		public static string Dg() {
			return (bct.efu[325] ?? bct.efv(325, 6043, 5));
		}
		
		public static string DH() {
			return (bct.efu[326] ?? bct.efv(326, 6048, 5));
		}
		
		public static string Dh() {
			return (bct.efu[327] ?? bct.efv(327, 6053, 5));
		}
		
		public static string DI() {
			return (bct.efu[328] ?? bct.efv(328, 6058, 6));
		}
		
		public static string Di() {
			return (bct.efu[329] ?? bct.efv(329, 6064, 7));
		}
		
		public static string DJ() {
			return (bct.efu[330] ?? bct.efv(330, 6071, 8));
		}
		
		public static string Dj() {
			return (bct.efu[331] ?? bct.efv(331, 6079, 8));
		}
		
		public static string DK() {
			return (bct.efu[332] ?? bct.efv(332, 6087, 8));
		}
		
		public static string Dk() {
			return (bct.efu[333] ?? bct.efv(333, 6095, 7));
		}
		
		public static string DL() {
			return (bct.efu[334] ?? bct.efv(334, 6102, 8));
		}
		
		public static string Dl() {
			return (bct.efu[335] ?? bct.efv(335, 6110, 8));
		}
		
		public static string DM() {
			return (bct.efu[336] ?? bct.efv(336, 6118, 9));
		}
		
		public static string Dm() {
			return (bct.efu[337] ?? bct.efv(337, 6127, 7));
		}
		
		public static string DN() {
			return (bct.efu[338] ?? bct.efv(338, 6134, 9));
		}
		
		public static string Dn() {
			return (bct.efu[339] ?? bct.efv(339, 6143, 6));
		}
		
		/// <summary>
		/// Four bytes, 6149 to 6152. Do() starts at 6153.
		/// </summary>
		public static string DO() {
			return (bct.efu[340] ?? bct.efv(340, 6149, 4));
		}
		
		public static string Do() {
			return (bct.efu[341] ?? bct.efv(341, 6153, 7));
		}
		
		public static string DP() {
			return (bct.efu[342] ?? bct.efv(342, 6160, 7));
		}
		
		public static string Dp() {
			return (bct.efu[343] ?? bct.efv(343, 6167, 5));
		}
		
		public static string DQ() {
			return (bct.efu[344] ?? bct.efv(344, 6172, 6));
		}
		
		public static string Dq() {
			return (bct.efu[345] ?? bct.efv(345, 6178, 6));
		}
		
		public static string DR() {
			return (bct.efu[346] ?? bct.efv(346, 6184, 8));
		}
		
		public static string Dr() {
			return (bct.efu[347] ?? bct.efv(347, 6192, 9));
		}
		
		public static string DS() {
			return (bct.efu[348] ?? bct.efv(348, 6201, 8));
		}
		
		public static string Ds() {
			return (bct.efu[349] ?? bct.efv(349, 6209, 9));
		}
		
		public static string DT() {
			return (bct.efu[350] ?? bct.efv(350, 6218, 9));
		}
		
		public static string Dt() {
			return (bct.efu[351] ?? bct.efv(351, 6227, 5));
		}
		
		public static string DU() {
			return (bct.efu[352] ?? bct.efv(352, 6232, 6));
		}
		
		public static string Du() {
			return (bct.efu[353] ?? bct.efv(353, 6238, 8));
		}
		
		public static string DV() {
			return (bct.efu[354] ?? bct.efv(354, 6246, 9));
		}
		
		/// <summary>
		/// Slot 355 reads 3 bytes, 6255 to 6257. DW() follows at 6258.
		/// </summary>
		public static string Dv() {
			return (bct.efu[355] ?? bct.efv(355, 6255, 3));
		}
		
		public static string DW() {
			return (bct.efu[356] ?? bct.efv(356, 6258, 5));
		}
		
		public static string Dw() {
			return (bct.efu[357] ?? bct.efv(357, 6263, 5));
		}
		
		public static string DX() {
			return (bct.efu[358] ?? bct.efv(358, 6268, 5));
		}
		
		public static string Dx() {
			return (bct.efu[359] ?? bct.efv(359, 6273, 6));
		}
		
		public static string DY() {
			return (bct.efu[360] ?? bct.efv(360, 6279, 7));
		}
		
		public static string Dy() {
			return (bct.efu[361] ?? bct.efv(361, 6286, 8));
		}
		
		public static string DZ() {
			return (bct.efu[362] ?? bct.efv(362, 6294, 9));
		}
		
		/// <summary>
		/// Ten bytes, 6303 to 6312. dA() starts at 6313.
		/// </summary>
		public static string Dz() {
			return (bct.efu[363] ?? bct.efv(363, 6303, 10));
		}
		
		public static string dA() {
			return (bct.efu[364] ?? bct.efv(364, 6313, 6));
		}
		
		public static string da() {
			return (bct.efu[365] ?? bct.efv(365, 6319, 10));
		}
		
		/// <summary>
		/// Slot 366 reads 6329 to 6344. 6329 + 16 = 6345 for db().
		/// </summary>
		public static string dB() {
			return (bct.efu[366] ?? bct.efv(366, 6329, 16));
		}
		
		public static string db() {
			return (bct.efu[367] ?? bct.efv(367, 6345, 8));
		}
		
		public static string dC() {
			return (bct.efu[368] ?? bct.efv(368, 6353, 11));
		}
		
		public static string dc() {
			return (bct.efu[369] ?? bct.efv(369, 6364, 8));
		}
		
		public static string dD() {
			return (bct.efu[370] ?? bct.efv(370, 6372, 6));
		}
		
		public static string dd() {
			return (bct.efu[371] ?? bct.efv(371, 6378, 8));
		}
		
		public static string dE() {
			return (bct.efu[372] ?? bct.efv(372, 6386, 7));
		}
		
		/// <summary>
		/// 12 bytes from 6393 end at 6404, one byte before dF() starts at 6405.
		/// </summary>
		public static string de() {
			return (bct.efu[373] ?? bct.efv(373, 6393, 12));
		}
		
		/// <summary>
		/// Last entry of the first table: slot 374, reading 9 bytes from 6405. The entries appended
		/// after it start at slot 375 and offset 6414; the last of them, slot 1866 reading 8 bytes
		/// from 18342, fixes the minimum lengths of efu (1867) and eft (18350).
		/// </summary>
		public static string dF() {
			return (bct.efu[374] ?? bct.efv(374, 6405, 9));
		}
		
		/// <summary>
		/// From here to ul(), each accessor reads 8 bytes at 6414 + 8 × (slot − 375). For slot 375
		/// that is 6414 + 0 = 6414, the byte right after dF()'s slice, 6405 + 9.
		/// </summary>
		public static string kc() {
			return (bct.efu[375] ?? bct.efv(375, 6414, 8));
		}
		
		public static string kY() {
			return (bct.efu[376] ?? bct.efv(376, 6422, 8));
		}
		
		public static string LJ() {
			return (bct.efu[377] ?? bct.efv(377, 6430, 8));
		}
		
		public static string LP() {
			return (bct.efu[378] ?? bct.efv(378, 6438, 8));
		}
		
		public static string Lp() {
			return (bct.efu[379] ?? bct.efv(379, 6446, 8));
		}
		
		public static string LQ() {
			return (bct.efu[380] ?? bct.efv(380, 6454, 8));
		}
		
		public static string Lq() {
			return (bct.efu[381] ?? bct.efv(381, 6462, 8));
		}
		
		public static string LR() {
			return (bct.efu[382] ?? bct.efv(382, 6470, 8));
		}
		
		/// <summary>
		/// Slot 383: 6414 + 8 × 8 = 6478, so the slice is 6478 to 6485 and the next accessor starts
		/// at 6486.
		/// </summary>
		public static string Lr() {
			return (bct.efu[383] ?? bct.efv(383, 6478, 8));
		}
		
		public static string LS() {
			return (bct.efu[384] ?? bct.efv(384, 6486, 8));
		}
		
		public static string Ls() {
			return (bct.efu[385] ?? bct.efv(385, 6494, 8));
		}
		
		public static string LT() {
			return (bct.efu[386] ?? bct.efv(386, 6502, 8));
		}
		
		public static string lG() {
			return (bct.efu[387] ?? bct.efv(387, 6510, 8));
		}
		
		public static string Mc() {
			return (bct.efu[388] ?? bct.efv(388, 6518, 8));
		}
		
		public static string MD() {
			return (bct.efu[389] ?? bct.efv(389, 6526, 8));
		}
		
		public static string Md() {
			return (bct.efu[390] ?? bct.efv(390, 6534, 8));
		}
		
		/// <summary>
		/// Slot 391 is 16 slots past 375: 16 × 8 = 128, and 6414 + 128 = 6542.
		/// </summary>
		public static string ME() {
			return (bct.efu[391] ?? bct.efv(391, 6542, 8));
		}
		
		public static string Mk() {
			return (bct.efu[392] ?? bct.efv(392, 6550, 8));
		}
		
		public static string mN() {
			return (bct.efu[393] ?? bct.efv(393, 6558, 8));
		}
		
		public static string mO() {
			return (bct.efu[394] ?? bct.efv(394, 6566, 8));
		}
		
		public static string NY() {
			return (bct.efu[395] ?? bct.efv(395, 6574, 8));
		}
		
		public static string nl() {
			return (bct.efu[396] ?? bct.efv(396, 6582, 8));
		}
		
		public static string nm() {
			return (bct.efu[397] ?? bct.efv(397, 6590, 8));
		}
		
		public static string nN() {
			return (bct.efu[398] ?? bct.efv(398, 6598, 8));
		}
		
		/// <summary>
		/// Slot 399: 6414 + 8 × 24 = 6606. The slot number and efu index must both be 399, or the
		/// text would be cached under another accessor's slot.
		/// </summary>
		public static string nn() {
			return (bct.efu[399] ?? bct.efv(399, 6606, 8));
		}
		
		public static string nO() {
			return (bct.efu[400] ?? bct.efv(400, 6614, 8));
		}
		
		public static string no() {
			return (bct.efu[401] ?? bct.efv(401, 6622, 8));
		}
		
		public static string nP() {
			return (bct.efu[402] ?? bct.efv(402, 6630, 8));
		}
		
		public static string np() {
			return (bct.efu[403] ?? bct.efv(403, 6638, 8));
		}
		
		public static string nQ() {
			return (bct.efu[404] ?? bct.efv(404, 6646, 8));
		}
		
		public static string nq() {
			return (bct.efu[405] ?? bct.efv(405, 6654, 8));
		}
		
		public static string nR() {
			return (bct.efu[406] ?? bct.efv(406, 6662, 8));
		}
		
		/// <summary>
		/// Reads 6670 to 6677 into efu[407]. With the current letter bytes the result is 8
		/// characters long.
		/// </summary>
		public static string nr() {
			return (bct.efu[407] ?? bct.efv(407, 6670, 8));
		}
		
		public static string nS() {
			return (bct.efu[408] ?? bct.efv(408, 6678, 8));
		}
		
		public static string ns() {
			return (bct.efu[409] ?? bct.efv(409, 6686, 8));
		}
		
		public static string nT() {
			return (bct.efu[410] ?? bct.efv(410, 6694, 8));
		}
		
		public static string nt() {
			return (bct.efu[411] ?? bct.efv(411, 6702, 8));
		}
		
		public static string nU() {
			return (bct.efu[412] ?? bct.efv(412, 6710, 8));
		}
		
		public static string nu() {
			return (bct.efu[413] ?? bct.efv(413, 6718, 8));
		}
		
		public static string nV() {
			return (bct.efu[414] ?? bct.efv(414, 6726, 8));
		}
		
		/// <summary>
		/// Slot 415: 6414 + 8 × 40 = 6734, ending at 6741.
		/// </summary>
		public static string nv() {
			return (bct.efu[415] ?? bct.efv(415, 6734, 8));
		}
		
		public static string nW() {
			return (bct.efu[416] ?? bct.efv(416, 6742, 8));
		}
		
		public static string nw() {
			return (bct.efu[417] ?? bct.efv(417, 6750, 8));
		}
		
		public static string nX() {
			return (bct.efu[418] ?? bct.efv(418, 6758, 8));
		}
		
		public static string nx() {
			return (bct.efu[419] ?? bct.efv(419, 6766, 8));
		}
		
		public static string nY() {
			return (bct.efu[420] ?? bct.efv(420, 6774, 8));
		}
		
		public static string ny() {
			return (bct.efu[421] ?? bct.efv(421, 6782, 8));
		}
		
		public static string nZ() {
			return (bct.efu[422] ?? bct.efv(422, 6790, 8));
		}
		
		/// <summary>
		/// Slot 423 is 48 past 375: 48 × 8 = 384, and 6414 + 384 = 6798.
		/// </summary>
		public static string nz() {
			return (bct.efu[423] ?? bct.efv(423, 6798, 8));
		}
		
		public static string OA() {
			return (bct.efu[424] ?? bct.efv(424, 6806, 8));
		}
		
		public static string Oa() {
			return (bct.efu[425] ?? bct.efv(425, 6814, 8));
		}
		
		public static string OB() {
			return (bct.efu[426] ?? bct.efv(426, 6822, 8));
		}
		
		public static string Ob() {
			return (bct.efu[427] ?? bct.efv(427, 6830, 8));
		}
		
		public static string OC() {
			return (bct.efu[428] ?? bct.efv(428, 6838, 8));
		}
		
		public static string Oc() {
			return (bct.efu[429] ?? bct.efv(429, 6846, 8));
		}
		
		public static string OD() {
			return (bct.efu[430] ?? bct.efv(430, 6854, 8));
		}
		
		/// <summary>
		/// Slot 431: 6414 + 8 × 56 = 6862, bytes 6862 to 6869, with the next accessor at 6870.
		/// </summary>
		public static string Od() {
			return (bct.efu[431] ?? bct.efv(431, 6862, 8));
		}
		
		public static string OE() {
			return (bct.efu[432] ?? bct.efv(432, 6870, 8));
		}
		
		public static string Oe() {
			return (bct.efu[433] ?? bct.efv(433, 6878, 8));
		}
		
		public static string OF() {
			return (bct.efu[434] ?? bct.efv(434, 6886, 8));
		}
		
		public static string Of() {
			return (bct.efu[435] ?? bct.efv(435, 6894, 8));
		}
		
		public static string OG() {
			return (bct.efu[436] ?? bct.efv(436, 6902, 8));
		}
		
		public static string Og() {
			return (bct.efu[437] ?? bct.efv(437, 6910, 8));
		}
		
		public static string OH() {
			return (bct.efu[438] ?? bct.efv(438, 6918, 8));
		}
		
		/// <summary>
		/// Slot 439 reads 6926 to 6933. 6414 + 8 × 64 = 6926.
		/// </summary>
		public static string Oh() {
			return (bct.efu[439] ?? bct.efv(439, 6926, 8));
		}
		
		public static string OI() {
			return (bct.efu[440] ?? bct.efv(440, 6934, 8));
		}
		
		public static string Oi() {
			return (bct.efu[441] ?? bct.efv(441, 6942, 8));
		}
		
		public static string OJ() {
			return (bct.efu[442] ?? bct.efv(442, 6950, 8));
		}
		
		public static string Oj() {
			return (bct.efu[443] ?? bct.efv(443, 6958, 8));
		}
		
		public static string OK() {
			return (bct.efu[444] ?? bct.efv(444, 6966, 8));
		}
		
		public static string Ok() {
			return (bct.efu[445] ?? bct.efv(445, 6974, 8));
		}
		
		public static string OL() {
			return (bct.efu[446] ?? bct.efv(446, 6982, 8));
		}
		
		/// <summary>
		/// Slot 447: 72 × 8 = 576, and 6414 + 576 = 6990.
		/// </summary>
		public static string Ol() {
			return (bct.efu[447] ?? bct.efv(447, 6990, 8));
		}
		
		public static string OM() {
			return (bct.efu[448] ?? bct.efv(448, 6998, 8));
		}
		
		public static string Om() {
			return (bct.efu[449] ?? bct.efv(449, 7006, 8));
		}
		
		public static string ON() {
			return (bct.efu[450] ?? bct.efv(450, 7014, 8));
		}
		
		public static string On() {
			return (bct.efu[451] ?? bct.efv(451, 7022, 8));
		}
		
		public static string OO() {
			return (bct.efu[452] ?? bct.efv(452, 7030, 8));
		}
		
		public static string Oo() {
			return (bct.efu[453] ?? bct.efv(453, 7038, 8));
		}
		
		public static string OP() {
			return (bct.efu[454] ?? bct.efv(454, 7046, 8));
		}
		
		/// <summary>
		/// Slot 455 reads 7054 to 7061, with Oq() at 7062 per the 8-byte step.
		/// </summary>
		public static string Op() {
			return (bct.efu[455] ?? bct.efv(455, 7054, 8));
		}
		
		public static string OQ() {
			return (bct.efu[456] ?? bct.efv(456, 7062, 8));
		}
		
		public static string Oq() {
			return (bct.efu[457] ?? bct.efv(457, 7070, 8));
		}
		
		public static string OR() {
			return (bct.efu[458] ?? bct.efv(458, 7078, 8));
		}
		
		public static string Or() {
			return (bct.efu[459] ?? bct.efv(459, 7086, 8));
		}
		
		public static string OS() {
			return (bct.efu[460] ?? bct.efv(460, 7094, 8));
		}
		
		public static string Os() {
			return (bct.efu[461] ?? bct.efv(461, 7102, 8));
		}
		
		public static string OT() {
			return (bct.efu[462] ?? bct.efv(462, 7110, 8));
		}
		
		/// <summary>
		/// Slot 463: 6414 + 8 × 88 = 7118. Changing this length would move every later offset,
		/// breaking the fixed 8-byte rhythm.
		/// </summary>
		public static string Ot() {
			return (bct.efu[463] ?? bct.efv(463, 7118, 8));
		}
		
		public static string OU() {
			return (bct.efu[464] ?? bct.efv(464, 7126, 8));
		}
		
		public static string Ou() {
			return (bct.efu[465] ?? bct.efv(465, 7134, 8));
		}
		
		public static string OV() {
			return (bct.efu[466] ?? bct.efv(466, 7142, 8));
		}
		
		public static string Ov() {
			return (bct.efu[467] ?? bct.efv(467, 7150, 8));
		}
		
		public static string OW() {
			return (bct.efu[468] ?? bct.efv(468, 7158, 8));
		}
		
		public static string Ow() {
			return (bct.efu[469] ?? bct.efv(469, 7166, 8));
		}
		
		public static string OX() {
			return (bct.efu[470] ?? bct.efv(470, 7174, 8));
		}
		
		/// <summary>
		/// Slot 471: 96 × 8 = 768, and 6414 + 768 = 7182.
		/// </summary>
		public static string Ox() {
			return (bct.efu[471] ?? bct.efv(471, 7182, 8));
		}
		
		public static string OY() {
			return (bct.efu[472] ?? bct.efv(472, 7190, 8));
		}
		
		public static string Oy() {
			return (bct.efu[473] ?? bct.efv(473, 7198, 8));
		}
		
		public static string OZ() {
			return (bct.efu[474] ?? bct.efv(474, 7206, 8));
		}
		
		public static string Oz() {
			return (bct.efu[475] ?? bct.efv(475, 7214, 8));
		}
		
		public static string oA() {
			return (bct.efu[476] ?? bct.efv(476, 7222, 8));
		}
		
		public static string oa() {
			return (bct.efu[477] ?? bct.efv(477, 7230, 8));
		}
		
		public static string oB() {
			return (bct.efu[478] ?? bct.efv(478, 7238, 8));
		}
		
		/// <summary>
		/// Slot 479 reads 7246 to 7253. 6414 + 8 × 104 = 7246.
		/// </summary>
		public static string PQ() {
			return (bct.efu[479] ?? bct.efv(479, 7246, 8));
		}
		
		public static string sb() {
			return (bct.efu[480] ?? bct.efv(480, 7254, 8));
		}
		
		public static string Ti() {
			return (bct.efu[481] ?? bct.efv(481, 7262, 8));
		}
		
		public static string Tk() {
			return (bct.efu[482] ?? bct.efv(482, 7270, 8));
		}
		
		public static string TL() {
			return (bct.efu[483] ?? bct.efv(483, 7278, 8));
		}
		
		public static string Tl() {
			return (bct.efu[484] ?? bct.efv(484, 7286, 8));
		}
		
		public static string tJ() {
			return (bct.efu[485] ?? bct.efv(485, 7294, 8));
		}
		
		public static string tj() {
			return (bct.efu[486] ?? bct.efv(486, 7302, 8));
		}
		
		/// <summary>
		/// Slot 487: 6414 + 8 × 112 = 7310, ending at 7317.
		/// </summary>
		public static string ud() {
			return (bct.efu[487] ?? bct.efv(487, 7310, 8));
		}
		
		public static string uj() {
			return (bct.efu[488] ?? bct.efv(488, 7318, 8));
		}
		
		public static string um() {
			return (bct.efu[489] ?? bct.efv(489, 7326, 8));
		}
		
		public static string up() {
			return (bct.efu[490] ?? bct.efv(490, 7334, 8));
		}
		
		public static string uQ() {
			return (bct.efu[491] ?? bct.efv(491, 7342, 8));
		}
		
		public static string uq() {
			return (bct.efu[492] ?? bct.efv(492, 7350, 8));
		}
		
		public static string VG() {
			return (bct.efu[493] ?? bct.efv(493, 7358, 8));
		}
		
		public static string vA() {
			return (bct.efu[494] ?? bct.efv(494, 7366, 8));
		}
		
		/// <summary>
		/// Slot 495: 120 × 8 = 960, and 6414 + 960 = 7374.
		/// </summary>
		public static string va() {
			return (bct.efu[495] ?? bct.efv(495, 7374, 8));
		}
		
		public static string vB() {
			return (bct.efu[496] ?? bct.efv(496, 7382, 8));
		}
		
		public static string vb() {
			return (bct.efu[497] ?? bct.efv(497, 7390, 8));
		}
		
		public static string vC() {
			return (bct.efu[498] ?? bct.efv(498, 7398, 8));
		}
		
		public static string vc() {
			return (bct.efu[499] ?? bct.efv(499, 7406, 8));
		}
		
		public static string vD() {
			return (bct.efu[500] ?? bct.efv(500, 7414, 8));
		}
		
		public static string vd() {
			return (bct.efu[501] ?? bct.efv(501, 7422, 8));
		}
		
		public static string vE() {
			return (bct.efu[502] ?? bct.efv(502, 7430, 8));
		}
		
		/// <summary>
		/// Slot 503 reads 7438 to 7445. Its first call stores the string in efu[503], and later
		/// calls return it without touching eft.
		/// </summary>
		public static string ve() {
			return (bct.efu[503] ?? bct.efv(503, 7438, 8));
		}
		
		public static string vF() {
			return (bct.efu[504] ?? bct.efv(504, 7446, 8));
		}
		
		public static string vf() {
			return (bct.efu[505] ?? bct.efv(505, 7454, 8));
		}
		
		public static string vG() {
			return (bct.efu[506] ?? bct.efv(506, 7462, 8));
		}
		
		public static string vg() {
			return (bct.efu[507] ?? bct.efv(507, 7470, 8));
		}
		
		public static string vH() {
			return (bct.efu[508] ?? bct.efv(508, 7478, 8));
		}
		
		public static string vh() {
			return (bct.efu[509] ?? bct.efv(509, 7486, 8));
		}
		
		public static string vI() {
			return (bct.efu[510] ?? bct.efv(510, 7494, 8));
		}
		
		/// <summary>
		/// Slot 511: 6414 + 8 × 136 = 7502.
		/// </summary>
		public static string vi() {
			return (bct.efu[511] ?? bct.efv(511, 7502, 8));
		}
		
		public static string vJ() {
			return (bct.efu[512] ?? bct.efv(512, 7510, 8));
		}
		
		public static string vj() {
			return (bct.efu[513] ?? bct.efv(513, 7518, 8));
		}
		
		public static string vK() {
			return (bct.efu[514] ?? bct.efv(514, 7526, 8));
		}
		
		public static string vk() {
			return (bct.efu[515] ?? bct.efv(515, 7534, 8));
		}
		
		public static string vL() {
			return (bct.efu[516] ?? bct.efv(516, 7542, 8));
		}
		
		public static string vl() {
			return (bct.efu[517] ?? bct.efv(517, 7550, 8));
		}
		
		public static string vM() {
			return (bct.efu[518] ?? bct.efv(518, 7558, 8));
		}
		
		/// <summary>
		/// Slot 519: 144 × 8 = 1152, and 6414 + 1152 = 7566.
		/// </summary>
		public static string vm() {
			return (bct.efu[519] ?? bct.efv(519, 7566, 8));
		}
		
		public static string vN() {
			return (bct.efu[520] ?? bct.efv(520, 7574, 8));
		}
		
		public static string vn() {
			return (bct.efu[521] ?? bct.efv(521, 7582, 8));
		}
		
		public static string vO() {
			return (bct.efu[522] ?? bct.efv(522, 7590, 8));
		}
		
		public static string vo() {
			return (bct.efu[523] ?? bct.efv(523, 7598, 8));
		}
		
		public static string vP() {
			return (bct.efu[524] ?? bct.efv(524, 7606, 8));
		}
		
		public static string vp() {
			return (bct.efu[525] ?? bct.efv(525, 7614, 8));
		}
		
		public static string vq() {
			return (bct.efu[526] ?? bct.efv(526, 7622, 8));
		}
		
		/// <summary>
		/// Slot 527 reads 7630 to 7637, and the next accessor starts at 7638.
		/// </summary>
		public static string vr() {
			return (bct.efu[527] ?? bct.efv(527, 7630, 8));
		}
		
		public static string vs() {
			return (bct.efu[528] ?? bct.efv(528, 7638, 8));
		}
		
		public static string vt() {
			return (bct.efu[529] ?? bct.efv(529, 7646, 8));
		}
		
		public static string vu() {
			return (bct.efu[530] ?? bct.efv(530, 7654, 8));
		}
		
		public static string vv() {
			return (bct.efu[531] ?? bct.efv(531, 7662, 8));
		}
		
		public static string vW() {
			return (bct.efu[532] ?? bct.efv(532, 7670, 8));
		}
		
		public static string vw() {
			return (bct.efu[533] ?? bct.efv(533, 7678, 8));
		}
		
		public static string vX() {
			return (bct.efu[534] ?? bct.efv(534, 7686, 8));
		}
		
		/// <summary>
		/// Slot 535: 6414 + 8 × 160 = 7694.
		/// </summary>
		public static string vx() {
			return (bct.efu[535] ?? bct.efv(535, 7694, 8));
		}
		
		public static string vY() {
			return (bct.efu[536] ?? bct.efv(536, 7702, 8));
		}
		
		public static string vy() {
			return (bct.efu[537] ?? bct.efv(537, 7710, 8));
		}
		
		public static string vZ() {
			return (bct.efu[538] ?? bct.efv(538, 7718, 8));
		}
		
		public static string vz() {
			return (bct.efu[539] ?? bct.efv(539, 7726, 8));
		}
		
		public static string WA() {
			return (bct.efu[540] ?? bct.efv(540, 7734, 8));
		}
		
		public static string Wa() {
			return (bct.efu[541] ?? bct.efv(541, 7742, 8));
		}
		
		public static string WB() {
			return (bct.efu[542] ?? bct.efv(542, 7750, 8));
		}
		
		/// <summary>
		/// Slot 543: 168 × 8 = 1344, and 6414 + 1344 = 7758.
		/// </summary>
		public static string Wb() {
			return (bct.efu[543] ?? bct.efv(543, 7758, 8));
		}
		
		public static string WC() {
			return (bct.efu[544] ?? bct.efv(544, 7766, 8));
		}
		
		public static string Wc() {
			return (bct.efu[545] ?? bct.efv(545, 7774, 8));
		}
		
		public static string WD() {
			return (bct.efu[546] ?? bct.efv(546, 7782, 8));
		}
		
		public static string We() {
			return (bct.efu[547] ?? bct.efv(547, 7790, 8));
		}
		
		public static string WF() {
			return (bct.efu[548] ?? bct.efv(548, 7798, 8));
		}
		
		public static string Wf() {
			return (bct.efu[549] ?? bct.efv(549, 7806, 8));
		}
		
		public static string WG() {
			return (bct.efu[550] ?? bct.efv(550, 7814, 8));
		}
		
		/// <summary>
		/// Slot 551 reads 7822 to 7829. Wh() follows at 7830.
		/// </summary>
		public static string Wg() {
			return (bct.efu[551] ?? bct.efv(551, 7822, 8));
		}
		
		public static string WH() {
			return (bct.efu[552] ?? bct.efv(552, 7830, 8));
		}
		
		public static string Wh() {
			return (bct.efu[553] ?? bct.efv(553, 7838, 8));
		}
		
		public static string WI() {
			return (bct.efu[554] ?? bct.efv(554, 7846, 8));
		}
		
		public static string WJ() {
			return (bct.efu[555] ?? bct.efv(555, 7854, 8));
		}
		
		public static string Wj() {
			return (bct.efu[556] ?? bct.efv(556, 7862, 8));
		}
		
		public static string Wk() {
			return (bct.efu[557] ?? bct.efv(557, 7870, 8));
		}
		
		public static string WL() {
			return (bct.efu[558] ?? bct.efv(558, 7878, 8));
		}
		
		/// <summary>
		/// Slot 559: 6414 + 8 × 184 = 7886, ending at 7893.
		/// </summary>
		public static string Wl() {
			return (bct.efu[559] ?? bct.efv(559, 7886, 8));
		}
		
		public static string WM() {
			return (bct.efu[560] ?? bct.efv(560, 7894, 8));
		}
		
		public static string Wm() {
			return (bct.efu[561] ?? bct.efv(561, 7902, 8));
		}
		
		public static string WN() {
			return (bct.efu[562] ?? bct.efv(562, 7910, 8));
		}
		
		public static string Wn() {
			return (bct.efu[563] ?? bct.efv(563, 7918, 8));
		}
		
		public static string WO() {
			return (bct.efu[564] ?? bct.efv(564, 7926, 8));
		}
		
		public static string WP() {
			return (bct.efu[565] ?? bct.efv(565, 7934, 8));
		}
		
		public static string Wp() {
			return (bct.efu[566] ?? bct.efv(566, 7942, 8));
		}
		
		/// <summary>
		/// Slot 567: 192 × 8 = 1536, and 6414 + 1536 = 7950.
		/// </summary>
		public static string Wq() {
			return (bct.efu[567] ?? bct.efv(567, 7950, 8));
		}
		
		public static string WR() {
			return (bct.efu[568] ?? bct.efv(568, 7958, 8));
		}
		
		public static string WS() {
			return (bct.efu[569] ?? bct.efv(569, 7966, 8));
		}
		
		public static string Ws() {
			return (bct.efu[570] ?? bct.efv(570, 7974, 8));
		}
		
		public static string Wt() {
			return (bct.efu[571] ?? bct.efv(571, 7982, 8));
		}
		
		public static string WU() {
			return (bct.efu[572] ?? bct.efv(572, 7990, 8));
		}
		
		public static string WV() {
			return (bct.efu[573] ?? bct.efv(573, 7998, 8));
		}
		
		public static string Wv() {
			return (bct.efu[574] ?? bct.efv(574, 8006, 8));
		}
		
		/// <summary>
		/// Slot 575 reads 8014 to 8021. An offset off by a few bytes would still decode without
		/// error, giving a shifted mix of two neighbours' letters.
		/// </summary>
		public static string Ww() {
			return (bct.efu[575] ?? bct.efv(575, 8014, 8));
		}
		
		public static string WX() {
			return (bct.efu[576] ?? bct.efv(576, 8022, 8));
		}
		
		public static string Wx() {
			return (bct.efu[577] ?? bct.efv(577, 8030, 8));
		}
		
		public static string WY() {
			return (bct.efu[578] ?? bct.efv(578, 8038, 8));
		}
		
		public static string WZ() {
			return (bct.efu[579] ?? bct.efv(579, 8046, 8));
		}
		
		public static string Wz() {
			return (bct.efu[580] ?? bct.efv(580, 8054, 8));
		}
		
		public static string wa() {
			return (bct.efu[581] ?? bct.efv(581, 8062, 8));
		}
		
		public static string wB() {
			return (bct.efu[582] ?? bct.efv(582, 8070, 8));
		}
		
		/// <summary>
		/// Slot 583: 6414 + 8 × 208 = 8078.
		/// </summary>
		public static string wC() {
			return (bct.efu[583] ?? bct.efv(583, 8078, 8));
		}
		
		public static string wc() {
			return (bct.efu[584] ?? bct.efv(584, 8086, 8));
		}
		
		public static string wd() {
			return (bct.efu[585] ?? bct.efv(585, 8094, 8));
		}
		
		public static string wE() {
			return (bct.efu[586] ?? bct.efv(586, 8102, 8));
		}
		
		public static string wF() {
			return (bct.efu[587] ?? bct.efv(587, 8110, 8));
		}
		
		public static string wf() {
			return (bct.efu[588] ?? bct.efv(588, 8118, 8));
		}
		
		public static string wg() {
			return (bct.efu[589] ?? bct.efv(589, 8126, 8));
		}
		
		public static string wh() {
			return (bct.efu[590] ?? bct.efv(590, 8134, 8));
		}
		
		/// <summary>
		/// Slot 591: 216 × 8 = 1728, and 6414 + 1728 = 8142.
		/// </summary>
		public static string wI() {
			return (bct.efu[591] ?? bct.efv(591, 8142, 8));
		}
		
		public static string wi() {
			return (bct.efu[592] ?? bct.efv(592, 8150, 8));
		}
		
		public static string wj() {
			return (bct.efu[593] ?? bct.efv(593, 8158, 8));
		}
		
		public static string wK() {
			return (bct.efu[594] ?? bct.efv(594, 8166, 8));
		}
		
		public static string wL() {
			return (bct.efu[595] ?? bct.efv(595, 8174, 8));
		}
		
		public static string wl() {
			return (bct.efu[596] ?? bct.efv(596, 8182, 8));
		}
		
		public static string wm() {
			return (bct.efu[597] ?? bct.efv(597, 8190, 8));
		}
		
		public static string wN() {
			return (bct.efu[598] ?? bct.efv(598, 8198, 8));
		}
		
		/// <summary>
		/// Slot 599 reads 8206 to 8213, with wo() at 8214.
		/// </summary>
		public static string wO() {
			return (bct.efu[599] ?? bct.efv(599, 8206, 8));
		}
		
		public static string wo() {
			return (bct.efu[600] ?? bct.efv(600, 8214, 8));
		}
		
		public static string wp() {
			return (bct.efu[601] ?? bct.efv(601, 8222, 8));
		}
		
		public static string wQ() {
			return (bct.efu[602] ?? bct.efv(602, 8230, 8));
		}
		
		public static string wR() {
			return (bct.efu[603] ?? bct.efv(603, 8238, 8));
		}
		
		public static string wr() {
			return (bct.efu[604] ?? bct.efv(604, 8246, 8));
		}
		
		public static string ws() {
			return (bct.efu[605] ?? bct.efv(605, 8254, 8));
		}
		
		public static string wT() {
			return (bct.efu[606] ?? bct.efv(606, 8262, 8));
		}
		
		/// <summary>
		/// Slot 607: 6414 + 8 × 232 = 8270.
		/// </summary>
		public static string wU() {
			return (bct.efu[607] ?? bct.efv(607, 8270, 8));
		}
		
		public static string wu() {
			return (bct.efu[608] ?? bct.efv(608, 8278, 8));
		}
		
		public static string wv() {
			return (bct.efu[609] ?? bct.efv(609, 8286, 8));
		}
		
		public static string wW() {
			return (bct.efu[610] ?? bct.efv(610, 8294, 8));
		}
		
		public static string wX() {
			return (bct.efu[611] ?? bct.efv(611, 8302, 8));
		}
		
		public static string wx() {
			return (bct.efu[612] ?? bct.efv(612, 8310, 8));
		}
		
		public static string wy() {
			return (bct.efu[613] ?? bct.efv(613, 8318, 8));
		}
		
		public static string wZ() {
			return (bct.efu[614] ?? bct.efv(614, 8326, 8));
		}
		
		/// <summary>
		/// Slot 615: 240 × 8 = 1920, and 6414 + 1920 = 8334.
		/// </summary>
		public static string XA() {
			return (bct.efu[615] ?? bct.efv(615, 8334, 8));
		}
		
		public static string Xa() {
			return (bct.efu[616] ?? bct.efv(616, 8342, 8));
		}
		
		public static string Xb() {
			return (bct.efu[617] ?? bct.efv(617, 8350, 8));
		}
		
		public static string XC() {
			return (bct.efu[618] ?? bct.efv(618, 8358, 8));
		}
		
		public static string XD() {
			return (bct.efu[619] ?? bct.efv(619, 8366, 8));
		}
		
		public static string Xd() {
			return (bct.efu[620] ?? bct.efv(620, 8374, 8));
		}
		
		public static string Xe() {
			return (bct.efu[621] ?? bct.efv(621, 8382, 8));
		}
		
		public static string XF() {
			return (bct.efu[622] ?? bct.efv(622, 8390, 8));
		}
		
		/// <summary>
		/// Slot 623 reads 8398 to 8405. Xg() follows at 8406.
		/// </summary>
		public static string XG() {
			return (bct.efu[623] ?? bct.efv(623, 8398, 8));
		}
		
		public static string Xg() {
			return (bct.efu[624] ?? bct.efv(624, 8406, 8));
		}
		
		public static string Xh() {
			return (bct.efu[625] ?? bct.efv(625, 8414, 8));
		}
		
		public static string XI() {
			return (bct.efu[626] ?? bct.efv(626, 8422, 8));
		}
		
		public static string Xi() {
			return (bct.efu[627] ?? bct.efv(627, 8430, 8));
		}
		
		public static string Xj() {
			return (bct.efu[628] ?? bct.efv(628, 8438, 8));
		}
		
		public static string XK() {
			return (bct.efu[629] ?? bct.efv(629, 8446, 8));
		}
		
		public static string XL() {
			return (bct.efu[630] ?? bct.efv(630, 8454, 8));
		}
		
		/// <summary>
		/// Slot 631: 6414 + 8 × 256 = 8462, ending at 8469.
		/// </summary>
		public static string Xl() {
			return (bct.efu[631] ?? bct.efv(631, 8462, 8));
		}
		
		public static string Xm() {
			return (bct.efu[632] ?? bct.efv(632, 8470, 8));
		}
		
		public static string XN() {
			return (bct.efu[633] ?? bct.efv(633, 8478, 8));
		}
		
		public static string XO() {
			return (bct.efu[634] ?? bct.efv(634, 8486, 8));
		}
		
		public static string Xp() {
			return (bct.efu[635] ?? bct.efv(635, 8494, 8));
		}
		
		public static string Xq() {
			return (bct.efu[636] ?? bct.efv(636, 8502, 8));
		}
		
		public static string XR() {
			return (bct.efu[637] ?? bct.efv(637, 8510, 8));
		}
		
		public static string Xr() {
			return (bct.efu[638] ?? bct.efv(638, 8518, 8));
		}
		
		/// <summary>
		/// Slot 639: 264 × 8 = 2112, and 6414 + 2112 = 8526.
		/// </summary>
		public static string XS() {
			return (bct.efu[639] ?? bct.efv(639, 8526, 8));
		}
		
		public static string Xs() {
			return (bct.efu[640] ?? bct.efv(640, 8534, 8));
		}
		
		public static string XT() {
			return (bct.efu[641] ?? bct.efv(641, 8542, 8));
		}
		
		public static string Xt() {
			return (bct.efu[642] ?? bct.efv(642, 8550, 8));
		}
		
		public static string XU() {
			return (bct.efu[643] ?? bct.efv(643, 8558, 8));
		}
		
		public static string Xu() {
			return (bct.efu[644] ?? bct.efv(644, 8566, 8));
		}
		
		public static string XV() {
			return (bct.efu[645] ?? bct.efv(645, 8574, 8));
		}
		
		public static string Xv() {
			return (bct.efu[646] ?? bct.efv(646, 8582, 8));
		}
		
		/// <summary>
		/// Slot 647 reads 8590 to 8597. Its cached value lives in efu[647] and nowhere else.
		/// </summary>
		public static string XW() {
			return (bct.efu[647] ?? bct.efv(647, 8590, 8));
		}
		
		public static string Xw() {
			return (bct.efu[648] ?? bct.efv(648, 8598, 8));
		}
		
		public static string XZ() {
			return (bct.efu[649] ?? bct.efv(649, 8606, 8));
		}
		
		public static string xA() {
			return (bct.efu[650] ?? bct.efv(650, 8614, 8));
		}
		
		public static string xa() {
			return (bct.efu[651] ?? bct.efv(651, 8622, 8));
		}
		
		public static string xb() {
			return (bct.efu[652] ?? bct.efv(652, 8630, 8));
		}
		
		public static string xC() {
			return (bct.efu[653] ?? bct.efv(653, 8638, 8));
		}
		
		public static string xD() {
			return (bct.efu[654] ?? bct.efv(654, 8646, 8));
		}
		
		/// <summary>
		/// Slot 655: 6414 + 8 × 280 = 8654.
		/// </summary>
		public static string xd() {
			return (bct.efu[655] ?? bct.efv(655, 8654, 8));
		}
		
		public static string xe() {
			return (bct.efu[656] ?? bct.efv(656, 8662, 8));
		}
		
		public static string xF() {
			return (bct.efu[657] ?? bct.efv(657, 8670, 8));
		}
		
		public static string xG() {
			return (bct.efu[658] ?? bct.efv(658, 8678, 8));
		}
		
		public static string xg() {
			return (bct.efu[659] ?? bct.efv(659, 8686, 8));
		}
		
		public static string xh() {
			return (bct.efu[660] ?? bct.efv(660, 8694, 8));
		}
		
		public static string xI() {
			return (bct.efu[661] ?? bct.efv(661, 8702, 8));
		}
		
		public static string xJ() {
			return (bct.efu[662] ?? bct.efv(662, 8710, 8));
		}
		
		/// <summary>
		/// Slot 663: 288 × 8 = 2304, and 6414 + 2304 = 8718.
		/// </summary>
		public static string xj() {
			return (bct.efu[663] ?? bct.efv(663, 8718, 8));
		}
		
		public static string xk() {
			return (bct.efu[664] ?? bct.efv(664, 8726, 8));
		}
		
		public static string xL() {
			return (bct.efu[665] ?? bct.efv(665, 8734, 8));
		}
		
		public static string xM() {
			return (bct.efu[666] ?? bct.efv(666, 8742, 8));
		}
		
		public static string xm() {
			return (bct.efu[667] ?? bct.efv(667, 8750, 8));
		}
		
		public static string xn() {
			return (bct.efu[668] ?? bct.efv(668, 8758, 8));
		}
		
		public static string xO() {
			return (bct.efu[669] ?? bct.efv(669, 8766, 8));
		}
		
		public static string xo() {
			return (bct.efu[670] ?? bct.efv(670, 8774, 8));
		}
		
		/// <summary>
		/// Slot 671 reads 8782 to 8789, with xp() at 8790.
		/// </summary>
		public static string xP() {
			return (bct.efu[671] ?? bct.efv(671, 8782, 8));
		}
		
		public static string xp() {
			return (bct.efu[672] ?? bct.efv(672, 8790, 8));
		}
		
		public static string xQ() {
			return (bct.efu[673] ?? bct.efv(673, 8798, 8));
		}
		
		public static string xq() {
			return (bct.efu[674] ?? bct.efv(674, 8806, 8));
		}
		
		public static string xR() {
			return (bct.efu[675] ?? bct.efv(675, 8814, 8));
		}
		
		public static string xr() {
			return (bct.efu[676] ?? bct.efv(676, 8822, 8));
		}
		
		public static string xS() {
			return (bct.efu[677] ?? bct.efv(677, 8830, 8));
		}
		
		public static string xs() {
			return (bct.efu[678] ?? bct.efv(678, 8838, 8));
		}
		
		/// <summary>
		/// Slot 679: 6414 + 8 × 304 = 8846.
		/// </summary>
		public static string xT() {
			return (bct.efu[679] ?? bct.efv(679, 8846, 8));
		}
		
		public static string xt() {
			return (bct.efu[680] ?? bct.efv(680, 8854, 8));
		}
		
		public static string xU() {
			return (bct.efu[681] ?? bct.efv(681, 8862, 8));
		}
		
		public static string xu() {
			return (bct.efu[682] ?? bct.efv(682, 8870, 8));
		}
		
		public static string xV() {
			return (bct.efu[683] ?? bct.efv(683, 8878, 8));
		}
		
		public static string xx() {
			return (bct.efu[684] ?? bct.efv(684, 8886, 8));
		}
		
		public static string xz() {
			return (bct.efu[685] ?? bct.efv(685, 8894, 8));
		}
		
		public static string Ya() {
			return (bct.efu[686] ?? bct.efv(686, 8902, 8));
		}
		
		/// <summary>
		/// Slot 687: 312 × 8 = 2496, and 6414 + 2496 = 8910.
		/// </summary>
		public static string Yb() {
			return (bct.efu[687] ?? bct.efv(687, 8910, 8));
		}
		
		public static string Yc() {
			return (bct.efu[688] ?? bct.efv(688, 8918, 8));
		}
		
		public static string Yf() {
			return (bct.efu[689] ?? bct.efv(689, 8926, 8));
		}
		
		public static string Yg() {
			return (bct.efu[690] ?? bct.efv(690, 8934, 8));
		}
		
		public static string YH() {
			return (bct.efu[691] ?? bct.efv(691, 8942, 8));
		}
		
		public static string YI() {
			return (bct.efu[692] ?? bct.efv(692, 8950, 8));
		}
		
		public static string Yi() {
			return (bct.efu[693] ?? bct.efv(693, 8958, 8));
		}
		
		public static string Yj() {
			return (bct.efu[694] ?? bct.efv(694, 8966, 8));
		}
		
		/// <summary>
		/// Slot 695 reads 8974 to 8981. YL() follows at 8982.
		/// </summary>
		public static string YK() {
			return (bct.efu[695] ?? bct.efv(695, 8974, 8));
		}
		
		public static string YL() {
			return (bct.efu[696] ?? bct.efv(696, 8982, 8));
		}
		
		public static string Yl() {
			return (bct.efu[697] ?? bct.efv(697, 8990, 8));
		}
		
		public static string Ym() {
			return (bct.efu[698] ?? bct.efv(698, 8998, 8));
		}
		
		public static string YN() {
			return (bct.efu[699] ?? bct.efv(699, 9006, 8));
		}
		
		public static string YO() {
			return (bct.efu[700] ?? bct.efv(700, 9014, 8));
		}
		
		public static string Yo() {
			return (bct.efu[701] ?? bct.efv(701, 9022, 8));
		}
		
		public static string Yp() {
			return (bct.efu[702] ?? bct.efv(702, 9030, 8));
		}
		
		/// <summary>
		/// Slot 703: 6414 + 8 × 328 = 9038, ending at 9045.
		/// </summary>
		public static string YQ() {
			return (bct.efu[703] ?? bct.efv(703, 9038, 8));
		}
		
		public static string YR() {
			return (bct.efu[704] ?? bct.efv(704, 9046, 8));
		}
		
		public static string Yr() {
			return (bct.efu[705] ?? bct.efv(705, 9054, 8));
		}
		
		public static string Ys() {
			return (bct.efu[706] ?? bct.efv(706, 9062, 8));
		}
		
		public static string YT() {
			return (bct.efu[707] ?? bct.efv(707, 9070, 8));
		}
		
		public static string YU() {
			return (bct.efu[708] ?? bct.efv(708, 9078, 8));
		}
		
		public static string Yu() {
			return (bct.efu[709] ?? bct.efv(709, 9086, 8));
		}
		
		public static string Yv() {
			return (bct.efu[710] ?? bct.efv(710, 9094, 8));
		}
		
		/// <summary>
		/// Slot 711: 336 × 8 = 2688, and 6414 + 2688 = 9102.
		/// </summary>
		public static string YW() {
			return (bct.efu[711] ?? bct.efv(711, 9102, 8));
		}
		
		public static string YX() {
			return (bct.efu[712] ?? bct.efv(712, 9110, 8));
		}
		
		public static string Yx() {
			return (bct.efu[713] ?? bct.efv(713, 9118, 8));
		}
		
		public static string Yy() {
			return (bct.efu[714] ?? bct.efv(714, 9126, 8));
		}
		
		public static string YZ() {
			return (bct.efu[715] ?? bct.efv(715, 9134, 8));
		}
		
		public static string yA() {
			return (bct.efu[716] ?? bct.efv(716, 9142, 8));
		}
		
		public static string ya() {
			return (bct.efu[717] ?? bct.efv(717, 9150, 8));
		}
		
		public static string yb() {
			return (bct.efu[718] ?? bct.efv(718, 9158, 8));
		}
		
		/// <summary>
		/// Slot 719 reads 9166 to 9173. Like every accessor here, its first call allocates one
		/// string and later calls allocate nothing.
		/// </summary>
		public static string yC() {
			return (bct.efu[719] ?? bct.efv(719, 9166, 8));
		}
		
		public static string yD() {
			return (bct.efu[720] ?? bct.efv(720, 9174, 8));
		}
		
		public static string yd() {
			return (bct.efu[721] ?? bct.efv(721, 9182, 8));
		}
		
		public static string ZE() {
			return (bct.efu[722] ?? bct.efv(722, 9190, 8));
		}
		
		public static string ZF() {
			return (bct.efu[723] ?? bct.efv(723, 9198, 8));
		}
		
		public static string ZG() {
			return (bct.efu[724] ?? bct.efv(724, 9206, 8));
		}
		
		public static string ZH() {
			return (bct.efu[725] ?? bct.efv(725, 9214, 8));
		}
		
		public static string ZI() {
			return (bct.efu[726] ?? bct.efv(726, 9222, 8));
		}
		
		/// <summary>
		/// Slot 727: 6414 + 8 × 352 = 9230.
		/// </summary>
		public static string Zi() {
			return (bct.efu[727] ?? bct.efv(727, 9230, 8));
		}
		
		public static string ZJ() {
			return (bct.efu[728] ?? bct.efv(728, 9238, 8));
		}
		
		public static string Zj() {
			return (bct.efu[729] ?? bct.efv(729, 9246, 8));
		}
		
		public static string ZK() {
			return (bct.efu[730] ?? bct.efv(730, 9254, 8));
		}
		
		public static string Zk() {
			return (bct.efu[731] ?? bct.efv(731, 9262, 8));
		}
		
		public static string ZL() {
			return (bct.efu[732] ?? bct.efv(732, 9270, 8));
		}
		
		public static string Zl() {
			return (bct.efu[733] ?? bct.efv(733, 9278, 8));
		}
		
		public static string ZM() {
			return (bct.efu[734] ?? bct.efv(734, 9286, 8));
		}
		
		/// <summary>
		/// Slot 735: 360 × 8 = 2880, and 6414 + 2880 = 9294.
		/// </summary>
		public static string Zm() {
			return (bct.efu[735] ?? bct.efv(735, 9294, 8));
		}
		
		public static string ZN() {
			return (bct.efu[736] ?? bct.efv(736, 9302, 8));
		}
		
		public static string Zn() {
			return (bct.efu[737] ?? bct.efv(737, 9310, 8));
		}
		
		public static string ZO() {
			return (bct.efu[738] ?? bct.efv(738, 9318, 8));
		}
		
		public static string Zo() {
			return (bct.efu[739] ?? bct.efv(739, 9326, 8));
		}
		
		public static string ZP() {
			return (bct.efu[740] ?? bct.efv(740, 9334, 8));
		}
		
		public static string Zp() {
			return (bct.efu[741] ?? bct.efv(741, 9342, 8));
		}
		
		public static string ZQ() {
			return (bct.efu[742] ?? bct.efv(742, 9350, 8));
		}
		
		/// <summary>
		/// Slot 743 reads 9358 to 9365, with ZR() at 9366.
		/// </summary>
		public static string Zq() {
			return (bct.efu[743] ?? bct.efv(743, 9358, 8));
		}
		
		public static string ZR() {
			return (bct.efu[744] ?? bct.efv(744, 9366, 8));
		}
		
		public static string Zr() {
			return (bct.efu[745] ?? bct.efv(745, 9374, 8));
		}
		
		public static string ZS() {
			return (bct.efu[746] ?? bct.efv(746, 9382, 8));
		}
		
		public static string Zs() {
			return (bct.efu[747] ?? bct.efv(747, 9390, 8));
		}
		
		public static string ZT() {
			return (bct.efu[748] ?? bct.efv(748, 9398, 8));
		}
		
		public static string Zt() {
			return (bct.efu[749] ?? bct.efv(749, 9406, 8));
		}
		
		public static string ZU() {
			return (bct.efu[750] ?? bct.efv(750, 9414, 8));
		}
		
		/// <summary>
		/// Slot 751: 6414 + 8 × 376 = 9422.
		/// </summary>
		public static string Zu() {
			return (bct.efu[751] ?? bct.efv(751, 9422, 8));
		}
		
		public static string Zv() {
			return (bct.efu[752] ?? bct.efv(752, 9430, 8));
		}
		
		public static string ZW() {
			return (bct.efu[753] ?? bct.efv(753, 9438, 8));
		}
		
		public static string Zz() {
			return (bct.efu[754] ?? bct.efv(754, 9446, 8));
		}
		
		public static string zA() {
			return (bct.efu[755] ?? bct.efv(755, 9454, 8));
		}
		
		public static string za() {
			return (bct.efu[756] ?? bct.efv(756, 9462, 8));
		}
		
		public static string zB() {
			return (bct.efu[757] ?? bct.efv(757, 9470, 8));
		}
		
		public static string zb() {
			return (bct.efu[758] ?? bct.efv(758, 9478, 8));
		}
		
		/// <summary>
		/// Slot 759: 384 × 8 = 3072, and 6414 + 3072 = 9486.
		/// </summary>
		public static string zC() {
			return (bct.efu[759] ?? bct.efv(759, 9486, 8));
		}
		
		public static string zc() {
			return (bct.efu[760] ?? bct.efv(760, 9494, 8));
		}
		
		public static string zD() {
			return (bct.efu[761] ?? bct.efv(761, 9502, 8));
		}
		
		public static string zd() {
			return (bct.efu[762] ?? bct.efv(762, 9510, 8));
		}
		
		public static string zE() {
			return (bct.efu[763] ?? bct.efv(763, 9518, 8));
		}
		
		public static string ze() {
			return (bct.efu[764] ?? bct.efv(764, 9526, 8));
		}
		
		public static string zF() {
			return (bct.efu[765] ?? bct.efv(765, 9534, 8));
		}
		
		public static string zf() {
			return (bct.efu[766] ?? bct.efv(766, 9542, 8));
		}
		
		/// <summary>
		/// Slot 767 reads 9550 to 9557. zg() follows at 9558.
		/// </summary>
		public static string zG() {
			return (bct.efu[767] ?? bct.efv(767, 9550, 8));
		}
		
		public static string zg() {
			return (bct.efu[768] ?? bct.efv(768, 9558, 8));
		}
		
		public static string zH() {
			return (bct.efu[769] ?? bct.efv(769, 9566, 8));
		}
		
		public static string zh() {
			return (bct.efu[770] ?? bct.efv(770, 9574, 8));
		}
		
		public static string zi() {
			return (bct.efu[771] ?? bct.efv(771, 9582, 8));
		}
		
		public static string zJ() {
			return (bct.efu[772] ?? bct.efv(772, 9590, 8));
		}
		
		public static string zj() {
			return (bct.efu[773] ?? bct.efv(773, 9598, 8));
		}
		
		public static string zK() {
			return (bct.efu[774] ?? bct.efv(774, 9606, 8));
		}
		
		/// <summary>
		/// Slot 775: 6414 + 8 × 400 = 9614, ending at 9621.
		/// </summary>
		public static string zk() {
			return (bct.efu[775] ?? bct.efv(775, 9614, 8));
		}
		
		public static string zL() {
			return (bct.efu[776] ?? bct.efv(776, 9622, 8));
		}
		
		public static string zl() {
			return (bct.efu[777] ?? bct.efv(777, 9630, 8));
		}
		
		public static string zM() {
			return (bct.efu[778] ?? bct.efv(778, 9638, 8));
		}
		
		public static string zm() {
			return (bct.efu[779] ?? bct.efv(779, 9646, 8));
		}
		
		public static string zN() {
			return (bct.efu[780] ?? bct.efv(780, 9654, 8));
		}
		
		public static string zn() {
			return (bct.efu[781] ?? bct.efv(781, 9662, 8));
		}
		
		public static string zO() {
			return (bct.efu[782] ?? bct.efv(782, 9670, 8));
		}
		
		/// <summary>
		/// Slot 783: 408 × 8 = 3264, and 6414 + 3264 = 9678.
		/// </summary>
		public static string zq() {
			return (bct.efu[783] ?? bct.efv(783, 9678, 8));
		}
		
		public static string zR() {
			return (bct.efu[784] ?? bct.efv(784, 9686, 8));
		}
		
		public static string zr() {
			return (bct.efu[785] ?? bct.efv(785, 9694, 8));
		}
		
		public static string zS() {
			return (bct.efu[786] ?? bct.efv(786, 9702, 8));
		}
		
		public static string aAF() {
			return (bct.efu[787] ?? bct.efv(787, 9710, 8));
		}
		
		public static string aAf() {
			return (bct.efu[788] ?? bct.efv(788, 9718, 8));
		}
		
		public static string aAG() {
			return (bct.efu[789] ?? bct.efv(789, 9726, 8));
		}
		
		public static string aAg() {
			return (bct.efu[790] ?? bct.efv(790, 9734, 8));
		}
		
		/// <summary>
		/// Slot 791 reads 9742 to 9749. If the table were shorter than 9750 bytes, this call would
		/// throw ArgumentOutOfRangeException and leave efu[791] null.
		/// </summary>
		public static string aAH() {
			return (bct.efu[791] ?? bct.efv(791, 9742, 8));
		}
		
		public static string aAh() {
			return (bct.efu[792] ?? bct.efv(792, 9750, 8));
		}
		
		public static string aAI() {
			return (bct.efu[793] ?? bct.efv(793, 9758, 8));
		}
		
		public static string aAi() {
			return (bct.efu[794] ?? bct.efv(794, 9766, 8));
		}
		
		public static string aAJ() {
			return (bct.efu[795] ?? bct.efv(795, 9774, 8));
		}
		
		public static string aAj() {
			return (bct.efu[796] ?? bct.efv(796, 9782, 8));
		}
		
		public static string aAK() {
			return (bct.efu[797] ?? bct.efv(797, 9790, 8));
		}
		
		public static string aAk() {
			return (bct.efu[798] ?? bct.efv(798, 9798, 8));
		}
		
		/// <summary>
		/// Slot 799: 6414 + 8 × 424 = 9806.
		/// </summary>
		public static string aAl() {
			return (bct.efu[799] ?? bct.efv(799, 9806, 8));
		}
		
		public static string aAM() {
			return (bct.efu[800] ?? bct.efv(800, 9814, 8));
		}
		
		public static string aAq() {
			return (bct.efu[801] ?? bct.efv(801, 9822, 8));
		}
		
		public static string aAR() {
			return (bct.efu[802] ?? bct.efv(802, 9830, 8));
		}
		
		public static string aAr() {
			return (bct.efu[803] ?? bct.efv(803, 9838, 8));
		}
		
		public static string aAS() {
			return (bct.efu[804] ?? bct.efv(804, 9846, 8));
		}
		
		public static string aAs() {
			return (bct.efu[805] ?? bct.efv(805, 9854, 8));
		}
		
		public static string aAT() {
			return (bct.efu[806] ?? bct.efv(806, 9862, 8));
		}
		
		/// <summary>
		/// Slot 807: 432 × 8 = 3456, and 6414 + 3456 = 9870.
		/// </summary>
		public static string aAw() {
			return (bct.efu[807] ?? bct.efv(807, 9870, 8));
		}
		
		public static string aAX() {
			return (bct.efu[808] ?? bct.efv(808, 9878, 8));
		}
		
		public static string aAx() {
			return (bct.efu[809] ?? bct.efv(809, 9886, 8));
		}
		
		public static string aad() {
			return (bct.efu[810] ?? bct.efv(810, 9894, 8));
		}
		
		public static string aaF() {
			return (bct.efu[811] ?? bct.efv(811, 9902, 8));
		}
		
		public static string aBd() {
			return (bct.efu[812] ?? bct.efv(812, 9910, 8));
		}
		
		public static string aBy() {
			return (bct.efu[813] ?? bct.efv(813, 9918, 8));
		}
		
		public static string aBZ() {
			return (bct.efu[814] ?? bct.efv(814, 9926, 8));
		}
		
		/// <summary>
		/// Slot 815 reads 9934 to 9941, with abA() at 9942.
		/// </summary>
		public static string aBz() {
			return (bct.efu[815] ?? bct.efv(815, 9934, 8));
		}
		
		public static string abA() {
			return (bct.efu[816] ?? bct.efv(816, 9942, 8));
		}
		
		public static string aba() {
			return (bct.efu[817] ?? bct.efv(817, 9950, 8));
		}
		
		public static string abB() {
			return (bct.efu[818] ?? bct.efv(818, 9958, 8));
		}
		
		public static string abb() {
			return (bct.efu[819] ?? bct.efv(819, 9966, 8));
		}
		
		public static string abC() {
			return (bct.efu[820] ?? bct.efv(820, 9974, 8));
		}
		
		public static string abc() {
			return (bct.efu[821] ?? bct.efv(821, 9982, 8));
		}
		
		public static string abD() {
			return (bct.efu[822] ?? bct.efv(822, 9990, 8));
		}
		
		/// <summary>
		/// Slot 823: 6414 + 8 × 448 = 9998.
		/// </summary>
		public static string abd() {
			return (bct.efu[823] ?? bct.efv(823, 9998, 8));
		}
		
		public static string abE() {
			return (bct.efu[824] ?? bct.efv(824, 10006, 8));
		}
		
		public static string abe() {
			return (bct.efu[825] ?? bct.efv(825, 10014, 8));
		}
		
		public static string abF() {
			return (bct.efu[826] ?? bct.efv(826, 10022, 8));
		}
		
		public static string abf() {
			return (bct.efu[827] ?? bct.efv(827, 10030, 8));
		}
		
		public static string abG() {
			return (bct.efu[828] ?? bct.efv(828, 10038, 8));
		}
		
		public static string abg() {
			return (bct.efu[829] ?? bct.efv(829, 10046, 8));
		}
		
		public static string abH() {
			return (bct.efu[830] ?? bct.efv(830, 10054, 8));
		}
		
		/// <summary>
		/// Slot 831: 456 × 8 = 3648, and 6414 + 3648 = 10062.
		/// </summary>
		public static string abh() {
			return (bct.efu[831] ?? bct.efv(831, 10062, 8));
		}
		
		public static string abI() {
			return (bct.efu[832] ?? bct.efv(832, 10070, 8));
		}
		
		public static string abi() {
			return (bct.efu[833] ?? bct.efv(833, 10078, 8));
		}
		
		public static string abJ() {
			return (bct.efu[834] ?? bct.efv(834, 10086, 8));
		}
		
		public static string abj() {
			return (bct.efu[835] ?? bct.efv(835, 10094, 8));
		}
		
		public static string abK() {
			return (bct.efu[836] ?? bct.efv(836, 10102, 8));
		}
		
		public static string abk() {
			return (bct.efu[837] ?? bct.efv(837, 10110, 8));
		}
		
		public static string abL() {
			return (bct.efu[838] ?? bct.efv(838, 10118, 8));
		}
		
		/// <summary>
		/// Slot 839 reads 10126 to 10133. abM() follows at 10134.
		/// </summary>
		public static string abl() {
			return (bct.efu[839] ?? bct.efv(839, 10126, 8));
		}
		
		public static string abM() {
			return (bct.efu[840] ?? bct.efv(840, 10134, 8));
		}
		
		public static string abm() {
			return (bct.efu[841] ?? bct.efv(841, 10142, 8));
		}
		
		public static string abN() {
			return (bct.efu[842] ?? bct.efv(842, 10150, 8));
		}
		
		public static string abn() {
			return (bct.efu[843] ?? bct.efv(843, 10158, 8));
		}
		
		public static string abO() {
			return (bct.efu[844] ?? bct.efv(844, 10166, 8));
		}
		
		public static string abo() {
			return (bct.efu[845] ?? bct.efv(845, 10174, 8));
		}
		
		public static string abP() {
			return (bct.efu[846] ?? bct.efv(846, 10182, 8));
		}
		
		/// <summary>
		/// Slot 847: 6414 + 8 × 472 = 10190, ending at 10197.
		/// </summary>
		public static string abp() {
			return (bct.efu[847] ?? bct.efv(847, 10190, 8));
		}
		
		public static string abQ() {
			return (bct.efu[848] ?? bct.efv(848, 10198, 8));
		}
		
		public static string abq() {
			return (bct.efu[849] ?? bct.efv(849, 10206, 8));
		}
		
		public static string abR() {
			return (bct.efu[850] ?? bct.efv(850, 10214, 8));
		}
		
		public static string abr() {
			return (bct.efu[851] ?? bct.efv(851, 10222, 8));
		}
		
		public static string abS() {
			return (bct.efu[852] ?? bct.efv(852, 10230, 8));
		}
		
		public static string abs() {
			return (bct.efu[853] ?? bct.efv(853, 10238, 8));
		}
		
		public static string abT() {
			return (bct.efu[854] ?? bct.efv(854, 10246, 8));
		}
		
		/// <summary>
		/// Slot 855: 480 × 8 = 3840, and 6414 + 3840 = 10254.
		/// </summary>
		public static string abt() {
			return (bct.efu[855] ?? bct.efv(855, 10254, 8));
		}
		
		public static string abU() {
			return (bct.efu[856] ?? bct.efv(856, 10262, 8));
		}
		
		public static string abu() {
			return (bct.efu[857] ?? bct.efv(857, 10270, 8));
		}
		
		public static string abV() {
			return (bct.efu[858] ?? bct.efv(858, 10278, 8));
		}
		
		public static string abv() {
			return (bct.efu[859] ?? bct.efv(859, 10286, 8));
		}
		
		public static string abW() {
			return (bct.efu[860] ?? bct.efv(860, 10294, 8));
		}
		
		public static string abw() {
			return (bct.efu[861] ?? bct.efv(861, 10302, 8));
		}
		
		public static string abX() {
			return (bct.efu[862] ?? bct.efv(862, 10310, 8));
		}
		
		/// <summary>
		/// Slot 863 reads 10318 to 10325. The slot number here and in efu[863] have to match for
		/// the cache check to see this accessor's own value.
		/// </summary>
		public static string abx() {
			return (bct.efu[863] ?? bct.efv(863, 10318, 8));
		}
		
		public static string abY() {
			return (bct.efu[864] ?? bct.efv(864, 10326, 8));
		}
		
		public static string aby() {
			return (bct.efu[865] ?? bct.efv(865, 10334, 8));
		}
		
		public static string abZ() {
			return (bct.efu[866] ?? bct.efv(866, 10342, 8));
		}
		
		public static string abz() {
			return (bct.efu[867] ?? bct.efv(867, 10350, 8));
		}
		
		public static string aCA() {
			return (bct.efu[868] ?? bct.efv(868, 10358, 8));
		}
		
		public static string aCa() {
			return (bct.efu[869] ?? bct.efv(869, 10366, 8));
		}
		
		public static string aCB() {
			return (bct.efu[870] ?? bct.efv(870, 10374, 8));
		}
		
		/// <summary>
		/// Slot 871: 6414 + 8 × 496 = 10382.
		/// </summary>
		public static string aCb() {
			return (bct.efu[871] ?? bct.efv(871, 10382, 8));
		}
		
		public static string aCC() {
			return (bct.efu[872] ?? bct.efv(872, 10390, 8));
		}
		
		public static string aCc() {
			return (bct.efu[873] ?? bct.efv(873, 10398, 8));
		}
		
		public static string aCg() {
			return (bct.efu[874] ?? bct.efv(874, 10406, 8));
		}
		
		public static string aCm() {
			return (bct.efu[875] ?? bct.efv(875, 10414, 8));
		}
		
		public static string aCN() {
			return (bct.efu[876] ?? bct.efv(876, 10422, 8));
		}
		
		public static string aCn() {
			return (bct.efu[877] ?? bct.efv(877, 10430, 8));
		}
		
		public static string aCO() {
			return (bct.efu[878] ?? bct.efv(878, 10438, 8));
		}
		
		/// <summary>
		/// Slot 879: 504 × 8 = 4032, and 6414 + 4032 = 10446.
		/// </summary>
		public static string aCo() {
			return (bct.efu[879] ?? bct.efv(879, 10446, 8));
		}
		
		public static string aCP() {
			return (bct.efu[880] ?? bct.efv(880, 10454, 8));
		}
		
		public static string aCp() {
			return (bct.efu[881] ?? bct.efv(881, 10462, 8));
		}
		
		public static string aCQ() {
			return (bct.efu[882] ?? bct.efv(882, 10470, 8));
		}
		
		public static string aCq() {
			return (bct.efu[883] ?? bct.efv(883, 10478, 8));
		}
		
		public static string aCR() {
			return (bct.efu[884] ?? bct.efv(884, 10486, 8));
		}
		
		public static string aCr() {
			return (bct.efu[885] ?? bct.efv(885, 10494, 8));
		}
		
		public static string aCS() {
			return (bct.efu[886] ?? bct.efv(886, 10502, 8));
		}
		
		/// <summary>
		/// Slot 887 reads 10510 to 10517, with aCT() at 10518.
		/// </summary>
		public static string aCs() {
			return (bct.efu[887] ?? bct.efv(887, 10510, 8));
		}
		
		public static string aCT() {
			return (bct.efu[888] ?? bct.efv(888, 10518, 8));
		}
		
		public static string aCt() {
			return (bct.efu[889] ?? bct.efv(889, 10526, 8));
		}
		
		public static string aCV() {
			return (bct.efu[890] ?? bct.efv(890, 10534, 8));
		}
		
		public static string aCy() {
			return (bct.efu[891] ?? bct.efv(891, 10542, 8));
		}
		
		public static string aET() {
			return (bct.efu[892] ?? bct.efv(892, 10550, 8));
		}
		
		public static string aEt() {
			return (bct.efu[893] ?? bct.efv(893, 10558, 8));
		}
		
		public static string aEU() {
			return (bct.efu[894] ?? bct.efv(894, 10566, 8));
		}
		
		/// <summary>
		/// Slot 895: 6414 + 8 × 520 = 10574.
		/// </summary>
		public static string aEu() {
			return (bct.efu[895] ?? bct.efv(895, 10574, 8));
		}
		
		public static string aEV() {
			return (bct.efu[896] ?? bct.efv(896, 10582, 8));
		}
		
		public static string aEv() {
			return (bct.efu[897] ?? bct.efv(897, 10590, 8));
		}
		
		public static string aEW() {
			return (bct.efu[898] ?? bct.efv(898, 10598, 8));
		}
		
		public static string aEw() {
			return (bct.efu[899] ?? bct.efv(899, 10606, 8));
		}
		
		public static string aEX() {
			return (bct.efu[900] ?? bct.efv(900, 10614, 8));
		}
		
		public static string aEx() {
			return (bct.efu[901] ?? bct.efv(901, 10622, 8));
		}
		
		public static string aEY() {
			return (bct.efu[902] ?? bct.efv(902, 10630, 8));
		}
		
		/// <summary>
		/// Slot 903: 528 × 8 = 4224, and 6414 + 4224 = 10638.
		/// </summary>
		public static string aEy() {
			return (bct.efu[903] ?? bct.efv(903, 10638, 8));
		}
		
		public static string aEZ() {
			return (bct.efu[904] ?? bct.efv(904, 10646, 8));
		}
		
		public static string aEz() {
			return (bct.efu[905] ?? bct.efv(905, 10654, 8));
		}
		
		public static string aeA() {
			return (bct.efu[906] ?? bct.efv(906, 10662, 8));
		}
		
		public static string aea() {
			return (bct.efu[907] ?? bct.efv(907, 10670, 8));
		}
		
		public static string aeB() {
			return (bct.efu[908] ?? bct.efv(908, 10678, 8));
		}
		
		public static string aeb() {
			return (bct.efu[909] ?? bct.efv(909, 10686, 8));
		}
		
		public static string aeC() {
			return (bct.efu[910] ?? bct.efv(910, 10694, 8));
		}
		
		/// <summary>
		/// Slot 911 reads 10702 to 10709. aeD() follows at 10710.
		/// </summary>
		public static string aec() {
			return (bct.efu[911] ?? bct.efv(911, 10702, 8));
		}
		
		public static string aeD() {
			return (bct.efu[912] ?? bct.efv(912, 10710, 8));
		}
		
		public static string aed() {
			return (bct.efu[913] ?? bct.efv(913, 10718, 8));
		}
		
		public static string aeE() {
			return (bct.efu[914] ?? bct.efv(914, 10726, 8));
		}
		
		public static string aee() {
			return (bct.efu[915] ?? bct.efv(915, 10734, 8));
		}
		
		public static string aeF() {
			return (bct.efu[916] ?? bct.efv(916, 10742, 8));
		}
		
		public static string aef() {
			return (bct.efu[917] ?? bct.efv(917, 10750, 8));
		}
		
		public static string aeG() {
			return (bct.efu[918] ?? bct.efv(918, 10758, 8));
		}
		
		/// <summary>
		/// Slot 919: 6414 + 8 × 544 = 10766, ending at 10773.
		/// </summary>
		public static string aeg() {
			return (bct.efu[919] ?? bct.efv(919, 10766, 8));
		}
		
		public static string aeH() {
			return (bct.efu[920] ?? bct.efv(920, 10774, 8));
		}
		
		public static string aeh() {
			return (bct.efu[921] ?? bct.efv(921, 10782, 8));
		}
		
		public static string aeI() {
			return (bct.efu[922] ?? bct.efv(922, 10790, 8));
		}
		
		public static string aei() {
			return (bct.efu[923] ?? bct.efv(923, 10798, 8));
		}
		
		public static string aeJ() {
			return (bct.efu[924] ?? bct.efv(924, 10806, 8));
		}
		
		public static string aej() {
			return (bct.efu[925] ?? bct.efv(925, 10814, 8));
		}
		
		public static string aeK() {
			return (bct.efu[926] ?? bct.efv(926, 10822, 8));
		}
		
		/// <summary>
		/// Slot 927: 552 × 8 = 4416, and 6414 + 4416 = 10830.
		/// </summary>
		public static string aek() {
			return (bct.efu[927] ?? bct.efv(927, 10830, 8));
		}
		
		public static string aeL() {
			return (bct.efu[928] ?? bct.efv(928, 10838, 8));
		}
		
		public static string ael() {
			return (bct.efu[929] ?? bct.efv(929, 10846, 8));
		}
		
		public static string aeM() {
			return (bct.efu[930] ?? bct.efv(930, 10854, 8));
		}
		
		public static string aem() {
			return (bct.efu[931] ?? bct.efv(931, 10862, 8));
		}
		
		public static string aeN() {
			return (bct.efu[932] ?? bct.efv(932, 10870, 8));
		}
		
		public static string aen() {
			return (bct.efu[933] ?? bct.efv(933, 10878, 8));
		}
		
		public static string aeO() {
			return (bct.efu[934] ?? bct.efv(934, 10886, 8));
		}
		
		/// <summary>
		/// Slot 935 reads 10894 to 10901. Each of these 8-character results is decoded at most once
		/// per slot while the cache holds it.
		/// </summary>
		public static string aeo() {
			return (bct.efu[935] ?? bct.efv(935, 10894, 8));
		}
		
		public static string aeP() {
			return (bct.efu[936] ?? bct.efv(936, 10902, 8));
		}
		
		public static string aep() {
			return (bct.efu[937] ?? bct.efv(937, 10910, 8));
		}
		
		public static string aeQ() {
			return (bct.efu[938] ?? bct.efv(938, 10918, 8));
		}
		
		public static string aeq() {
			return (bct.efu[939] ?? bct.efv(939, 10926, 8));
		}
		
		public static string aeR() {
			return (bct.efu[940] ?? bct.efv(940, 10934, 8));
		}
		
		public static string aer() {
			return (bct.efu[941] ?? bct.efv(941, 10942, 8));
		}
		
		public static string aeS() {
			return (bct.efu[942] ?? bct.efv(942, 10950, 8));
		}
		
		/// <summary>
		/// Slot 943: 6414 + 8 × 568 = 10958.
		/// </summary>
		public static string aes() {
			return (bct.efu[943] ?? bct.efv(943, 10958, 8));
		}
		
		public static string aeT() {
			return (bct.efu[944] ?? bct.efv(944, 10966, 8));
		}
		
		public static string aet() {
			return (bct.efu[945] ?? bct.efv(945, 10974, 8));
		}
		
		public static string aeU() {
			return (bct.efu[946] ?? bct.efv(946, 10982, 8));
		}
		
		public static string aeu() {
			return (bct.efu[947] ?? bct.efv(947, 10990, 8));
		}
		
		public static string aeV() {
			return (bct.efu[948] ?? bct.efv(948, 10998, 8));
		}
		
		public static string aev() {
			return (bct.efu[949] ?? bct.efv(949, 11006, 8));
		}
		
		public static string aeW() {
			return (bct.efu[950] ?? bct.efv(950, 11014, 8));
		}
		
		/// <summary>
		/// Slot 951: 576 × 8 = 4608, and 6414 + 4608 = 11022.
		/// </summary>
		public static string aew() {
			return (bct.efu[951] ?? bct.efv(951, 11022, 8));
		}
		
		public static string aeX() {
			return (bct.efu[952] ?? bct.efv(952, 11030, 8));
		}
		
		public static string aex() {
			return (bct.efu[953] ?? bct.efv(953, 11038, 8));
		}
		
		public static string aeY() {
			return (bct.efu[954] ?? bct.efv(954, 11046, 8));
		}
		
		public static string aey() {
			return (bct.efu[955] ?? bct.efv(955, 11054, 8));
		}
		
		public static string aeZ() {
			return (bct.efu[956] ?? bct.efv(956, 11062, 8));
		}
		
		public static string aez() {
			return (bct.efu[957] ?? bct.efv(957, 11070, 8));
		}
		
		public static string aFA() {
			return (bct.efu[958] ?? bct.efv(958, 11078, 8));
		}
		
		/// <summary>
		/// Slot 959 reads 11086 to 11093, with aFB() at 11094.
		/// </summary>
		public static string aFa() {
			return (bct.efu[959] ?? bct.efv(959, 11086, 8));
		}
		
		public static string aFB() {
			return (bct.efu[960] ?? bct.efv(960, 11094, 8));
		}
		
		public static string aFb() {
			return (bct.efu[961] ?? bct.efv(961, 11102, 8));
		}
		
		public static string aFC() {
			return (bct.efu[962] ?? bct.efv(962, 11110, 8));
		}
		
		public static string aFc() {
			return (bct.efu[963] ?? bct.efv(963, 11118, 8));
		}
		
		public static string aFD() {
			return (bct.efu[964] ?? bct.efv(964, 11126, 8));
		}
		
		public static string aFd() {
			return (bct.efu[965] ?? bct.efv(965, 11134, 8));
		}
		
		public static string aFE() {
			return (bct.efu[966] ?? bct.efv(966, 11142, 8));
		}
		
		/// <summary>
		/// Slot 967: 6414 + 8 × 592 = 11150.
		/// </summary>
		public static string aFe() {
			return (bct.efu[967] ?? bct.efv(967, 11150, 8));
		}
		
		public static string aFF() {
			return (bct.efu[968] ?? bct.efv(968, 11158, 8));
		}
		
		public static string aFf() {
			return (bct.efu[969] ?? bct.efv(969, 11166, 8));
		}
		
		public static string aFG() {
			return (bct.efu[970] ?? bct.efv(970, 11174, 8));
		}
		
		public static string aFg() {
			return (bct.efu[971] ?? bct.efv(971, 11182, 8));
		}
		
		public static string aFH() {
			return (bct.efu[972] ?? bct.efv(972, 11190, 8));
		}
		
		public static string aFh() {
			return (bct.efu[973] ?? bct.efv(973, 11198, 8));
		}
		
		public static string aFI() {
			return (bct.efu[974] ?? bct.efv(974, 11206, 8));
		}
		
		/// <summary>
		/// Slot 975: 600 × 8 = 4800, and 6414 + 4800 = 11214.
		/// </summary>
		public static string aFi() {
			return (bct.efu[975] ?? bct.efv(975, 11214, 8));
		}
		
		public static string aFJ() {
			return (bct.efu[976] ?? bct.efv(976, 11222, 8));
		}
		
		public static string aFj() {
			return (bct.efu[977] ?? bct.efv(977, 11230, 8));
		}
		
		public static string aFK() {
			return (bct.efu[978] ?? bct.efv(978, 11238, 8));
		}
		
		public static string aFk() {
			return (bct.efu[979] ?? bct.efv(979, 11246, 8));
		}
		
		public static string aFL() {
			return (bct.efu[980] ?? bct.efv(980, 11254, 8));
		}
		
		public static string aFl() {
			return (bct.efu[981] ?? bct.efv(981, 11262, 8));
		}
		
		public static string aFM() {
			return (bct.efu[982] ?? bct.efv(982, 11270, 8));
		}
		
		/// <summary>
		/// Slot 983 reads 11278 to 11285. aFN() follows at 11286.
		/// </summary>
		public static string aFm() {
			return (bct.efu[983] ?? bct.efv(983, 11278, 8));
		}
		
		public static string aFN() {
			return (bct.efu[984] ?? bct.efv(984, 11286, 8));
		}
		
		public static string aFn() {
			return (bct.efu[985] ?? bct.efv(985, 11294, 8));
		}
		
		public static string aFO() {
			return (bct.efu[986] ?? bct.efv(986, 11302, 8));
		}
		
		public static string aFo() {
			return (bct.efu[987] ?? bct.efv(987, 11310, 8));
		}
		
		public static string aFP() {
			return (bct.efu[988] ?? bct.efv(988, 11318, 8));
		}
		
		public static string aFp() {
			return (bct.efu[989] ?? bct.efv(989, 11326, 8));
		}
		
		public static string aFQ() {
			return (bct.efu[990] ?? bct.efv(990, 11334, 8));
		}
		
		/// <summary>
		/// Slot 991: 6414 + 8 × 616 = 11342, ending at 11349.
		/// </summary>
		public static string aFq() {
			return (bct.efu[991] ?? bct.efv(991, 11342, 8));
		}
		
		public static string aFR() {
			return (bct.efu[992] ?? bct.efv(992, 11350, 8));
		}
		
		public static string aFr() {
			return (bct.efu[993] ?? bct.efv(993, 11358, 8));
		}
		
		public static string aFS() {
			return (bct.efu[994] ?? bct.efv(994, 11366, 8));
		}
		
		public static string aFs() {
			return (bct.efu[995] ?? bct.efv(995, 11374, 8));
		}
		
		public static string aFT() {
			return (bct.efu[996] ?? bct.efv(996, 11382, 8));
		}
		
		public static string aFt() {
			return (bct.efu[997] ?? bct.efv(997, 11390, 8));
		}
		
		public static string aFU() {
			return (bct.efu[998] ?? bct.efv(998, 11398, 8));
		}
		
		/// <summary>
		/// Slot 999: 624 × 8 = 4992, and 6414 + 4992 = 11406.
		/// </summary>
		public static string aFu() {
			return (bct.efu[999] ?? bct.efv(999, 11406, 8));
		}
		
		/// <summary>
		/// Slot 1000: 6414 + 8 × 625 = 11414, the byte right after aFu()'s slice.
		/// </summary>
		public static string aFV() {
			return (bct.efu[1000] ?? bct.efv(1000, 11414, 8));
		}
		
		public static string aFv() {
			return (bct.efu[1001] ?? bct.efv(1001, 11422, 8));
		}
		
		public static string aFW() {
			return (bct.efu[1002] ?? bct.efv(1002, 11430, 8));
		}
		
		public static string aFw() {
			return (bct.efu[1003] ?? bct.efv(1003, 11438, 8));
		}
		
		public static string aFX() {
			return (bct.efu[1004] ?? bct.efv(1004, 11446, 8));
		}
		
		public static string aFx() {
			return (bct.efu[1005] ?? bct.efv(1005, 11454, 8));
		}
		
		public static string aFY() {
			return (bct.efu[1006] ?? bct.efv(1006, 11462, 8));
		}
		
		/// <summary>
		/// Slot 1007 reads 11470 to 11477. 6414 + 8 × 632 = 11470.
		/// </summary>
		public static string aFy() {
			return (bct.efu[1007] ?? bct.efv(1007, 11470, 8));
		}
		
		public static string aFZ() {
			return (bct.efu[1008] ?? bct.efv(1008, 11478, 8));
		}
		
		public static string aFz() {
			return (bct.efu[1009] ?? bct.efv(1009, 11486, 8));
		}
		
		public static string afA() {
			return (bct.efu[1010] ?? bct.efv(1010, 11494, 8));
		}
		
		public static string afa() {
			return (bct.efu[1011] ?? bct.efv(1011, 11502, 8));
		}
		
		public static string afB() {
			return (bct.efu[1012] ?? bct.efv(1012, 11510, 8));
		}
		
		public static string afb() {
			return (bct.efu[1013] ?? bct.efv(1013, 11518, 8));
		}
		
		public static string afC() {
			return (bct.efu[1014] ?? bct.efv(1014, 11526, 8));
		}
		
		/// <summary>
		/// Slot 1015: 640 × 8 = 5120, and 6414 + 5120 = 11534.
		/// </summary>
		public static string afc() {
			return (bct.efu[1015] ?? bct.efv(1015, 11534, 8));
		}
		
		public static string afD() {
			return (bct.efu[1016] ?? bct.efv(1016, 11542, 8));
		}
		
		public static string afd() {
			return (bct.efu[1017] ?? bct.efv(1017, 11550, 8));
		}
		
		public static string afE() {
			return (bct.efu[1018] ?? bct.efv(1018, 11558, 8));
		}
		
		public static string afe() {
			return (bct.efu[1019] ?? bct.efv(1019, 11566, 8));
		}
		
		public static string afF() {
			return (bct.efu[1020] ?? bct.efv(1020, 11574, 8));
		}
		
		public static string aff() {
			return (bct.efu[1021] ?? bct.efv(1021, 11582, 8));
		}
		
		public static string afG() {
			return (bct.efu[1022] ?? bct.efv(1022, 11590, 8));
		}
		
		/// <summary>
		/// Slot 1023 reads 11598 to 11605, with afH() at 11606.
		/// </summary>
		public static string afg() {
			return (bct.efu[1023] ?? bct.efv(1023, 11598, 8));
		}
		
		public static string afH() {
			return (bct.efu[1024] ?? bct.efv(1024, 11606, 8));
		}
		
		public static string afh() {
			return (bct.efu[1025] ?? bct.efv(1025, 11614, 8));
		}
		
		public static string afI() {
			return (bct.efu[1026] ?? bct.efv(1026, 11622, 8));
		}
		
		public static string afi() {
			return (bct.efu[1027] ?? bct.efv(1027, 11630, 8));
		}
		
		public static string afJ() {
			return (bct.efu[1028] ?? bct.efv(1028, 11638, 8));
		}
		
		public static string afj() {
			return (bct.efu[1029] ?? bct.efv(1029, 11646, 8));
		}
		
		public static string afK() {
			return (bct.efu[1030] ?? bct.efv(1030, 11654, 8));
		}
		
		/// <summary>
		/// Slot 1031: 6414 + 8 × 656 = 11662.
		/// </summary>
		public static string afk() {
			return (bct.efu[1031] ?? bct.efv(1031, 11662, 8));
		}
		
		public static string afL() {
			return (bct.efu[1032] ?? bct.efv(1032, 11670, 8));
		}
		
		public static string afl() {
			return (bct.efu[1033] ?? bct.efv(1033, 11678, 8));
		}
		
		public static string afM() {
			return (bct.efu[1034] ?? bct.efv(1034, 11686, 8));
		}
		
		public static string afm() {
			return (bct.efu[1035] ?? bct.efv(1035, 11694, 8));
		}
		
		public static string afN() {
			return (bct.efu[1036] ?? bct.efv(1036, 11702, 8));
		}
		
		public static string afn() {
			return (bct.efu[1037] ?? bct.efv(1037, 11710, 8));
		}
		
		public static string afO() {
			return (bct.efu[1038] ?? bct.efv(1038, 11718, 8));
		}
		
		/// <summary>
		/// Slot 1039: 664 × 8 = 5312, and 6414 + 5312 = 11726.
		/// </summary>
		public static string afo() {
			return (bct.efu[1039] ?? bct.efv(1039, 11726, 8));
		}
		
		public static string afP() {
			return (bct.efu[1040] ?? bct.efv(1040, 11734, 8));
		}
		
		public static string afp() {
			return (bct.efu[1041] ?? bct.efv(1041, 11742, 8));
		}
		
		public static string afQ() {
			return (bct.efu[1042] ?? bct.efv(1042, 11750, 8));
		}
		
		public static string afq() {
			return (bct.efu[1043] ?? bct.efv(1043, 11758, 8));
		}
		
		public static string afR() {
			return (bct.efu[1044] ?? bct.efv(1044, 11766, 8));
		}
		
		public static string afr() {
			return (bct.efu[1045] ?? bct.efv(1045, 11774, 8));
		}
		
		public static string afS() {
			return (bct.efu[1046] ?? bct.efv(1046, 11782, 8));
		}
		
		/// <summary>
		/// Slot 1047 reads 11790 to 11797. afT() follows at 11798.
		/// </summary>
		public static string afs() {
			return (bct.efu[1047] ?? bct.efv(1047, 11790, 8));
		}
		
		public static string afT() {
			return (bct.efu[1048] ?? bct.efv(1048, 11798, 8));
		}
		
		public static string aft() {
			return (bct.efu[1049] ?? bct.efv(1049, 11806, 8));
		}
		
		public static string afU() {
			return (bct.efu[1050] ?? bct.efv(1050, 11814, 8));
		}
		
		public static string afu() {
			return (bct.efu[1051] ?? bct.efv(1051, 11822, 8));
		}
		
		public static string afV() {
			return (bct.efu[1052] ?? bct.efv(1052, 11830, 8));
		}
		
		public static string afv() {
			return (bct.efu[1053] ?? bct.efv(1053, 11838, 8));
		}
		
		public static string afW() {
			return (bct.efu[1054] ?? bct.efv(1054, 11846, 8));
		}
		
		/// <summary>
		/// Slot 1055: 6414 + 8 × 680 = 11854, ending at 11861.
		/// </summary>
		public static string afw() {
			return (bct.efu[1055] ?? bct.efv(1055, 11854, 8));
		}
		
		public static string afX() {
			return (bct.efu[1056] ?? bct.efv(1056, 11862, 8));
		}
		
		public static string afx() {
			return (bct.efu[1057] ?? bct.efv(1057, 11870, 8));
		}
		
		public static string afY() {
			return (bct.efu[1058] ?? bct.efv(1058, 11878, 8));
		}
		
		public static string afy() {
			return (bct.efu[1059] ?? bct.efv(1059, 11886, 8));
		}
		
		public static string afZ() {
			return (bct.efu[1060] ?? bct.efv(1060, 11894, 8));
		}
		
		public static string afz() {
			return (bct.efu[1061] ?? bct.efv(1061, 11902, 8));
		}
		
		public static string aGA() {
			return (bct.efu[1062] ?? bct.efv(1062, 11910, 8));
		}
		
		/// <summary>
		/// Slot 1063: 688 × 8 = 5504, and 6414 + 5504 = 11918.
		/// </summary>
		public static string aGa() {
			return (bct.efu[1063] ?? bct.efv(1063, 11918, 8));
		}
		
		public static string aGB() {
			return (bct.efu[1064] ?? bct.efv(1064, 11926, 8));
		}
		
		public static string aGb() {
			return (bct.efu[1065] ?? bct.efv(1065, 11934, 8));
		}
		
		public static string aGC() {
			return (bct.efu[1066] ?? bct.efv(1066, 11942, 8));
		}
		
		public static string aGc() {
			return (bct.efu[1067] ?? bct.efv(1067, 11950, 8));
		}
		
		public static string aGD() {
			return (bct.efu[1068] ?? bct.efv(1068, 11958, 8));
		}
		
		public static string aGd() {
			return (bct.efu[1069] ?? bct.efv(1069, 11966, 8));
		}
		
		public static string aGE() {
			return (bct.efu[1070] ?? bct.efv(1070, 11974, 8));
		}
		
		/// <summary>
		/// Slot 1071 reads 11982 to 11989. Clearing efu[1071] to null would only make the next call
		/// decode these bytes again.
		/// </summary>
		public static string aGe() {
			return (bct.efu[1071] ?? bct.efv(1071, 11982, 8));
		}
		
		public static string aGF() {
			return (bct.efu[1072] ?? bct.efv(1072, 11990, 8));
		}
		
		public static string aGf() {
			return (bct.efu[1073] ?? bct.efv(1073, 11998, 8));
		}
		
		public static string aGG() {
			return (bct.efu[1074] ?? bct.efv(1074, 12006, 8));
		}
		
		public static string aGg() {
			return (bct.efu[1075] ?? bct.efv(1075, 12014, 8));
		}
		
		public static string aGH() {
			return (bct.efu[1076] ?? bct.efv(1076, 12022, 8));
		}
		
		public static string aGh() {
			return (bct.efu[1077] ?? bct.efv(1077, 12030, 8));
		}
		
		public static string aGI() {
			return (bct.efu[1078] ?? bct.efv(1078, 12038, 8));
		}
		
		/// <summary>
		/// Slot 1079: 6414 + 8 × 704 = 12046.
		/// </summary>
		public static string aGi() {
			return (bct.efu[1079] ?? bct.efv(1079, 12046, 8));
		}
		
		public static string aGJ() {
			return (bct.efu[1080] ?? bct.efv(1080, 12054, 8));
		}
		
		public static string aGj() {
			return (bct.efu[1081] ?? bct.efv(1081, 12062, 8));
		}
		
		public static string aGK() {
			return (bct.efu[1082] ?? bct.efv(1082, 12070, 8));
		}
		
		public static string aGk() {
			return (bct.efu[1083] ?? bct.efv(1083, 12078, 8));
		}
		
		public static string aGL() {
			return (bct.efu[1084] ?? bct.efv(1084, 12086, 8));
		}
		
		public static string aGl() {
			return (bct.efu[1085] ?? bct.efv(1085, 12094, 8));
		}
		
		public static string aGM() {
			return (bct.efu[1086] ?? bct.efv(1086, 12102, 8));
		}
		
		/// <summary>
		/// Slot 1087: 712 × 8 = 5696, and 6414 + 5696 = 12110.
		/// </summary>
		public static string aGm() {
			return (bct.efu[1087] ?? bct.efv(1087, 12110, 8));
		}
		
		public static string aGN() {
			return (bct.efu[1088] ?? bct.efv(1088, 12118, 8));
		}
		
		public static string aGn() {
			return (bct.efu[1089] ?? bct.efv(1089, 12126, 8));
		}
		
		public static string aGO() {
			return (bct.efu[1090] ?? bct.efv(1090, 12134, 8));
		}
		
		public static string aGo() {
			return (bct.efu[1091] ?? bct.efv(1091, 12142, 8));
		}
		
		public static string aGP() {
			return (bct.efu[1092] ?? bct.efv(1092, 12150, 8));
		}
		
		public static string aGp() {
			return (bct.efu[1093] ?? bct.efv(1093, 12158, 8));
		}
		
		public static string aGQ() {
			return (bct.efu[1094] ?? bct.efv(1094, 12166, 8));
		}
		
		/// <summary>
		/// Slot 1095 reads 12174 to 12181, with aGR() at 12182.
		/// </summary>
		public static string aGq() {
			return (bct.efu[1095] ?? bct.efv(1095, 12174, 8));
		}
		
		public static string aGR() {
			return (bct.efu[1096] ?? bct.efv(1096, 12182, 8));
		}
		
		public static string aGr() {
			return (bct.efu[1097] ?? bct.efv(1097, 12190, 8));
		}
		
		public static string aGS() {
			return (bct.efu[1098] ?? bct.efv(1098, 12198, 8));
		}
		
		public static string aGs() {
			return (bct.efu[1099] ?? bct.efv(1099, 12206, 8));
		}
		
		public static string aGT() {
			return (bct.efu[1100] ?? bct.efv(1100, 12214, 8));
		}
		
		public static string aGt() {
			return (bct.efu[1101] ?? bct.efv(1101, 12222, 8));
		}
		
		public static string aGU() {
			return (bct.efu[1102] ?? bct.efv(1102, 12230, 8));
		}
		
		/// <summary>
		/// Slot 1103: 6414 + 8 × 728 = 12238.
		/// </summary>
		public static string aGu() {
			return (bct.efu[1103] ?? bct.efv(1103, 12238, 8));
		}
		
		public static string aGV() {
			return (bct.efu[1104] ?? bct.efv(1104, 12246, 8));
		}
		
		public static string aGv() {
			return (bct.efu[1105] ?? bct.efv(1105, 12254, 8));
		}
		
		public static string aGW() {
			return (bct.efu[1106] ?? bct.efv(1106, 12262, 8));
		}
		
		public static string aGw() {
			return (bct.efu[1107] ?? bct.efv(1107, 12270, 8));
		}
		
		public static string agG() {
			return (bct.efu[1108] ?? bct.efv(1108, 12278, 8));
		}
		
		public static string agg() {
			return (bct.efu[1109] ?? bct.efv(1109, 12286, 8));
		}
		
		public static string agH() {
			return (bct.efu[1110] ?? bct.efv(1110, 12294, 8));
		}
		
		/// <summary>
		/// Slot 1111: 736 × 8 = 5888, and 6414 + 5888 = 12302.
		/// </summary>
		public static string agh() {
			return (bct.efu[1111] ?? bct.efv(1111, 12302, 8));
		}
		
		public static string agI() {
			return (bct.efu[1112] ?? bct.efv(1112, 12310, 8));
		}
		
		public static string agi() {
			return (bct.efu[1113] ?? bct.efv(1113, 12318, 8));
		}
		
		public static string agJ() {
			return (bct.efu[1114] ?? bct.efv(1114, 12326, 8));
		}
		
		public static string agL() {
			return (bct.efu[1115] ?? bct.efv(1115, 12334, 8));
		}
		
		public static string agR() {
			return (bct.efu[1116] ?? bct.efv(1116, 12342, 8));
		}
		
		public static string agr() {
			return (bct.efu[1117] ?? bct.efv(1117, 12350, 8));
		}
		
		public static string agS() {
			return (bct.efu[1118] ?? bct.efv(1118, 12358, 8));
		}
		
		/// <summary>
		/// Slot 1119 reads 12366 to 12373. agT() follows at 12374.
		/// </summary>
		public static string ags() {
			return (bct.efu[1119] ?? bct.efv(1119, 12366, 8));
		}
		
		public static string agT() {
			return (bct.efu[1120] ?? bct.efv(1120, 12374, 8));
		}
		
		public static string agt() {
			return (bct.efu[1121] ?? bct.efv(1121, 12382, 8));
		}
		
		public static string agU() {
			return (bct.efu[1122] ?? bct.efv(1122, 12390, 8));
		}
		
		public static string agu() {
			return (bct.efu[1123] ?? bct.efv(1123, 12398, 8));
		}
		
		public static string agV() {
			return (bct.efu[1124] ?? bct.efv(1124, 12406, 8));
		}
		
		public static string agv() {
			return (bct.efu[1125] ?? bct.efv(1125, 12414, 8));
		}
		
		public static string agW() {
			return (bct.efu[1126] ?? bct.efv(1126, 12422, 8));
		}
		
		/// <summary>
		/// Slot 1127: 6414 + 8 × 752 = 12430, ending at 12437.
		/// </summary>
		public static string agw() {
			return (bct.efu[1127] ?? bct.efv(1127, 12430, 8));
		}
		
		public static string agX() {
			return (bct.efu[1128] ?? bct.efv(1128, 12438, 8));
		}
		
		public static string agx() {
			return (bct.efu[1129] ?? bct.efv(1129, 12446, 8));
		}
		
		public static string agY() {
			return (bct.efu[1130] ?? bct.efv(1130, 12454, 8));
		}
		
		public static string agz() {
			return (bct.efu[1131] ?? bct.efv(1131, 12462, 8));
		}
		
		public static string aHc() {
			return (bct.efu[1132] ?? bct.efv(1132, 12470, 8));
		}
		
		public static string aHE() {
			return (bct.efu[1133] ?? bct.efv(1133, 12478, 8));
		}
		
		public static string aHe() {
			return (bct.efu[1134] ?? bct.efv(1134, 12486, 8));
		}
		
		/// <summary>
		/// Slot 1135: 760 × 8 = 6080, and 6414 + 6080 = 12494.
		/// </summary>
		public static string aHF() {
			return (bct.efu[1135] ?? bct.efv(1135, 12494, 8));
		}
		
		public static string aHf() {
			return (bct.efu[1136] ?? bct.efv(1136, 12502, 8));
		}
		
		public static string aHG() {
			return (bct.efu[1137] ?? bct.efv(1137, 12510, 8));
		}
		
		public static string aHg() {
			return (bct.efu[1138] ?? bct.efv(1138, 12518, 8));
		}
		
		public static string aHH() {
			return (bct.efu[1139] ?? bct.efv(1139, 12526, 8));
		}
		
		public static string aHh() {
			return (bct.efu[1140] ?? bct.efv(1140, 12534, 8));
		}
		
		public static string aHI() {
			return (bct.efu[1141] ?? bct.efv(1141, 12542, 8));
		}
		
		public static string aHi() {
			return (bct.efu[1142] ?? bct.efv(1142, 12550, 8));
		}
		
		/// <summary>
		/// Slot 1143 reads 12558 to 12565. The accessor order in the file matches the slot numbers,
		/// so a slot can be found from its position.
		/// </summary>
		public static string aHJ() {
			return (bct.efu[1143] ?? bct.efv(1143, 12558, 8));
		}
		
		public static string aHj() {
			return (bct.efu[1144] ?? bct.efv(1144, 12566, 8));
		}
		
		public static string aHK() {
			return (bct.efu[1145] ?? bct.efv(1145, 12574, 8));
		}
		
		public static string aHk() {
			return (bct.efu[1146] ?? bct.efv(1146, 12582, 8));
		}
		
		public static string aHL() {
			return (bct.efu[1147] ?? bct.efv(1147, 12590, 8));
		}
		
		public static string aHl() {
			return (bct.efu[1148] ?? bct.efv(1148, 12598, 8));
		}
		
		public static string aHM() {
			return (bct.efu[1149] ?? bct.efv(1149, 12606, 8));
		}
		
		public static string aHm() {
			return (bct.efu[1150] ?? bct.efv(1150, 12614, 8));
		}
		
		/// <summary>
		/// Slot 1151: 6414 + 8 × 776 = 12622.
		/// </summary>
		public static string aHN() {
			return (bct.efu[1151] ?? bct.efv(1151, 12622, 8));
		}
		
		public static string aHn() {
			return (bct.efu[1152] ?? bct.efv(1152, 12630, 8));
		}
		
		public static string aHO() {
			return (bct.efu[1153] ?? bct.efv(1153, 12638, 8));
		}
		
		public static string aHo() {
			return (bct.efu[1154] ?? bct.efv(1154, 12646, 8));
		}
		
		public static string aHP() {
			return (bct.efu[1155] ?? bct.efv(1155, 12654, 8));
		}
		
		public static string aHp() {
			return (bct.efu[1156] ?? bct.efv(1156, 12662, 8));
		}
		
		public static string aHQ() {
			return (bct.efu[1157] ?? bct.efv(1157, 12670, 8));
		}
		
		public static string aHq() {
			return (bct.efu[1158] ?? bct.efv(1158, 12678, 8));
		}
		
		/// <summary>
		/// Slot 1159: 784 × 8 = 6272, and 6414 + 6272 = 12686.
		/// </summary>
		public static string aHR() {
			return (bct.efu[1159] ?? bct.efv(1159, 12686, 8));
		}
		
		public static string aHr() {
			return (bct.efu[1160] ?? bct.efv(1160, 12694, 8));
		}
		
		public static string aHS() {
			return (bct.efu[1161] ?? bct.efv(1161, 12702, 8));
		}
		
		public static string aHs() {
			return (bct.efu[1162] ?? bct.efv(1162, 12710, 8));
		}
		
		public static string aHT() {
			return (bct.efu[1163] ?? bct.efv(1163, 12718, 8));
		}
		
		public static string aHt() {
			return (bct.efu[1164] ?? bct.efv(1164, 12726, 8));
		}
		
		public static string aHU() {
			return (bct.efu[1165] ?? bct.efv(1165, 12734, 8));
		}
		
		public static string aHu() {
			return (bct.efu[1166] ?? bct.efv(1166, 12742, 8));
		}
		
		/// <summary>
		/// Slot 1167 reads 12750 to 12757, with aHv() at 12758.
		/// </summary>
		public static string aHV() {
			return (bct.efu[1167] ?? bct.efv(1167, 12750, 8));
		}
		
		public static string aHv() {
			return (bct.efu[1168] ?? bct.efv(1168, 12758, 8));
		}
		
		public static string ahK() {
			return (bct.efu[1169] ?? bct.efv(1169, 12766, 8));
		}
		
		public static string ahs() {
			return (bct.efu[1170] ?? bct.efv(1170, 12774, 8));
		}
		
		public static string ahT() {
			return (bct.efu[1171] ?? bct.efv(1171, 12782, 8));
		}
		
		public static string aht() {
			return (bct.efu[1172] ?? bct.efv(1172, 12790, 8));
		}
		
		public static string ahU() {
			return (bct.efu[1173] ?? bct.efv(1173, 12798, 8));
		}
		
		public static string ahu() {
			return (bct.efu[1174] ?? bct.efv(1174, 12806, 8));
		}
		
		/// <summary>
		/// Slot 1175: 6414 + 8 × 800 = 12814.
		/// </summary>
		public static string ahV() {
			return (bct.efu[1175] ?? bct.efv(1175, 12814, 8));
		}
		
		public static string ahv() {
			return (bct.efu[1176] ?? bct.efv(1176, 12822, 8));
		}
		
		public static string ahW() {
			return (bct.efu[1177] ?? bct.efv(1177, 12830, 8));
		}
		
		public static string ahw() {
			return (bct.efu[1178] ?? bct.efv(1178, 12838, 8));
		}
		
		public static string ahX() {
			return (bct.efu[1179] ?? bct.efv(1179, 12846, 8));
		}
		
		public static string ahx() {
			return (bct.efu[1180] ?? bct.efv(1180, 12854, 8));
		}
		
		public static string ahY() {
			return (bct.efu[1181] ?? bct.efv(1181, 12862, 8));
		}
		
		public static string ahy() {
			return (bct.efu[1182] ?? bct.efv(1182, 12870, 8));
		}
		
		/// <summary>
		/// Slot 1183: 808 × 8 = 6464, and 6414 + 6464 = 12878.
		/// </summary>
		public static string ahZ() {
			return (bct.efu[1183] ?? bct.efv(1183, 12878, 8));
		}
		
		public static string ahz() {
			return (bct.efu[1184] ?? bct.efv(1184, 12886, 8));
		}
		
		public static string aIA() {
			return (bct.efu[1185] ?? bct.efv(1185, 12894, 8));
		}
		
		public static string aIa() {
			return (bct.efu[1186] ?? bct.efv(1186, 12902, 8));
		}
		
		public static string aIB() {
			return (bct.efu[1187] ?? bct.efv(1187, 12910, 8));
		}
		
		public static string aIb() {
			return (bct.efu[1188] ?? bct.efv(1188, 12918, 8));
		}
		
		public static string aIC() {
			return (bct.efu[1189] ?? bct.efv(1189, 12926, 8));
		}
		
		public static string aIc() {
			return (bct.efu[1190] ?? bct.efv(1190, 12934, 8));
		}
		
		/// <summary>
		/// Slot 1191 reads 12942 to 12949. aId() follows at 12950.
		/// </summary>
		public static string aID() {
			return (bct.efu[1191] ?? bct.efv(1191, 12942, 8));
		}
		
		public static string aId() {
			return (bct.efu[1192] ?? bct.efv(1192, 12950, 8));
		}
		
		public static string aIE() {
			return (bct.efu[1193] ?? bct.efv(1193, 12958, 8));
		}
		
		public static string aIe() {
			return (bct.efu[1194] ?? bct.efv(1194, 12966, 8));
		}
		
		public static string aIF() {
			return (bct.efu[1195] ?? bct.efv(1195, 12974, 8));
		}
		
		public static string aIf() {
			return (bct.efu[1196] ?? bct.efv(1196, 12982, 8));
		}
		
		public static string aIG() {
			return (bct.efu[1197] ?? bct.efv(1197, 12990, 8));
		}
		
		public static string aIg() {
			return (bct.efu[1198] ?? bct.efv(1198, 12998, 8));
		}
		
		/// <summary>
		/// Slot 1199: 6414 + 8 × 824 = 13006, ending at 13013.
		/// </summary>
		public static string aIH() {
			return (bct.efu[1199] ?? bct.efv(1199, 13006, 8));
		}
		
		public static string aIh() {
			return (bct.efu[1200] ?? bct.efv(1200, 13014, 8));
		}
		
		public static string aII() {
			return (bct.efu[1201] ?? bct.efv(1201, 13022, 8));
		}
		
		public static string aIi() {
			return (bct.efu[1202] ?? bct.efv(1202, 13030, 8));
		}
		
		public static string aIJ() {
			return (bct.efu[1203] ?? bct.efv(1203, 13038, 8));
		}
		
		public static string aIj() {
			return (bct.efu[1204] ?? bct.efv(1204, 13046, 8));
		}
		
		public static string aIK() {
			return (bct.efu[1205] ?? bct.efv(1205, 13054, 8));
		}
		
		public static string aIk() {
			return (bct.efu[1206] ?? bct.efv(1206, 13062, 8));
		}
		
		/// <summary>
		/// Slot 1207: 832 × 8 = 6656, and 6414 + 6656 = 13070.
		/// </summary>
		public static string aIL() {
			return (bct.efu[1207] ?? bct.efv(1207, 13070, 8));
		}
		
		public static string aIl() {
			return (bct.efu[1208] ?? bct.efv(1208, 13078, 8));
		}
		
		public static string aIM() {
			return (bct.efu[1209] ?? bct.efv(1209, 13086, 8));
		}
		
		public static string aIm() {
			return (bct.efu[1210] ?? bct.efv(1210, 13094, 8));
		}
		
		public static string aIN() {
			return (bct.efu[1211] ?? bct.efv(1211, 13102, 8));
		}
		
		public static string aIn() {
			return (bct.efu[1212] ?? bct.efv(1212, 13110, 8));
		}
		
		public static string aIO() {
			return (bct.efu[1213] ?? bct.efv(1213, 13118, 8));
		}
		
		public static string aIo() {
			return (bct.efu[1214] ?? bct.efv(1214, 13126, 8));
		}
		
		/// <summary>
		/// Slot 1215 reads 13134 to 13141. A racing second caller here can only store an equal
		/// string, since both decode the same bytes.
		/// </summary>
		public static string aIP() {
			return (bct.efu[1215] ?? bct.efv(1215, 13134, 8));
		}
		
		public static string aIp() {
			return (bct.efu[1216] ?? bct.efv(1216, 13142, 8));
		}
		
		public static string aIQ() {
			return (bct.efu[1217] ?? bct.efv(1217, 13150, 8));
		}
		
		public static string aIq() {
			return (bct.efu[1218] ?? bct.efv(1218, 13158, 8));
		}
		
		public static string aIR() {
			return (bct.efu[1219] ?? bct.efv(1219, 13166, 8));
		}
		
		public static string aIr() {
			return (bct.efu[1220] ?? bct.efv(1220, 13174, 8));
		}
		
		public static string aIS() {
			return (bct.efu[1221] ?? bct.efv(1221, 13182, 8));
		}
		
		public static string aIs() {
			return (bct.efu[1222] ?? bct.efv(1222, 13190, 8));
		}
		
		/// <summary>
		/// Slot 1223: 6414 + 8 × 848 = 13198.
		/// </summary>
		public static string aIT() {
			return (bct.efu[1223] ?? bct.efv(1223, 13198, 8));
		}
		
		public static string aIt() {
			return (bct.efu[1224] ?? bct.efv(1224, 13206, 8));
		}
		
		public static string aIU() {
			return (bct.efu[1225] ?? bct.efv(1225, 13214, 8));
		}
		
		public static string aIu() {
			return (bct.efu[1226] ?? bct.efv(1226, 13222, 8));
		}
		
		public static string aIV() {
			return (bct.efu[1227] ?? bct.efv(1227, 13230, 8));
		}
		
		public static string aIv() {
			return (bct.efu[1228] ?? bct.efv(1228, 13238, 8));
		}
		
		public static string aIW() {
			return (bct.efu[1229] ?? bct.efv(1229, 13246, 8));
		}
		
		public static string aIw() {
			return (bct.efu[1230] ?? bct.efv(1230, 13254, 8));
		}
		
		/// <summary>
		/// Slot 1231: 856 × 8 = 6848, and 6414 + 6848 = 13262.
		/// </summary>
		public static string aIX() {
			return (bct.efu[1231] ?? bct.efv(1231, 13262, 8));
		}
		
		public static string aIx() {
			return (bct.efu[1232] ?? bct.efv(1232, 13270, 8));
		}
		
		public static string aIY() {
			return (bct.efu[1233] ?? bct.efv(1233, 13278, 8));
		}
		
		public static string aIy() {
			return (bct.efu[1234] ?? bct.efv(1234, 13286, 8));
		}
		
		public static string aIZ() {
			return (bct.efu[1235] ?? bct.efv(1235, 13294, 8));
		}
		
		public static string aIz() {
			return (bct.efu[1236] ?? bct.efv(1236, 13302, 8));
		}
		
		public static string aiA() {
			return (bct.efu[1237] ?? bct.efv(1237, 13310, 8));
		}
		
		public static string aia() {
			return (bct.efu[1238] ?? bct.efv(1238, 13318, 8));
		}
		
		/// <summary>
		/// Slot 1239 reads 13326 to 13333, with aib() at 13334.
		/// </summary>
		public static string aiB() {
			return (bct.efu[1239] ?? bct.efv(1239, 13326, 8));
		}
		
		public static string aib() {
			return (bct.efu[1240] ?? bct.efv(1240, 13334, 8));
		}
		
		public static string aiC() {
			return (bct.efu[1241] ?? bct.efv(1241, 13342, 8));
		}
		
		public static string aic() {
			return (bct.efu[1242] ?? bct.efv(1242, 13350, 8));
		}
		
		public static string aiD() {
			return (bct.efu[1243] ?? bct.efv(1243, 13358, 8));
		}
		
		public static string aid() {
			return (bct.efu[1244] ?? bct.efv(1244, 13366, 8));
		}
		
		public static string aiE() {
			return (bct.efu[1245] ?? bct.efv(1245, 13374, 8));
		}
		
		public static string aie() {
			return (bct.efu[1246] ?? bct.efv(1246, 13382, 8));
		}
		
		/// <summary>
		/// Slot 1247: 6414 + 8 × 872 = 13390.
		/// </summary>
		public static string aiF() {
			return (bct.efu[1247] ?? bct.efv(1247, 13390, 8));
		}
		
		public static string aif() {
			return (bct.efu[1248] ?? bct.efv(1248, 13398, 8));
		}
		
		public static string aiG() {
			return (bct.efu[1249] ?? bct.efv(1249, 13406, 8));
		}
		
		public static string aig() {
			return (bct.efu[1250] ?? bct.efv(1250, 13414, 8));
		}
		
		public static string aiH() {
			return (bct.efu[1251] ?? bct.efv(1251, 13422, 8));
		}
		
		public static string aih() {
			return (bct.efu[1252] ?? bct.efv(1252, 13430, 8));
		}
		
		public static string aiI() {
			return (bct.efu[1253] ?? bct.efv(1253, 13438, 8));
		}
		
		public static string aii() {
			return (bct.efu[1254] ?? bct.efv(1254, 13446, 8));
		}
		
		/// <summary>
		/// Slot 1255: 880 × 8 = 7040, and 6414 + 7040 = 13454.
		/// </summary>
		public static string aiJ() {
			return (bct.efu[1255] ?? bct.efv(1255, 13454, 8));
		}
		
		public static string aij() {
			return (bct.efu[1256] ?? bct.efv(1256, 13462, 8));
		}
		
		public static string aiK() {
			return (bct.efu[1257] ?? bct.efv(1257, 13470, 8));
		}
		
		public static string aik() {
			return (bct.efu[1258] ?? bct.efv(1258, 13478, 8));
		}
		
		public static string aiL() {
			return (bct.efu[1259] ?? bct.efv(1259, 13486, 8));
		}
		
		public static string ail() {
			return (bct.efu[1260] ?? bct.efv(1260, 13494, 8));
		}
		
		public static string aiM() {
			return (bct.efu[1261] ?? bct.efv(1261, 13502, 8));
		}
		
		public static string aim() {
			return (bct.efu[1262] ?? bct.efv(1262, 13510, 8));
		}
		
		/// <summary>
		/// Slot 1263 reads 13518 to 13525. ain() follows at 13526.
		/// </summary>
		public static string aiN() {
			return (bct.efu[1263] ?? bct.efv(1263, 13518, 8));
		}
		
		public static string ain() {
			return (bct.efu[1264] ?? bct.efv(1264, 13526, 8));
		}
		
		public static string aiO() {
			return (bct.efu[1265] ?? bct.efv(1265, 13534, 8));
		}
		
		public static string aio() {
			return (bct.efu[1266] ?? bct.efv(1266, 13542, 8));
		}
		
		public static string aiP() {
			return (bct.efu[1267] ?? bct.efv(1267, 13550, 8));
		}
		
		public static string aip() {
			return (bct.efu[1268] ?? bct.efv(1268, 13558, 8));
		}
		
		public static string aiQ() {
			return (bct.efu[1269] ?? bct.efv(1269, 13566, 8));
		}
		
		public static string aiq() {
			return (bct.efu[1270] ?? bct.efv(1270, 13574, 8));
		}
		
		/// <summary>
		/// Slot 1271: 6414 + 8 × 896 = 13582, ending at 13589.
		/// </summary>
		public static string aiR() {
			return (bct.efu[1271] ?? bct.efv(1271, 13582, 8));
		}
		
		public static string air() {
			return (bct.efu[1272] ?? bct.efv(1272, 13590, 8));
		}
		
		public static string aiS() {
			return (bct.efu[1273] ?? bct.efv(1273, 13598, 8));
		}
		
		public static string ais() {
			return (bct.efu[1274] ?? bct.efv(1274, 13606, 8));
		}
		
		public static string aiT() {
			return (bct.efu[1275] ?? bct.efv(1275, 13614, 8));
		}
		
		public static string ait() {
			return (bct.efu[1276] ?? bct.efv(1276, 13622, 8));
		}
		
		public static string aiU() {
			return (bct.efu[1277] ?? bct.efv(1277, 13630, 8));
		}
		
		public static string aiu() {
			return (bct.efu[1278] ?? bct.efv(1278, 13638, 8));
		}
		
		/// <summary>
		/// Slot 1279: 904 × 8 = 7232, and 6414 + 7232 = 13646.
		/// </summary>
		public static string aiV() {
			return (bct.efu[1279] ?? bct.efv(1279, 13646, 8));
		}
		
		public static string aiv() {
			return (bct.efu[1280] ?? bct.efv(1280, 13654, 8));
		}
		
		public static string aiW() {
			return (bct.efu[1281] ?? bct.efv(1281, 13662, 8));
		}
		
		public static string aiw() {
			return (bct.efu[1282] ?? bct.efv(1282, 13670, 8));
		}
		
		public static string aiX() {
			return (bct.efu[1283] ?? bct.efv(1283, 13678, 8));
		}
		
		public static string aix() {
			return (bct.efu[1284] ?? bct.efv(1284, 13686, 8));
		}
		
		public static string aiY() {
			return (bct.efu[1285] ?? bct.efv(1285, 13694, 8));
		}
		
		public static string aiy() {
			return (bct.efu[1286] ?? bct.efv(1286, 13702, 8));
		}
		
		/// <summary>
		/// Slot 1287 reads 13710 to 13717, with aiz() at 13718.
		/// </summary>
		public static string aiZ() {
			return (bct.efu[1287] ?? bct.efv(1287, 13710, 8));
		}
		
		public static string aiz() {
			return (bct.efu[1288] ?? bct.efv(1288, 13718, 8));
		}
		
		public static string aJA() {
			return (bct.efu[1289] ?? bct.efv(1289, 13726, 8));
		}
		
		public static string aJa() {
			return (bct.efu[1290] ?? bct.efv(1290, 13734, 8));
		}
		
		public static string aJB() {
			return (bct.efu[1291] ?? bct.efv(1291, 13742, 8));
		}
		
		public static string aJb() {
			return (bct.efu[1292] ?? bct.efv(1292, 13750, 8));
		}
		
		public static string aJC() {
			return (bct.efu[1293] ?? bct.efv(1293, 13758, 8));
		}
		
		public static string aJc() {
			return (bct.efu[1294] ?? bct.efv(1294, 13766, 8));
		}
		
		/// <summary>
		/// Slot 1295: 6414 + 8 × 920 = 13774.
		/// </summary>
		public static string aJD() {
			return (bct.efu[1295] ?? bct.efv(1295, 13774, 8));
		}
		
		public static string aJd() {
			return (bct.efu[1296] ?? bct.efv(1296, 13782, 8));
		}
		
		public static string aJE() {
			return (bct.efu[1297] ?? bct.efv(1297, 13790, 8));
		}
		
		public static string aJe() {
			return (bct.efu[1298] ?? bct.efv(1298, 13798, 8));
		}
		
		public static string aJF() {
			return (bct.efu[1299] ?? bct.efv(1299, 13806, 8));
		}
		
		public static string aJf() {
			return (bct.efu[1300] ?? bct.efv(1300, 13814, 8));
		}
		
		public static string aJG() {
			return (bct.efu[1301] ?? bct.efv(1301, 13822, 8));
		}
		
		public static string aJg() {
			return (bct.efu[1302] ?? bct.efv(1302, 13830, 8));
		}
		
		/// <summary>
		/// Slot 1303: 928 × 8 = 7424, and 6414 + 7424 = 13838.
		/// </summary>
		public static string aJH() {
			return (bct.efu[1303] ?? bct.efv(1303, 13838, 8));
		}
		
		public static string aJh() {
			return (bct.efu[1304] ?? bct.efv(1304, 13846, 8));
		}
		
		public static string aJI() {
			return (bct.efu[1305] ?? bct.efv(1305, 13854, 8));
		}
		
		public static string aJi() {
			return (bct.efu[1306] ?? bct.efv(1306, 13862, 8));
		}
		
		public static string aJJ() {
			return (bct.efu[1307] ?? bct.efv(1307, 13870, 8));
		}
		
		/// <summary>
		/// Slot 1308 reads 13878 to 13885. The next accessor uses slot 1312 and offset 13910, so no
		/// accessor in this class uses slots 1309 to 1311 or bytes 13886 to 13909.
		/// </summary>
		public static string aJj() {
			return (bct.efu[1308] ?? bct.efv(1308, 13878, 8));
		}
		
		/// <summary>
		/// Slot number and offset jump together here: 6414 + 8 × (1312 − 375) = 6414 + 7496 =
		/// 13910, so the 8-per-slot formula still gives each offset from here on.
		/// </summary>
		public static string aMn() {
			return (bct.efu[1312] ?? bct.efv(1312, 13910, 8));
		}
		
		public static string aNU() {
			return (bct.efu[1313] ?? bct.efv(1313, 13918, 8));
		}
		
		public static string aOT() {
			return (bct.efu[1314] ?? bct.efv(1314, 13926, 8));
		}
		
		public static string aPa() {
			return (bct.efu[1315] ?? bct.efv(1315, 13934, 8));
		}
		
		public static string aPB() {
			return (bct.efu[1316] ?? bct.efv(1316, 13942, 8));
		}
		
		public static string aPb() {
			return (bct.efu[1317] ?? bct.efv(1317, 13950, 8));
		}
		
		public static string aPC() {
			return (bct.efu[1318] ?? bct.efv(1318, 13958, 8));
		}
		
		public static string aPc() {
			return (bct.efu[1319] ?? bct.efv(1319, 13966, 8));
		}
		
		/// <summary>
		/// Slot 1320: 6414 + 8 × 945 = 6414 + 7560 = 13974.
		/// </summary>
		public static string aPD() {
			return (bct.efu[1320] ?? bct.efv(1320, 13974, 8));
		}
		
		public static string aPd() {
			return (bct.efu[1321] ?? bct.efv(1321, 13982, 8));
		}
		
		public static string aPE() {
			return (bct.efu[1322] ?? bct.efv(1322, 13990, 8));
		}
		
		public static string aPe() {
			return (bct.efu[1323] ?? bct.efv(1323, 13998, 8));
		}
		
		public static string aPF() {
			return (bct.efu[1324] ?? bct.efv(1324, 14006, 8));
		}
		
		public static string aPf() {
			return (bct.efu[1325] ?? bct.efv(1325, 14014, 8));
		}
		
		public static string aPG() {
			return (bct.efu[1326] ?? bct.efv(1326, 14022, 8));
		}
		
		public static string aPg() {
			return (bct.efu[1327] ?? bct.efv(1327, 14030, 8));
		}
		
		/// <summary>
		/// Slot 1328 reads 14038 to 14045. 953 × 8 = 7624, plus 6414.
		/// </summary>
		public static string aPH() {
			return (bct.efu[1328] ?? bct.efv(1328, 14038, 8));
		}
		
		public static string aPh() {
			return (bct.efu[1329] ?? bct.efv(1329, 14046, 8));
		}
		
		public static string aPI() {
			return (bct.efu[1330] ?? bct.efv(1330, 14054, 8));
		}
		
		public static string aPi() {
			return (bct.efu[1331] ?? bct.efv(1331, 14062, 8));
		}
		
		public static string aPJ() {
			return (bct.efu[1332] ?? bct.efv(1332, 14070, 8));
		}
		
		public static string aPj() {
			return (bct.efu[1333] ?? bct.efv(1333, 14078, 8));
		}
		
		public static string aPK() {
			return (bct.efu[1334] ?? bct.efv(1334, 14086, 8));
		}
		
		public static string aPk() {
			return (bct.efu[1335] ?? bct.efv(1335, 14094, 8));
		}
		
		/// <summary>
		/// Slot 1336: 6414 + 8 × 961 = 14102, with aPl() at 14110.
		/// </summary>
		public static string aPL() {
			return (bct.efu[1336] ?? bct.efv(1336, 14102, 8));
		}
		
		public static string aPl() {
			return (bct.efu[1337] ?? bct.efv(1337, 14110, 8));
		}
		
		public static string aPM() {
			return (bct.efu[1338] ?? bct.efv(1338, 14118, 8));
		}
		
		public static string aPm() {
			return (bct.efu[1339] ?? bct.efv(1339, 14126, 8));
		}
		
		public static string aPN() {
			return (bct.efu[1340] ?? bct.efv(1340, 14134, 8));
		}
		
		public static string aPn() {
			return (bct.efu[1341] ?? bct.efv(1341, 14142, 8));
		}
		
		public static string aPO() {
			return (bct.efu[1342] ?? bct.efv(1342, 14150, 8));
		}
		
		public static string aPo() {
			return (bct.efu[1343] ?? bct.efv(1343, 14158, 8));
		}
		
		/// <summary>
		/// Slot 1344: 969 × 8 = 7752, and 6414 + 7752 = 14166.
		/// </summary>
		public static string aPP() {
			return (bct.efu[1344] ?? bct.efv(1344, 14166, 8));
		}
		
		public static string aPp() {
			return (bct.efu[1345] ?? bct.efv(1345, 14174, 8));
		}
		
		public static string aPQ() {
			return (bct.efu[1346] ?? bct.efv(1346, 14182, 8));
		}
		
		public static string aPq() {
			return (bct.efu[1347] ?? bct.efv(1347, 14190, 8));
		}
		
		public static string aPR() {
			return (bct.efu[1348] ?? bct.efv(1348, 14198, 8));
		}
		
		public static string aPr() {
			return (bct.efu[1349] ?? bct.efv(1349, 14206, 8));
		}
		
		public static string aPS() {
			return (bct.efu[1350] ?? bct.efv(1350, 14214, 8));
		}
		
		public static string aPs() {
			return (bct.efu[1351] ?? bct.efv(1351, 14222, 8));
		}
		
		/// <summary>
		/// Slot 1352 reads 14230 to 14237. efu has room up to index 1866, so indices in this range
		/// never hit the array's end.
		/// </summary>
		public static string aPT() {
			return (bct.efu[1352] ?? bct.efv(1352, 14230, 8));
		}
		
		public static string aPt() {
			return (bct.efu[1353] ?? bct.efv(1353, 14238, 8));
		}
		
		public static string aPU() {
			return (bct.efu[1354] ?? bct.efv(1354, 14246, 8));
		}
		
		public static string aPu() {
			return (bct.efu[1355] ?? bct.efv(1355, 14254, 8));
		}
		
		public static string aPV() {
			return (bct.efu[1356] ?? bct.efv(1356, 14262, 8));
		}
		
		public static string aPv() {
			return (bct.efu[1357] ?? bct.efv(1357, 14270, 8));
		}
		
		public static string aPW() {
			return (bct.efu[1358] ?? bct.efv(1358, 14278, 8));
		}
		
		public static string aPw() {
			return (bct.efu[1359] ?? bct.efv(1359, 14286, 8));
		}
		
		/// <summary>
		/// Slot 1360: 6414 + 8 × 985 = 14294.
		/// </summary>
		public static string aPX() {
			return (bct.efu[1360] ?? bct.efv(1360, 14294, 8));
		}
		
		public static string aPx() {
			return (bct.efu[1361] ?? bct.efv(1361, 14302, 8));
		}
		
		public static string aPY() {
			return (bct.efu[1362] ?? bct.efv(1362, 14310, 8));
		}
		
		public static string aPy() {
			return (bct.efu[1363] ?? bct.efv(1363, 14318, 8));
		}
		
		public static string aPZ() {
			return (bct.efu[1364] ?? bct.efv(1364, 14326, 8));
		}
		
		public static string aPz() {
			return (bct.efu[1365] ?? bct.efv(1365, 14334, 8));
		}
		
		public static string apA() {
			return (bct.efu[1366] ?? bct.efv(1366, 14342, 8));
		}
		
		public static string apa() {
			return (bct.efu[1367] ?? bct.efv(1367, 14350, 8));
		}
		
		/// <summary>
		/// Slot 1368: 993 × 8 = 7944, and 6414 + 7944 = 14358.
		/// </summary>
		public static string apB() {
			return (bct.efu[1368] ?? bct.efv(1368, 14358, 8));
		}
		
		public static string apb() {
			return (bct.efu[1369] ?? bct.efv(1369, 14366, 8));
		}
		
		public static string apC() {
			return (bct.efu[1370] ?? bct.efv(1370, 14374, 8));
		}
		
		public static string apc() {
			return (bct.efu[1371] ?? bct.efv(1371, 14382, 8));
		}
		
		public static string apD() {
			return (bct.efu[1372] ?? bct.efv(1372, 14390, 8));
		}
		
		public static string apd() {
			return (bct.efu[1373] ?? bct.efv(1373, 14398, 8));
		}
		
		public static string apE() {
			return (bct.efu[1374] ?? bct.efv(1374, 14406, 8));
		}
		
		public static string ape() {
			return (bct.efu[1375] ?? bct.efv(1375, 14414, 8));
		}
		
		/// <summary>
		/// Slot 1376 reads 14422 to 14429, with apf() at 14430.
		/// </summary>
		public static string apF() {
			return (bct.efu[1376] ?? bct.efv(1376, 14422, 8));
		}
		
		public static string apf() {
			return (bct.efu[1377] ?? bct.efv(1377, 14430, 8));
		}
		
		public static string apG() {
			return (bct.efu[1378] ?? bct.efv(1378, 14438, 8));
		}
		
		public static string apg() {
			return (bct.efu[1379] ?? bct.efv(1379, 14446, 8));
		}
		
		public static string apH() {
			return (bct.efu[1380] ?? bct.efv(1380, 14454, 8));
		}
		
		public static string aph() {
			return (bct.efu[1381] ?? bct.efv(1381, 14462, 8));
		}
		
		public static string apI() {
			return (bct.efu[1382] ?? bct.efv(1382, 14470, 8));
		}
		
		public static string api() {
			return (bct.efu[1383] ?? bct.efv(1383, 14478, 8));
		}
		
		/// <summary>
		/// Slot 1384: 6414 + 8 × 1009 = 14486.
		/// </summary>
		public static string apJ() {
			return (bct.efu[1384] ?? bct.efv(1384, 14486, 8));
		}
		
		public static string apj() {
			return (bct.efu[1385] ?? bct.efv(1385, 14494, 8));
		}
		
		public static string apK() {
			return (bct.efu[1386] ?? bct.efv(1386, 14502, 8));
		}
		
		public static string apk() {
			return (bct.efu[1387] ?? bct.efv(1387, 14510, 8));
		}
		
		public static string apL() {
			return (bct.efu[1388] ?? bct.efv(1388, 14518, 8));
		}
		
		public static string apl() {
			return (bct.efu[1389] ?? bct.efv(1389, 14526, 8));
		}
		
		public static string apM() {
			return (bct.efu[1390] ?? bct.efv(1390, 14534, 8));
		}
		
		public static string apm() {
			return (bct.efu[1391] ?? bct.efv(1391, 14542, 8));
		}
		
		/// <summary>
		/// Slot 1392: 1017 × 8 = 8136, and 6414 + 8136 = 14550.
		/// </summary>
		public static string apN() {
			return (bct.efu[1392] ?? bct.efv(1392, 14550, 8));
		}
		
		public static string apn() {
			return (bct.efu[1393] ?? bct.efv(1393, 14558, 8));
		}
		
		public static string apO() {
			return (bct.efu[1394] ?? bct.efv(1394, 14566, 8));
		}
		
		public static string apo() {
			return (bct.efu[1395] ?? bct.efv(1395, 14574, 8));
		}
		
		public static string apP() {
			return (bct.efu[1396] ?? bct.efv(1396, 14582, 8));
		}
		
		public static string app() {
			return (bct.efu[1397] ?? bct.efv(1397, 14590, 8));
		}
		
		public static string apQ() {
			return (bct.efu[1398] ?? bct.efv(1398, 14598, 8));
		}
		
		public static string apq() {
			return (bct.efu[1399] ?? bct.efv(1399, 14606, 8));
		}
		
		/// <summary>
		/// Slot 1400 reads 14614 to 14621. apr() follows at 14622.
		/// </summary>
		public static string apR() {
			return (bct.efu[1400] ?? bct.efv(1400, 14614, 8));
		}
		
		public static string apr() {
			return (bct.efu[1401] ?? bct.efv(1401, 14622, 8));
		}
		
		public static string apS() {
			return (bct.efu[1402] ?? bct.efv(1402, 14630, 8));
		}
		
		public static string aps() {
			return (bct.efu[1403] ?? bct.efv(1403, 14638, 8));
		}
		
		public static string apT() {
			return (bct.efu[1404] ?? bct.efv(1404, 14646, 8));
		}
		
		public static string apt() {
			return (bct.efu[1405] ?? bct.efv(1405, 14654, 8));
		}
		
		public static string apU() {
			return (bct.efu[1406] ?? bct.efv(1406, 14662, 8));
		}
		
		public static string apu() {
			return (bct.efu[1407] ?? bct.efv(1407, 14670, 8));
		}
		
		/// <summary>
		/// Slot 1408: 6414 + 8 × 1033 = 14678, ending at 14685.
		/// </summary>
		public static string apV() {
			return (bct.efu[1408] ?? bct.efv(1408, 14678, 8));
		}
		
		public static string apv() {
			return (bct.efu[1409] ?? bct.efv(1409, 14686, 8));
		}
		
		public static string apW() {
			return (bct.efu[1410] ?? bct.efv(1410, 14694, 8));
		}
		
		public static string apw() {
			return (bct.efu[1411] ?? bct.efv(1411, 14702, 8));
		}
		
		public static string apX() {
			return (bct.efu[1412] ?? bct.efv(1412, 14710, 8));
		}
		
		public static string apx() {
			return (bct.efu[1413] ?? bct.efv(1413, 14718, 8));
		}
		
		public static string apY() {
			return (bct.efu[1414] ?? bct.efv(1414, 14726, 8));
		}
		
		public static string apy() {
			return (bct.efu[1415] ?? bct.efv(1415, 14734, 8));
		}
		
		/// <summary>
		/// Slot 1416: 1041 × 8 = 8328, and 6414 + 8328 = 14742.
		/// </summary>
		public static string apZ() {
			return (bct.efu[1416] ?? bct.efv(1416, 14742, 8));
		}
		
		public static string apz() {
			return (bct.efu[1417] ?? bct.efv(1417, 14750, 8));
		}
		
		public static string aQA() {
			return (bct.efu[1418] ?? bct.efv(1418, 14758, 8));
		}
		
		public static string aQa() {
			return (bct.efu[1419] ?? bct.efv(1419, 14766, 8));
		}
		
		public static string aQB() {
			return (bct.efu[1420] ?? bct.efv(1420, 14774, 8));
		}
		
		public static string aQb() {
			return (bct.efu[1421] ?? bct.efv(1421, 14782, 8));
		}
		
		public static string aQC() {
			return (bct.efu[1422] ?? bct.efv(1422, 14790, 8));
		}
		
		public static string aQc() {
			return (bct.efu[1423] ?? bct.efv(1423, 14798, 8));
		}
		
		/// <summary>
		/// Slot 1424 reads 14806 to 14813. As with every accessor, only the first call touches eft.
		/// </summary>
		public static string aQD() {
			return (bct.efu[1424] ?? bct.efv(1424, 14806, 8));
		}
		
		public static string aQd() {
			return (bct.efu[1425] ?? bct.efv(1425, 14814, 8));
		}
		
		public static string aQE() {
			return (bct.efu[1426] ?? bct.efv(1426, 14822, 8));
		}
		
		public static string aQe() {
			return (bct.efu[1427] ?? bct.efv(1427, 14830, 8));
		}
		
		public static string aQF() {
			return (bct.efu[1428] ?? bct.efv(1428, 14838, 8));
		}
		
		public static string aQf() {
			return (bct.efu[1429] ?? bct.efv(1429, 14846, 8));
		}
		
		public static string aQG() {
			return (bct.efu[1430] ?? bct.efv(1430, 14854, 8));
		}
		
		public static string aQg() {
			return (bct.efu[1431] ?? bct.efv(1431, 14862, 8));
		}
		
		/// <summary>
		/// Slot 1432: 6414 + 8 × 1057 = 14870.
		/// </summary>
		public static string aQH() {
			return (bct.efu[1432] ?? bct.efv(1432, 14870, 8));
		}
		
		public static string aQh() {
			return (bct.efu[1433] ?? bct.efv(1433, 14878, 8));
		}
		
		public static string aQI() {
			return (bct.efu[1434] ?? bct.efv(1434, 14886, 8));
		}
		
		public static string aQi() {
			return (bct.efu[1435] ?? bct.efv(1435, 14894, 8));
		}
		
		public static string aQJ() {
			return (bct.efu[1436] ?? bct.efv(1436, 14902, 8));
		}
		
		public static string aQj() {
			return (bct.efu[1437] ?? bct.efv(1437, 14910, 8));
		}
		
		public static string aQK() {
			return (bct.efu[1438] ?? bct.efv(1438, 14918, 8));
		}
		
		public static string aQk() {
			return (bct.efu[1439] ?? bct.efv(1439, 14926, 8));
		}
		
		/// <summary>
		/// Slot 1440: 1065 × 8 = 8520, and 6414 + 8520 = 14934.
		/// </summary>
		public static string aQL() {
			return (bct.efu[1440] ?? bct.efv(1440, 14934, 8));
		}
		
		public static string aQl() {
			return (bct.efu[1441] ?? bct.efv(1441, 14942, 8));
		}
		
		public static string aQM() {
			return (bct.efu[1442] ?? bct.efv(1442, 14950, 8));
		}
		
		public static string aQm() {
			return (bct.efu[1443] ?? bct.efv(1443, 14958, 8));
		}
		
		public static string aQN() {
			return (bct.efu[1444] ?? bct.efv(1444, 14966, 8));
		}
		
		public static string aQn() {
			return (bct.efu[1445] ?? bct.efv(1445, 14974, 8));
		}
		
		public static string aQO() {
			return (bct.efu[1446] ?? bct.efv(1446, 14982, 8));
		}
		
		public static string aQo() {
			return (bct.efu[1447] ?? bct.efv(1447, 14990, 8));
		}
		
		/// <summary>
		/// Slot 1448 reads 14998 to 15005, with aQp() at 15006.
		/// </summary>
		public static string aQP() {
			return (bct.efu[1448] ?? bct.efv(1448, 14998, 8));
		}
		
		public static string aQp() {
			return (bct.efu[1449] ?? bct.efv(1449, 15006, 8));
		}
		
		public static string aQQ() {
			return (bct.efu[1450] ?? bct.efv(1450, 15014, 8));
		}
		
		public static string aQq() {
			return (bct.efu[1451] ?? bct.efv(1451, 15022, 8));
		}
		
		public static string aQR() {
			return (bct.efu[1452] ?? bct.efv(1452, 15030, 8));
		}
		
		public static string aQr() {
			return (bct.efu[1453] ?? bct.efv(1453, 15038, 8));
		}
		
		public static string aQS() {
			return (bct.efu[1454] ?? bct.efv(1454, 15046, 8));
		}
		
		public static string aQs() {
			return (bct.efu[1455] ?? bct.efv(1455, 15054, 8));
		}
		
		/// <summary>
		/// Slot 1456: 6414 + 8 × 1081 = 15062.
		/// </summary>
		public static string aQT() {
			return (bct.efu[1456] ?? bct.efv(1456, 15062, 8));
		}
		
		public static string aQt() {
			return (bct.efu[1457] ?? bct.efv(1457, 15070, 8));
		}
		
		public static string aQU() {
			return (bct.efu[1458] ?? bct.efv(1458, 15078, 8));
		}
		
		public static string aQu() {
			return (bct.efu[1459] ?? bct.efv(1459, 15086, 8));
		}
		
		public static string aQV() {
			return (bct.efu[1460] ?? bct.efv(1460, 15094, 8));
		}
		
		public static string aQv() {
			return (bct.efu[1461] ?? bct.efv(1461, 15102, 8));
		}
		
		public static string aQW() {
			return (bct.efu[1462] ?? bct.efv(1462, 15110, 8));
		}
		
		public static string aQw() {
			return (bct.efu[1463] ?? bct.efv(1463, 15118, 8));
		}
		
		/// <summary>
		/// Slot 1464: 1089 × 8 = 8712, and 6414 + 8712 = 15126.
		/// </summary>
		public static string aQX() {
			return (bct.efu[1464] ?? bct.efv(1464, 15126, 8));
		}
		
		public static string aQx() {
			return (bct.efu[1465] ?? bct.efv(1465, 15134, 8));
		}
		
		public static string aQY() {
			return (bct.efu[1466] ?? bct.efv(1466, 15142, 8));
		}
		
		public static string aQy() {
			return (bct.efu[1467] ?? bct.efv(1467, 15150, 8));
		}
		
		public static string aQZ() {
			return (bct.efu[1468] ?? bct.efv(1468, 15158, 8));
		}
		
		public static string aQz() {
			return (bct.efu[1469] ?? bct.efv(1469, 15166, 8));
		}
		
		public static string aqA() {
			return (bct.efu[1470] ?? bct.efv(1470, 15174, 8));
		}
		
		public static string aqa() {
			return (bct.efu[1471] ?? bct.efv(1471, 15182, 8));
		}
		
		/// <summary>
		/// Slot 1472 reads 15190 to 15197. aqb() follows at 15198.
		/// </summary>
		public static string aqB() {
			return (bct.efu[1472] ?? bct.efv(1472, 15190, 8));
		}
		
		public static string aqb() {
			return (bct.efu[1473] ?? bct.efv(1473, 15198, 8));
		}
		
		public static string aqC() {
			return (bct.efu[1474] ?? bct.efv(1474, 15206, 8));
		}
		
		public static string aqc() {
			return (bct.efu[1475] ?? bct.efv(1475, 15214, 8));
		}
		
		public static string aqD() {
			return (bct.efu[1476] ?? bct.efv(1476, 15222, 8));
		}
		
		public static string aqd() {
			return (bct.efu[1477] ?? bct.efv(1477, 15230, 8));
		}
		
		public static string aqE() {
			return (bct.efu[1478] ?? bct.efv(1478, 15238, 8));
		}
		
		public static string aqe() {
			return (bct.efu[1479] ?? bct.efv(1479, 15246, 8));
		}
		
		/// <summary>
		/// Slot 1480: 6414 + 8 × 1105 = 15254, ending at 15261.
		/// </summary>
		public static string aqF() {
			return (bct.efu[1480] ?? bct.efv(1480, 15254, 8));
		}
		
		public static string aqf() {
			return (bct.efu[1481] ?? bct.efv(1481, 15262, 8));
		}
		
		public static string aqG() {
			return (bct.efu[1482] ?? bct.efv(1482, 15270, 8));
		}
		
		public static string aqg() {
			return (bct.efu[1483] ?? bct.efv(1483, 15278, 8));
		}
		
		public static string aqH() {
			return (bct.efu[1484] ?? bct.efv(1484, 15286, 8));
		}
		
		public static string aqh() {
			return (bct.efu[1485] ?? bct.efv(1485, 15294, 8));
		}
		
		public static string aqI() {
			return (bct.efu[1486] ?? bct.efv(1486, 15302, 8));
		}
		
		public static string aqw() {
			return (bct.efu[1487] ?? bct.efv(1487, 15310, 8));
		}
		
		/// <summary>
		/// Slot 1488: 1113 × 8 = 8904, and 6414 + 8904 = 15318.
		/// </summary>
		public static string aqX() {
			return (bct.efu[1488] ?? bct.efv(1488, 15318, 8));
		}
		
		public static string aqx() {
			return (bct.efu[1489] ?? bct.efv(1489, 15326, 8));
		}
		
		public static string aqY() {
			return (bct.efu[1490] ?? bct.efv(1490, 15334, 8));
		}
		
		public static string aqy() {
			return (bct.efu[1491] ?? bct.efv(1491, 15342, 8));
		}
		
		public static string aqZ() {
			return (bct.efu[1492] ?? bct.efv(1492, 15350, 8));
		}
		
		public static string aqz() {
			return (bct.efu[1493] ?? bct.efv(1493, 15358, 8));
		}
		
		public static string aRA() {
			return (bct.efu[1494] ?? bct.efv(1494, 15366, 8));
		}
		
		public static string aRa() {
			return (bct.efu[1495] ?? bct.efv(1495, 15374, 8));
		}
		
		/// <summary>
		/// Slot 1496 reads 15382 to 15389. Its neighbours at 15374 and 15390 are each exactly 8
		/// bytes away.
		/// </summary>
		public static string aRB() {
			return (bct.efu[1496] ?? bct.efv(1496, 15382, 8));
		}
		
		public static string aRb() {
			return (bct.efu[1497] ?? bct.efv(1497, 15390, 8));
		}
		
		public static string aRC() {
			return (bct.efu[1498] ?? bct.efv(1498, 15398, 8));
		}
		
		public static string aRc() {
			return (bct.efu[1499] ?? bct.efv(1499, 15406, 8));
		}
		
		public static string aRD() {
			return (bct.efu[1500] ?? bct.efv(1500, 15414, 8));
		}
		
		public static string aRd() {
			return (bct.efu[1501] ?? bct.efv(1501, 15422, 8));
		}
		
		public static string aRE() {
			return (bct.efu[1502] ?? bct.efv(1502, 15430, 8));
		}
		
		public static string aRe() {
			return (bct.efu[1503] ?? bct.efv(1503, 15438, 8));
		}
		
		/// <summary>
		/// Slot 1504: 6414 + 8 × 1129 = 15446.
		/// </summary>
		public static string aRF() {
			return (bct.efu[1504] ?? bct.efv(1504, 15446, 8));
		}
		
		public static string aRf() {
			return (bct.efu[1505] ?? bct.efv(1505, 15454, 8));
		}
		
		public static string aRG() {
			return (bct.efu[1506] ?? bct.efv(1506, 15462, 8));
		}
		
		public static string aRg() {
			return (bct.efu[1507] ?? bct.efv(1507, 15470, 8));
		}
		
		public static string aRH() {
			return (bct.efu[1508] ?? bct.efv(1508, 15478, 8));
		}
		
		public static string aRh() {
			return (bct.efu[1509] ?? bct.efv(1509, 15486, 8));
		}
		
		public static string aRI() {
			return (bct.efu[1510] ?? bct.efv(1510, 15494, 8));
		}
		
		public static string aRi() {
			return (bct.efu[1511] ?? bct.efv(1511, 15502, 8));
		}
		
		/// <summary>
		/// Slot 1512: 1137 × 8 = 9096, and 6414 + 9096 = 15510.
		/// </summary>
		public static string aRJ() {
			return (bct.efu[1512] ?? bct.efv(1512, 15510, 8));
		}
		
		public static string aRj() {
			return (bct.efu[1513] ?? bct.efv(1513, 15518, 8));
		}
		
		public static string aRK() {
			return (bct.efu[1514] ?? bct.efv(1514, 15526, 8));
		}
		
		public static string aRk() {
			return (bct.efu[1515] ?? bct.efv(1515, 15534, 8));
		}
		
		public static string aRL() {
			return (bct.efu[1516] ?? bct.efv(1516, 15542, 8));
		}
		
		public static string aRl() {
			return (bct.efu[1517] ?? bct.efv(1517, 15550, 8));
		}
		
		public static string aRM() {
			return (bct.efu[1518] ?? bct.efv(1518, 15558, 8));
		}
		
		public static string aRm() {
			return (bct.efu[1519] ?? bct.efv(1519, 15566, 8));
		}
		
		/// <summary>
		/// Slot 1520 reads 15574 to 15581, with aRn() at 15582.
		/// </summary>
		public static string aRN() {
			return (bct.efu[1520] ?? bct.efv(1520, 15574, 8));
		}
		
		public static string aRn() {
			return (bct.efu[1521] ?? bct.efv(1521, 15582, 8));
		}
		
		public static string aRO() {
			return (bct.efu[1522] ?? bct.efv(1522, 15590, 8));
		}
		
		public static string aRo() {
			return (bct.efu[1523] ?? bct.efv(1523, 15598, 8));
		}
		
		public static string aRP() {
			return (bct.efu[1524] ?? bct.efv(1524, 15606, 8));
		}
		
		public static string aRp() {
			return (bct.efu[1525] ?? bct.efv(1525, 15614, 8));
		}
		
		public static string aRQ() {
			return (bct.efu[1526] ?? bct.efv(1526, 15622, 8));
		}
		
		public static string aRq() {
			return (bct.efu[1527] ?? bct.efv(1527, 15630, 8));
		}
		
		/// <summary>
		/// Slot 1528: 6414 + 8 × 1153 = 15638.
		/// </summary>
		public static string aRR() {
			return (bct.efu[1528] ?? bct.efv(1528, 15638, 8));
		}
		
		public static string aRr() {
			return (bct.efu[1529] ?? bct.efv(1529, 15646, 8));
		}
		
		public static string aRS() {
			return (bct.efu[1530] ?? bct.efv(1530, 15654, 8));
		}
		
		public static string aRs() {
			return (bct.efu[1531] ?? bct.efv(1531, 15662, 8));
		}
		
		public static string aRT() {
			return (bct.efu[1532] ?? bct.efv(1532, 15670, 8));
		}
		
		public static string aRt() {
			return (bct.efu[1533] ?? bct.efv(1533, 15678, 8));
		}
		
		public static string aRU() {
			return (bct.efu[1534] ?? bct.efv(1534, 15686, 8));
		}
		
		public static string aRu() {
			return (bct.efu[1535] ?? bct.efv(1535, 15694, 8));
		}
		
		/// <summary>
		/// Slot 1536: 1161 × 8 = 9288, and 6414 + 9288 = 15702.
		/// </summary>
		public static string aRV() {
			return (bct.efu[1536] ?? bct.efv(1536, 15702, 8));
		}
		
		public static string aRv() {
			return (bct.efu[1537] ?? bct.efv(1537, 15710, 8));
		}
		
		public static string aRW() {
			return (bct.efu[1538] ?? bct.efv(1538, 15718, 8));
		}
		
		public static string aRw() {
			return (bct.efu[1539] ?? bct.efv(1539, 15726, 8));
		}
		
		public static string aRX() {
			return (bct.efu[1540] ?? bct.efv(1540, 15734, 8));
		}
		
		public static string aRx() {
			return (bct.efu[1541] ?? bct.efv(1541, 15742, 8));
		}
		
		public static string aRY() {
			return (bct.efu[1542] ?? bct.efv(1542, 15750, 8));
		}
		
		public static string aRy() {
			return (bct.efu[1543] ?? bct.efv(1543, 15758, 8));
		}
		
		/// <summary>
		/// Slot 1544 reads 15766 to 15773. aRz() follows at 15774.
		/// </summary>
		public static string aRZ() {
			return (bct.efu[1544] ?? bct.efv(1544, 15766, 8));
		}
		
		public static string aRz() {
			return (bct.efu[1545] ?? bct.efv(1545, 15774, 8));
		}
		
		public static string arA() {
			return (bct.efu[1546] ?? bct.efv(1546, 15782, 8));
		}
		
		public static string ara() {
			return (bct.efu[1547] ?? bct.efv(1547, 15790, 8));
		}
		
		public static string arB() {
			return (bct.efu[1548] ?? bct.efv(1548, 15798, 8));
		}
		
		public static string arb() {
			return (bct.efu[1549] ?? bct.efv(1549, 15806, 8));
		}
		
		public static string arC() {
			return (bct.efu[1550] ?? bct.efv(1550, 15814, 8));
		}
		
		public static string arc() {
			return (bct.efu[1551] ?? bct.efv(1551, 15822, 8));
		}
		
		/// <summary>
		/// Slot 1552: 6414 + 8 × 1177 = 15830, ending at 15837.
		/// </summary>
		public static string arD() {
			return (bct.efu[1552] ?? bct.efv(1552, 15830, 8));
		}
		
		public static string ard() {
			return (bct.efu[1553] ?? bct.efv(1553, 15838, 8));
		}
		
		public static string arE() {
			return (bct.efu[1554] ?? bct.efv(1554, 15846, 8));
		}
		
		public static string are() {
			return (bct.efu[1555] ?? bct.efv(1555, 15854, 8));
		}
		
		public static string arF() {
			return (bct.efu[1556] ?? bct.efv(1556, 15862, 8));
		}
		
		public static string arf() {
			return (bct.efu[1557] ?? bct.efv(1557, 15870, 8));
		}
		
		public static string arG() {
			return (bct.efu[1558] ?? bct.efv(1558, 15878, 8));
		}
		
		public static string arg() {
			return (bct.efu[1559] ?? bct.efv(1559, 15886, 8));
		}
		
		/// <summary>
		/// Slot 1560: 1185 × 8 = 9480, and 6414 + 9480 = 15894.
		/// </summary>
		public static string arH() {
			return (bct.efu[1560] ?? bct.efv(1560, 15894, 8));
		}
		
		public static string arh() {
			return (bct.efu[1561] ?? bct.efv(1561, 15902, 8));
		}
		
		public static string arI() {
			return (bct.efu[1562] ?? bct.efv(1562, 15910, 8));
		}
		
		public static string ari() {
			return (bct.efu[1563] ?? bct.efv(1563, 15918, 8));
		}
		
		public static string arJ() {
			return (bct.efu[1564] ?? bct.efv(1564, 15926, 8));
		}
		
		public static string arj() {
			return (bct.efu[1565] ?? bct.efv(1565, 15934, 8));
		}
		
		public static string arK() {
			return (bct.efu[1566] ?? bct.efv(1566, 15942, 8));
		}
		
		public static string ark() {
			return (bct.efu[1567] ?? bct.efv(1567, 15950, 8));
		}
		
		/// <summary>
		/// Slot 1568 reads 15958 to 15965. A mistyped slot number here would make two accessors
		/// share one cache entry, and whichever runs first would decide what both return.
		/// </summary>
		public static string arL() {
			return (bct.efu[1568] ?? bct.efv(1568, 15958, 8));
		}
		
		public static string arl() {
			return (bct.efu[1569] ?? bct.efv(1569, 15966, 8));
		}
		
		public static string arM() {
			return (bct.efu[1570] ?? bct.efv(1570, 15974, 8));
		}
		
		public static string arm() {
			return (bct.efu[1571] ?? bct.efv(1571, 15982, 8));
		}
		
		public static string arN() {
			return (bct.efu[1572] ?? bct.efv(1572, 15990, 8));
		}
		
		public static string arn() {
			return (bct.efu[1573] ?? bct.efv(1573, 15998, 8));
		}
		
		public static string arO() {
			return (bct.efu[1574] ?? bct.efv(1574, 16006, 8));
		}
		
		public static string aro() {
			return (bct.efu[1575] ?? bct.efv(1575, 16014, 8));
		}
		
		/// <summary>
		/// Slot 1576: 6414 + 8 × 1201 = 16022.
		/// </summary>
		public static string arP() {
			return (bct.efu[1576] ?? bct.efv(1576, 16022, 8));
		}
		
		public static string arp() {
			return (bct.efu[1577] ?? bct.efv(1577, 16030, 8));
		}
		
		public static string arQ() {
			return (bct.efu[1578] ?? bct.efv(1578, 16038, 8));
		}
		
		public static string arq() {
			return (bct.efu[1579] ?? bct.efv(1579, 16046, 8));
		}
		
		public static string arR() {
			return (bct.efu[1580] ?? bct.efv(1580, 16054, 8));
		}
		
		public static string arr() {
			return (bct.efu[1581] ?? bct.efv(1581, 16062, 8));
		}
		
		public static string arS() {
			return (bct.efu[1582] ?? bct.efv(1582, 16070, 8));
		}
		
		public static string ars() {
			return (bct.efu[1583] ?? bct.efv(1583, 16078, 8));
		}
		
		/// <summary>
		/// Slot 1584: 1209 × 8 = 9672, and 6414 + 9672 = 16086.
		/// </summary>
		public static string arT() {
			return (bct.efu[1584] ?? bct.efv(1584, 16086, 8));
		}
		
		public static string art() {
			return (bct.efu[1585] ?? bct.efv(1585, 16094, 8));
		}
		
		public static string arU() {
			return (bct.efu[1586] ?? bct.efv(1586, 16102, 8));
		}
		
		public static string aru() {
			return (bct.efu[1587] ?? bct.efv(1587, 16110, 8));
		}
		
		public static string arV() {
			return (bct.efu[1588] ?? bct.efv(1588, 16118, 8));
		}
		
		public static string aUz() {
			return (bct.efu[1589] ?? bct.efv(1589, 16126, 8));
		}
		
		public static string auA() {
			return (bct.efu[1590] ?? bct.efv(1590, 16134, 8));
		}
		
		public static string aua() {
			return (bct.efu[1591] ?? bct.efv(1591, 16142, 8));
		}
		
		/// <summary>
		/// Slot 1592 reads 16150 to 16157, with aub() at 16158.
		/// </summary>
		public static string auB() {
			return (bct.efu[1592] ?? bct.efv(1592, 16150, 8));
		}
		
		public static string aub() {
			return (bct.efu[1593] ?? bct.efv(1593, 16158, 8));
		}
		
		public static string auC() {
			return (bct.efu[1594] ?? bct.efv(1594, 16166, 8));
		}
		
		public static string auc() {
			return (bct.efu[1595] ?? bct.efv(1595, 16174, 8));
		}
		
		public static string auD() {
			return (bct.efu[1596] ?? bct.efv(1596, 16182, 8));
		}
		
		public static string aud() {
			return (bct.efu[1597] ?? bct.efv(1597, 16190, 8));
		}
		
		public static string auE() {
			return (bct.efu[1598] ?? bct.efv(1598, 16198, 8));
		}
		
		public static string aue() {
			return (bct.efu[1599] ?? bct.efv(1599, 16206, 8));
		}
		
		/// <summary>
		/// Slot 1600: 6414 + 8 × 1225 = 16214.
		/// </summary>
		public static string auF() {
			return (bct.efu[1600] ?? bct.efv(1600, 16214, 8));
		}
		
		public static string auf() {
			return (bct.efu[1601] ?? bct.efv(1601, 16222, 8));
		}
		
		public static string auG() {
			return (bct.efu[1602] ?? bct.efv(1602, 16230, 8));
		}
		
		public static string aug() {
			return (bct.efu[1603] ?? bct.efv(1603, 16238, 8));
		}
		
		public static string auH() {
			return (bct.efu[1604] ?? bct.efv(1604, 16246, 8));
		}
		
		public static string auh() {
			return (bct.efu[1605] ?? bct.efv(1605, 16254, 8));
		}
		
		public static string auI() {
			return (bct.efu[1606] ?? bct.efv(1606, 16262, 8));
		}
		
		public static string aui() {
			return (bct.efu[1607] ?? bct.efv(1607, 16270, 8));
		}
		
		/// <summary>
		/// Slot 1608: 1233 × 8 = 9864, and 6414 + 9864 = 16278.
		/// </summary>
		public static string auJ() {
			return (bct.efu[1608] ?? bct.efv(1608, 16278, 8));
		}
		
		public static string auj() {
			return (bct.efu[1609] ?? bct.efv(1609, 16286, 8));
		}
		
		public static string auK() {
			return (bct.efu[1610] ?? bct.efv(1610, 16294, 8));
		}
		
		public static string auk() {
			return (bct.efu[1611] ?? bct.efv(1611, 16302, 8));
		}
		
		public static string auL() {
			return (bct.efu[1612] ?? bct.efv(1612, 16310, 8));
		}
		
		public static string aul() {
			return (bct.efu[1613] ?? bct.efv(1613, 16318, 8));
		}
		
		public static string auM() {
			return (bct.efu[1614] ?? bct.efv(1614, 16326, 8));
		}
		
		public static string aum() {
			return (bct.efu[1615] ?? bct.efv(1615, 16334, 8));
		}
		
		/// <summary>
		/// Slot 1616 reads 16342 to 16349. aun() follows at 16350.
		/// </summary>
		public static string auN() {
			return (bct.efu[1616] ?? bct.efv(1616, 16342, 8));
		}
		
		public static string aun() {
			return (bct.efu[1617] ?? bct.efv(1617, 16350, 8));
		}
		
		public static string auO() {
			return (bct.efu[1618] ?? bct.efv(1618, 16358, 8));
		}
		
		public static string auo() {
			return (bct.efu[1619] ?? bct.efv(1619, 16366, 8));
		}
		
		public static string auP() {
			return (bct.efu[1620] ?? bct.efv(1620, 16374, 8));
		}
		
		public static string aup() {
			return (bct.efu[1621] ?? bct.efv(1621, 16382, 8));
		}
		
		public static string auQ() {
			return (bct.efu[1622] ?? bct.efv(1622, 16390, 8));
		}
		
		public static string auq() {
			return (bct.efu[1623] ?? bct.efv(1623, 16398, 8));
		}
		
		/// <summary>
		/// Slot 1624: 6414 + 8 × 1249 = 16406, ending at 16413.
		/// </summary>
		public static string auR() {
			return (bct.efu[1624] ?? bct.efv(1624, 16406, 8));
		}
		
		public static string aur() {
			return (bct.efu[1625] ?? bct.efv(1625, 16414, 8));
		}
		
		public static string auS() {
			return (bct.efu[1626] ?? bct.efv(1626, 16422, 8));
		}
		
		public static string aus() {
			return (bct.efu[1627] ?? bct.efv(1627, 16430, 8));
		}
		
		public static string auT() {
			return (bct.efu[1628] ?? bct.efv(1628, 16438, 8));
		}
		
		public static string aut() {
			return (bct.efu[1629] ?? bct.efv(1629, 16446, 8));
		}
		
		public static string auU() {
			return (bct.efu[1630] ?? bct.efv(1630, 16454, 8));
		}
		
		public static string auu() {
			return (bct.efu[1631] ?? bct.efv(1631, 16462, 8));
		}
		
		/// <summary>
		/// Slot 1632: 1257 × 8 = 10056, and 6414 + 10056 = 16470.
		/// </summary>
		public static string auV() {
			return (bct.efu[1632] ?? bct.efv(1632, 16470, 8));
		}
		
		public static string auv() {
			return (bct.efu[1633] ?? bct.efv(1633, 16478, 8));
		}
		
		public static string auW() {
			return (bct.efu[1634] ?? bct.efv(1634, 16486, 8));
		}
		
		public static string auw() {
			return (bct.efu[1635] ?? bct.efv(1635, 16494, 8));
		}
		
		public static string auX() {
			return (bct.efu[1636] ?? bct.efv(1636, 16502, 8));
		}
		
		public static string aux() {
			return (bct.efu[1637] ?? bct.efv(1637, 16510, 8));
		}
		
		public static string auY() {
			return (bct.efu[1638] ?? bct.efv(1638, 16518, 8));
		}
		
		public static string auy() {
			return (bct.efu[1639] ?? bct.efv(1639, 16526, 8));
		}
		
		/// <summary>
		/// Slot 1640 reads 16534 to 16541. The result is cached in efu[1640] for later calls.
		/// </summary>
		public static string auZ() {
			return (bct.efu[1640] ?? bct.efv(1640, 16534, 8));
		}
		
		public static string auz() {
			return (bct.efu[1641] ?? bct.efv(1641, 16542, 8));
		}
		
		public static string aVA() {
			return (bct.efu[1642] ?? bct.efv(1642, 16550, 8));
		}
		
		public static string aVa() {
			return (bct.efu[1643] ?? bct.efv(1643, 16558, 8));
		}
		
		public static string aVB() {
			return (bct.efu[1644] ?? bct.efv(1644, 16566, 8));
		}
		
		public static string aVb() {
			return (bct.efu[1645] ?? bct.efv(1645, 16574, 8));
		}
		
		public static string aVC() {
			return (bct.efu[1646] ?? bct.efv(1646, 16582, 8));
		}
		
		public static string aVc() {
			return (bct.efu[1647] ?? bct.efv(1647, 16590, 8));
		}
		
		/// <summary>
		/// Slot 1648: 6414 + 8 × 1273 = 16598.
		/// </summary>
		public static string aVD() {
			return (bct.efu[1648] ?? bct.efv(1648, 16598, 8));
		}
		
		public static string aVd() {
			return (bct.efu[1649] ?? bct.efv(1649, 16606, 8));
		}
		
		public static string aVE() {
			return (bct.efu[1650] ?? bct.efv(1650, 16614, 8));
		}
		
		public static string aVe() {
			return (bct.efu[1651] ?? bct.efv(1651, 16622, 8));
		}
		
		public static string aVF() {
			return (bct.efu[1652] ?? bct.efv(1652, 16630, 8));
		}
		
		public static string aVf() {
			return (bct.efu[1653] ?? bct.efv(1653, 16638, 8));
		}
		
		public static string aVG() {
			return (bct.efu[1654] ?? bct.efv(1654, 16646, 8));
		}
		
		public static string aVg() {
			return (bct.efu[1655] ?? bct.efv(1655, 16654, 8));
		}
		
		/// <summary>
		/// Slot 1656: 1281 × 8 = 10248, and 6414 + 10248 = 16662.
		/// </summary>
		public static string aVH() {
			return (bct.efu[1656] ?? bct.efv(1656, 16662, 8));
		}
		
		public static string aVh() {
			return (bct.efu[1657] ?? bct.efv(1657, 16670, 8));
		}
		
		public static string aVI() {
			return (bct.efu[1658] ?? bct.efv(1658, 16678, 8));
		}
		
		public static string aVi() {
			return (bct.efu[1659] ?? bct.efv(1659, 16686, 8));
		}
		
		public static string aVJ() {
			return (bct.efu[1660] ?? bct.efv(1660, 16694, 8));
		}
		
		public static string aVj() {
			return (bct.efu[1661] ?? bct.efv(1661, 16702, 8));
		}
		
		public static string aVK() {
			return (bct.efu[1662] ?? bct.efv(1662, 16710, 8));
		}
		
		public static string aVk() {
			return (bct.efu[1663] ?? bct.efv(1663, 16718, 8));
		}
		
		/// <summary>
		/// Slot 1664 reads 16726 to 16733, with aVl() at 16734.
		/// </summary>
		public static string aVL() {
			return (bct.efu[1664] ?? bct.efv(1664, 16726, 8));
		}
		
		public static string aVl() {
			return (bct.efu[1665] ?? bct.efv(1665, 16734, 8));
		}
		
		public static string aVM() {
			return (bct.efu[1666] ?? bct.efv(1666, 16742, 8));
		}
		
		public static string aVm() {
			return (bct.efu[1667] ?? bct.efv(1667, 16750, 8));
		}
		
		public static string aVN() {
			return (bct.efu[1668] ?? bct.efv(1668, 16758, 8));
		}
		
		public static string aVn() {
			return (bct.efu[1669] ?? bct.efv(1669, 16766, 8));
		}
		
		public static string aVO() {
			return (bct.efu[1670] ?? bct.efv(1670, 16774, 8));
		}
		
		public static string aVo() {
			return (bct.efu[1671] ?? bct.efv(1671, 16782, 8));
		}
		
		/// <summary>
		/// Slot 1672: 6414 + 8 × 1297 = 16790.
		/// </summary>
		public static string aVP() {
			return (bct.efu[1672] ?? bct.efv(1672, 16790, 8));
		}
		
		public static string aVp() {
			return (bct.efu[1673] ?? bct.efv(1673, 16798, 8));
		}
		
		public static string aVQ() {
			return (bct.efu[1674] ?? bct.efv(1674, 16806, 8));
		}
		
		public static string aVq() {
			return (bct.efu[1675] ?? bct.efv(1675, 16814, 8));
		}
		
		public static string aVR() {
			return (bct.efu[1676] ?? bct.efv(1676, 16822, 8));
		}
		
		public static string aVr() {
			return (bct.efu[1677] ?? bct.efv(1677, 16830, 8));
		}
		
		public static string aVS() {
			return (bct.efu[1678] ?? bct.efv(1678, 16838, 8));
		}
		
		public static string aVs() {
			return (bct.efu[1679] ?? bct.efv(1679, 16846, 8));
		}
		
		/// <summary>
		/// Slot 1680: 1305 × 8 = 10440, and 6414 + 10440 = 16854.
		/// </summary>
		public static string aVT() {
			return (bct.efu[1680] ?? bct.efv(1680, 16854, 8));
		}
		
		public static string aVt() {
			return (bct.efu[1681] ?? bct.efv(1681, 16862, 8));
		}
		
		public static string aVU() {
			return (bct.efu[1682] ?? bct.efv(1682, 16870, 8));
		}
		
		public static string aVu() {
			return (bct.efu[1683] ?? bct.efv(1683, 16878, 8));
		}
		
		public static string aVV() {
			return (bct.efu[1684] ?? bct.efv(1684, 16886, 8));
		}
		
		public static string aVv() {
			return (bct.efu[1685] ?? bct.efv(1685, 16894, 8));
		}
		
		public static string aVW() {
			return (bct.efu[1686] ?? bct.efv(1686, 16902, 8));
		}
		
		public static string aVw() {
			return (bct.efu[1687] ?? bct.efv(1687, 16910, 8));
		}
		
		/// <summary>
		/// Slot 1688 reads 16918 to 16925. aVx() follows at 16926.
		/// </summary>
		public static string aVX() {
			return (bct.efu[1688] ?? bct.efv(1688, 16918, 8));
		}
		
		public static string aVx() {
			return (bct.efu[1689] ?? bct.efv(1689, 16926, 8));
		}
		
		public static string aVY() {
			return (bct.efu[1690] ?? bct.efv(1690, 16934, 8));
		}
		
		public static string aVy() {
			return (bct.efu[1691] ?? bct.efv(1691, 16942, 8));
		}
		
		public static string aVZ() {
			return (bct.efu[1692] ?? bct.efv(1692, 16950, 8));
		}
		
		public static string aVz() {
			return (bct.efu[1693] ?? bct.efv(1693, 16958, 8));
		}
		
		public static string avA() {
			return (bct.efu[1694] ?? bct.efv(1694, 16966, 8));
		}
		
		public static string ava() {
			return (bct.efu[1695] ?? bct.efv(1695, 16974, 8));
		}
		
		/// <summary>
		/// Slot 1696: 6414 + 8 × 1321 = 16982, ending at 16989.
		/// </summary>
		public static string avB() {
			return (bct.efu[1696] ?? bct.efv(1696, 16982, 8));
		}
		
		public static string avb() {
			return (bct.efu[1697] ?? bct.efv(1697, 16990, 8));
		}
		
		public static string avC() {
			return (bct.efu[1698] ?? bct.efv(1698, 16998, 8));
		}
		
		public static string avc() {
			return (bct.efu[1699] ?? bct.efv(1699, 17006, 8));
		}
		
		public static string avD() {
			return (bct.efu[1700] ?? bct.efv(1700, 17014, 8));
		}
		
		public static string avd() {
			return (bct.efu[1701] ?? bct.efv(1701, 17022, 8));
		}
		
		public static string avE() {
			return (bct.efu[1702] ?? bct.efv(1702, 17030, 8));
		}
		
		public static string ave() {
			return (bct.efu[1703] ?? bct.efv(1703, 17038, 8));
		}
		
		/// <summary>
		/// Slot 1704: 1329 × 8 = 10632, and 6414 + 10632 = 17046.
		/// </summary>
		public static string avF() {
			return (bct.efu[1704] ?? bct.efv(1704, 17046, 8));
		}
		
		public static string avf() {
			return (bct.efu[1705] ?? bct.efv(1705, 17054, 8));
		}
		
		public static string avG() {
			return (bct.efu[1706] ?? bct.efv(1706, 17062, 8));
		}
		
		public static string avg() {
			return (bct.efu[1707] ?? bct.efv(1707, 17070, 8));
		}
		
		public static string avH() {
			return (bct.efu[1708] ?? bct.efv(1708, 17078, 8));
		}
		
		public static string avh() {
			return (bct.efu[1709] ?? bct.efv(1709, 17086, 8));
		}
		
		public static string avI() {
			return (bct.efu[1710] ?? bct.efv(1710, 17094, 8));
		}
		
		public static string avi() {
			return (bct.efu[1711] ?? bct.efv(1711, 17102, 8));
		}
		
		/// <summary>
		/// Slot 1712 reads 17110 to 17117. It starts 8 bytes after avi()'s 17102, like every
		/// neighbour pair in this run.
		/// </summary>
		public static string avj() {
			return (bct.efu[1712] ?? bct.efv(1712, 17110, 8));
		}
		
		public static string avK() {
			return (bct.efu[1713] ?? bct.efv(1713, 17118, 8));
		}
		
		public static string avk() {
			return (bct.efu[1714] ?? bct.efv(1714, 17126, 8));
		}
		
		public static string avL() {
			return (bct.efu[1715] ?? bct.efv(1715, 17134, 8));
		}
		
		public static string avl() {
			return (bct.efu[1716] ?? bct.efv(1716, 17142, 8));
		}
		
		public static string avM() {
			return (bct.efu[1717] ?? bct.efv(1717, 17150, 8));
		}
		
		public static string avm() {
			return (bct.efu[1718] ?? bct.efv(1718, 17158, 8));
		}
		
		public static string avN() {
			return (bct.efu[1719] ?? bct.efv(1719, 17166, 8));
		}
		
		/// <summary>
		/// Slot 1720: 6414 + 8 × 1345 = 17174.
		/// </summary>
		public static string avn() {
			return (bct.efu[1720] ?? bct.efv(1720, 17174, 8));
		}
		
		public static string avO() {
			return (bct.efu[1721] ?? bct.efv(1721, 17182, 8));
		}
		
		public static string avo() {
			return (bct.efu[1722] ?? bct.efv(1722, 17190, 8));
		}
		
		public static string avP() {
			return (bct.efu[1723] ?? bct.efv(1723, 17198, 8));
		}
		
		public static string avp() {
			return (bct.efu[1724] ?? bct.efv(1724, 17206, 8));
		}
		
		public static string avQ() {
			return (bct.efu[1725] ?? bct.efv(1725, 17214, 8));
		}
		
		public static string avq() {
			return (bct.efu[1726] ?? bct.efv(1726, 17222, 8));
		}
		
		public static string avR() {
			return (bct.efu[1727] ?? bct.efv(1727, 17230, 8));
		}
		
		/// <summary>
		/// Slot 1728: 1353 × 8 = 10824, and 6414 + 10824 = 17238.
		/// </summary>
		public static string avr() {
			return (bct.efu[1728] ?? bct.efv(1728, 17238, 8));
		}
		
		public static string avS() {
			return (bct.efu[1729] ?? bct.efv(1729, 17246, 8));
		}
		
		public static string avs() {
			return (bct.efu[1730] ?? bct.efv(1730, 17254, 8));
		}
		
		public static string avT() {
			return (bct.efu[1731] ?? bct.efv(1731, 17262, 8));
		}
		
		public static string avt() {
			return (bct.efu[1732] ?? bct.efv(1732, 17270, 8));
		}
		
		public static string avU() {
			return (bct.efu[1733] ?? bct.efv(1733, 17278, 8));
		}
		
		public static string avu() {
			return (bct.efu[1734] ?? bct.efv(1734, 17286, 8));
		}
		
		public static string avV() {
			return (bct.efu[1735] ?? bct.efv(1735, 17294, 8));
		}
		
		/// <summary>
		/// Slot 1736 reads 17302 to 17309, with avW() at 17310.
		/// </summary>
		public static string avv() {
			return (bct.efu[1736] ?? bct.efv(1736, 17302, 8));
		}
		
		public static string avW() {
			return (bct.efu[1737] ?? bct.efv(1737, 17310, 8));
		}
		
		public static string avw() {
			return (bct.efu[1738] ?? bct.efv(1738, 17318, 8));
		}
		
		public static string avX() {
			return (bct.efu[1739] ?? bct.efv(1739, 17326, 8));
		}
		
		public static string avx() {
			return (bct.efu[1740] ?? bct.efv(1740, 17334, 8));
		}
		
		public static string avY() {
			return (bct.efu[1741] ?? bct.efv(1741, 17342, 8));
		}
		
		public static string avy() {
			return (bct.efu[1742] ?? bct.efv(1742, 17350, 8));
		}
		
		public static string avZ() {
			return (bct.efu[1743] ?? bct.efv(1743, 17358, 8));
		}
		
		/// <summary>
		/// Slot 1744: 6414 + 8 × 1369 = 17366.
		/// </summary>
		public static string avz() {
			return (bct.efu[1744] ?? bct.efv(1744, 17366, 8));
		}
		
		public static string aWA() {
			return (bct.efu[1745] ?? bct.efv(1745, 17374, 8));
		}
		
		public static string aWa() {
			return (bct.efu[1746] ?? bct.efv(1746, 17382, 8));
		}
		
		public static string aXp() {
			return (bct.efu[1747] ?? bct.efv(1747, 17390, 8));
		}
		
		public static string aXQ() {
			return (bct.efu[1748] ?? bct.efv(1748, 17398, 8));
		}
		
		public static string aXq() {
			return (bct.efu[1749] ?? bct.efv(1749, 17406, 8));
		}
		
		public static string aXR() {
			return (bct.efu[1750] ?? bct.efv(1750, 17414, 8));
		}
		
		public static string aXr() {
			return (bct.efu[1751] ?? bct.efv(1751, 17422, 8));
		}
		
		/// <summary>
		/// Slot 1752: 1377 × 8 = 11016, and 6414 + 11016 = 17430.
		/// </summary>
		public static string aXS() {
			return (bct.efu[1752] ?? bct.efv(1752, 17430, 8));
		}
		
		public static string aXs() {
			return (bct.efu[1753] ?? bct.efv(1753, 17438, 8));
		}
		
		public static string aXT() {
			return (bct.efu[1754] ?? bct.efv(1754, 17446, 8));
		}
		
		public static string aXt() {
			return (bct.efu[1755] ?? bct.efv(1755, 17454, 8));
		}
		
		public static string aXU() {
			return (bct.efu[1756] ?? bct.efv(1756, 17462, 8));
		}
		
		public static string aXu() {
			return (bct.efu[1757] ?? bct.efv(1757, 17470, 8));
		}
		
		public static string aXV() {
			return (bct.efu[1758] ?? bct.efv(1758, 17478, 8));
		}
		
		public static string aXv() {
			return (bct.efu[1759] ?? bct.efv(1759, 17486, 8));
		}
		
		/// <summary>
		/// Slot 1760 reads 17494 to 17501. aXw() follows at 17502.
		/// </summary>
		public static string aXW() {
			return (bct.efu[1760] ?? bct.efv(1760, 17494, 8));
		}
		
		public static string aXw() {
			return (bct.efu[1761] ?? bct.efv(1761, 17502, 8));
		}
		
		public static string aXX() {
			return (bct.efu[1762] ?? bct.efv(1762, 17510, 8));
		}
		
		public static string aXx() {
			return (bct.efu[1763] ?? bct.efv(1763, 17518, 8));
		}
		
		public static string aXY() {
			return (bct.efu[1764] ?? bct.efv(1764, 17526, 8));
		}
		
		public static string aXy() {
			return (bct.efu[1765] ?? bct.efv(1765, 17534, 8));
		}
		
		public static string aXZ() {
			return (bct.efu[1766] ?? bct.efv(1766, 17542, 8));
		}
		
		public static string aXz() {
			return (bct.efu[1767] ?? bct.efv(1767, 17550, 8));
		}
		
		/// <summary>
		/// Slot 1768: 6414 + 8 × 1393 = 17558, ending at 17565.
		/// </summary>
		public static string axA() {
			return (bct.efu[1768] ?? bct.efv(1768, 17558, 8));
		}
		
		public static string axa() {
			return (bct.efu[1769] ?? bct.efv(1769, 17566, 8));
		}
		
		public static string axB() {
			return (bct.efu[1770] ?? bct.efv(1770, 17574, 8));
		}
		
		public static string axb() {
			return (bct.efu[1771] ?? bct.efv(1771, 17582, 8));
		}
		
		public static string axC() {
			return (bct.efu[1772] ?? bct.efv(1772, 17590, 8));
		}
		
		public static string axc() {
			return (bct.efu[1773] ?? bct.efv(1773, 17598, 8));
		}
		
		public static string axD() {
			return (bct.efu[1774] ?? bct.efv(1774, 17606, 8));
		}
		
		public static string axd() {
			return (bct.efu[1775] ?? bct.efv(1775, 17614, 8));
		}
		
		/// <summary>
		/// Slot 1776: 1401 × 8 = 11208, and 6414 + 11208 = 17622.
		/// </summary>
		public static string axE() {
			return (bct.efu[1776] ?? bct.efv(1776, 17622, 8));
		}
		
		public static string axe() {
			return (bct.efu[1777] ?? bct.efv(1777, 17630, 8));
		}
		
		public static string axF() {
			return (bct.efu[1778] ?? bct.efv(1778, 17638, 8));
		}
		
		public static string axf() {
			return (bct.efu[1779] ?? bct.efv(1779, 17646, 8));
		}
		
		public static string axG() {
			return (bct.efu[1780] ?? bct.efv(1780, 17654, 8));
		}
		
		public static string axg() {
			return (bct.efu[1781] ?? bct.efv(1781, 17662, 8));
		}
		
		public static string axH() {
			return (bct.efu[1782] ?? bct.efv(1782, 17670, 8));
		}
		
		public static string axh() {
			return (bct.efu[1783] ?? bct.efv(1783, 17678, 8));
		}
		
		/// <summary>
		/// Slot 1784 reads 17686 to 17693. A first call here decodes only these 8 bytes, not the
		/// whole table.
		/// </summary>
		public static string axI() {
			return (bct.efu[1784] ?? bct.efv(1784, 17686, 8));
		}
		
		public static string axi() {
			return (bct.efu[1785] ?? bct.efv(1785, 17694, 8));
		}
		
		public static string axJ() {
			return (bct.efu[1786] ?? bct.efv(1786, 17702, 8));
		}
		
		public static string axj() {
			return (bct.efu[1787] ?? bct.efv(1787, 17710, 8));
		}
		
		public static string axK() {
			return (bct.efu[1788] ?? bct.efv(1788, 17718, 8));
		}
		
		public static string axk() {
			return (bct.efu[1789] ?? bct.efv(1789, 17726, 8));
		}
		
		public static string axL() {
			return (bct.efu[1790] ?? bct.efv(1790, 17734, 8));
		}
		
		public static string axl() {
			return (bct.efu[1791] ?? bct.efv(1791, 17742, 8));
		}
		
		/// <summary>
		/// Slot 1792: 6414 + 8 × 1417 = 17750.
		/// </summary>
		public static string axM() {
			return (bct.efu[1792] ?? bct.efv(1792, 17750, 8));
		}
		
		public static string axm() {
			return (bct.efu[1793] ?? bct.efv(1793, 17758, 8));
		}
		
		public static string axN() {
			return (bct.efu[1794] ?? bct.efv(1794, 17766, 8));
		}
		
		public static string axn() {
			return (bct.efu[1795] ?? bct.efv(1795, 17774, 8));
		}
		
		public static string axO() {
			return (bct.efu[1796] ?? bct.efv(1796, 17782, 8));
		}
		
		public static string axo() {
			return (bct.efu[1797] ?? bct.efv(1797, 17790, 8));
		}
		
		public static string axP() {
			return (bct.efu[1798] ?? bct.efv(1798, 17798, 8));
		}
		
		public static string axp() {
			return (bct.efu[1799] ?? bct.efv(1799, 17806, 8));
		}
		
		/// <summary>
		/// Slot 1800: 1425 × 8 = 11400, and 6414 + 11400 = 17814.
		/// </summary>
		public static string axQ() {
			return (bct.efu[1800] ?? bct.efv(1800, 17814, 8));
		}
		
		public static string axq() {
			return (bct.efu[1801] ?? bct.efv(1801, 17822, 8));
		}
		
		public static string axR() {
			return (bct.efu[1802] ?? bct.efv(1802, 17830, 8));
		}
		
		public static string axr() {
			return (bct.efu[1803] ?? bct.efv(1803, 17838, 8));
		}
		
		public static string axS() {
			return (bct.efu[1804] ?? bct.efv(1804, 17846, 8));
		}
		
		public static string axs() {
			return (bct.efu[1805] ?? bct.efv(1805, 17854, 8));
		}
		
		public static string axT() {
			return (bct.efu[1806] ?? bct.efv(1806, 17862, 8));
		}
		
		public static string axt() {
			return (bct.efu[1807] ?? bct.efv(1807, 17870, 8));
		}
		
		/// <summary>
		/// Slot 1808 reads 17878 to 17885, with axu() at 17886.
		/// </summary>
		public static string axU() {
			return (bct.efu[1808] ?? bct.efv(1808, 17878, 8));
		}
		
		public static string axu() {
			return (bct.efu[1809] ?? bct.efv(1809, 17886, 8));
		}
		
		public static string axV() {
			return (bct.efu[1810] ?? bct.efv(1810, 17894, 8));
		}
		
		public static string axv() {
			return (bct.efu[1811] ?? bct.efv(1811, 17902, 8));
		}
		
		public static string axW() {
			return (bct.efu[1812] ?? bct.efv(1812, 17910, 8));
		}
		
		public static string axw() {
			return (bct.efu[1813] ?? bct.efv(1813, 17918, 8));
		}
		
		public static string axX() {
			return (bct.efu[1814] ?? bct.efv(1814, 17926, 8));
		}
		
		public static string axx() {
			return (bct.efu[1815] ?? bct.efv(1815, 17934, 8));
		}
		
		/// <summary>
		/// Slot 1816: 6414 + 8 × 1441 = 17942.
		/// </summary>
		public static string axY() {
			return (bct.efu[1816] ?? bct.efv(1816, 17942, 8));
		}
		
		public static string axy() {
			return (bct.efu[1817] ?? bct.efv(1817, 17950, 8));
		}
		
		public static string axZ() {
			return (bct.efu[1818] ?? bct.efv(1818, 17958, 8));
		}
		
		public static string axz() {
			return (bct.efu[1819] ?? bct.efv(1819, 17966, 8));
		}
		
		public static string aYA() {
			return (bct.efu[1820] ?? bct.efv(1820, 17974, 8));
		}
		
		public static string aYa() {
			return (bct.efu[1821] ?? bct.efv(1821, 17982, 8));
		}
		
		public static string aYB() {
			return (bct.efu[1822] ?? bct.efv(1822, 17990, 8));
		}
		
		public static string aYb() {
			return (bct.efu[1823] ?? bct.efv(1823, 17998, 8));
		}
		
		/// <summary>
		/// Slot 1824: 1449 × 8 = 11592, and 6414 + 11592 = 18006.
		/// </summary>
		public static string aYC() {
			return (bct.efu[1824] ?? bct.efv(1824, 18006, 8));
		}
		
		public static string aYc() {
			return (bct.efu[1825] ?? bct.efv(1825, 18014, 8));
		}
		
		public static string aYD() {
			return (bct.efu[1826] ?? bct.efv(1826, 18022, 8));
		}
		
		public static string aYd() {
			return (bct.efu[1827] ?? bct.efv(1827, 18030, 8));
		}
		
		public static string aYE() {
			return (bct.efu[1828] ?? bct.efv(1828, 18038, 8));
		}
		
		public static string aYe() {
			return (bct.efu[1829] ?? bct.efv(1829, 18046, 8));
		}
		
		public static string aYF() {
			return (bct.efu[1830] ?? bct.efv(1830, 18054, 8));
		}
		
		public static string aYf() {
			return (bct.efu[1831] ?? bct.efv(1831, 18062, 8));
		}
		
		/// <summary>
		/// Slot 1832 reads 18070 to 18077. ayB() follows at 18078.
		/// </summary>
		public static string aYG() {
			return (bct.efu[1832] ?? bct.efv(1832, 18070, 8));
		}
		
		public static string ayB() {
			return (bct.efu[1833] ?? bct.efv(1833, 18078, 8));
		}
		
		public static string ayb() {
			return (bct.efu[1834] ?? bct.efv(1834, 18086, 8));
		}
		
		public static string ayC() {
			return (bct.efu[1835] ?? bct.efv(1835, 18094, 8));
		}
		
		public static string ayc() {
			return (bct.efu[1836] ?? bct.efv(1836, 18102, 8));
		}
		
		public static string ayD() {
			return (bct.efu[1837] ?? bct.efv(1837, 18110, 8));
		}
		
		public static string ayd() {
			return (bct.efu[1838] ?? bct.efv(1838, 18118, 8));
		}
		
		public static string ayE() {
			return (bct.efu[1839] ?? bct.efv(1839, 18126, 8));
		}
		
		/// <summary>
		/// Slot 1840: 6414 + 8 × 1465 = 18134, ending at 18141.
		/// </summary>
		public static string ayg() {
			return (bct.efu[1840] ?? bct.efv(1840, 18134, 8));
		}
		
		public static string ayH() {
			return (bct.efu[1841] ?? bct.efv(1841, 18142, 8));
		}
		
		public static string ayh() {
			return (bct.efu[1842] ?? bct.efv(1842, 18150, 8));
		}
		
		public static string ayI() {
			return (bct.efu[1843] ?? bct.efv(1843, 18158, 8));
		}
		
		public static string ayi() {
			return (bct.efu[1844] ?? bct.efv(1844, 18166, 8));
		}
		
		public static string ayJ() {
			return (bct.efu[1845] ?? bct.efv(1845, 18174, 8));
		}
		
		public static string ayj() {
			return (bct.efu[1846] ?? bct.efv(1846, 18182, 8));
		}
		
		public static string aHA() {
			return (bct.efu[1847] ?? bct.efv(1847, 18190, 8));
		}
		
		/// <summary>
		/// Slot 1848: 1473 × 8 = 11784, and 6414 + 11784 = 18198.
		/// </summary>
		public static string aHB() {
			return (bct.efu[1848] ?? bct.efv(1848, 18198, 8));
		}
		
		public static string aHC() {
			return (bct.efu[1849] ?? bct.efv(1849, 18206, 8));
		}
		
		public static string aHD() {
			return (bct.efu[1850] ?? bct.efv(1850, 18214, 8));
		}
		
		public static string aHW() {
			return (bct.efu[1851] ?? bct.efv(1851, 18222, 8));
		}
		
		public static string aHX() {
			return (bct.efu[1852] ?? bct.efv(1852, 18230, 8));
		}
		
		public static string aHY() {
			return (bct.efu[1853] ?? bct.efv(1853, 18238, 8));
		}
		
		public static string aHZ() {
			return (bct.efu[1854] ?? bct.efv(1854, 18246, 8));
		}
		
		public static string aHa() {
			return (bct.efu[1855] ?? bct.efv(1855, 18254, 8));
		}
		
		/// <summary>
		/// Slot 1856 reads 18262 to 18269. Only 80 bytes of the table remain after this slice.
		/// </summary>
		public static string aHb() {
			return (bct.efu[1856] ?? bct.efv(1856, 18262, 8));
		}
		
		public static string aHd() {
			return (bct.efu[1857] ?? bct.efv(1857, 18270, 8));
		}
		
		public static string aHw() {
			return (bct.efu[1858] ?? bct.efv(1858, 18278, 8));
		}
		
		public static string aHx() {
			return (bct.efu[1859] ?? bct.efv(1859, 18286, 8));
		}
		
		public static string aHy() {
			return (bct.efu[1860] ?? bct.efv(1860, 18294, 8));
		}
		
		public static string aHz() {
			return (bct.efu[1861] ?? bct.efv(1861, 18302, 8));
		}
		
		public static string agZ() {
			return (bct.efu[1862] ?? bct.efv(1862, 18310, 8));
		}
		
		public static string agy() {
			return (bct.efu[1863] ?? bct.efv(1863, 18318, 8));
		}
		
		/// <summary>
		/// Slot 1864: 6414 + 8 × 1489 = 18326, with aha() at 18334 and ul() at 18342.
		/// </summary>
		public static string ahA() {
			return (bct.efu[1864] ?? bct.efv(1864, 18326, 8));
		}
		
		public static string aha() {
			return (bct.efu[1865] ?? bct.efv(1865, 18334, 8));
		}
		
		/// <summary>
		/// Slot 1866: 6414 + 8 × 1491 = 18342, and 18342 + 8 = 18350 ends on eft's last byte. Index
		/// 1866 is the last element of efu, so both arrays are used to their ends.
		/// </summary>
		public static string ul() {
			return (bct.efu[1866] ?? bct.efv(1866, 18342, 8));
		}
	}
}
