/*
 * Each string in a shared table is exposed through a static accessor with no parameters. The
 * accessor first reads that string's slot in Cache. Only when that slot is null does it call
 * Decode with three numbers: the slot index, a start position and a length. The starts chain, so
 * every entry begins where the one before it ends and the entries cover one range from 18501 to
 * 21299 with no gaps or overlaps. Two runs share that range: slots 1472 to 1606, then slots 0 to
 * 147. In every method, the number in its name, its Cache index and its first Decode argument are
 * the same literal.
 */
namespace App.Text
{
    internal partial class StringTable
    {
        /// <summary>
        /// Returns Cache[1472] when it is not null. Otherwise Decode gets slot 1472, start 18501
        /// and length 15, which covers positions 18501 through 18515, so the next entry starts at
        /// 18516. The null-coalescing operator runs Decode only in the null case, so a filled slot
        /// costs a single indexed read. Cache must accept index 1472 and every index used below, up
        /// to 1606, or the read fails before Decode is called.
        /// </summary>
        public static string GetString1472() { return Cache[1472] ?? Decode(1472, 18501, 15); }
        /// <summary>
        /// Starts at 18516, which is 18501 + 15, where the previous span ends. This chaining holds
        /// on every line. Changing one length means moving the start of every later entry by the
        /// same amount, including the second run that begins at 20115.
        /// </summary>
        public static string GetString1473() { return Cache[1473] ?? Decode(1473, 18516, 8); }
        public static string GetString1474() { return Cache[1474] ?? Decode(1474, 18524, 8); }
        /// <summary>
        /// Lengths in this stretch are mostly 15 and 8. The start still moves by exactly the
        /// previous length: 18524 + 8 = 18532 here, and 18532 + 15 = 18547 for GetString1476.
        /// </summary>
        public static string GetString1475() { return Cache[1475] ?? Decode(1475, 18532, 15); }
        public static string GetString1476() { return Cache[1476] ?? Decode(1476, 18547, 8); }
        public static string GetString1477() { return Cache[1477] ?? Decode(1477, 18555, 15); }
        /// <summary>
        /// The Cache index and the first Decode argument are written as separate literals on each
        /// line. They match on every line here. An entry where they differed would read one slot
        /// but pass another slot number to Decode.
        /// </summary>
        public static string GetString1478() { return Cache[1478] ?? Decode(1478, 18570, 8); }
        public static string GetString1479() { return Cache[1479] ?? Decode(1479, 18578, 15); }
        public static string GetString1480() { return Cache[1480] ?? Decode(1480, 18593, 8); }
        public static string GetString1481() { return Cache[1481] ?? Decode(1481, 18601, 15); }
        public static string GetString1482() { return Cache[1482] ?? Decode(1482, 18616, 8); }
        /// <summary>
        /// Two length-8 entries in a row: GetString1482 starts at 18616 and this one at 18616 + 8 =
        /// 18624. A fixed pattern cannot be assumed; only start plus length predicts the next
        /// start.
        /// </summary>
        public static string GetString1483() { return Cache[1483] ?? Decode(1483, 18624, 8); }
        public static string GetString1484() { return Cache[1484] ?? Decode(1484, 18632, 15); }
        public static string GetString1485() { return Cache[1485] ?? Decode(1485, 18647, 8); }
        public static string GetString1486() { return Cache[1486] ?? Decode(1486, 18655, 15); }
        public static string GetString1487() { return Cache[1487] ?? Decode(1487, 18670, 8); }
        public static string GetString1488() { return Cache[1488] ?? Decode(1488, 18678, 15); }
        public static string GetString1489() { return Cache[1489] ?? Decode(1489, 18693, 8); }
        public static string GetString1490() { return Cache[1490] ?? Decode(1490, 18701, 15); }
        public static string GetString1491() { return Cache[1491] ?? Decode(1491, 18716, 8); }
        /// <summary>
        /// Another pair of 8s: 18716 + 8 = 18724 here, and 18724 + 8 = 18732 for GetString1493.
        /// </summary>
        public static string GetString1492() { return Cache[1492] ?? Decode(1492, 18724, 8); }
        public static string GetString1493() { return Cache[1493] ?? Decode(1493, 18732, 15); }
        public static string GetString1494() { return Cache[1494] ?? Decode(1494, 18747, 8); }
        public static string GetString1495() { return Cache[1495] ?? Decode(1495, 18755, 15); }
        public static string GetString1496() { return Cache[1496] ?? Decode(1496, 18770, 8); }
        public static string GetString1497() { return Cache[1497] ?? Decode(1497, 18778, 15); }
        public static string GetString1498() { return Cache[1498] ?? Decode(1498, 18793, 8); }
        public static string GetString1499() { return Cache[1499] ?? Decode(1499, 18801, 15); }
        public static string GetString1500() { return Cache[1500] ?? Decode(1500, 18816, 8); }
        /// <summary>
        /// 18816 + 8 = 18824. This is the last entry before the lengths step up to 16.
        /// </summary>
        public static string GetString1501() { return Cache[1501] ?? Decode(1501, 18824, 8); }
        /// <summary>
        /// Length rises to 16: 18832 + 16 = 18848, where GetString1503 begins. The pattern of 16
        /// then 8 runs through GetString1509.
        /// </summary>
        public static string GetString1502() { return Cache[1502] ?? Decode(1502, 18832, 16); }
        public static string GetString1503() { return Cache[1503] ?? Decode(1503, 18848, 8); }
        public static string GetString1504() { return Cache[1504] ?? Decode(1504, 18856, 16); }
        public static string GetString1505() { return Cache[1505] ?? Decode(1505, 18872, 8); }
        public static string GetString1506() { return Cache[1506] ?? Decode(1506, 18880, 16); }
        public static string GetString1507() { return Cache[1507] ?? Decode(1507, 18896, 8); }
        public static string GetString1508() { return Cache[1508] ?? Decode(1508, 18904, 16); }
        public static string GetString1509() { return Cache[1509] ?? Decode(1509, 18920, 8); }
        /// <summary>
        /// Length 13 from here: 18928 + 13 = 18941 for GetString1511. Lengths of 13 and 8 mix
        /// through GetString1526.
        /// </summary>
        public static string GetString1510() { return Cache[1510] ?? Decode(1510, 18928, 13); }
        public static string GetString1511() { return Cache[1511] ?? Decode(1511, 18941, 8); }
        public static string GetString1512() { return Cache[1512] ?? Decode(1512, 18949, 8); }
        public static string GetString1513() { return Cache[1513] ?? Decode(1513, 18957, 13); }
        public static string GetString1514() { return Cache[1514] ?? Decode(1514, 18970, 8); }
        /// <summary>
        /// 18978 + 8 = 18986, so this length-13 entry covers 18986 through 18998, and GetString1517
        /// starts at 18999.
        /// </summary>
        public static string GetString1515() { return Cache[1515] ?? Decode(1515, 18978, 8); }
        public static string GetString1516() { return Cache[1516] ?? Decode(1516, 18986, 13); }
        public static string GetString1517() { return Cache[1517] ?? Decode(1517, 18999, 8); }
        public static string GetString1518() { return Cache[1518] ?? Decode(1518, 19007, 13); }
        public static string GetString1519() { return Cache[1519] ?? Decode(1519, 19020, 8); }
        public static string GetString1520() { return Cache[1520] ?? Decode(1520, 19028, 13); }
        public static string GetString1521() { return Cache[1521] ?? Decode(1521, 19041, 8); }
        public static string GetString1522() { return Cache[1522] ?? Decode(1522, 19049, 13); }
        public static string GetString1523() { return Cache[1523] ?? Decode(1523, 19062, 8); }
        /// <summary>
        /// 19062 + 8 = 19070 here. The eight-position span ends before 19078, where the length-13
        /// GetString1525 begins.
        /// </summary>
        public static string GetString1524() { return Cache[1524] ?? Decode(1524, 19070, 8); }
        public static string GetString1525() { return Cache[1525] ?? Decode(1525, 19078, 13); }
        public static string GetString1526() { return Cache[1526] ?? Decode(1526, 19091, 8); }
        public static string GetString1527() { return Cache[1527] ?? Decode(1527, 19099, 8); }
        /// <summary>
        /// GetString1526 through GetString1533 all have length 8, so their starts step by 8 from
        /// 19091 to 19147. Then 19147 + 8 = 19155 opens the length-16 entries that follow.
        /// </summary>
        public static string GetString1528() { return Cache[1528] ?? Decode(1528, 19107, 8); }
        public static string GetString1529() { return Cache[1529] ?? Decode(1529, 19115, 8); }
        public static string GetString1530() { return Cache[1530] ?? Decode(1530, 19123, 8); }
        public static string GetString1531() { return Cache[1531] ?? Decode(1531, 19131, 8); }
        public static string GetString1532() { return Cache[1532] ?? Decode(1532, 19139, 8); }
        public static string GetString1533() { return Cache[1533] ?? Decode(1533, 19147, 8); }
        /// <summary>
        /// The length-16 and length-8 entries repeat again until 1542: 19155 + 16 = 19171 for
        /// GetString1535.
        /// </summary>
        public static string GetString1534() { return Cache[1534] ?? Decode(1534, 19155, 16); }
        public static string GetString1535() { return Cache[1535] ?? Decode(1535, 19171, 8); }
        public static string GetString1536() { return Cache[1536] ?? Decode(1536, 19179, 16); }
        public static string GetString1537() { return Cache[1537] ?? Decode(1537, 19195, 8); }
        public static string GetString1538() { return Cache[1538] ?? Decode(1538, 19203, 16); }
        public static string GetString1539() { return Cache[1539] ?? Decode(1539, 19219, 8); }
        public static string GetString1540() { return Cache[1540] ?? Decode(1540, 19227, 16); }
        public static string GetString1541() { return Cache[1541] ?? Decode(1541, 19243, 8); }
        public static string GetString1542() { return Cache[1542] ?? Decode(1542, 19251, 16); }
        /// <summary>
        /// 19267 + 11 = 19278, the start of the one-position entry below. From here the lengths
        /// change from entry to entry, so each start has to be checked as the previous start plus
        /// its length, not as a fixed step.
        /// </summary>
        public static string GetString1543() { return Cache[1543] ?? Decode(1543, 19267, 11); }
        /// <summary>
        /// Length 1 covers only position 19278, so GetString1545 starts at 19279.
        /// </summary>
        public static string GetString1544() { return Cache[1544] ?? Decode(1544, 19278, 1); }
        public static string GetString1545() { return Cache[1545] ?? Decode(1545, 19279, 4); }
        /// <summary>
        /// 19283 + 14 = 19297 for GetString1547, and 19297 + 13 = 19310 for GetString1548.
        /// </summary>
        public static string GetString1546() { return Cache[1546] ?? Decode(1546, 19283, 14); }
        public static string GetString1547() { return Cache[1547] ?? Decode(1547, 19297, 13); }
        public static string GetString1548() { return Cache[1548] ?? Decode(1548, 19310, 19); }
        /// <summary>
        /// Longer spans: 19329 + 33 = 19362 for GetString1550, and 19362 + 34 = 19396 for
        /// GetString1551.
        /// </summary>
        public static string GetString1549() { return Cache[1549] ?? Decode(1549, 19329, 33); }
        public static string GetString1550() { return Cache[1550] ?? Decode(1550, 19362, 34); }
        public static string GetString1551() { return Cache[1551] ?? Decode(1551, 19396, 15); }
        /// <summary>
        /// 27 positions from 19411, so GetString1553 starts at 19438. Then 19438 + 20 = 19458 for
        /// GetString1554.
        /// </summary>
        public static string GetString1552() { return Cache[1552] ?? Decode(1552, 19411, 27); }
        public static string GetString1553() { return Cache[1553] ?? Decode(1553, 19438, 20); }
        public static string GetString1554() { return Cache[1554] ?? Decode(1554, 19458, 24); }
        public static string GetString1555() { return Cache[1555] ?? Decode(1555, 19482, 6); }
        public static string GetString1556() { return Cache[1556] ?? Decode(1556, 19488, 8); }
        public static string GetString1557() { return Cache[1557] ?? Decode(1557, 19496, 21); }
        public static string GetString1558() { return Cache[1558] ?? Decode(1558, 19517, 18); }
        /// <summary>
        /// 19535 + 9 = 19544. That is the start of the next entry, after the blank line.
        /// </summary>
        public static string GetString1559() { return Cache[1559] ?? Decode(1559, 19535, 9); }

        /// <summary>
        /// The blank line above changes nothing. The chain continues into this one-position entry
        /// at 19544, and GetString1561 starts at 19545.
        /// </summary>
        public static string GetString1560() { return Cache[1560] ?? Decode(1560, 19544, 1); }
        public static string GetString1561() { return Cache[1561] ?? Decode(1561, 19545, 7); }
        public static string GetString1562() { return Cache[1562] ?? Decode(1562, 19552, 18); }
        public static string GetString1563() { return Cache[1563] ?? Decode(1563, 19570, 17); }
        public static string GetString1564() { return Cache[1564] ?? Decode(1564, 19587, 18); }
        /// <summary>
        /// 19605 + 19 = 19624, where GetString1566 begins with length 7. Then 19624 + 7 = 19631 for
        /// the length-22 GetString1567.
        /// </summary>
        public static string GetString1565() { return Cache[1565] ?? Decode(1565, 19605, 19); }
        public static string GetString1566() { return Cache[1566] ?? Decode(1566, 19624, 7); }
        public static string GetString1567() { return Cache[1567] ?? Decode(1567, 19631, 22); }
        public static string GetString1568() { return Cache[1568] ?? Decode(1568, 19653, 18); }
        /// <summary>
        /// 43 positions, from 19671 through 19713. GetString1570 starts at 19671 + 43 = 19714.
        /// </summary>
        public static string GetString1569() { return Cache[1569] ?? Decode(1569, 19671, 43); }
        public static string GetString1570() { return Cache[1570] ?? Decode(1570, 19714, 8); }
        public static string GetString1571() { return Cache[1571] ?? Decode(1571, 19722, 8); }
        public static string GetString1572() { return Cache[1572] ?? Decode(1572, 19730, 9); }
        /// <summary>
        /// Two length-4 entries: 19739 + 4 = 19743 for GetString1574, and 19743 + 4 = 19747 for
        /// GetString1575.
        /// </summary>
        public static string GetString1573() { return Cache[1573] ?? Decode(1573, 19739, 4); }
        public static string GetString1574() { return Cache[1574] ?? Decode(1574, 19743, 4); }
        public static string GetString1575() { return Cache[1575] ?? Decode(1575, 19747, 10); }
        /// <summary>
        /// 19757 + 12 = 19769. The short entries that follow have lengths 6, 7 and 7, reaching
        /// 19789.
        /// </summary>
        public static string GetString1576() { return Cache[1576] ?? Decode(1576, 19757, 12); }
        public static string GetString1577() { return Cache[1577] ?? Decode(1577, 19769, 6); }
        public static string GetString1578() { return Cache[1578] ?? Decode(1578, 19775, 7); }
        public static string GetString1579() { return Cache[1579] ?? Decode(1579, 19782, 7); }
        public static string GetString1580() { return Cache[1580] ?? Decode(1580, 19789, 10); }
        public static string GetString1581() { return Cache[1581] ?? Decode(1581, 19799, 10); }
        public static string GetString1582() { return Cache[1582] ?? Decode(1582, 19809, 7); }
        public static string GetString1583() { return Cache[1583] ?? Decode(1583, 19816, 7); }
        /// <summary>
        /// 19823 + 8 = 19831 for GetString1585, which has length 10 and reaches 19841.
        /// </summary>
        public static string GetString1584() { return Cache[1584] ?? Decode(1584, 19823, 8); }
        public static string GetString1585() { return Cache[1585] ?? Decode(1585, 19831, 10); }
        public static string GetString1586() { return Cache[1586] ?? Decode(1586, 19841, 9); }
        public static string GetString1587() { return Cache[1587] ?? Decode(1587, 19850, 10); }
        public static string GetString1588() { return Cache[1588] ?? Decode(1588, 19860, 11); }
        public static string GetString1589() { return Cache[1589] ?? Decode(1589, 19871, 11); }
        /// <summary>
        /// Two length-5 entries: 19882 + 5 = 19887, and 19887 + 5 = 19892 for GetString1592.
        /// </summary>
        public static string GetString1590() { return Cache[1590] ?? Decode(1590, 19882, 5); }
        public static string GetString1591() { return Cache[1591] ?? Decode(1591, 19887, 5); }
        public static string GetString1592() { return Cache[1592] ?? Decode(1592, 19892, 10); }
        public static string GetString1593() { return Cache[1593] ?? Decode(1593, 19902, 8); }
        public static string GetString1594() { return Cache[1594] ?? Decode(1594, 19910, 8); }
        /// <summary>
        /// GetString1593 through GetString1596 all have length 8: 19902, 19910, 19918 and 19926.
        /// Then 19926 + 8 = 19934.
        /// </summary>
        public static string GetString1595() { return Cache[1595] ?? Decode(1595, 19918, 8); }
        public static string GetString1596() { return Cache[1596] ?? Decode(1596, 19926, 8); }
        public static string GetString1597() { return Cache[1597] ?? Decode(1597, 19934, 10); }
        public static string GetString1598() { return Cache[1598] ?? Decode(1598, 19944, 10); }
        public static string GetString1599() { return Cache[1599] ?? Decode(1599, 19954, 6); }
        public static string GetString1600() { return Cache[1600] ?? Decode(1600, 19960, 7); }
        /// <summary>
        /// The longest span in this file: 49 positions from 19967. It ends before 20016, where
        /// GetString1602 begins.
        /// </summary>
        public static string GetString1601() { return Cache[1601] ?? Decode(1601, 19967, 49); }
        /// <summary>
        /// 20016 + 15 = 20031, then 20031 + 15 = 20046, then 20046 + 18 = 20064.
        /// </summary>
        public static string GetString1602() { return Cache[1602] ?? Decode(1602, 20016, 15); }
        public static string GetString1603() { return Cache[1603] ?? Decode(1603, 20031, 15); }
        public static string GetString1604() { return Cache[1604] ?? Decode(1604, 20046, 18); }
        /// <summary>
        /// 20064 + 43 = 20107, the start given for GetString1606.
        /// </summary>
        public static string GetString1605() { return Cache[1605] ?? Decode(1605, 20064, 43); }
        /// <summary>
        /// This range ends at 20107 + 8 = 20115. The entries added after it (GetString0 to
        /// GetString147) start at 20115 and keep their own numbers as cache slots.
        /// </summary>
        public static string GetString1606() { return Cache[1606] ?? Decode(1606, 20107, 8); }
        /// <summary>
        /// The second run begins. Slot 0 reads Cache[0], but its span starts at 20115, just after
        /// slot 1606's span, so slot order and position order do not match across the two runs.
        /// Slots 0 to 147 and slots 1472 to 1606 do not overlap in Cache.
        /// </summary>
        public static string GetString0() { return Cache[0] ?? Decode(0, 20115, 8); }
        /// <summary>
        /// From slot 0 on, every length is 8, so a slot's start is 20115 + 8 × slot. For slot 1
        /// that gives 20123, as written here.
        /// </summary>
        public static string GetString1() { return Cache[1] ?? Decode(1, 20123, 8); }
        public static string GetString2() { return Cache[2] ?? Decode(2, 20131, 8); }
        public static string GetString3() { return Cache[3] ?? Decode(3, 20139, 8); }
        public static string GetString4() { return Cache[4] ?? Decode(4, 20147, 8); }
        public static string GetString5() { return Cache[5] ?? Decode(5, 20155, 8); }
        public static string GetString6() { return Cache[6] ?? Decode(6, 20163, 8); }
        public static string GetString7() { return Cache[7] ?? Decode(7, 20171, 8); }
        public static string GetString8() { return Cache[8] ?? Decode(8, 20179, 8); }
        public static string GetString9() { return Cache[9] ?? Decode(9, 20187, 8); }
        public static string GetString10() { return Cache[10] ?? Decode(10, 20195, 8); }
        public static string GetString11() { return Cache[11] ?? Decode(11, 20203, 8); }
        public static string GetString12() { return Cache[12] ?? Decode(12, 20211, 8); }
        public static string GetString13() { return Cache[13] ?? Decode(13, 20219, 8); }
        public static string GetString14() { return Cache[14] ?? Decode(14, 20227, 8); }
        public static string GetString15() { return Cache[15] ?? Decode(15, 20235, 8); }
        public static string GetString16() { return Cache[16] ?? Decode(16, 20243, 8); }
        public static string GetString17() { return Cache[17] ?? Decode(17, 20251, 8); }
        public static string GetString18() { return Cache[18] ?? Decode(18, 20259, 8); }
        /// <summary>
        /// Fixed-step check: 20115 + 8 × 19 = 20115 + 152 = 20267.
        /// </summary>
        public static string GetString19() { return Cache[19] ?? Decode(19, 20267, 8); }
        public static string GetString20() { return Cache[20] ?? Decode(20, 20275, 8); }
        public static string GetString21() { return Cache[21] ?? Decode(21, 20283, 8); }
        public static string GetString22() { return Cache[22] ?? Decode(22, 20291, 8); }
        public static string GetString23() { return Cache[23] ?? Decode(23, 20299, 8); }
        public static string GetString24() { return Cache[24] ?? Decode(24, 20307, 8); }
        public static string GetString25() { return Cache[25] ?? Decode(25, 20315, 8); }
        public static string GetString26() { return Cache[26] ?? Decode(26, 20323, 8); }
        public static string GetString27() { return Cache[27] ?? Decode(27, 20331, 8); }
        public static string GetString28() { return Cache[28] ?? Decode(28, 20339, 8); }
        public static string GetString29() { return Cache[29] ?? Decode(29, 20347, 8); }
        public static string GetString30() { return Cache[30] ?? Decode(30, 20355, 8); }
        public static string GetString31() { return Cache[31] ?? Decode(31, 20363, 8); }
        public static string GetString32() { return Cache[32] ?? Decode(32, 20371, 8); }
        public static string GetString33() { return Cache[33] ?? Decode(33, 20379, 8); }
        public static string GetString34() { return Cache[34] ?? Decode(34, 20387, 8); }
        public static string GetString35() { return Cache[35] ?? Decode(35, 20395, 8); }
        public static string GetString36() { return Cache[36] ?? Decode(36, 20403, 8); }
        public static string GetString37() { return Cache[37] ?? Decode(37, 20411, 8); }
        public static string GetString38() { return Cache[38] ?? Decode(38, 20419, 8); }
        public static string GetString39() { return Cache[39] ?? Decode(39, 20427, 8); }
        public static string GetString40() { return Cache[40] ?? Decode(40, 20435, 8); }
        public static string GetString41() { return Cache[41] ?? Decode(41, 20443, 8); }
        public static string GetString42() { return Cache[42] ?? Decode(42, 20451, 8); }
        public static string GetString43() { return Cache[43] ?? Decode(43, 20459, 8); }
        public static string GetString44() { return Cache[44] ?? Decode(44, 20467, 8); }
        public static string GetString45() { return Cache[45] ?? Decode(45, 20475, 8); }
        public static string GetString46() { return Cache[46] ?? Decode(46, 20483, 8); }
        public static string GetString47() { return Cache[47] ?? Decode(47, 20491, 8); }
        public static string GetString48() { return Cache[48] ?? Decode(48, 20499, 8); }
        public static string GetString49() { return Cache[49] ?? Decode(49, 20507, 8); }
        public static string GetString50() { return Cache[50] ?? Decode(50, 20515, 8); }
        public static string GetString51() { return Cache[51] ?? Decode(51, 20523, 8); }
        public static string GetString52() { return Cache[52] ?? Decode(52, 20531, 8); }
        public static string GetString53() { return Cache[53] ?? Decode(53, 20539, 8); }
        /// <summary>
        /// Fixed-step check: 20115 + 8 × 54 = 20115 + 432 = 20547, matching the start here.
        /// </summary>
        public static string GetString54() { return Cache[54] ?? Decode(54, 20547, 8); }
        public static string GetString55() { return Cache[55] ?? Decode(55, 20555, 8); }
        public static string GetString56() { return Cache[56] ?? Decode(56, 20563, 8); }
        public static string GetString57() { return Cache[57] ?? Decode(57, 20571, 8); }
        public static string GetString58() { return Cache[58] ?? Decode(58, 20579, 8); }
        public static string GetString59() { return Cache[59] ?? Decode(59, 20587, 8); }
        public static string GetString60() { return Cache[60] ?? Decode(60, 20595, 8); }
        public static string GetString61() { return Cache[61] ?? Decode(61, 20603, 8); }
        public static string GetString62() { return Cache[62] ?? Decode(62, 20611, 8); }
        public static string GetString63() { return Cache[63] ?? Decode(63, 20619, 8); }
        public static string GetString64() { return Cache[64] ?? Decode(64, 20627, 8); }
        public static string GetString65() { return Cache[65] ?? Decode(65, 20635, 8); }
        public static string GetString66() { return Cache[66] ?? Decode(66, 20643, 8); }
        public static string GetString67() { return Cache[67] ?? Decode(67, 20651, 8); }
        public static string GetString68() { return Cache[68] ?? Decode(68, 20659, 8); }
        public static string GetString69() { return Cache[69] ?? Decode(69, 20667, 8); }
        public static string GetString70() { return Cache[70] ?? Decode(70, 20675, 8); }
        public static string GetString71() { return Cache[71] ?? Decode(71, 20683, 8); }
        public static string GetString72() { return Cache[72] ?? Decode(72, 20691, 8); }
        public static string GetString73() { return Cache[73] ?? Decode(73, 20699, 8); }
        /// <summary>
        /// 20115 + 8 × 74 = 20115 + 592 = 20707. An entry whose start broke this formula would
        /// overlap or leave a gap in the shared range.
        /// </summary>
        public static string GetString74() { return Cache[74] ?? Decode(74, 20707, 8); }
        public static string GetString75() { return Cache[75] ?? Decode(75, 20715, 8); }
        public static string GetString76() { return Cache[76] ?? Decode(76, 20723, 8); }
        public static string GetString77() { return Cache[77] ?? Decode(77, 20731, 8); }
        public static string GetString78() { return Cache[78] ?? Decode(78, 20739, 8); }
        public static string GetString79() { return Cache[79] ?? Decode(79, 20747, 8); }
        public static string GetString80() { return Cache[80] ?? Decode(80, 20755, 8); }
        public static string GetString81() { return Cache[81] ?? Decode(81, 20763, 8); }
        public static string GetString82() { return Cache[82] ?? Decode(82, 20771, 8); }
        public static string GetString83() { return Cache[83] ?? Decode(83, 20779, 8); }
        public static string GetString84() { return Cache[84] ?? Decode(84, 20787, 8); }
        public static string GetString85() { return Cache[85] ?? Decode(85, 20795, 8); }
        public static string GetString86() { return Cache[86] ?? Decode(86, 20803, 8); }
        public static string GetString87() { return Cache[87] ?? Decode(87, 20811, 8); }
        public static string GetString88() { return Cache[88] ?? Decode(88, 20819, 8); }
        public static string GetString89() { return Cache[89] ?? Decode(89, 20827, 8); }
        public static string GetString90() { return Cache[90] ?? Decode(90, 20835, 8); }
        public static string GetString91() { return Cache[91] ?? Decode(91, 20843, 8); }
        public static string GetString92() { return Cache[92] ?? Decode(92, 20851, 8); }
        public static string GetString93() { return Cache[93] ?? Decode(93, 20859, 8); }
        public static string GetString94() { return Cache[94] ?? Decode(94, 20867, 8); }
        public static string GetString95() { return Cache[95] ?? Decode(95, 20875, 8); }
        public static string GetString96() { return Cache[96] ?? Decode(96, 20883, 8); }
        public static string GetString97() { return Cache[97] ?? Decode(97, 20891, 8); }
        public static string GetString98() { return Cache[98] ?? Decode(98, 20899, 8); }
        public static string GetString99() { return Cache[99] ?? Decode(99, 20907, 8); }
        /// <summary>
        /// 20115 + 8 × 100 = 20915. The Cache index stays equal to the slot number even though that
        /// index is now far from where the span sits in the range.
        /// </summary>
        public static string GetString100() { return Cache[100] ?? Decode(100, 20915, 8); }
        public static string GetString101() { return Cache[101] ?? Decode(101, 20923, 8); }
        public static string GetString102() { return Cache[102] ?? Decode(102, 20931, 8); }
        public static string GetString103() { return Cache[103] ?? Decode(103, 20939, 8); }
        public static string GetString104() { return Cache[104] ?? Decode(104, 20947, 8); }
        public static string GetString105() { return Cache[105] ?? Decode(105, 20955, 8); }
        public static string GetString106() { return Cache[106] ?? Decode(106, 20963, 8); }
        public static string GetString107() { return Cache[107] ?? Decode(107, 20971, 8); }
        public static string GetString108() { return Cache[108] ?? Decode(108, 20979, 8); }
        public static string GetString109() { return Cache[109] ?? Decode(109, 20987, 8); }
        public static string GetString110() { return Cache[110] ?? Decode(110, 20995, 8); }
        public static string GetString111() { return Cache[111] ?? Decode(111, 21003, 8); }
        public static string GetString112() { return Cache[112] ?? Decode(112, 21011, 8); }
        public static string GetString113() { return Cache[113] ?? Decode(113, 21019, 8); }
        public static string GetString114() { return Cache[114] ?? Decode(114, 21027, 8); }
        public static string GetString115() { return Cache[115] ?? Decode(115, 21035, 8); }
        public static string GetString116() { return Cache[116] ?? Decode(116, 21043, 8); }
        public static string GetString117() { return Cache[117] ?? Decode(117, 21051, 8); }
        public static string GetString118() { return Cache[118] ?? Decode(118, 21059, 8); }
        public static string GetString119() { return Cache[119] ?? Decode(119, 21067, 8); }
        public static string GetString120() { return Cache[120] ?? Decode(120, 21075, 8); }
        public static string GetString121() { return Cache[121] ?? Decode(121, 21083, 8); }
        public static string GetString122() { return Cache[122] ?? Decode(122, 21091, 8); }
        public static string GetString123() { return Cache[123] ?? Decode(123, 21099, 8); }
        /// <summary>
        /// 20115 + 8 × 124 = 20115 + 992 = 21107.
        /// </summary>
        public static string GetString124() { return Cache[124] ?? Decode(124, 21107, 8); }
        public static string GetString125() { return Cache[125] ?? Decode(125, 21115, 8); }
        public static string GetString126() { return Cache[126] ?? Decode(126, 21123, 8); }
        public static string GetString127() { return Cache[127] ?? Decode(127, 21131, 8); }
        public static string GetString128() { return Cache[128] ?? Decode(128, 21139, 8); }
        public static string GetString129() { return Cache[129] ?? Decode(129, 21147, 8); }
        public static string GetString130() { return Cache[130] ?? Decode(130, 21155, 8); }
        public static string GetString131() { return Cache[131] ?? Decode(131, 21163, 8); }
        public static string GetString132() { return Cache[132] ?? Decode(132, 21171, 8); }
        public static string GetString133() { return Cache[133] ?? Decode(133, 21179, 8); }
        public static string GetString134() { return Cache[134] ?? Decode(134, 21187, 8); }
        public static string GetString135() { return Cache[135] ?? Decode(135, 21195, 8); }
        public static string GetString136() { return Cache[136] ?? Decode(136, 21203, 8); }
        public static string GetString137() { return Cache[137] ?? Decode(137, 21211, 8); }
        public static string GetString138() { return Cache[138] ?? Decode(138, 21219, 8); }
        public static string GetString139() { return Cache[139] ?? Decode(139, 21227, 8); }
        public static string GetString140() { return Cache[140] ?? Decode(140, 21235, 8); }
        public static string GetString141() { return Cache[141] ?? Decode(141, 21243, 8); }
        public static string GetString142() { return Cache[142] ?? Decode(142, 21251, 8); }
        public static string GetString143() { return Cache[143] ?? Decode(143, 21259, 8); }
        public static string GetString144() { return Cache[144] ?? Decode(144, 21267, 8); }
        public static string GetString145() { return Cache[145] ?? Decode(145, 21275, 8); }
        public static string GetString146() { return Cache[146] ?? Decode(146, 21283, 8); }
        /// <summary>
        /// The last entry: 20115 + 8 × 147 = 21291, so its span ends at 21299, the end of the whole
        /// range in this file. A further entry that keeps the chain would start at 21299 and use a
        /// slot number not already read from Cache here.
        /// </summary>
        public static string GetString147() { return Cache[147] ?? Decode(147, 21291, 8); }
    }
}
