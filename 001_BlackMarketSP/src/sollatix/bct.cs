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
		/// at least 6414 bytes, because the last slot reads 9 bytes from offset 6405. Offsets run
		/// contiguously: each one equals the previous offset plus the previous length. For example,
		/// a() reads 18 bytes at 0, B() reads 1 byte at 18, and b() reads 39 bytes at 19, so C()
		/// starts at 58. Inserting or resizing an entry means shifting every later offset by the
		/// same byte difference.
		/// </summary>
		internal static byte[] eft;
		
		/// <summary>
		/// Decoded-string cache, one slot per accessor, indexed in declaration order from 0 to 374.
		/// A null slot means "not decoded yet", so it must start out all null and have at least 375
		/// elements. Storing null into a slot would only force a re-decode on the next call, never
		/// an error.
		/// </summary>
		internal static string[] efu;
		
		/// <summary>
		/// Decodes one entry from the byte table, stores it in the cache slot col and returns it.
		/// The length is a count of bytes, not characters. A multi-byte UTF-8 character takes
		/// several bytes, so the returned string can be shorter than length. An offset and length
		/// pair that runs past the end of eft makes GetString throw ArgumentOutOfRangeException,
		/// and nothing is cached in that case.
		/// </summary>
		private static string efv(
					int col, 
					int offset, 
					int length) {
			// Encoding.UTF8 substitutes the replacement character for malformed byte sequences
			// instead of throwing. A mis-set offset that splits a multi-byte character therefore
			// gives garbled text rather than an exception.
			string value = System.Text.Encoding.UTF8.GetString(bct.eft, offset, length);
			// The cache write comes after a successful decode, so a failed decode leaves the slot
			// null and the next call retries. Two threads that miss at the same time each decode
			// and each write a string with the same content, and the later write stays. No lock is
			// taken here.
			bct.efu[col] = value;
			return value;
		}
		
		/// <summary>
		/// Every accessor below follows the same pattern: return the cached slot if it is non-null,
		/// otherwise decode and fill it. The slot index passed to efv must match the index read on
		/// the left of ??. If they differ, the accessor never sees its own cache entry and decodes
		/// again on every call, or it fills another accessor's slot.
		/// </summary>
		public static string A() {
			// A zero length at offset 0 reads no bytes and does not throw, even if eft is empty.
			// The result is a non-null string, so it is cached like any other.
			return (bct.efu[0] ?? bct.efv(0, 0, 0));
		}
		
		public static string a() {
			// First entry with bytes. Its offset of 0 is the start of the table, and every later
			// offset is the running total of the lengths before it.
			return (bct.efu[1] ?? bct.efv(1, 0, 18));
		}
		
		public static string B() {
			// A one-byte entry can only be a single ASCII character, since every non-ASCII UTF-8
			// character takes two or more bytes.
			return (bct.efu[2] ?? bct.efv(2, 18, 1));
		}
		
		public static string b() {
			return (bct.efu[3] ?? bct.efv(3, 19, 39));
		}
		
		public static string C() {
			return (bct.efu[4] ?? bct.efv(4, 58, 46));
		}
		
		public static string c() {
			return (bct.efu[5] ?? bct.efv(5, 104, 1));
		}
		
		public static string D() {
			return (bct.efu[6] ?? bct.efv(6, 105, 1));
		}
		
		public static string d() {
			return (bct.efu[7] ?? bct.efv(7, 106, 11));
		}
		
		public static string E() {
			return (bct.efu[8] ?? bct.efv(8, 117, 23));
		}
		
		public static string e() {
			return (bct.efu[9] ?? bct.efv(9, 140, 22));
		}
		
		public static string F() {
			return (bct.efu[10] ?? bct.efv(10, 162, 40));
		}
		
		public static string f() {
			return (bct.efu[11] ?? bct.efv(11, 202, 47));
		}
		
		public static string G() {
			return (bct.efu[12] ?? bct.efv(12, 249, 12));
		}
		
		public static string g() {
			return (bct.efu[13] ?? bct.efv(13, 261, 10));
		}
		
		public static string H() {
			return (bct.efu[14] ?? bct.efv(14, 271, 9));
		}
		
		public static string h() {
			return (bct.efu[15] ?? bct.efv(15, 280, 2));
		}
		
		public static string I() {
			return (bct.efu[16] ?? bct.efv(16, 282, 21));
		}
		
		public static string i() {
			return (bct.efu[17] ?? bct.efv(17, 303, 4));
		}
		
		public static string J() {
			return (bct.efu[18] ?? bct.efv(18, 307, 34));
		}
		
		public static string j() {
			return (bct.efu[19] ?? bct.efv(19, 341, 19));
		}
		
		public static string K() {
			return (bct.efu[20] ?? bct.efv(20, 360, 7));
		}
		
		public static string k() {
			return (bct.efu[21] ?? bct.efv(21, 367, 4));
		}
		
		public static string L() {
			return (bct.efu[22] ?? bct.efv(22, 371, 10));
		}
		
		public static string l() {
			return (bct.efu[23] ?? bct.efv(23, 381, 1));
		}
		
		public static string M() {
			return (bct.efu[24] ?? bct.efv(24, 382, 5));
		}
		
		public static string m() {
			return (bct.efu[25] ?? bct.efv(25, 387, 12));
		}
		
		public static string N() {
			return (bct.efu[26] ?? bct.efv(26, 399, 7));
		}
		
		public static string n() {
			return (bct.efu[27] ?? bct.efv(27, 406, 8));
		}
		
		public static string O() {
			return (bct.efu[28] ?? bct.efv(28, 414, 6));
		}
		
		public static string o() {
			return (bct.efu[29] ?? bct.efv(29, 420, 10));
		}
		
		public static string P() {
			return (bct.efu[30] ?? bct.efv(30, 430, 13));
		}
		
		public static string p() {
			return (bct.efu[31] ?? bct.efv(31, 443, 10));
		}
		
		public static string Q() {
			return (bct.efu[32] ?? bct.efv(32, 453, 12));
		}
		
		public static string q() {
			return (bct.efu[33] ?? bct.efv(33, 465, 10));
		}
		
		public static string R() {
			return (bct.efu[34] ?? bct.efv(34, 475, 9));
		}
		
		public static string r() {
			return (bct.efu[35] ?? bct.efv(35, 484, 1));
		}
		
		public static string S() {
			return (bct.efu[36] ?? bct.efv(36, 485, 10));
		}
		
		public static string s() {
			return (bct.efu[37] ?? bct.efv(37, 495, 1));
		}
		
		public static string T() {
			return (bct.efu[38] ?? bct.efv(38, 496, 6));
		}
		
		public static string t() {
			return (bct.efu[39] ?? bct.efv(39, 502, 21));
		}
		
		public static string U() {
			return (bct.efu[40] ?? bct.efv(40, 523, 33));
		}
		
		public static string u() {
			// One of the longer entries, 74 bytes from 556 to 629, so V() starts at 630.
			return (bct.efu[41] ?? bct.efv(41, 556, 74));
		}
		
		public static string V() {
			return (bct.efu[42] ?? bct.efv(42, 630, 5));
		}
		
		public static string v() {
			return (bct.efu[43] ?? bct.efv(43, 635, 33));
		}
		
		public static string W() {
			return (bct.efu[44] ?? bct.efv(44, 668, 20));
		}
		
		public static string w() {
			return (bct.efu[45] ?? bct.efv(45, 688, 27));
		}
		
		public static string X() {
			return (bct.efu[46] ?? bct.efv(46, 715, 43));
		}
		
		public static string x() {
			return (bct.efu[47] ?? bct.efv(47, 758, 28));
		}
		
		public static string Y() {
			return (bct.efu[48] ?? bct.efv(48, 786, 63));
		}
		
		public static string y() {
			return (bct.efu[49] ?? bct.efv(49, 849, 10));
		}
		
		public static string Z() {
			return (bct.efu[50] ?? bct.efv(50, 859, 13));
		}
		
		public static string z() {
			return (bct.efu[51] ?? bct.efv(51, 872, 9));
		}
		
		public static string aA() {
			return (bct.efu[52] ?? bct.efv(52, 881, 28));
		}
		
		public static string aa() {
			return (bct.efu[53] ?? bct.efv(53, 909, 36));
		}
		
		public static string aB() {
			return (bct.efu[54] ?? bct.efv(54, 945, 46));
		}
		
		public static string ab() {
			return (bct.efu[55] ?? bct.efv(55, 991, 8));
		}
		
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
		
		public static string ba() {
			// Four consecutive one-byte entries follow from here, at 2743, 2744, 2745 and 2746.
			// Each must stay exactly one byte, or every offset after 2747 shifts.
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
		
		public static string bd() {
			// Entries 163 and 164 are the largest in the table, at 80 and 88 bytes. Together they
			// span 2766 to 2933, so be() starts at 2934.
			return (bct.efu[163] ?? bct.efv(163, 2766, 80));
		}
		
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
		
		public static string bK() {
			return (bct.efu[176] ?? bct.efv(176, 3194, 37));
		}
		
		public static string bk() {
			return (bct.efu[177] ?? bct.efv(177, 3231, 17));
		}
		
		public static string bL() {
			return (bct.efu[178] ?? bct.efv(178, 3248, 13));
		}
		
		public static string bl() {
			return (bct.efu[179] ?? bct.efv(179, 3261, 59));
		}
		
		public static string bM() {
			return (bct.efu[180] ?? bct.efv(180, 3320, 14));
		}
		
		public static string bm() {
			return (bct.efu[181] ?? bct.efv(181, 3334, 10));
		}
		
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
		
		public static string bX() {
			return (bct.efu[202] ?? bct.efv(202, 3822, 51));
		}
		
		public static string bx() {
			return (bct.efu[203] ?? bct.efv(203, 3873, 70));
		}
		
		public static string bY() {
			// A 3-byte entry can be one character of up to three bytes, or up to three ASCII
			// characters. Only the decoded result shows which.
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
		
		public static string Ce() {
			// Two consecutive one-byte entries at 4121 and 4122, then Cf() at 4123.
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
		
		public static string ci() {
			// 84 bytes from 5492, so cJ() begins at 5576.
			return (bct.efu[277] ?? bct.efv(277, 5492, 84));
		}
		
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
			// 24 bytes from 5713. The next entry, ct(), starts at 5737.
			return (bct.efu[298] ?? bct.efv(298, 5713, 24));
		}
		
		public static string ct() {
			return (bct.efu[299] ?? bct.efv(299, 5737, 4));
		}
		
		public static string cU() {
			return (bct.efu[300] ?? bct.efv(300, 5741, 36));
		}
		
		public static string cu() {
			return (bct.efu[301] ?? bct.efv(301, 5777, 18));
		}
		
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
		
		public static string cz() {
			return (bct.efu[311] ?? bct.efv(311, 5895, 33));
		}
		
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
		
		public static string Dv() {
			// A short 3-byte entry at 6255. DW() follows at 6258.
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
		
		public static string Dz() {
			return (bct.efu[363] ?? bct.efv(363, 6303, 10));
		}
		
		public static string dA() {
			return (bct.efu[364] ?? bct.efv(364, 6313, 6));
		}
		
		public static string da() {
			return (bct.efu[365] ?? bct.efv(365, 6319, 10));
		}
		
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
		
		public static string de() {
			return (bct.efu[373] ?? bct.efv(373, 6393, 12));
		}
		
		/// <summary>
		/// Last entry in the table: slot 374, which fixes the minimum efu length at 375, reading 9
		/// bytes from 6405. Its end, 6414, is the smallest valid length for eft. A new entry
		/// appended after it would use slot 375 and offset 6414, and both arrays would have to grow
		/// to match.
		/// </summary>
		public static string dF() {
			return (bct.efu[374] ?? bct.efv(374, 6405, 9));
		}
	}
}
