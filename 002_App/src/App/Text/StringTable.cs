/*
 * Serves strings by number. Each GetStringN getter returns the string in Cache[N]; if that slot is
 * still null, it calls apx to decode a fixed byte range of Buffer as UTF-8 and store the result
 * for later calls. The static constructor fills Buffer with seeded pseudo-random lowercase letters
 * and allocates Cache, and this finishes before any getter can read either array. The getters here
 * lay their ranges end to end: each offset is the previous offset plus the previous length, so
 * indices 1118 to 1471 cover bytes 13434 through 18500 with no gap or overlap.
 */
using System;

namespace App.Text
{
    internal partial class StringTable
    {
        /// <summary>
        /// The byte table is not part of this source: Buffer is a blank placeholder of filler letters
        /// from a fixed-seed Random (no text), sized so that the last entry (GetString147, ending at
        /// 21299) fits, so that different slices differ. Cache has a slot for every index up to 1606.
        /// </summary>
        internal static byte[] Buffer;
        /// <summary>
        /// A slot holds the decoded text for the getter with the same number, and null is the only
        /// value the getters treat as not yet decoded. Any index below 0 or above 1606 throws
        /// IndexOutOfRangeException at the lookup, before any decoding. Both arrays are writable
        /// internal fields, so other code in the assembly could replace them. A replaced Cache
        /// loses every stored string.
        /// </summary>
        internal static String[] Cache;

        /// <summary>
        /// The runtime runs this once, before the first use of any static member, so Buffer and
        /// Cache both exist before a getter touches them. If it threw, every later access to the
        /// class would throw TypeInitializationException.
        /// </summary>
        static StringTable()
        {
            // The fixed seed makes Random produce the same sequence on every run under the same
            // runtime. A given offset therefore yields the same letters each time.
            var filler = new Random(1607);
            // This length bounds every slice. A getter whose offset plus length exceeds 21299
            // makes apx throw. Replacing Buffer after startup changes only entries whose slots are
            // still null.
            Buffer = new byte[21299];
            // Next(26) returns 0 to 25, so every byte lies between 'a' (97) and 'z' (122). Each is
            // a single-byte UTF-8 character, so a slice of n bytes decodes to exactly n
            // characters. For example, the 12 bytes at 13434 give GetString1118 a 12-letter
            // string.
            for (int i = 0; i < Buffer.Length; i++) Buffer[i] = (byte)('a' + filler.Next(26));
            // A new string array starts with every element null, which is the state the getters
            // read as not decoded.
            Cache = new String[1607];
        }

        /// <summary>
        /// Takes bytes [offset, offset + length) of Buffer as UTF-8, as pa.qs.apx does, and stores the
        /// result in Cache[index] so later calls reuse it.
        /// </summary>
        static String apx(int index, int offset, int length)
        {
            // GetString builds a new string from length bytes starting at offset. It throws
            // ArgumentOutOfRangeException if either is negative or if offset + length passes
            // Buffer.Length. In that case Cache is left untouched, so the next call retries and
            // fails the same way. Since Buffer holds only ASCII letters, no replacement characters
            // appear.
            String value = System.Text.Encoding.UTF8.GetString(Buffer, offset, length);
            // The slot is overwritten without checking it first. Two threads that both find it
            // null each decode the same bytes, and the later write stays. Both strings have equal
            // characters, but they can be different instances.
            Cache[index] = value;
            // The value returned is the instance just stored, so later callers that read
            // Cache[index] see that same reference unless a concurrent call replaced it.
            return (value);
        }

        /// <summary>
        /// The step the getters in StringTable.Accessors.cs call on a null slot: the same slice as apx.
        /// </summary>
        static String Decode(int index, int offset, int length) => apx(index, offset, length);

        /// <summary>
        /// The method is public, but the class is internal, so callers are limited to this assembly
        /// and any assembly it grants internal access to.
        /// </summary>
        public static String GetString1118()
        {
            // The ?? operator calls apx only when the slot is null, so after the first success
            // this is a plain array read. The first call decodes bytes 13434 to 13445 (12 bytes).
            return Cache[1118] ?? apx(1118, 13434, 12);
        }

        public static String GetString1119()
        {
            // The offset 13446 equals 13434 + 12, the first byte after GetString1118's slice.
            // Changing any length therefore means shifting every later offset by the same amount.
            return Cache[1119] ?? apx(1119, 13446, 10);
        }

        public static String GetString1120()
        {
            // The number in the Cache lookup must equal the index passed to apx. If they differed,
            // the lookup would never hit and the bytes 13456 to 13473 would be decoded on every
            // call.
            return Cache[1120] ?? apx(1120, 13456, 18);
        }

        public static String GetString1121()
        {
            return Cache[1121] ?? apx(1121, 13474, 12);
        }

        public static String GetString1122()
        {
            return Cache[1122] ?? apx(1122, 13486, 10);
        }

        public static String GetString1123()
        {
            // A 17-byte slice, bytes 13496 to 13512. The next getter starts at 13513 = 13496 + 17.
            return Cache[1123] ?? apx(1123, 13496, 17);
        }

        public static String GetString1124()
        {
            return Cache[1124] ?? apx(1124, 13513, 11);
        }

        public static String GetString1125()
        {
            return Cache[1125] ?? apx(1125, 13524, 10);
        }

        public static String GetString1126()
        {
            // The first of two adjacent 17-byte entries: bytes 13534 to 13550.
            return Cache[1126] ?? apx(1126, 13534, 17);
        }

        public static String GetString1127()
        {
            // The second 17-byte entry starts at 13551 = 13534 + 17 and ends at 13567.
            return Cache[1127] ?? apx(1127, 13551, 17);
        }

        public static String GetString1128()
        {
            return Cache[1128] ?? apx(1128, 13568, 10);
        }

        public static String GetString1129()
        {
            return Cache[1129] ?? apx(1129, 13578, 17);
        }

        public static String GetString1130()
        {
            // A 10-byte slice, 13595 to 13604, followed immediately by GetString1131's 10 bytes at
            // 13605.
            return Cache[1130] ?? apx(1130, 13595, 10);
        }

        public static String GetString1131()
        {
            return Cache[1131] ?? apx(1131, 13605, 10);
        }

        public static String GetString1132()
        {
            return Cache[1132] ?? apx(1132, 13615, 17);
        }

        public static String GetString1133()
        {
            return Cache[1133] ?? apx(1133, 13632, 10);
        }

        public static String GetString1134()
        {
            return Cache[1134] ?? apx(1134, 13642, 10);
        }

        public static String GetString1135()
        {
            return Cache[1135] ?? apx(1135, 13652, 17);
        }

        public static String GetString1136()
        {
            return Cache[1136] ?? apx(1136, 13669, 12);
        }

        public static String GetString1137()
        {
            return Cache[1137] ?? apx(1137, 13681, 10);
        }

        public static String GetString1138()
        {
            return Cache[1138] ?? apx(1138, 13691, 18);
        }

        public static String GetString1139()
        {
            // An 8-byte slice, 13709 to 13716. It decodes to an 8-character string.
            return Cache[1139] ?? apx(1139, 13709, 8);
        }

        public static String GetString1140()
        {
            return Cache[1140] ?? apx(1140, 13717, 10);
        }

        public static String GetString1141()
        {
            return Cache[1141] ?? apx(1141, 13727, 17);
        }

        public static String GetString1142()
        {
            // 15 bytes from 13744, ending at 13758; GetString1143 begins at 13759.
            return Cache[1142] ?? apx(1142, 13744, 15);
        }

        public static String GetString1143()
        {
            return Cache[1143] ?? apx(1143, 13759, 10);
        }

        public static String GetString1144()
        {
            return Cache[1144] ?? apx(1144, 13769, 17);
        }

        public static String GetString1145()
        {
            // 9 bytes, 13786 to 13794.
            return Cache[1145] ?? apx(1145, 13786, 9);
        }

        public static String GetString1146()
        {
            return Cache[1146] ?? apx(1146, 13795, 10);
        }

        public static String GetString1147()
        {
            return Cache[1147] ?? apx(1147, 13805, 17);
        }

        public static String GetString1148()
        {
            // At 5 bytes (13822 to 13826), this is the shortest slice among these getters. The
            // next entry starts at 13827.
            return Cache[1148] ?? apx(1148, 13822, 5);
        }

        public static String GetString1149()
        {
            return Cache[1149] ?? apx(1149, 13827, 10);
        }

        public static String GetString1150()
        {
            return Cache[1150] ?? apx(1150, 13837, 17);
        }

        public static String GetString1151()
        {
            // 21 bytes, 13854 to 13874. Its result has 21 letters, because each byte is one ASCII
            // character.
            return Cache[1151] ?? apx(1151, 13854, 21);
        }

        public static String GetString1152()
        {
            return Cache[1152] ?? apx(1152, 13875, 11);
        }

        public static String GetString1153()
        {
            return Cache[1153] ?? apx(1153, 13886, 10);
        }

        public static String GetString1154()
        {
            return Cache[1154] ?? apx(1154, 13896, 18);
        }

        public static String GetString1155()
        {
            // 14 bytes starting at 13914; 13914 + 14 = 13928, the offset of GetString1156.
            return Cache[1155] ?? apx(1155, 13914, 14);
        }

        public static String GetString1156()
        {
            return Cache[1156] ?? apx(1156, 13928, 10);
        }

        public static String GetString1157()
        {
            return Cache[1157] ?? apx(1157, 13938, 18);
        }

        public static String GetString1158()
        {
            return Cache[1158] ?? apx(1158, 13956, 13);
        }

        public static String GetString1159()
        {
            return Cache[1159] ?? apx(1159, 13969, 10);
        }

        public static String GetString1160()
        {
            // 18 bytes, 13979 to 13996. GetString1161 picks up at 13997.
            return Cache[1160] ?? apx(1160, 13979, 18);
        }

        public static String GetString1161()
        {
            return Cache[1161] ?? apx(1161, 13997, 12);
        }

        public static String GetString1162()
        {
            return Cache[1162] ?? apx(1162, 14009, 10);
        }

        public static String GetString1163()
        {
            return Cache[1163] ?? apx(1163, 14019, 18);
        }

        public static String GetString1164()
        {
            return Cache[1164] ?? apx(1164, 14037, 12);
        }

        public static String GetString1165()
        {
            // 10 bytes, 14049 to 14058.
            return Cache[1165] ?? apx(1165, 14049, 10);
        }

        public static String GetString1166()
        {
            return Cache[1166] ?? apx(1166, 14059, 18);
        }

        public static String GetString1167()
        {
            return Cache[1167] ?? apx(1167, 14077, 11);
        }

        public static String GetString1168()
        {
            return Cache[1168] ?? apx(1168, 14088, 10);
        }

        public static String GetString1169()
        {
            return Cache[1169] ?? apx(1169, 14098, 18);
        }

        public static String GetString1170()
        {
            // 11 bytes at 14116. If this call throws, Cache[1170] stays null, so every later call
            // tries again.
            return Cache[1170] ?? apx(1170, 14116, 11);
        }

        public static String GetString1171()
        {
            return Cache[1171] ?? apx(1171, 14127, 10);
        }

        public static String GetString1172()
        {
            return Cache[1172] ?? apx(1172, 14137, 18);
        }

        public static String GetString1173()
        {
            // 21 bytes, 14155 to 14175; 14155 + 21 = 14176 is the next offset.
            return Cache[1173] ?? apx(1173, 14155, 21);
        }

        public static String GetString1174()
        {
            return Cache[1174] ?? apx(1174, 14176, 10);
        }

        public static String GetString1175()
        {
            return Cache[1175] ?? apx(1175, 14186, 18);
        }

        public static String GetString1176()
        {
            return Cache[1176] ?? apx(1176, 14204, 11);
        }

        public static String GetString1177()
        {
            return Cache[1177] ?? apx(1177, 14215, 10);
        }

        public static String GetString1178()
        {
            return Cache[1178] ?? apx(1178, 14225, 18);
        }

        public static String GetString1179()
        {
            // 14 bytes from 14243 through 14256.
            return Cache[1179] ?? apx(1179, 14243, 14);
        }

        public static String GetString1180()
        {
            return Cache[1180] ?? apx(1180, 14257, 10);
        }

        public static String GetString1181()
        {
            return Cache[1181] ?? apx(1181, 14267, 18);
        }

        public static String GetString1182()
        {
            return Cache[1182] ?? apx(1182, 14285, 13);
        }

        public static String GetString1183()
        {
            return Cache[1183] ?? apx(1183, 14298, 10);
        }

        public static String GetString1184()
        {
            return Cache[1184] ?? apx(1184, 14308, 18);
        }

        public static String GetString1185()
        {
            // 12 bytes, 14326 to 14337.
            return Cache[1185] ?? apx(1185, 14326, 12);
        }

        public static String GetString1186()
        {
            return Cache[1186] ?? apx(1186, 14338, 10);
        }

        public static String GetString1187()
        {
            return Cache[1187] ?? apx(1187, 14348, 18);
        }

        public static String GetString1188()
        {
            // 10 bytes at 14366, directly followed by GetString1189 at 14376.
            return Cache[1188] ?? apx(1188, 14366, 10);
        }

        public static String GetString1189()
        {
            return Cache[1189] ?? apx(1189, 14376, 18);
        }

        public static String GetString1190()
        {
            return Cache[1190] ?? apx(1190, 14394, 13);
        }

        public static String GetString1191()
        {
            return Cache[1191] ?? apx(1191, 14407, 10);
        }

        public static String GetString1192()
        {
            return Cache[1192] ?? apx(1192, 14417, 18);
        }

        public static String GetString1193()
        {
            // 16 bytes, 14435 to 14450.
            return Cache[1193] ?? apx(1193, 14435, 16);
        }

        public static String GetString1194()
        {
            return Cache[1194] ?? apx(1194, 14451, 10);
        }

        public static String GetString1195()
        {
            return Cache[1195] ?? apx(1195, 14461, 18);
        }

        public static String GetString1196()
        {
            // This 18-byte slice, 14479 to 14496, has the same length as its predecessor at 14461
            // and follows it directly.
            return Cache[1196] ?? apx(1196, 14479, 18);
        }

        public static String GetString1197()
        {
            return Cache[1197] ?? apx(1197, 14497, 10);
        }

        public static String GetString1198()
        {
            return Cache[1198] ?? apx(1198, 14507, 18);
        }

        public static String GetString1199()
        {
            return Cache[1199] ?? apx(1199, 14525, 16);
        }

        public static String GetString1200()
        {
            return Cache[1200] ?? apx(1200, 14541, 10);
        }

        public static String GetString1201()
        {
            return Cache[1201] ?? apx(1201, 14551, 18);
        }

        public static String GetString1202()
        {
            // 20 bytes, 14569 to 14588.
            return Cache[1202] ?? apx(1202, 14569, 20);
        }

        public static String GetString1203()
        {
            return Cache[1203] ?? apx(1203, 14589, 10);
        }

        public static String GetString1204()
        {
            return Cache[1204] ?? apx(1204, 14599, 18);
        }

        public static String GetString1205()
        {
            return Cache[1205] ?? apx(1205, 14617, 18);
        }

        public static String GetString1206()
        {
            return Cache[1206] ?? apx(1206, 14635, 10);
        }

        public static String GetString1207()
        {
            return Cache[1207] ?? apx(1207, 14645, 18);
        }

        public static String GetString1208()
        {
            // 19 bytes, 14663 to 14681.
            return Cache[1208] ?? apx(1208, 14663, 19);
        }

        public static String GetString1209()
        {
            return Cache[1209] ?? apx(1209, 14682, 10);
        }

        public static String GetString1210()
        {
            return Cache[1210] ?? apx(1210, 14692, 18);
        }

        public static String GetString1211()
        {
            // 17 bytes, 14710 to 14726.
            return Cache[1211] ?? apx(1211, 14710, 17);
        }

        public static String GetString1212()
        {
            return Cache[1212] ?? apx(1212, 14727, 10);
        }

        public static String GetString1213()
        {
            return Cache[1213] ?? apx(1213, 14737, 18);
        }

        public static String GetString1214()
        {
            return Cache[1214] ?? apx(1214, 14755, 18);
        }

        public static String GetString1215()
        {
            return Cache[1215] ?? apx(1215, 14773, 10);
        }

        public static String GetString1216()
        {
            return Cache[1216] ?? apx(1216, 14783, 18);
        }

        public static String GetString1217()
        {
            // 16 bytes from 14801; 14801 + 16 = 14817, where GetString1218 starts.
            return Cache[1217] ?? apx(1217, 14801, 16);
        }

        public static String GetString1218()
        {
            return Cache[1218] ?? apx(1218, 14817, 10);
        }

        public static String GetString1219()
        {
            return Cache[1219] ?? apx(1219, 14827, 18);
        }

        public static String GetString1220()
        {
            return Cache[1220] ?? apx(1220, 14845, 17);
        }

        public static String GetString1221()
        {
            return Cache[1221] ?? apx(1221, 14862, 10);
        }

        public static String GetString1222()
        {
            return Cache[1222] ?? apx(1222, 14872, 18);
        }

        public static String GetString1223()
        {
            // 15 bytes, 14890 to 14904.
            return Cache[1223] ?? apx(1223, 14890, 15);
        }

        public static String GetString1224()
        {
            return Cache[1224] ?? apx(1224, 14905, 10);
        }

        public static String GetString1225()
        {
            return Cache[1225] ?? apx(1225, 14915, 18);
        }

        public static String GetString1226()
        {
            // 11 bytes, 14933 to 14943.
            return Cache[1226] ?? apx(1226, 14933, 11);
        }

        public static String GetString1227()
        {
            return Cache[1227] ?? apx(1227, 14944, 10);
        }

        public static String GetString1228()
        {
            return Cache[1228] ?? apx(1228, 14954, 18);
        }

        public static String GetString1229()
        {
            return Cache[1229] ?? apx(1229, 14972, 15);
        }

        public static String GetString1230()
        {
            return Cache[1230] ?? apx(1230, 14987, 10);
        }

        public static String GetString1231()
        {
            return Cache[1231] ?? apx(1231, 14997, 18);
        }

        public static String GetString1232()
        {
            // 21 bytes, 15015 to 15035.
            return Cache[1232] ?? apx(1232, 15015, 21);
        }

        public static String GetString1233()
        {
            return Cache[1233] ?? apx(1233, 15036, 12);
        }

        public static String GetString1234()
        {
            return Cache[1234] ?? apx(1234, 15048, 10);
        }

        public static String GetString1235()
        {
            // 26 bytes, 15058 to 15083. This is the first 26-byte slice among these getters.
            return Cache[1235] ?? apx(1235, 15058, 26);
        }

        public static String GetString1236()
        {
            return Cache[1236] ?? apx(1236, 15084, 15);
        }

        public static String GetString1237()
        {
            return Cache[1237] ?? apx(1237, 15099, 10);
        }

        public static String GetString1238()
        {
            return Cache[1238] ?? apx(1238, 15109, 26);
        }

        public static String GetString1239()
        {
            // 7 bytes, 15135 to 15141, placed between two 26-byte neighbours.
            return Cache[1239] ?? apx(1239, 15135, 7);
        }

        public static String GetString1240()
        {
            return Cache[1240] ?? apx(1240, 15142, 10);
        }

        public static String GetString1241()
        {
            return Cache[1241] ?? apx(1241, 15152, 26);
        }

        public static String GetString1242()
        {
            return Cache[1242] ?? apx(1242, 15178, 11);
        }

        public static String GetString1243()
        {
            return Cache[1243] ?? apx(1243, 15189, 10);
        }

        public static String GetString1244()
        {
            return Cache[1244] ?? apx(1244, 15199, 26);
        }

        public static String GetString1245()
        {
            // 7 bytes, 15225 to 15231.
            return Cache[1245] ?? apx(1245, 15225, 7);
        }

        public static String GetString1246()
        {
            return Cache[1246] ?? apx(1246, 15232, 10);
        }

        public static String GetString1247()
        {
            return Cache[1247] ?? apx(1247, 15242, 26);
        }

        public static String GetString1248()
        {
            return Cache[1248] ?? apx(1248, 15268, 13);
        }

        public static String GetString1249()
        {
            return Cache[1249] ?? apx(1249, 15281, 10);
        }

        public static String GetString1250()
        {
            // 26 bytes, 15291 to 15316; 15291 + 26 = 15317 is GetString1251's offset.
            return Cache[1250] ?? apx(1250, 15291, 26);
        }

        public static String GetString1251()
        {
            return Cache[1251] ?? apx(1251, 15317, 12);
        }

        public static String GetString1252()
        {
            return Cache[1252] ?? apx(1252, 15329, 10);
        }

        public static String GetString1253()
        {
            return Cache[1253] ?? apx(1253, 15339, 26);
        }

        public static String GetString1254()
        {
            return Cache[1254] ?? apx(1254, 15365, 14);
        }

        public static String GetString1255()
        {
            return Cache[1255] ?? apx(1255, 15379, 10);
        }

        public static String GetString1256()
        {
            return Cache[1256] ?? apx(1256, 15389, 26);
        }

        public static String GetString1257()
        {
            // 9 bytes, 15415 to 15423.
            return Cache[1257] ?? apx(1257, 15415, 9);
        }

        public static String GetString1258()
        {
            return Cache[1258] ?? apx(1258, 15424, 10);
        }

        public static String GetString1259()
        {
            return Cache[1259] ?? apx(1259, 15434, 26);
        }

        public static String GetString1260()
        {
            return Cache[1260] ?? apx(1260, 15460, 15);
        }

        public static String GetString1261()
        {
            return Cache[1261] ?? apx(1261, 15475, 10);
        }

        public static String GetString1262()
        {
            return Cache[1262] ?? apx(1262, 15485, 26);
        }

        public static String GetString1263()
        {
            // This 10-byte slice at 15511 and the one at 15521 sit back to back before the 26-byte
            // entry at 15531.
            return Cache[1263] ?? apx(1263, 15511, 10);
        }

        public static String GetString1264()
        {
            return Cache[1264] ?? apx(1264, 15521, 10);
        }

        public static String GetString1265()
        {
            return Cache[1265] ?? apx(1265, 15531, 26);
        }

        public static String GetString1266()
        {
            return Cache[1266] ?? apx(1266, 15557, 11);
        }

        public static String GetString1267()
        {
            return Cache[1267] ?? apx(1267, 15568, 10);
        }

        public static String GetString1268()
        {
            return Cache[1268] ?? apx(1268, 15578, 26);
        }

        public static String GetString1269()
        {
            return Cache[1269] ?? apx(1269, 15604, 14);
        }

        public static String GetString1270()
        {
            return Cache[1270] ?? apx(1270, 15618, 10);
        }

        public static String GetString1271()
        {
            // 26 bytes, 15628 to 15653.
            return Cache[1271] ?? apx(1271, 15628, 26);
        }

        public static String GetString1272()
        {
            return Cache[1272] ?? apx(1272, 15654, 13);
        }

        public static String GetString1273()
        {
            return Cache[1273] ?? apx(1273, 15667, 10);
        }

        public static String GetString1274()
        {
            return Cache[1274] ?? apx(1274, 15677, 26);
        }

        public static String GetString1275()
        {
            return Cache[1275] ?? apx(1275, 15703, 11);
        }

        public static String GetString1276()
        {
            return Cache[1276] ?? apx(1276, 15714, 10);
        }

        public static String GetString1277()
        {
            return Cache[1277] ?? apx(1277, 15724, 26);
        }

        public static String GetString1278()
        {
            return Cache[1278] ?? apx(1278, 15750, 12);
        }

        public static String GetString1279()
        {
            return Cache[1279] ?? apx(1279, 15762, 10);
        }

        public static String GetString1280()
        {
            return Cache[1280] ?? apx(1280, 15772, 26);
        }

        public static String GetString1281()
        {
            return Cache[1281] ?? apx(1281, 15798, 11);
        }

        public static String GetString1282()
        {
            return Cache[1282] ?? apx(1282, 15809, 10);
        }

        public static String GetString1283()
        {
            return Cache[1283] ?? apx(1283, 15819, 26);
        }

        public static String GetString1284()
        {
            // 8 bytes, 15845 to 15852.
            return Cache[1284] ?? apx(1284, 15845, 8);
        }

        public static String GetString1285()
        {
            return Cache[1285] ?? apx(1285, 15853, 10);
        }

        public static String GetString1286()
        {
            return Cache[1286] ?? apx(1286, 15863, 26);
        }

        public static String GetString1287()
        {
            // 16 bytes, 15889 to 15904.
            return Cache[1287] ?? apx(1287, 15889, 16);
        }

        public static String GetString1288()
        {
            return Cache[1288] ?? apx(1288, 15905, 10);
        }

        public static String GetString1289()
        {
            return Cache[1289] ?? apx(1289, 15915, 26);
        }

        public static String GetString1290()
        {
            return Cache[1290] ?? apx(1290, 15941, 12);
        }

        public static String GetString1291()
        {
            return Cache[1291] ?? apx(1291, 15953, 10);
        }

        public static String GetString1292()
        {
            return Cache[1292] ?? apx(1292, 15963, 26);
        }

        public static String GetString1293()
        {
            return Cache[1293] ?? apx(1293, 15989, 15);
        }

        public static String GetString1294()
        {
            return Cache[1294] ?? apx(1294, 16004, 10);
        }

        public static String GetString1295()
        {
            return Cache[1295] ?? apx(1295, 16014, 26);
        }

        public static String GetString1296()
        {
            // 15 bytes, 16040 to 16054.
            return Cache[1296] ?? apx(1296, 16040, 15);
        }

        public static String GetString1297()
        {
            return Cache[1297] ?? apx(1297, 16055, 10);
        }

        public static String GetString1298()
        {
            return Cache[1298] ?? apx(1298, 16065, 26);
        }

        public static String GetString1299()
        {
            return Cache[1299] ?? apx(1299, 16091, 15);
        }

        public static String GetString1300()
        {
            return Cache[1300] ?? apx(1300, 16106, 10);
        }

        public static String GetString1301()
        {
            return Cache[1301] ?? apx(1301, 16116, 26);
        }

        public static String GetString1302()
        {
            return Cache[1302] ?? apx(1302, 16142, 13);
        }

        public static String GetString1303()
        {
            return Cache[1303] ?? apx(1303, 16155, 10);
        }

        public static String GetString1304()
        {
            return Cache[1304] ?? apx(1304, 16165, 26);
        }

        public static String GetString1305()
        {
            // 13 bytes, 16191 to 16203.
            return Cache[1305] ?? apx(1305, 16191, 13);
        }

        public static String GetString1306()
        {
            return Cache[1306] ?? apx(1306, 16204, 10);
        }

        public static String GetString1307()
        {
            return Cache[1307] ?? apx(1307, 16214, 26);
        }

        public static String GetString1308()
        {
            return Cache[1308] ?? apx(1308, 16240, 13);
        }

        public static String GetString1309()
        {
            return Cache[1309] ?? apx(1309, 16253, 10);
        }

        public static String GetString1310()
        {
            return Cache[1310] ?? apx(1310, 16263, 26);
        }

        public static String GetString1311()
        {
            return Cache[1311] ?? apx(1311, 16289, 14);
        }

        public static String GetString1312()
        {
            return Cache[1312] ?? apx(1312, 16303, 10);
        }

        public static String GetString1313()
        {
            return Cache[1313] ?? apx(1313, 16313, 26);
        }

        public static String GetString1314()
        {
            // 16 bytes, 16339 to 16354.
            return Cache[1314] ?? apx(1314, 16339, 16);
        }

        public static String GetString1315()
        {
            return Cache[1315] ?? apx(1315, 16355, 10);
        }

        public static String GetString1316()
        {
            return Cache[1316] ?? apx(1316, 16365, 26);
        }

        public static String GetString1317()
        {
            return Cache[1317] ?? apx(1317, 16391, 15);
        }

        public static String GetString1318()
        {
            return Cache[1318] ?? apx(1318, 16406, 10);
        }

        public static String GetString1319()
        {
            return Cache[1319] ?? apx(1319, 16416, 26);
        }

        public static String GetString1320()
        {
            // 18 bytes, 16442 to 16459.
            return Cache[1320] ?? apx(1320, 16442, 18);
        }

        public static String GetString1321()
        {
            return Cache[1321] ?? apx(1321, 16460, 10);
        }

        public static String GetString1322()
        {
            return Cache[1322] ?? apx(1322, 16470, 26);
        }

        public static String GetString1323()
        {
            return Cache[1323] ?? apx(1323, 16496, 10);
        }

        public static String GetString1324()
        {
            return Cache[1324] ?? apx(1324, 16506, 10);
        }

        public static String GetString1325()
        {
            return Cache[1325] ?? apx(1325, 16516, 26);
        }

        public static String GetString1326()
        {
            // 23 bytes, 16542 to 16564.
            return Cache[1326] ?? apx(1326, 16542, 23);
        }

        public static String GetString1327()
        {
            return Cache[1327] ?? apx(1327, 16565, 10);
        }

        public static String GetString1328()
        {
            return Cache[1328] ?? apx(1328, 16575, 10);
        }

        public static String GetString1329()
        {
            // At 28 bytes (16585 to 16612), this is one of the longest slices here. It is the
            // first of twelve 28-byte entries, every third index from 1329 to 1362.
            return Cache[1329] ?? apx(1329, 16585, 28);
        }

        public static String GetString1330()
        {
            return Cache[1330] ?? apx(1330, 16613, 11);
        }

        public static String GetString1331()
        {
            return Cache[1331] ?? apx(1331, 16624, 10);
        }

        public static String GetString1332()
        {
            return Cache[1332] ?? apx(1332, 16634, 28);
        }

        public static String GetString1333()
        {
            return Cache[1333] ?? apx(1333, 16662, 14);
        }

        public static String GetString1334()
        {
            return Cache[1334] ?? apx(1334, 16676, 10);
        }

        public static String GetString1335()
        {
            return Cache[1335] ?? apx(1335, 16686, 28);
        }

        public static String GetString1336()
        {
            return Cache[1336] ?? apx(1336, 16714, 17);
        }

        public static String GetString1337()
        {
            return Cache[1337] ?? apx(1337, 16731, 10);
        }

        public static String GetString1338()
        {
            return Cache[1338] ?? apx(1338, 16741, 28);
        }

        public static String GetString1339()
        {
            return Cache[1339] ?? apx(1339, 16769, 13);
        }

        public static String GetString1340()
        {
            return Cache[1340] ?? apx(1340, 16782, 10);
        }

        public static String GetString1341()
        {
            return Cache[1341] ?? apx(1341, 16792, 28);
        }

        public static String GetString1342()
        {
            // 9 bytes, 16820 to 16828.
            return Cache[1342] ?? apx(1342, 16820, 9);
        }

        public static String GetString1343()
        {
            return Cache[1343] ?? apx(1343, 16829, 10);
        }

        public static String GetString1344()
        {
            return Cache[1344] ?? apx(1344, 16839, 28);
        }

        public static String GetString1345()
        {
            return Cache[1345] ?? apx(1345, 16867, 14);
        }

        public static String GetString1346()
        {
            return Cache[1346] ?? apx(1346, 16881, 10);
        }

        public static String GetString1347()
        {
            return Cache[1347] ?? apx(1347, 16891, 28);
        }

        public static String GetString1348()
        {
            return Cache[1348] ?? apx(1348, 16919, 13);
        }

        public static String GetString1349()
        {
            return Cache[1349] ?? apx(1349, 16932, 10);
        }

        public static String GetString1350()
        {
            return Cache[1350] ?? apx(1350, 16942, 28);
        }

        public static String GetString1351()
        {
            // 8 bytes, 16970 to 16977.
            return Cache[1351] ?? apx(1351, 16970, 8);
        }

        public static String GetString1352()
        {
            return Cache[1352] ?? apx(1352, 16978, 10);
        }

        public static String GetString1353()
        {
            return Cache[1353] ?? apx(1353, 16988, 28);
        }

        public static String GetString1354()
        {
            // 23 bytes, 17016 to 17038.
            return Cache[1354] ?? apx(1354, 17016, 23);
        }

        public static String GetString1355()
        {
            return Cache[1355] ?? apx(1355, 17039, 10);
        }

        public static String GetString1356()
        {
            return Cache[1356] ?? apx(1356, 17049, 28);
        }

        public static String GetString1357()
        {
            return Cache[1357] ?? apx(1357, 17077, 14);
        }

        public static String GetString1358()
        {
            return Cache[1358] ?? apx(1358, 17091, 10);
        }

        public static String GetString1359()
        {
            return Cache[1359] ?? apx(1359, 17101, 28);
        }

        public static String GetString1360()
        {
            return Cache[1360] ?? apx(1360, 17129, 17);
        }

        public static String GetString1361()
        {
            return Cache[1361] ?? apx(1361, 17146, 10);
        }

        public static String GetString1362()
        {
            // This is the last 28-byte slice, 17156 to 17183; GetString1363 starts at 17184.
            return Cache[1362] ?? apx(1362, 17156, 28);
        }

        public static String GetString1363()
        {
            // 20 bytes, 17184 to 17203.
            return Cache[1363] ?? apx(1363, 17184, 20);
        }

        public static String GetString1364()
        {
            return Cache[1364] ?? apx(1364, 17204, 10);
        }

        public static String GetString1365()
        {
            return Cache[1365] ?? apx(1365, 17214, 10);
        }

        public static String GetString1366()
        {
            // 15 bytes, 17224 to 17238.
            return Cache[1366] ?? apx(1366, 17224, 15);
        }

        public static String GetString1367()
        {
            return Cache[1367] ?? apx(1367, 17239, 9);
        }

        public static String GetString1368()
        {
            return Cache[1368] ?? apx(1368, 17248, 10);
        }

        public static String GetString1369()
        {
            return Cache[1369] ?? apx(1369, 17258, 15);
        }

        public static String GetString1370()
        {
            return Cache[1370] ?? apx(1370, 17273, 11);
        }

        public static String GetString1371()
        {
            return Cache[1371] ?? apx(1371, 17284, 10);
        }

        public static String GetString1372()
        {
            return Cache[1372] ?? apx(1372, 17294, 15);
        }

        public static String GetString1373()
        {
            return Cache[1373] ?? apx(1373, 17309, 13);
        }

        public static String GetString1374()
        {
            return Cache[1374] ?? apx(1374, 17322, 10);
        }

        public static String GetString1375()
        {
            return Cache[1375] ?? apx(1375, 17332, 15);
        }

        public static String GetString1376()
        {
            return Cache[1376] ?? apx(1376, 17347, 12);
        }

        public static String GetString1377()
        {
            return Cache[1377] ?? apx(1377, 17359, 10);
        }

        public static String GetString1378()
        {
            return Cache[1378] ?? apx(1378, 17369, 15);
        }

        public static String GetString1379()
        {
            // 10 bytes at 17384; GetString1380's 10 bytes follow at 17394.
            return Cache[1379] ?? apx(1379, 17384, 10);
        }

        public static String GetString1380()
        {
            return Cache[1380] ?? apx(1380, 17394, 10);
        }

        public static String GetString1381()
        {
            return Cache[1381] ?? apx(1381, 17404, 15);
        }

        public static String GetString1382()
        {
            // 8 bytes, 17419 to 17426.
            return Cache[1382] ?? apx(1382, 17419, 8);
        }

        public static String GetString1383()
        {
            return Cache[1383] ?? apx(1383, 17427, 10);
        }

        public static String GetString1384()
        {
            return Cache[1384] ?? apx(1384, 17437, 15);
        }

        public static String GetString1385()
        {
            return Cache[1385] ?? apx(1385, 17452, 14);
        }

        public static String GetString1386()
        {
            return Cache[1386] ?? apx(1386, 17466, 10);
        }

        public static String GetString1387()
        {
            return Cache[1387] ?? apx(1387, 17476, 15);
        }

        public static String GetString1388()
        {
            return Cache[1388] ?? apx(1388, 17491, 12);
        }

        public static String GetString1389()
        {
            return Cache[1389] ?? apx(1389, 17503, 10);
        }

        public static String GetString1390()
        {
            return Cache[1390] ?? apx(1390, 17513, 15);
        }

        public static String GetString1391()
        {
            return Cache[1391] ?? apx(1391, 17528, 13);
        }

        public static String GetString1392()
        {
            return Cache[1392] ?? apx(1392, 17541, 10);
        }

        public static String GetString1393()
        {
            return Cache[1393] ?? apx(1393, 17551, 15);
        }

        public static String GetString1394()
        {
            // 18 bytes, 17566 to 17583.
            return Cache[1394] ?? apx(1394, 17566, 18);
        }

        public static String GetString1395()
        {
            return Cache[1395] ?? apx(1395, 17584, 10);
        }

        public static String GetString1396()
        {
            return Cache[1396] ?? apx(1396, 17594, 15);
        }

        public static String GetString1397()
        {
            return Cache[1397] ?? apx(1397, 17609, 16);
        }

        public static String GetString1398()
        {
            return Cache[1398] ?? apx(1398, 17625, 10);
        }

        public static String GetString1399()
        {
            return Cache[1399] ?? apx(1399, 17635, 15);
        }

        public static String GetString1400()
        {
            // 18 bytes, 17650 to 17667.
            return Cache[1400] ?? apx(1400, 17650, 18);
        }

        public static String GetString1401()
        {
            return Cache[1401] ?? apx(1401, 17668, 10);
        }

        public static String GetString1402()
        {
            return Cache[1402] ?? apx(1402, 17678, 15);
        }

        public static String GetString1403()
        {
            return Cache[1403] ?? apx(1403, 17693, 11);
        }

        public static String GetString1404()
        {
            return Cache[1404] ?? apx(1404, 17704, 10);
        }

        public static String GetString1405()
        {
            return Cache[1405] ?? apx(1405, 17714, 15);
        }

        public static String GetString1406()
        {
            return Cache[1406] ?? apx(1406, 17729, 10);
        }

        public static String GetString1407()
        {
            return Cache[1407] ?? apx(1407, 17739, 10);
        }

        public static String GetString1408()
        {
            return Cache[1408] ?? apx(1408, 17749, 15);
        }

        public static String GetString1409()
        {
            return Cache[1409] ?? apx(1409, 17764, 11);
        }

        public static String GetString1410()
        {
            return Cache[1410] ?? apx(1410, 17775, 10);
        }

        public static String GetString1411()
        {
            return Cache[1411] ?? apx(1411, 17785, 15);
        }

        public static String GetString1412()
        {
            // 19 bytes, 17800 to 17818.
            return Cache[1412] ?? apx(1412, 17800, 19);
        }

        public static String GetString1413()
        {
            return Cache[1413] ?? apx(1413, 17819, 10);
        }

        public static String GetString1414()
        {
            return Cache[1414] ?? apx(1414, 17829, 10);
        }

        public static String GetString1415()
        {
            return Cache[1415] ?? apx(1415, 17839, 15);
        }

        public static String GetString1416()
        {
            return Cache[1416] ?? apx(1416, 17854, 9);
        }

        public static String GetString1417()
        {
            return Cache[1417] ?? apx(1417, 17863, 10);
        }

        public static String GetString1418()
        {
            return Cache[1418] ?? apx(1418, 17873, 15);
        }

        public static String GetString1419()
        {
            // 7 bytes, 17888 to 17894.
            return Cache[1419] ?? apx(1419, 17888, 7);
        }

        public static String GetString1420()
        {
            return Cache[1420] ?? apx(1420, 17895, 10);
        }

        public static String GetString1421()
        {
            return Cache[1421] ?? apx(1421, 17905, 15);
        }

        public static String GetString1422()
        {
            // 7 bytes, 17920 to 17926.
            return Cache[1422] ?? apx(1422, 17920, 7);
        }

        public static String GetString1423()
        {
            return Cache[1423] ?? apx(1423, 17927, 10);
        }

        public static String GetString1424()
        {
            return Cache[1424] ?? apx(1424, 17937, 15);
        }

        public static String GetString1425()
        {
            return Cache[1425] ?? apx(1425, 17952, 10);
        }

        public static String GetString1426()
        {
            return Cache[1426] ?? apx(1426, 17962, 10);
        }

        public static String GetString1427()
        {
            return Cache[1427] ?? apx(1427, 17972, 15);
        }

        public static String GetString1428()
        {
            // 6 bytes, 17987 to 17992.
            return Cache[1428] ?? apx(1428, 17987, 6);
        }

        public static String GetString1429()
        {
            return Cache[1429] ?? apx(1429, 17993, 10);
        }

        public static String GetString1430()
        {
            return Cache[1430] ?? apx(1430, 18003, 15);
        }

        public static String GetString1431()
        {
            return Cache[1431] ?? apx(1431, 18018, 9);
        }

        public static String GetString1432()
        {
            return Cache[1432] ?? apx(1432, 18027, 10);
        }

        public static String GetString1433()
        {
            return Cache[1433] ?? apx(1433, 18037, 15);
        }

        public static String GetString1434()
        {
            return Cache[1434] ?? apx(1434, 18052, 11);
        }

        public static String GetString1435()
        {
            return Cache[1435] ?? apx(1435, 18063, 10);
        }

        public static String GetString1436()
        {
            return Cache[1436] ?? apx(1436, 18073, 15);
        }

        public static String GetString1437()
        {
            // 13 bytes, 18088 to 18100.
            return Cache[1437] ?? apx(1437, 18088, 13);
        }

        public static String GetString1438()
        {
            return Cache[1438] ?? apx(1438, 18101, 10);
        }

        public static String GetString1439()
        {
            return Cache[1439] ?? apx(1439, 18111, 15);
        }

        public static String GetString1440()
        {
            return Cache[1440] ?? apx(1440, 18126, 10);
        }

        public static String GetString1441()
        {
            return Cache[1441] ?? apx(1441, 18136, 10);
        }

        public static String GetString1442()
        {
            return Cache[1442] ?? apx(1442, 18146, 15);
        }

        public static String GetString1443()
        {
            // 6 bytes, 18161 to 18166.
            return Cache[1443] ?? apx(1443, 18161, 6);
        }

        public static String GetString1444()
        {
            return Cache[1444] ?? apx(1444, 18167, 10);
        }

        public static String GetString1445()
        {
            return Cache[1445] ?? apx(1445, 18177, 15);
        }

        public static String GetString1446()
        {
            return Cache[1446] ?? apx(1446, 18192, 10);
        }

        public static String GetString1447()
        {
            return Cache[1447] ?? apx(1447, 18202, 10);
        }

        public static String GetString1448()
        {
            return Cache[1448] ?? apx(1448, 18212, 15);
        }

        public static String GetString1449()
        {
            return Cache[1449] ?? apx(1449, 18227, 9);
        }

        public static String GetString1450()
        {
            return Cache[1450] ?? apx(1450, 18236, 10);
        }

        public static String GetString1451()
        {
            return Cache[1451] ?? apx(1451, 18246, 15);
        }

        public static String GetString1452()
        {
            // 15 bytes, 18261 to 18275.
            return Cache[1452] ?? apx(1452, 18261, 15);
        }

        public static String GetString1453()
        {
            return Cache[1453] ?? apx(1453, 18276, 10);
        }

        public static String GetString1454()
        {
            return Cache[1454] ?? apx(1454, 18286, 15);
        }

        public static String GetString1455()
        {
            return Cache[1455] ?? apx(1455, 18301, 14);
        }

        public static String GetString1456()
        {
            return Cache[1456] ?? apx(1456, 18315, 10);
        }

        public static String GetString1457()
        {
            return Cache[1457] ?? apx(1457, 18325, 15);
        }

        public static String GetString1458()
        {
            // 15 bytes, 18340 to 18354.
            return Cache[1458] ?? apx(1458, 18340, 15);
        }

        public static String GetString1459()
        {
            return Cache[1459] ?? apx(1459, 18355, 10);
        }

        public static String GetString1460()
        {
            return Cache[1460] ?? apx(1460, 18365, 15);
        }

        public static String GetString1461()
        {
            return Cache[1461] ?? apx(1461, 18380, 11);
        }

        public static String GetString1462()
        {
            return Cache[1462] ?? apx(1462, 18391, 10);
        }

        public static String GetString1463()
        {
            return Cache[1463] ?? apx(1463, 18401, 15);
        }

        public static String GetString1464()
        {
            // The first of two adjacent 8-byte slices: bytes 18416 to 18423.
            return Cache[1464] ?? apx(1464, 18416, 8);
        }

        public static String GetString1465()
        {
            // The second 8-byte slice starts at 18424 = 18416 + 8 and ends at 18431.
            return Cache[1465] ?? apx(1465, 18424, 8);
        }

        public static String GetString1466()
        {
            return Cache[1466] ?? apx(1466, 18432, 15);
        }

        public static String GetString1467()
        {
            // 8 bytes, 18447 to 18454.
            return Cache[1467] ?? apx(1467, 18447, 8);
        }

        public static String GetString1468()
        {
            return Cache[1468] ?? apx(1468, 18455, 15);
        }

        public static String GetString1469()
        {
            return Cache[1469] ?? apx(1469, 18470, 8);
        }

        public static String GetString1470()
        {
            // 15 bytes, 18478 to 18492.
            return Cache[1470] ?? apx(1470, 18478, 15);
        }

        public static String GetString1471()
        {
            // The last slice here runs from 18493 to 18500, so 18493 + 8 = 18501 stays under
            // 21299. That leaves 2798 bytes of Buffer beyond it.
            return Cache[1471] ?? apx(1471, 18493, 8);
        }
    }
}
