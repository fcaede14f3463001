/*
 * Serves a fixed table of 566 strings, stored as one UTF-8 byte array with every byte masked, and
 * decodes each string only the first time it is asked for. The static constructor runs before any
 * member is used: it allocates a 566-slot cache and unmasks the whole array in place by XOR-ing
 * each byte with its own index and with 170. Each StringAtN accessor returns slot N of the cache
 * when that slot is filled. Otherwise it calls Decode with N and a fixed offset and byte count,
 * and Decode decodes that slice, stores the text in slot N and returns it. Accessor offsets rise
 * with the index, from 0 for slot 0 to 9465 for slot 565, and both static arrays are shared by
 * every caller without any locking.
 */
using System.Text;

namespace Localization
{
    /// <summary>
    /// Sets automatic field layout and the platform-default character set for interop marshalling.
    /// Both settings concern instance data and native calls, while every member this class declares
    /// is static.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Starts as the masked literal assigned in the static constructor, and the constructor's
        /// XOR loop overwrites it in place, so after type initialization it holds plain UTF-8
        /// bytes. Slot 565 reads bytes 9465 through 9488, so the array must hold at least 9489
        /// bytes for every accessor to succeed. It is internal and not readonly, so other code in
        /// the assembly can replace or modify it. Such a change shows up only in slots that have
        /// not been decoded yet.
        /// </summary>
        internal static byte[] EncodedBytes;
        /// <summary>
        /// Holds one slot per accessor, indexes 0 through 565, and a null slot means that entry has
        /// not been decoded yet. Only Decode writes slots, and no code in this class clears one, so
        /// each entry is normally built once and the same string object is handed out afterwards.
        /// Two threads that both find a slot null can each decode it. The two results have the same
        /// text, and the later write is the one that stays.
        /// </summary>
        internal static string[] CachedStrings;
        /// <summary>
        /// Builds one table entry from its slice of the unmasked bytes and caches it. index picks
        /// the cache slot, offset is the first byte of the slice, and count is its length in bytes,
        /// not in characters. Nothing here checks that offset and count belong to index, so each
        /// accessor must pass the matching set of three. Example: Decode(5, 135, 21) reads bytes
        /// 135 through 155 and stores the text in slot 5.
        /// </summary>
        static private string Decode(int index, int offset, int count)
        {
            // Encoding.UTF8 throws ArgumentOutOfRangeException when offset or count is negative or
            // when offset plus count runs past the end of the array. In that case nothing is
            // cached, so the accessor fails again on every call. Invalid or cut-off multi-byte
            // sequences do not throw: they become U+FFFD replacement characters, so a wrong count
            // gives wrong text rather than an error. Each call returns a newly built string, so
            // equal slices in two slots give two separate objects.
            string value = Encoding.UTF8.GetString(EncodedBytes, offset, count);
            // Storing before returning is what lets later calls skip decoding, because the
            // accessor's ?? test then sees a non-null slot. GetString never returns null, so a
            // filled slot stays filled. If index named a different slot than the one the accessor
            // reads, that accessor would decode on every call and keep overwriting another entry.
            CachedStrings[index] = value;
            // Returns the same reference just stored, so the first call and every later cached
            // call hand out one and the same string object for this slot.
            return value;
        }
        /// <summary>
        /// First entry. On the first call slot 0 is null, so ?? falls through to Decode(0, 0, 24),
        /// which reads bytes 0 through 23. Later calls return the cached string without touching
        /// the byte array. The slice ends at 24, which is where slot 1 and slot 2 both begin.
        /// </summary>
        public static string StringAt0()
        {
            // The left side of ?? is evaluated first, and Decode runs only when it is null, so the
            // decoding cost is paid once per slot. The literal 0 appears twice, as the cache index
            // and as Decode's first argument, and both must stay equal or the cached value would
            // land in another slot.
            return CachedStrings[0] ?? Decode(0, 0, 24);
        }
        /// <summary>
        /// Passes a count of 0, so the slice covers no bytes, and slot 2 starts at the same offset
        /// 24. The decoded result is still non-null, so after the first call ?? returns it from
        /// slot 1 like every other entry.
        /// </summary>
        public static string StringAt1()
        {
            return CachedStrings[1] ?? Decode(1, 24, 0);
        }
        /// <summary>
        /// Reads bytes 24 through 60, since 24 + 37 = 61, and slot 3 begins at exactly 61. The
        /// first byte of this slice sits at index 24 of the array, so the constructor unmasked it
        /// with 24 ^ 170 = 178.
        /// </summary>
        public static string StringAt2()
        {
            return CachedStrings[2] ?? Decode(2, 24, 37);
        }
        /// <summary>
        /// Slots 2, 3 and 4 each span 37 bytes and sit back to back, at 24 to 60, 61 to 97 and 98
        /// to 134, so slot 5 starts at 135. Equal byte counts need not mean equal character counts,
        /// because one UTF-8 character takes one to four bytes.
        /// </summary>
        public static string StringAt3()
        {
            return CachedStrings[3] ?? Decode(3, 61, 37);
        }
        public static string StringAt4()
        {
            return CachedStrings[4] ?? Decode(4, 98, 37);
        }
        /// <summary>
        /// 135 + 21 = 156, which is the offset slot 6 uses. Changing this count without moving
        /// every later offset would make neighbouring slices overlap or leave bytes that no slot
        /// reads.
        /// </summary>
        public static string StringAt5()
        {
            return CachedStrings[5] ?? Decode(5, 135, 21);
        }
        /// <summary>
        /// Reads bytes 156 through 173, and slot 7 starts at 174. 156 &amp; 255 is 156, so the mask
        /// removed from this slice's first byte was 156 ^ 170 = 54.
        /// </summary>
        public static string StringAt6()
        {
            return CachedStrings[6] ?? Decode(6, 156, 18);
        }
        /// <summary>
        /// Slots 7 and 8 are 19 bytes each, covering 174 to 192 and 193 to 211. Slot 9 starts at
        /// 212 and reads 20 bytes up to 231.
        /// </summary>
        public static string StringAt7()
        {
            return CachedStrings[7] ?? Decode(7, 174, 19);
        }
        public static string StringAt8()
        {
            return CachedStrings[8] ?? Decode(8, 193, 19);
        }
        public static string StringAt9()
        {
            return CachedStrings[9] ?? Decode(9, 212, 20);
        }
        /// <summary>
        /// Slots 10 through 13 each read 16 bytes, starting at 232, 248, 264 and 280, so slot 14
        /// begins at 280 + 16 = 296. Each slot is cached on its own, so calling all four decodes
        /// four times on first use.
        /// </summary>
        public static string StringAt10()
        {
            return CachedStrings[10] ?? Decode(10, 232, 16);
        }
        public static string StringAt11()
        {
            return CachedStrings[11] ?? Decode(11, 248, 16);
        }
        /// <summary>
        /// Offset 264 lies past the first 256 bytes, and only the low 8 bits of an index affect its
        /// mask: 264 &amp; 255 is 8, and 8 ^ 170 = 162.
        /// </summary>
        public static string StringAt12()
        {
            return CachedStrings[12] ?? Decode(12, 264, 16);
        }
        public static string StringAt13()
        {
            return CachedStrings[13] ?? Decode(13, 280, 16);
        }
        /// <summary>
        /// Reads 26 bytes, 296 through 321, and slot 15 starts at 322. 296 &amp; 255 is 40, so this
        /// slice's first byte was unmasked with 40 ^ 170 = 130.
        /// </summary>
        public static string StringAt14()
        {
            return CachedStrings[14] ?? Decode(14, 296, 26);
        }
        public static string StringAt15()
        {
            return CachedStrings[15] ?? Decode(15, 322, 25);
        }
        /// <summary>
        /// Reads 14 bytes, 347 through 360. Slot 17 continues at 361 with 17 bytes and ends at 377,
        /// just before slot 18.
        /// </summary>
        public static string StringAt16()
        {
            return CachedStrings[16] ?? Decode(16, 347, 14);
        }
        public static string StringAt17()
        {
            return CachedStrings[17] ?? Decode(17, 361, 17);
        }
        /// <summary>
        /// Reads 54 bytes, 378 through 431. Slot 19 starts at 432, and slot 20 starts at 432 + 3 =
        /// 435.
        /// </summary>
        public static string StringAt18()
        {
            return CachedStrings[18] ?? Decode(18, 378, 54);
        }
        public static string StringAt19()
        {
            return CachedStrings[19] ?? Decode(19, 432, 3);
        }
        /// <summary>
        /// Slot 20 covers 435 to 495 and slot 21 covers 496 to 559, two of the longer slices near
        /// the start of the array. Slot 22 follows at 560 and reads 11 bytes up to 570.
        /// </summary>
        public static string StringAt20()
        {
            return CachedStrings[20] ?? Decode(20, 435, 61);
        }
        public static string StringAt21()
        {
            return CachedStrings[21] ?? Decode(21, 496, 64);
        }
        public static string StringAt22()
        {
            return CachedStrings[22] ?? Decode(22, 560, 11);
        }
        /// <summary>
        /// Reads a single byte, at index 571, between slot 22 (560 to 570) and slot 24 (from 572).
        /// Under UTF-8 a byte below 0x80 decodes to one character, while a lone byte of 0x80 or
        /// more is an incomplete sequence and becomes U+FFFD.
        /// </summary>
        public static string StringAt23()
        {
            return CachedStrings[23] ?? Decode(23, 571, 1);
        }
        public static string StringAt24()
        {
            return CachedStrings[24] ?? Decode(24, 572, 7);
        }
        public static string StringAt25()
        {
            return CachedStrings[25] ?? Decode(25, 579, 7);
        }
        /// <summary>
        /// Reads 20 bytes, 586 through 605, and slot 27 starts at 606. 586 &amp; 255 is 74, so the
        /// first byte's mask was 74 ^ 170 = 224.
        /// </summary>
        public static string StringAt26()
        {
            return CachedStrings[26] ?? Decode(26, 586, 20);
        }
        public static string StringAt27()
        {
            return CachedStrings[27] ?? Decode(27, 606, 12);
        }
        public static string StringAt28()
        {
            return CachedStrings[28] ?? Decode(28, 618, 4);
        }
        public static string StringAt29()
        {
            return CachedStrings[29] ?? Decode(29, 622, 33);
        }
        public static string StringAt30()
        {
            return CachedStrings[30] ?? Decode(30, 655, 33);
        }
        /// <summary>
        /// Reads two bytes, 688 and 689, and slot 32 starts at 690. Two bytes can decode to one or
        /// two characters depending on the UTF-8 lead byte, so the byte count alone does not fix
        /// the string length.
        /// </summary>
        public static string StringAt31()
        {
            return CachedStrings[31] ?? Decode(31, 688, 2);
        }
        public static string StringAt32()
        {
            return CachedStrings[32] ?? Decode(32, 690, 9);
        }
        public static string StringAt33()
        {
            return CachedStrings[33] ?? Decode(33, 699, 12);
        }
        /// <summary>
        /// Reads 51 bytes, 711 through 761, and slot 35 picks up at 762 with 45 bytes ending at
        /// 806.
        /// </summary>
        public static string StringAt34()
        {
            return CachedStrings[34] ?? Decode(34, 711, 51);
        }
        public static string StringAt35()
        {
            return CachedStrings[35] ?? Decode(35, 762, 45);
        }
        /// <summary>
        /// Reads 53 bytes, 807 through 859. Slot 37 starts at 860 and reads 44 bytes up to 903.
        /// </summary>
        public static string StringAt36()
        {
            return CachedStrings[36] ?? Decode(36, 807, 53);
        }
        public static string StringAt37()
        {
            return CachedStrings[37] ?? Decode(37, 860, 44);
        }
        public static string StringAt38()
        {
            return CachedStrings[38] ?? Decode(38, 904, 18);
        }
        public static string StringAt39()
        {
            return CachedStrings[39] ?? Decode(39, 922, 8);
        }
        public static string StringAt40()
        {
            return CachedStrings[40] ?? Decode(40, 930, 8);
        }
        public static string StringAt41()
        {
            return CachedStrings[41] ?? Decode(41, 938, 15);
        }
        /// <summary>
        /// Reads 80 bytes, 953 through 1032, and slot 43 starts at 1033. 953 &amp; 255 is 185, so
        /// the first byte's mask was 185 ^ 170 = 19.
        /// </summary>
        public static string StringAt42()
        {
            return CachedStrings[42] ?? Decode(42, 953, 80);
        }
        /// <summary>
        /// Starts at 1033, and 1033 &amp; 255 is 9, so the constructor used 9 ^ 170 = 163 on this
        /// slice's first byte. The slice ends at 1073, just before slot 44.
        /// </summary>
        public static string StringAt43()
        {
            return CachedStrings[43] ?? Decode(43, 1033, 41);
        }
        public static string StringAt44()
        {
            return CachedStrings[44] ?? Decode(44, 1074, 37);
        }
        /// <summary>
        /// Slots 45 and 46 cover 1111 to 1130 and 1131 to 1162, and slot 47 begins at 1163. Moving
        /// either offset alone would break that chain.
        /// </summary>
        public static string StringAt45()
        {
            return CachedStrings[45] ?? Decode(45, 1111, 20);
        }
        public static string StringAt46()
        {
            return CachedStrings[46] ?? Decode(46, 1131, 32);
        }
        public static string StringAt47()
        {
            return CachedStrings[47] ?? Decode(47, 1163, 14);
        }
        /// <summary>
        /// Three bytes, 1177 through 1179, and slot 49 starts at 1180. A short slice is cached the
        /// same way as a long one, so repeated calls cost one array read and a null test.
        /// </summary>
        public static string StringAt48()
        {
            return CachedStrings[48] ?? Decode(48, 1177, 3);
        }
        public static string StringAt49()
        {
            return CachedStrings[49] ?? Decode(49, 1180, 22);
        }
        public static string StringAt50()
        {
            return CachedStrings[50] ?? Decode(50, 1202, 36);
        }
        public static string StringAt51()
        {
            return CachedStrings[51] ?? Decode(51, 1238, 38);
        }
        public static string StringAt52()
        {
            return CachedStrings[52] ?? Decode(52, 1276, 6);
        }
        public static string StringAt53()
        {
            return CachedStrings[53] ?? Decode(53, 1282, 24);
        }
        public static string StringAt54()
        {
            return CachedStrings[54] ?? Decode(54, 1306, 19);
        }
        /// <summary>
        /// Reads 41 bytes, 1325 through 1365, and slot 56 starts at 1366.
        /// </summary>
        public static string StringAt55()
        {
            return CachedStrings[55] ?? Decode(55, 1325, 41);
        }
        public static string StringAt56()
        {
            return CachedStrings[56] ?? Decode(56, 1366, 32);
        }
        public static string StringAt57()
        {
            return CachedStrings[57] ?? Decode(57, 1398, 37);
        }
        public static string StringAt58()
        {
            return CachedStrings[58] ?? Decode(58, 1435, 31);
        }
        public static string StringAt59()
        {
            return CachedStrings[59] ?? Decode(59, 1466, 6);
        }
        public static string StringAt60()
        {
            return CachedStrings[60] ?? Decode(60, 1472, 11);
        }
        public static string StringAt61()
        {
            return CachedStrings[61] ?? Decode(61, 1483, 9);
        }
        public static string StringAt62()
        {
            return CachedStrings[62] ?? Decode(62, 1492, 29);
        }
        public static string StringAt63()
        {
            return CachedStrings[63] ?? Decode(63, 1521, 28);
        }
        public static string StringAt64()
        {
            return CachedStrings[64] ?? Decode(64, 1549, 20);
        }
        public static string StringAt65()
        {
            return CachedStrings[65] ?? Decode(65, 1569, 29);
        }
        public static string StringAt66()
        {
            return CachedStrings[66] ?? Decode(66, 1598, 26);
        }
        /// <summary>
        /// Reads 49 bytes, 1624 through 1672, and slot 68 starts at 1673 with 36 more bytes.
        /// </summary>
        public static string StringAt67()
        {
            return CachedStrings[67] ?? Decode(67, 1624, 49);
        }
        public static string StringAt68()
        {
            return CachedStrings[68] ?? Decode(68, 1673, 36);
        }
        public static string StringAt69()
        {
            return CachedStrings[69] ?? Decode(69, 1709, 33);
        }
        public static string StringAt70()
        {
            return CachedStrings[70] ?? Decode(70, 1742, 28);
        }
        public static string StringAt71()
        {
            return CachedStrings[71] ?? Decode(71, 1770, 18);
        }
        public static string StringAt72()
        {
            return CachedStrings[72] ?? Decode(72, 1788, 22);
        }
        public static string StringAt73()
        {
            return CachedStrings[73] ?? Decode(73, 1810, 11);
        }
        public static string StringAt74()
        {
            return CachedStrings[74] ?? Decode(74, 1821, 13);
        }
        public static string StringAt75()
        {
            return CachedStrings[75] ?? Decode(75, 1834, 38);
        }
        public static string StringAt76()
        {
            return CachedStrings[76] ?? Decode(76, 1872, 11);
        }
        /// <summary>
        /// Reads 50 bytes, 1883 through 1932, and slot 78 follows at 1933 with 18 bytes ending at
        /// 1950.
        /// </summary>
        public static string StringAt77()
        {
            return CachedStrings[77] ?? Decode(77, 1883, 50);
        }
        public static string StringAt78()
        {
            return CachedStrings[78] ?? Decode(78, 1933, 18);
        }
        /// <summary>
        /// Reads a single byte at 1951, and slot 80 picks up at 1952. Slots 81 and 83 are also
        /// single bytes, at 1977 and 2013.
        /// </summary>
        public static string StringAt79()
        {
            return CachedStrings[79] ?? Decode(79, 1951, 1);
        }
        public static string StringAt80()
        {
            return CachedStrings[80] ?? Decode(80, 1952, 25);
        }
        public static string StringAt81()
        {
            // Reads one byte at 1977, right after slot 80's 25 bytes (1952 to 1976). Slot 82 then
            // reads 35 bytes up to 2012.
            return CachedStrings[81] ?? Decode(81, 1977, 1);
        }
        public static string StringAt82()
        {
            return CachedStrings[82] ?? Decode(82, 1978, 35);
        }
        public static string StringAt83()
        {
            return CachedStrings[83] ?? Decode(83, 2013, 1);
        }
        public static string StringAt84()
        {
            return CachedStrings[84] ?? Decode(84, 2014, 12);
        }
        public static string StringAt85()
        {
            return CachedStrings[85] ?? Decode(85, 2026, 24);
        }
        public static string StringAt86()
        {
            return CachedStrings[86] ?? Decode(86, 2050, 9);
        }
        public static string StringAt87()
        {
            return CachedStrings[87] ?? Decode(87, 2059, 16);
        }
        public static string StringAt88()
        {
            return CachedStrings[88] ?? Decode(88, 2075, 5);
        }
        public static string StringAt89()
        {
            return CachedStrings[89] ?? Decode(89, 2080, 5);
        }
        /// <summary>
        /// Reads 52 bytes, 2085 through 2136, and slot 91 starts at 2137. 2085 &amp; 255 is 37, so
        /// the first byte's mask was 37 ^ 170 = 143.
        /// </summary>
        public static string StringAt90()
        {
            return CachedStrings[90] ?? Decode(90, 2085, 52);
        }
        public static string StringAt91()
        {
            return CachedStrings[91] ?? Decode(91, 2137, 33);
        }
        public static string StringAt92()
        {
            return CachedStrings[92] ?? Decode(92, 2170, 7);
        }
        public static string StringAt93()
        {
            return CachedStrings[93] ?? Decode(93, 2177, 6);
        }
        public static string StringAt94()
        {
            return CachedStrings[94] ?? Decode(94, 2183, 27);
        }
        public static string StringAt95()
        {
            return CachedStrings[95] ?? Decode(95, 2210, 15);
        }
        public static string StringAt96()
        {
            return CachedStrings[96] ?? Decode(96, 2225, 9);
        }
        public static string StringAt97()
        {
            return CachedStrings[97] ?? Decode(97, 2234, 40);
        }
        public static string StringAt98()
        {
            return CachedStrings[98] ?? Decode(98, 2274, 17);
        }
        /// <summary>
        /// Reads 45 bytes, 2291 through 2335. Slot 100 follows with 43 bytes from 2336 to 2378, and
        /// slot 101 starts at 2379.
        /// </summary>
        public static string StringAt99()
        {
            return CachedStrings[99] ?? Decode(99, 2291, 45);
        }
        public static string StringAt100()
        {
            return CachedStrings[100] ?? Decode(100, 2336, 43);
        }
        /// <summary>
        /// Three bytes, 2379 through 2381, and slot 102 starts at 2382.
        /// </summary>
        public static string StringAt101()
        {
            return CachedStrings[101] ?? Decode(101, 2379, 3);
        }
        public static string StringAt102()
        {
            return CachedStrings[102] ?? Decode(102, 2382, 11);
        }
        public static string StringAt103()
        {
            return CachedStrings[103] ?? Decode(103, 2393, 13);
        }
        public static string StringAt104()
        {
            return CachedStrings[104] ?? Decode(104, 2406, 3);
        }
        public static string StringAt105()
        {
            return CachedStrings[105] ?? Decode(105, 2409, 8);
        }
        public static string StringAt106()
        {
            return CachedStrings[106] ?? Decode(106, 2417, 7);
        }
        public static string StringAt107()
        {
            return CachedStrings[107] ?? Decode(107, 2424, 6);
        }
        public static string StringAt108()
        {
            return CachedStrings[108] ?? Decode(108, 2430, 7);
        }
        public static string StringAt109()
        {
            return CachedStrings[109] ?? Decode(109, 2437, 7);
        }
        public static string StringAt110()
        {
            return CachedStrings[110] ?? Decode(110, 2444, 14);
        }
        public static string StringAt111()
        {
            return CachedStrings[111] ?? Decode(111, 2458, 11);
        }
        public static string StringAt112()
        {
            return CachedStrings[112] ?? Decode(112, 2469, 11);
        }
        public static string StringAt113()
        {
            return CachedStrings[113] ?? Decode(113, 2480, 14);
        }
        public static string StringAt114()
        {
            return CachedStrings[114] ?? Decode(114, 2494, 13);
        }
        public static string StringAt115()
        {
            return CachedStrings[115] ?? Decode(115, 2507, 6);
        }
        public static string StringAt116()
        {
            return CachedStrings[116] ?? Decode(116, 2513, 6);
        }
        public static string StringAt117()
        {
            return CachedStrings[117] ?? Decode(117, 2519, 29);
        }
        /// <summary>
        /// Slots 118 and 119 read 3 and 4 bytes, 2548 to 2550 and 2551 to 2554. Slot 120 starts at
        /// 2555 and reads 32 bytes.
        /// </summary>
        public static string StringAt118()
        {
            return CachedStrings[118] ?? Decode(118, 2548, 3);
        }
        public static string StringAt119()
        {
            return CachedStrings[119] ?? Decode(119, 2551, 4);
        }
        public static string StringAt120()
        {
            return CachedStrings[120] ?? Decode(120, 2555, 32);
        }
        public static string StringAt121()
        {
            return CachedStrings[121] ?? Decode(121, 2587, 26);
        }
        public static string StringAt122()
        {
            return CachedStrings[122] ?? Decode(122, 2613, 32);
        }
        public static string StringAt123()
        {
            return CachedStrings[123] ?? Decode(123, 2645, 30);
        }
        public static string StringAt124()
        {
            return CachedStrings[124] ?? Decode(124, 2675, 4);
        }
        public static string StringAt125()
        {
            return CachedStrings[125] ?? Decode(125, 2679, 6);
        }
        public static string StringAt126()
        {
            return CachedStrings[126] ?? Decode(126, 2685, 30);
        }
        /// <summary>
        /// Reads 37 bytes, 2715 through 2751, and slot 128 starts at 2752.
        /// </summary>
        public static string StringAt127()
        {
            return CachedStrings[127] ?? Decode(127, 2715, 37);
        }
        public static string StringAt128()
        {
            return CachedStrings[128] ?? Decode(128, 2752, 28);
        }
        public static string StringAt129()
        {
            return CachedStrings[129] ?? Decode(129, 2780, 30);
        }
        public static string StringAt130()
        {
            return CachedStrings[130] ?? Decode(130, 2810, 28);
        }
        public static string StringAt131()
        {
            return CachedStrings[131] ?? Decode(131, 2838, 32);
        }
        /// <summary>
        /// Slots 132 through 136 each decode exactly one byte, at indexes 2870 through 2874, and
        /// slot 137 starts at 2875. Each has its own cache slot, so asking for all five decodes
        /// five times on first use.
        /// </summary>
        public static string StringAt132()
        {
            return CachedStrings[132] ?? Decode(132, 2870, 1);
        }
        public static string StringAt133()
        {
            return CachedStrings[133] ?? Decode(133, 2871, 1);
        }
        public static string StringAt134()
        {
            return CachedStrings[134] ?? Decode(134, 2872, 1);
        }
        public static string StringAt135()
        {
            return CachedStrings[135] ?? Decode(135, 2873, 1);
        }
        public static string StringAt136()
        {
            return CachedStrings[136] ?? Decode(136, 2874, 1);
        }
        public static string StringAt137()
        {
            // Reads 26 bytes, 2875 through 2900, directly after the five one-byte slices, and slot
            // 138 starts at 2901.
            return CachedStrings[137] ?? Decode(137, 2875, 26);
        }
        public static string StringAt138()
        {
            return CachedStrings[138] ?? Decode(138, 2901, 11);
        }
        public static string StringAt139()
        {
            return CachedStrings[139] ?? Decode(139, 2912, 10);
        }
        public static string StringAt140()
        {
            return CachedStrings[140] ?? Decode(140, 2922, 4);
        }
        public static string StringAt141()
        {
            return CachedStrings[141] ?? Decode(141, 2926, 18);
        }
        public static string StringAt142()
        {
            return CachedStrings[142] ?? Decode(142, 2944, 24);
        }
        public static string StringAt143()
        {
            return CachedStrings[143] ?? Decode(143, 2968, 11);
        }
        public static string StringAt144()
        {
            return CachedStrings[144] ?? Decode(144, 2979, 4);
        }
        public static string StringAt145()
        {
            return CachedStrings[145] ?? Decode(145, 2983, 6);
        }
        public static string StringAt146()
        {
            return CachedStrings[146] ?? Decode(146, 2989, 4);
        }
        public static string StringAt147()
        {
            return CachedStrings[147] ?? Decode(147, 2993, 21);
        }
        public static string StringAt148()
        {
            return CachedStrings[148] ?? Decode(148, 3014, 23);
        }
        public static string StringAt149()
        {
            return CachedStrings[149] ?? Decode(149, 3037, 15);
        }
        public static string StringAt150()
        {
            return CachedStrings[150] ?? Decode(150, 3052, 21);
        }
        public static string StringAt151()
        {
            return CachedStrings[151] ?? Decode(151, 3073, 8);
        }
        public static string StringAt152()
        {
            return CachedStrings[152] ?? Decode(152, 3081, 23);
        }
        public static string StringAt153()
        {
            return CachedStrings[153] ?? Decode(153, 3104, 16);
        }
        public static string StringAt154()
        {
            return CachedStrings[154] ?? Decode(154, 3120, 5);
        }
        public static string StringAt155()
        {
            return CachedStrings[155] ?? Decode(155, 3125, 5);
        }
        public static string StringAt156()
        {
            return CachedStrings[156] ?? Decode(156, 3130, 7);
        }
        public static string StringAt157()
        {
            return CachedStrings[157] ?? Decode(157, 3137, 20);
        }
        /// <summary>
        /// Reads one byte at 3157, after slot 157 (3137 to 3156). Slot 159 starts at 3158 and reads
        /// 19 bytes.
        /// </summary>
        public static string StringAt158()
        {
            return CachedStrings[158] ?? Decode(158, 3157, 1);
        }
        public static string StringAt159()
        {
            return CachedStrings[159] ?? Decode(159, 3158, 19);
        }
        public static string StringAt160()
        {
            return CachedStrings[160] ?? Decode(160, 3177, 14);
        }
        public static string StringAt161()
        {
            return CachedStrings[161] ?? Decode(161, 3191, 5);
        }
        public static string StringAt162()
        {
            return CachedStrings[162] ?? Decode(162, 3196, 7);
        }
        public static string StringAt163()
        {
            return CachedStrings[163] ?? Decode(163, 3203, 12);
        }
        public static string StringAt164()
        {
            return CachedStrings[164] ?? Decode(164, 3215, 12);
        }
        /// <summary>
        /// Reads two bytes, 3227 and 3228, and slot 166 starts at 3229.
        /// </summary>
        public static string StringAt165()
        {
            return CachedStrings[165] ?? Decode(165, 3227, 2);
        }
        /// <summary>
        /// Slots 166, 167 and 168 are 8 bytes each, at 3229, 3237 and 3245, so slot 169 begins at
        /// 3253.
        /// </summary>
        public static string StringAt166()
        {
            return CachedStrings[166] ?? Decode(166, 3229, 8);
        }
        public static string StringAt167()
        {
            return CachedStrings[167] ?? Decode(167, 3237, 8);
        }
        public static string StringAt168()
        {
            return CachedStrings[168] ?? Decode(168, 3245, 8);
        }
        public static string StringAt169()
        {
            return CachedStrings[169] ?? Decode(169, 3253, 10);
        }
        /// <summary>
        /// Slots 170 and 171 are single bytes at 3263 and 3264, and slot 172 starts at 3265.
        /// </summary>
        public static string StringAt170()
        {
            return CachedStrings[170] ?? Decode(170, 3263, 1);
        }
        public static string StringAt171()
        {
            return CachedStrings[171] ?? Decode(171, 3264, 1);
        }
        public static string StringAt172()
        {
            return CachedStrings[172] ?? Decode(172, 3265, 9);
        }
        public static string StringAt173()
        {
            return CachedStrings[173] ?? Decode(173, 3274, 8);
        }
        /// <summary>
        /// Slots 174, 175 and 176 read 11 bytes each, from 3282, 3293 and 3304, and slot 177 starts
        /// at 3315.
        /// </summary>
        public static string StringAt174()
        {
            return CachedStrings[174] ?? Decode(174, 3282, 11);
        }
        public static string StringAt175()
        {
            return CachedStrings[175] ?? Decode(175, 3293, 11);
        }
        public static string StringAt176()
        {
            return CachedStrings[176] ?? Decode(176, 3304, 11);
        }
        public static string StringAt177()
        {
            return CachedStrings[177] ?? Decode(177, 3315, 9);
        }
        public static string StringAt178()
        {
            return CachedStrings[178] ?? Decode(178, 3324, 10);
        }
        public static string StringAt179()
        {
            return CachedStrings[179] ?? Decode(179, 3334, 8);
        }
        /// <summary>
        /// Reads 44 bytes, 3342 through 3385. 3342 &amp; 255 is 14, so the first byte's mask was 14
        /// ^ 170 = 164. Slot 181 starts at 3386.
        /// </summary>
        public static string StringAt180()
        {
            return CachedStrings[180] ?? Decode(180, 3342, 44);
        }
        /// <summary>
        /// Slots 181 and 182 are single bytes at 3386 and 3387, and slot 183 starts at 3388 with 30
        /// bytes.
        /// </summary>
        public static string StringAt181()
        {
            return CachedStrings[181] ?? Decode(181, 3386, 1);
        }
        public static string StringAt182()
        {
            return CachedStrings[182] ?? Decode(182, 3387, 1);
        }
        public static string StringAt183()
        {
            return CachedStrings[183] ?? Decode(183, 3388, 30);
        }
        public static string StringAt184()
        {
            return CachedStrings[184] ?? Decode(184, 3418, 29);
        }
        public static string StringAt185()
        {
            return CachedStrings[185] ?? Decode(185, 3447, 21);
        }
        public static string StringAt186()
        {
            return CachedStrings[186] ?? Decode(186, 3468, 21);
        }
        public static string StringAt187()
        {
            return CachedStrings[187] ?? Decode(187, 3489, 22);
        }
        /// <summary>
        /// Reads 79 bytes, 3511 through 3589, and slot 189 starts at 3590. 3511 &amp; 255 is 183,
        /// so the first byte's mask was 183 ^ 170 = 29.
        /// </summary>
        public static string StringAt188()
        {
            return CachedStrings[188] ?? Decode(188, 3511, 79);
        }
        public static string StringAt189()
        {
            return CachedStrings[189] ?? Decode(189, 3590, 4);
        }
        public static string StringAt190()
        {
            return CachedStrings[190] ?? Decode(190, 3594, 15);
        }
        public static string StringAt191()
        {
            return CachedStrings[191] ?? Decode(191, 3609, 6);
        }
        public static string StringAt192()
        {
            return CachedStrings[192] ?? Decode(192, 3615, 15);
        }
        /// <summary>
        /// Two bytes, 3630 and 3631, and slot 194 starts at 3632.
        /// </summary>
        public static string StringAt193()
        {
            return CachedStrings[193] ?? Decode(193, 3630, 2);
        }
        public static string StringAt194()
        {
            return CachedStrings[194] ?? Decode(194, 3632, 16);
        }
        public static string StringAt195()
        {
            return CachedStrings[195] ?? Decode(195, 3648, 14);
        }
        public static string StringAt196()
        {
            return CachedStrings[196] ?? Decode(196, 3662, 22);
        }
        public static string StringAt197()
        {
            return CachedStrings[197] ?? Decode(197, 3684, 8);
        }
        public static string StringAt198()
        {
            return CachedStrings[198] ?? Decode(198, 3692, 24);
        }
        public static string StringAt199()
        {
            return CachedStrings[199] ?? Decode(199, 3716, 31);
        }
        public static string StringAt200()
        {
            return CachedStrings[200] ?? Decode(200, 3747, 9);
        }
        /// <summary>
        /// Reads 47 bytes, 3756 through 3802, and slot 202 starts at 3803.
        /// </summary>
        public static string StringAt201()
        {
            return CachedStrings[201] ?? Decode(201, 3756, 47);
        }
        public static string StringAt202()
        {
            return CachedStrings[202] ?? Decode(202, 3803, 12);
        }
        /// <summary>
        /// Reads 78 bytes, 3815 through 3892, and slot 204 starts at 3893.
        /// </summary>
        public static string StringAt203()
        {
            return CachedStrings[203] ?? Decode(203, 3815, 78);
        }
        public static string StringAt204()
        {
            return CachedStrings[204] ?? Decode(204, 3893, 23);
        }
        public static string StringAt205()
        {
            return CachedStrings[205] ?? Decode(205, 3916, 30);
        }
        public static string StringAt206()
        {
            return CachedStrings[206] ?? Decode(206, 3946, 14);
        }
        public static string StringAt207()
        {
            return CachedStrings[207] ?? Decode(207, 3960, 12);
        }
        /// <summary>
        /// Reads 47 bytes, 3972 through 4018, and slot 209 reads two bytes from 4019.
        /// </summary>
        public static string StringAt208()
        {
            return CachedStrings[208] ?? Decode(208, 3972, 47);
        }
        public static string StringAt209()
        {
            return CachedStrings[209] ?? Decode(209, 4019, 2);
        }
        public static string StringAt210()
        {
            return CachedStrings[210] ?? Decode(210, 4021, 34);
        }
        public static string StringAt211()
        {
            return CachedStrings[211] ?? Decode(211, 4055, 3);
        }
        public static string StringAt212()
        {
            return CachedStrings[212] ?? Decode(212, 4058, 3);
        }
        public static string StringAt213()
        {
            return CachedStrings[213] ?? Decode(213, 4061, 7);
        }
        public static string StringAt214()
        {
            return CachedStrings[214] ?? Decode(214, 4068, 31);
        }
        /// <summary>
        /// Reads 49 bytes, 4099 through 4147. 4099 &amp; 255 is 3, so the mask on its first byte
        /// was 3 ^ 170 = 169. Slot 216 starts at 4148.
        /// </summary>
        public static string StringAt215()
        {
            return CachedStrings[215] ?? Decode(215, 4099, 49);
        }
        public static string StringAt216()
        {
            return CachedStrings[216] ?? Decode(216, 4148, 2);
        }
        public static string StringAt217()
        {
            return CachedStrings[217] ?? Decode(217, 4150, 30);
        }
        public static string StringAt218()
        {
            return CachedStrings[218] ?? Decode(218, 4180, 2);
        }
        public static string StringAt219()
        {
            return CachedStrings[219] ?? Decode(219, 4182, 2);
        }
        public static string StringAt220()
        {
            return CachedStrings[220] ?? Decode(220, 4184, 13);
        }
        public static string StringAt221()
        {
            return CachedStrings[221] ?? Decode(221, 4197, 18);
        }
        public static string StringAt222()
        {
            return CachedStrings[222] ?? Decode(222, 4215, 3);
        }
        public static string StringAt223()
        {
            return CachedStrings[223] ?? Decode(223, 4218, 8);
        }
        public static string StringAt224()
        {
            return CachedStrings[224] ?? Decode(224, 4226, 4);
        }
        public static string StringAt225()
        {
            return CachedStrings[225] ?? Decode(225, 4230, 9);
        }
        public static string StringAt226()
        {
            return CachedStrings[226] ?? Decode(226, 4239, 8);
        }
        public static string StringAt227()
        {
            return CachedStrings[227] ?? Decode(227, 4247, 8);
        }
        public static string StringAt228()
        {
            return CachedStrings[228] ?? Decode(228, 4255, 7);
        }
        public static string StringAt229()
        {
            return CachedStrings[229] ?? Decode(229, 4262, 6);
        }
        public static string StringAt230()
        {
            return CachedStrings[230] ?? Decode(230, 4268, 7);
        }
        public static string StringAt231()
        {
            return CachedStrings[231] ?? Decode(231, 4275, 7);
        }
        public static string StringAt232()
        {
            return CachedStrings[232] ?? Decode(232, 4282, 4);
        }
        public static string StringAt233()
        {
            return CachedStrings[233] ?? Decode(233, 4286, 9);
        }
        public static string StringAt234()
        {
            return CachedStrings[234] ?? Decode(234, 4295, 16);
        }
        public static string StringAt235()
        {
            return CachedStrings[235] ?? Decode(235, 4311, 18);
        }
        public static string StringAt236()
        {
            return CachedStrings[236] ?? Decode(236, 4329, 22);
        }
        public static string StringAt237()
        {
            return CachedStrings[237] ?? Decode(237, 4351, 4);
        }
        public static string StringAt238()
        {
            return CachedStrings[238] ?? Decode(238, 4355, 25);
        }
        public static string StringAt239()
        {
            return CachedStrings[239] ?? Decode(239, 4380, 17);
        }
        public static string StringAt240()
        {
            return CachedStrings[240] ?? Decode(240, 4397, 6);
        }
        /// <summary>
        /// Reads 51 bytes, 4403 through 4453, and slot 242 reads 5 bytes from 4454 to 4458.
        /// </summary>
        public static string StringAt241()
        {
            return CachedStrings[241] ?? Decode(241, 4403, 51);
        }
        public static string StringAt242()
        {
            return CachedStrings[242] ?? Decode(242, 4454, 5);
        }
        /// <summary>
        /// Reads 57 bytes, 4459 through 4515, and slot 244 starts at 4516.
        /// </summary>
        public static string StringAt243()
        {
            return CachedStrings[243] ?? Decode(243, 4459, 57);
        }
        public static string StringAt244()
        {
            return CachedStrings[244] ?? Decode(244, 4516, 14);
        }
        public static string StringAt245()
        {
            return CachedStrings[245] ?? Decode(245, 4530, 33);
        }
        /// <summary>
        /// Reads a single byte at 4563, between slot 245 (4530 to 4562) and slot 247 (from 4564).
        /// </summary>
        public static string StringAt246()
        {
            return CachedStrings[246] ?? Decode(246, 4563, 1);
        }
        public static string StringAt247()
        {
            return CachedStrings[247] ?? Decode(247, 4564, 35);
        }
        public static string StringAt248()
        {
            return CachedStrings[248] ?? Decode(248, 4599, 3);
        }
        public static string StringAt249()
        {
            return CachedStrings[249] ?? Decode(249, 4602, 4);
        }
        public static string StringAt250()
        {
            return CachedStrings[250] ?? Decode(250, 4606, 32);
        }
        public static string StringAt251()
        {
            return CachedStrings[251] ?? Decode(251, 4638, 34);
        }
        /// <summary>
        /// Reads 64 bytes, 4672 through 4735, and slot 253 starts at 4736.
        /// </summary>
        public static string StringAt252()
        {
            return CachedStrings[252] ?? Decode(252, 4672, 64);
        }
        public static string StringAt253()
        {
            return CachedStrings[253] ?? Decode(253, 4736, 7);
        }
        public static string StringAt254()
        {
            return CachedStrings[254] ?? Decode(254, 4743, 26);
        }
        public static string StringAt255()
        {
            return CachedStrings[255] ?? Decode(255, 4769, 39);
        }
        public static string StringAt256()
        {
            return CachedStrings[256] ?? Decode(256, 4808, 9);
        }
        public static string StringAt257()
        {
            return CachedStrings[257] ?? Decode(257, 4817, 19);
        }
        public static string StringAt258()
        {
            return CachedStrings[258] ?? Decode(258, 4836, 9);
        }
        public static string StringAt259()
        {
            return CachedStrings[259] ?? Decode(259, 4845, 2);
        }
        public static string StringAt260()
        {
            return CachedStrings[260] ?? Decode(260, 4847, 9);
        }
        public static string StringAt261()
        {
            return CachedStrings[261] ?? Decode(261, 4856, 11);
        }
        public static string StringAt262()
        {
            return CachedStrings[262] ?? Decode(262, 4867, 4);
        }
        public static string StringAt263()
        {
            return CachedStrings[263] ?? Decode(263, 4871, 9);
        }
        public static string StringAt264()
        {
            return CachedStrings[264] ?? Decode(264, 4880, 9);
        }
        public static string StringAt265()
        {
            return CachedStrings[265] ?? Decode(265, 4889, 9);
        }
        public static string StringAt266()
        {
            return CachedStrings[266] ?? Decode(266, 4898, 12);
        }
        public static string StringAt267()
        {
            return CachedStrings[267] ?? Decode(267, 4910, 11);
        }
        public static string StringAt268()
        {
            return CachedStrings[268] ?? Decode(268, 4921, 6);
        }
        public static string StringAt269()
        {
            return CachedStrings[269] ?? Decode(269, 4927, 8);
        }
        /// <summary>
        /// Slots 270 through 275 run back to back: 4935 + 34 = 4969, + 36 = 5005, + 32 = 5037, + 34
        /// = 5071, + 30 = 5101, + 37 = 5138, which is where slot 276 starts.
        /// </summary>
        public static string StringAt270()
        {
            return CachedStrings[270] ?? Decode(270, 4935, 34);
        }
        public static string StringAt271()
        {
            return CachedStrings[271] ?? Decode(271, 4969, 36);
        }
        public static string StringAt272()
        {
            return CachedStrings[272] ?? Decode(272, 5005, 32);
        }
        public static string StringAt273()
        {
            return CachedStrings[273] ?? Decode(273, 5037, 34);
        }
        public static string StringAt274()
        {
            return CachedStrings[274] ?? Decode(274, 5071, 30);
        }
        public static string StringAt275()
        {
            return CachedStrings[275] ?? Decode(275, 5101, 37);
        }
        public static string StringAt276()
        {
            return CachedStrings[276] ?? Decode(276, 5138, 18);
        }
        public static string StringAt277()
        {
            return CachedStrings[277] ?? Decode(277, 5156, 3);
        }
        public static string StringAt278()
        {
            return CachedStrings[278] ?? Decode(278, 5159, 4);
        }
        public static string StringAt279()
        {
            return CachedStrings[279] ?? Decode(279, 5163, 16);
        }
        public static string StringAt280()
        {
            return CachedStrings[280] ?? Decode(280, 5179, 3);
        }
        public static string StringAt281()
        {
            return CachedStrings[281] ?? Decode(281, 5182, 10);
        }
        /// <summary>
        /// Reads 55 bytes, 5192 through 5246. 5192 &amp; 255 is 72, so the first byte's mask was 72
        /// ^ 170 = 226. Slot 283 starts at 5247.
        /// </summary>
        public static string StringAt282()
        {
            return CachedStrings[282] ?? Decode(282, 5192, 55);
        }
        public static string StringAt283()
        {
            return CachedStrings[283] ?? Decode(283, 5247, 14);
        }
        public static string StringAt284()
        {
            return CachedStrings[284] ?? Decode(284, 5261, 56);
        }
        public static string StringAt285()
        {
            return CachedStrings[285] ?? Decode(285, 5317, 16);
        }
        /// <summary>
        /// Reads 60 bytes, 5333 through 5392, and slot 287 starts at 5393.
        /// </summary>
        public static string StringAt286()
        {
            return CachedStrings[286] ?? Decode(286, 5333, 60);
        }
        /// <summary>
        /// Reads 87 bytes, 5393 through 5479. Slot 288 starts at 5480 and reads 73 more bytes
        /// ending at 5552. 5393 &amp; 255 is 17, so the first byte's mask was 17 ^ 170 = 187.
        /// </summary>
        public static string StringAt287()
        {
            return CachedStrings[287] ?? Decode(287, 5393, 87);
        }
        public static string StringAt288()
        {
            return CachedStrings[288] ?? Decode(288, 5480, 73);
        }
        public static string StringAt289()
        {
            return CachedStrings[289] ?? Decode(289, 5553, 36);
        }
        /// <summary>
        /// Reads 51 bytes, 5589 through 5639, and slot 291 starts at 5640.
        /// </summary>
        public static string StringAt290()
        {
            return CachedStrings[290] ?? Decode(290, 5589, 51);
        }
        public static string StringAt291()
        {
            return CachedStrings[291] ?? Decode(291, 5640, 43);
        }
        public static string StringAt292()
        {
            return CachedStrings[292] ?? Decode(292, 5683, 8);
        }
        public static string StringAt293()
        {
            return CachedStrings[293] ?? Decode(293, 5691, 11);
        }
        public static string StringAt294()
        {
            return CachedStrings[294] ?? Decode(294, 5702, 14);
        }
        public static string StringAt295()
        {
            return CachedStrings[295] ?? Decode(295, 5716, 13);
        }
        public static string StringAt296()
        {
            return CachedStrings[296] ?? Decode(296, 5729, 8);
        }
        public static string StringAt297()
        {
            return CachedStrings[297] ?? Decode(297, 5737, 16);
        }
        public static string StringAt298()
        {
            return CachedStrings[298] ?? Decode(298, 5753, 10);
        }
        public static string StringAt299()
        {
            return CachedStrings[299] ?? Decode(299, 5763, 18);
        }
        public static string StringAt300()
        {
            return CachedStrings[300] ?? Decode(300, 5781, 32);
        }
        public static string StringAt301()
        {
            return CachedStrings[301] ?? Decode(301, 5813, 20);
        }
        /// <summary>
        /// Reads 48 bytes, 5833 through 5880, and slot 303 starts at 5881.
        /// </summary>
        public static string StringAt302()
        {
            return CachedStrings[302] ?? Decode(302, 5833, 48);
        }
        public static string StringAt303()
        {
            return CachedStrings[303] ?? Decode(303, 5881, 16);
        }
        public static string StringAt304()
        {
            return CachedStrings[304] ?? Decode(304, 5897, 27);
        }
        public static string StringAt305()
        {
            return CachedStrings[305] ?? Decode(305, 5924, 32);
        }
        public static string StringAt306()
        {
            return CachedStrings[306] ?? Decode(306, 5956, 8);
        }
        public static string StringAt307()
        {
            return CachedStrings[307] ?? Decode(307, 5964, 32);
        }
        public static string StringAt308()
        {
            return CachedStrings[308] ?? Decode(308, 5996, 22);
        }
        public static string StringAt309()
        {
            return CachedStrings[309] ?? Decode(309, 6018, 31);
        }
        public static string StringAt310()
        {
            return CachedStrings[310] ?? Decode(310, 6049, 18);
        }
        public static string StringAt311()
        {
            return CachedStrings[311] ?? Decode(311, 6067, 22);
        }
        public static string StringAt312()
        {
            return CachedStrings[312] ?? Decode(312, 6089, 6);
        }
        public static string StringAt313()
        {
            return CachedStrings[313] ?? Decode(313, 6095, 5);
        }
        public static string StringAt314()
        {
            return CachedStrings[314] ?? Decode(314, 6100, 2);
        }
        public static string StringAt315()
        {
            return CachedStrings[315] ?? Decode(315, 6102, 20);
        }
        public static string StringAt316()
        {
            return CachedStrings[316] ?? Decode(316, 6122, 9);
        }
        public static string StringAt317()
        {
            return CachedStrings[317] ?? Decode(317, 6131, 8);
        }
        public static string StringAt318()
        {
            return CachedStrings[318] ?? Decode(318, 6139, 4);
        }
        public static string StringAt319()
        {
            return CachedStrings[319] ?? Decode(319, 6143, 4);
        }
        public static string StringAt320()
        {
            return CachedStrings[320] ?? Decode(320, 6147, 6);
        }
        /// <summary>
        /// Reads 57 bytes, 6153 through 6209. 6153 &amp; 255 is 9, so the mask on its first byte
        /// was 163, the same as at 1033, because masks repeat every 256 positions. Slot 322 follows
        /// with 49 bytes up to 6258.
        /// </summary>
        public static string StringAt321()
        {
            return CachedStrings[321] ?? Decode(321, 6153, 57);
        }
        public static string StringAt322()
        {
            return CachedStrings[322] ?? Decode(322, 6210, 49);
        }
        public static string StringAt323()
        {
            return CachedStrings[323] ?? Decode(323, 6259, 14);
        }
        public static string StringAt324()
        {
            return CachedStrings[324] ?? Decode(324, 6273, 27);
        }
        public static string StringAt325()
        {
            return CachedStrings[325] ?? Decode(325, 6300, 15);
        }
        /// <summary>
        /// Reads 44 bytes, 6315 through 6358, and slot 327 starts at 6359.
        /// </summary>
        public static string StringAt326()
        {
            return CachedStrings[326] ?? Decode(326, 6315, 44);
        }
        public static string StringAt327()
        {
            return CachedStrings[327] ?? Decode(327, 6359, 12);
        }
        public static string StringAt328()
        {
            return CachedStrings[328] ?? Decode(328, 6371, 11);
        }
        public static string StringAt329()
        {
            return CachedStrings[329] ?? Decode(329, 6382, 11);
        }
        public static string StringAt330()
        {
            return CachedStrings[330] ?? Decode(330, 6393, 27);
        }
        public static string StringAt331()
        {
            return CachedStrings[331] ?? Decode(331, 6420, 19);
        }
        public static string StringAt332()
        {
            return CachedStrings[332] ?? Decode(332, 6439, 8);
        }
        public static string StringAt333()
        {
            return CachedStrings[333] ?? Decode(333, 6447, 6);
        }
        public static string StringAt334()
        {
            return CachedStrings[334] ?? Decode(334, 6453, 34);
        }
        public static string StringAt335()
        {
            return CachedStrings[335] ?? Decode(335, 6487, 39);
        }
        public static string StringAt336()
        {
            return CachedStrings[336] ?? Decode(336, 6526, 11);
        }
        public static string StringAt337()
        {
            return CachedStrings[337] ?? Decode(337, 6537, 6);
        }
        public static string StringAt338()
        {
            return CachedStrings[338] ?? Decode(338, 6543, 14);
        }
        public static string StringAt339()
        {
            return CachedStrings[339] ?? Decode(339, 6557, 9);
        }
        public static string StringAt340()
        {
            return CachedStrings[340] ?? Decode(340, 6566, 27);
        }
        public static string StringAt341()
        {
            return CachedStrings[341] ?? Decode(341, 6593, 35);
        }
        public static string StringAt342()
        {
            return CachedStrings[342] ?? Decode(342, 6628, 31);
        }
        public static string StringAt343()
        {
            return CachedStrings[343] ?? Decode(343, 6659, 32);
        }
        public static string StringAt344()
        {
            return CachedStrings[344] ?? Decode(344, 6691, 9);
        }
        public static string StringAt345()
        {
            return CachedStrings[345] ?? Decode(345, 6700, 18);
        }
        public static string StringAt346()
        {
            return CachedStrings[346] ?? Decode(346, 6718, 11);
        }
        /// <summary>
        /// Reads 43 bytes, 6729 through 6771, and slot 348 starts at 6772.
        /// </summary>
        public static string StringAt347()
        {
            return CachedStrings[347] ?? Decode(347, 6729, 43);
        }
        public static string StringAt348()
        {
            return CachedStrings[348] ?? Decode(348, 6772, 28);
        }
        public static string StringAt349()
        {
            return CachedStrings[349] ?? Decode(349, 6800, 10);
        }
        public static string StringAt350()
        {
            return CachedStrings[350] ?? Decode(350, 6810, 19);
        }
        public static string StringAt351()
        {
            return CachedStrings[351] ?? Decode(351, 6829, 11);
        }
        public static string StringAt352()
        {
            return CachedStrings[352] ?? Decode(352, 6840, 5);
        }
        public static string StringAt353()
        {
            return CachedStrings[353] ?? Decode(353, 6845, 6);
        }
        public static string StringAt354()
        {
            return CachedStrings[354] ?? Decode(354, 6851, 10);
        }
        /// <summary>
        /// Slots 355 through 391 form a run of short slices of one to three bytes, from 6861 up to
        /// 6930, and slot 392 resumes at 6931 with 20 bytes. Each accessor in the run caches its
        /// own slot, so short entries still cost one Decode call the first time.
        /// </summary>
        public static string StringAt355()
        {
            return CachedStrings[355] ?? Decode(355, 6861, 3);
        }
        public static string StringAt356()
        {
            return CachedStrings[356] ?? Decode(356, 6864, 2);
        }
        public static string StringAt357()
        {
            return CachedStrings[357] ?? Decode(357, 6866, 4);
        }
        public static string StringAt358()
        {
            return CachedStrings[358] ?? Decode(358, 6870, 2);
        }
        public static string StringAt359()
        {
            return CachedStrings[359] ?? Decode(359, 6872, 2);
        }
        public static string StringAt360()
        {
            return CachedStrings[360] ?? Decode(360, 6874, 2);
        }
        /// <summary>
        /// One of the single-byte slices in that run: 6876 + 1 = 6877, where slot 362 reads the
        /// next single byte.
        /// </summary>
        public static string StringAt361()
        {
            return CachedStrings[361] ?? Decode(361, 6876, 1);
        }
        public static string StringAt362()
        {
            return CachedStrings[362] ?? Decode(362, 6877, 1);
        }
        public static string StringAt363()
        {
            return CachedStrings[363] ?? Decode(363, 6878, 2);
        }
        public static string StringAt364()
        {
            return CachedStrings[364] ?? Decode(364, 6880, 2);
        }
        public static string StringAt365()
        {
            return CachedStrings[365] ?? Decode(365, 6882, 1);
        }
        public static string StringAt366()
        {
            return CachedStrings[366] ?? Decode(366, 6883, 2);
        }
        public static string StringAt367()
        {
            return CachedStrings[367] ?? Decode(367, 6885, 2);
        }
        public static string StringAt368()
        {
            return CachedStrings[368] ?? Decode(368, 6887, 1);
        }
        public static string StringAt369()
        {
            return CachedStrings[369] ?? Decode(369, 6888, 1);
        }
        public static string StringAt370()
        {
            return CachedStrings[370] ?? Decode(370, 6889, 2);
        }
        public static string StringAt371()
        {
            return CachedStrings[371] ?? Decode(371, 6891, 2);
        }
        public static string StringAt372()
        {
            return CachedStrings[372] ?? Decode(372, 6893, 2);
        }
        public static string StringAt373()
        {
            return CachedStrings[373] ?? Decode(373, 6895, 2);
        }
        public static string StringAt374()
        {
            return CachedStrings[374] ?? Decode(374, 6897, 2);
        }
        public static string StringAt375()
        {
            return CachedStrings[375] ?? Decode(375, 6899, 2);
        }
        public static string StringAt376()
        {
            return CachedStrings[376] ?? Decode(376, 6901, 1);
        }
        public static string StringAt377()
        {
            return CachedStrings[377] ?? Decode(377, 6902, 2);
        }
        public static string StringAt378()
        {
            return CachedStrings[378] ?? Decode(378, 6904, 2);
        }
        public static string StringAt379()
        {
            return CachedStrings[379] ?? Decode(379, 6906, 2);
        }
        public static string StringAt380()
        {
            return CachedStrings[380] ?? Decode(380, 6908, 2);
        }
        public static string StringAt381()
        {
            return CachedStrings[381] ?? Decode(381, 6910, 2);
        }
        public static string StringAt382()
        {
            return CachedStrings[382] ?? Decode(382, 6912, 2);
        }
        public static string StringAt383()
        {
            return CachedStrings[383] ?? Decode(383, 6914, 2);
        }
        public static string StringAt384()
        {
            return CachedStrings[384] ?? Decode(384, 6916, 1);
        }
        public static string StringAt385()
        {
            return CachedStrings[385] ?? Decode(385, 6917, 2);
        }
        public static string StringAt386()
        {
            return CachedStrings[386] ?? Decode(386, 6919, 2);
        }
        public static string StringAt387()
        {
            return CachedStrings[387] ?? Decode(387, 6921, 2);
        }
        public static string StringAt388()
        {
            return CachedStrings[388] ?? Decode(388, 6923, 2);
        }
        public static string StringAt389()
        {
            return CachedStrings[389] ?? Decode(389, 6925, 2);
        }
        public static string StringAt390()
        {
            return CachedStrings[390] ?? Decode(390, 6927, 2);
        }
        public static string StringAt391()
        {
            return CachedStrings[391] ?? Decode(391, 6929, 2);
        }
        /// <summary>
        /// Slots 392 through 395 run 6931 + 20 = 6951, + 24 = 6975, + 34 = 7009, + 31 = 7040, where
        /// slot 396 starts.
        /// </summary>
        public static string StringAt392()
        {
            return CachedStrings[392] ?? Decode(392, 6931, 20);
        }
        public static string StringAt393()
        {
            return CachedStrings[393] ?? Decode(393, 6951, 24);
        }
        public static string StringAt394()
        {
            return CachedStrings[394] ?? Decode(394, 6975, 34);
        }
        public static string StringAt395()
        {
            return CachedStrings[395] ?? Decode(395, 7009, 31);
        }
        public static string StringAt396()
        {
            return CachedStrings[396] ?? Decode(396, 7040, 10);
        }
        public static string StringAt397()
        {
            return CachedStrings[397] ?? Decode(397, 7050, 7);
        }
        public static string StringAt398()
        {
            return CachedStrings[398] ?? Decode(398, 7057, 3);
        }
        public static string StringAt399()
        {
            return CachedStrings[399] ?? Decode(399, 7060, 19);
        }
        public static string StringAt400()
        {
            return CachedStrings[400] ?? Decode(400, 7079, 14);
        }
        public static string StringAt401()
        {
            return CachedStrings[401] ?? Decode(401, 7093, 16);
        }
        public static string StringAt402()
        {
            return CachedStrings[402] ?? Decode(402, 7109, 3);
        }
        public static string StringAt403()
        {
            return CachedStrings[403] ?? Decode(403, 7112, 12);
        }
        public static string StringAt404()
        {
            return CachedStrings[404] ?? Decode(404, 7124, 31);
        }
        public static string StringAt405()
        {
            return CachedStrings[405] ?? Decode(405, 7155, 13);
        }
        public static string StringAt406()
        {
            return CachedStrings[406] ?? Decode(406, 7168, 6);
        }
        public static string StringAt407()
        {
            return CachedStrings[407] ?? Decode(407, 7174, 3);
        }
        public static string StringAt408()
        {
            return CachedStrings[408] ?? Decode(408, 7177, 6);
        }
        public static string StringAt409()
        {
            return CachedStrings[409] ?? Decode(409, 7183, 6);
        }
        public static string StringAt410()
        {
            return CachedStrings[410] ?? Decode(410, 7189, 17);
        }
        /// <summary>
        /// Reads one byte at 7206, and slot 412 starts at 7207.
        /// </summary>
        public static string StringAt411()
        {
            return CachedStrings[411] ?? Decode(411, 7206, 1);
        }
        public static string StringAt412()
        {
            return CachedStrings[412] ?? Decode(412, 7207, 11);
        }
        public static string StringAt413()
        {
            return CachedStrings[413] ?? Decode(413, 7218, 12);
        }
        public static string StringAt414()
        {
            return CachedStrings[414] ?? Decode(414, 7230, 9);
        }
        public static string StringAt415()
        {
            return CachedStrings[415] ?? Decode(415, 7239, 6);
        }
        public static string StringAt416()
        {
            return CachedStrings[416] ?? Decode(416, 7245, 11);
        }
        /// <summary>
        /// Reads 70 bytes, 7256 through 7325, and slot 418 starts at 7326. 7256 &amp; 255 is 88, so
        /// the constructor unmasked the first byte with 88 ^ 170 = 242.
        /// </summary>
        public static string StringAt417()
        {
            return CachedStrings[417] ?? Decode(417, 7256, 70);
        }
        public static string StringAt418()
        {
            return CachedStrings[418] ?? Decode(418, 7326, 32);
        }
        public static string StringAt419()
        {
            return CachedStrings[419] ?? Decode(419, 7358, 25);
        }
        public static string StringAt420()
        {
            return CachedStrings[420] ?? Decode(420, 7383, 29);
        }
        /// <summary>
        /// Reads one byte at 7412, after slot 420 (7383 to 7411), and slot 422 starts at 7413.
        /// </summary>
        public static string StringAt421()
        {
            return CachedStrings[421] ?? Decode(421, 7412, 1);
        }
        public static string StringAt422()
        {
            return CachedStrings[422] ?? Decode(422, 7413, 16);
        }
        public static string StringAt423()
        {
            return CachedStrings[423] ?? Decode(423, 7429, 12);
        }
        public static string StringAt424()
        {
            return CachedStrings[424] ?? Decode(424, 7441, 29);
        }
        public static string StringAt425()
        {
            return CachedStrings[425] ?? Decode(425, 7470, 4);
        }
        public static string StringAt426()
        {
            return CachedStrings[426] ?? Decode(426, 7474, 21);
        }
        public static string StringAt427()
        {
            return CachedStrings[427] ?? Decode(427, 7495, 14);
        }
        public static string StringAt428()
        {
            return CachedStrings[428] ?? Decode(428, 7509, 11);
        }
        public static string StringAt429()
        {
            return CachedStrings[429] ?? Decode(429, 7520, 13);
        }
        public static string StringAt430()
        {
            return CachedStrings[430] ?? Decode(430, 7533, 9);
        }
        public static string StringAt431()
        {
            return CachedStrings[431] ?? Decode(431, 7542, 19);
        }
        public static string StringAt432()
        {
            return CachedStrings[432] ?? Decode(432, 7561, 15);
        }
        public static string StringAt433()
        {
            return CachedStrings[433] ?? Decode(433, 7576, 12);
        }
        public static string StringAt434()
        {
            return CachedStrings[434] ?? Decode(434, 7588, 19);
        }
        public static string StringAt435()
        {
            return CachedStrings[435] ?? Decode(435, 7607, 14);
        }
        public static string StringAt436()
        {
            return CachedStrings[436] ?? Decode(436, 7621, 9);
        }
        public static string StringAt437()
        {
            return CachedStrings[437] ?? Decode(437, 7630, 8);
        }
        public static string StringAt438()
        {
            return CachedStrings[438] ?? Decode(438, 7638, 11);
        }
        public static string StringAt439()
        {
            return CachedStrings[439] ?? Decode(439, 7649, 3);
        }
        public static string StringAt440()
        {
            return CachedStrings[440] ?? Decode(440, 7652, 8);
        }
        public static string StringAt441()
        {
            return CachedStrings[441] ?? Decode(441, 7660, 21);
        }
        public static string StringAt442()
        {
            return CachedStrings[442] ?? Decode(442, 7681, 11);
        }
        /// <summary>
        /// Slots 443 and 444 read 28 and 32 bytes, 7692 to 7719 and 7720 to 7751, and slot 445
        /// starts at 7752.
        /// </summary>
        public static string StringAt443()
        {
            return CachedStrings[443] ?? Decode(443, 7692, 28);
        }
        public static string StringAt444()
        {
            return CachedStrings[444] ?? Decode(444, 7720, 32);
        }
        public static string StringAt445()
        {
            return CachedStrings[445] ?? Decode(445, 7752, 7);
        }
        public static string StringAt446()
        {
            return CachedStrings[446] ?? Decode(446, 7759, 9);
        }
        public static string StringAt447()
        {
            return CachedStrings[447] ?? Decode(447, 7768, 6);
        }
        public static string StringAt448()
        {
            return CachedStrings[448] ?? Decode(448, 7774, 9);
        }
        public static string StringAt449()
        {
            return CachedStrings[449] ?? Decode(449, 7783, 11);
        }
        public static string StringAt450()
        {
            return CachedStrings[450] ?? Decode(450, 7794, 15);
        }
        public static string StringAt451()
        {
            return CachedStrings[451] ?? Decode(451, 7809, 14);
        }
        public static string StringAt452()
        {
            return CachedStrings[452] ?? Decode(452, 7823, 10);
        }
        public static string StringAt453()
        {
            return CachedStrings[453] ?? Decode(453, 7833, 10);
        }
        public static string StringAt454()
        {
            return CachedStrings[454] ?? Decode(454, 7843, 8);
        }
        public static string StringAt455()
        {
            return CachedStrings[455] ?? Decode(455, 7851, 13);
        }
        public static string StringAt456()
        {
            return CachedStrings[456] ?? Decode(456, 7864, 9);
        }
        public static string StringAt457()
        {
            return CachedStrings[457] ?? Decode(457, 7873, 15);
        }
        public static string StringAt458()
        {
            return CachedStrings[458] ?? Decode(458, 7888, 14);
        }
        public static string StringAt459()
        {
            return CachedStrings[459] ?? Decode(459, 7902, 14);
        }
        public static string StringAt460()
        {
            return CachedStrings[460] ?? Decode(460, 7916, 19);
        }
        public static string StringAt461()
        {
            return CachedStrings[461] ?? Decode(461, 7935, 8);
        }
        public static string StringAt462()
        {
            return CachedStrings[462] ?? Decode(462, 7943, 8);
        }
        public static string StringAt463()
        {
            return CachedStrings[463] ?? Decode(463, 7951, 4);
        }
        public static string StringAt464()
        {
            return CachedStrings[464] ?? Decode(464, 7955, 6);
        }
        public static string StringAt465()
        {
            return CachedStrings[465] ?? Decode(465, 7961, 7);
        }
        public static string StringAt466()
        {
            return CachedStrings[466] ?? Decode(466, 7968, 10);
        }
        public static string StringAt467()
        {
            return CachedStrings[467] ?? Decode(467, 7978, 16);
        }
        public static string StringAt468()
        {
            return CachedStrings[468] ?? Decode(468, 7994, 9);
        }
        public static string StringAt469()
        {
            return CachedStrings[469] ?? Decode(469, 8003, 10);
        }
        public static string StringAt470()
        {
            return CachedStrings[470] ?? Decode(470, 8013, 10);
        }
        /// <summary>
        /// Reads 27 bytes, 8023 through 8049, and slot 472 starts at 8050.
        /// </summary>
        public static string StringAt471()
        {
            return CachedStrings[471] ?? Decode(471, 8023, 27);
        }
        public static string StringAt472()
        {
            return CachedStrings[472] ?? Decode(472, 8050, 17);
        }
        public static string StringAt473()
        {
            return CachedStrings[473] ?? Decode(473, 8067, 16);
        }
        public static string StringAt474()
        {
            return CachedStrings[474] ?? Decode(474, 8083, 4);
        }
        public static string StringAt475()
        {
            return CachedStrings[475] ?? Decode(475, 8087, 3);
        }
        public static string StringAt476()
        {
            return CachedStrings[476] ?? Decode(476, 8090, 5);
        }
        public static string StringAt477()
        {
            return CachedStrings[477] ?? Decode(477, 8095, 8);
        }
        public static string StringAt478()
        {
            return CachedStrings[478] ?? Decode(478, 8103, 4);
        }
        public static string StringAt479()
        {
            return CachedStrings[479] ?? Decode(479, 8107, 25);
        }
        public static string StringAt480()
        {
            return CachedStrings[480] ?? Decode(480, 8132, 24);
        }
        /// <summary>
        /// Reads 36 bytes, 8156 through 8191. 8156 &amp; 255 is 220, so its first mask was 220 ^
        /// 170 = 118, and its last byte, at 8191, used 255 ^ 170 = 85.
        /// </summary>
        public static string StringAt481()
        {
            return CachedStrings[481] ?? Decode(481, 8156, 36);
        }
        /// <summary>
        /// Starts at 8192, a multiple of 256, so its first byte's mask is 0 ^ 170 = 170, the same
        /// as for byte 0. Masks repeat every 256 positions because the byte cast keeps only the low
        /// 8 bits of the index. The slice reads 16 bytes, up to 8207.
        /// </summary>
        public static string StringAt482()
        {
            return CachedStrings[482] ?? Decode(482, 8192, 16);
        }
        public static string StringAt483()
        {
            return CachedStrings[483] ?? Decode(483, 8208, 15);
        }
        public static string StringAt484()
        {
            return CachedStrings[484] ?? Decode(484, 8223, 19);
        }
        public static string StringAt485()
        {
            return CachedStrings[485] ?? Decode(485, 8242, 8);
        }
        public static string StringAt486()
        {
            return CachedStrings[486] ?? Decode(486, 8250, 5);
        }
        public static string StringAt487()
        {
            return CachedStrings[487] ?? Decode(487, 8255, 4);
        }
        public static string StringAt488()
        {
            return CachedStrings[488] ?? Decode(488, 8259, 13);
        }
        public static string StringAt489()
        {
            return CachedStrings[489] ?? Decode(489, 8272, 15);
        }
        public static string StringAt490()
        {
            return CachedStrings[490] ?? Decode(490, 8287, 6);
        }
        public static string StringAt491()
        {
            return CachedStrings[491] ?? Decode(491, 8293, 4);
        }
        public static string StringAt492()
        {
            return CachedStrings[492] ?? Decode(492, 8297, 12);
        }
        public static string StringAt493()
        {
            return CachedStrings[493] ?? Decode(493, 8309, 4);
        }
        public static string StringAt494()
        {
            return CachedStrings[494] ?? Decode(494, 8313, 9);
        }
        public static string StringAt495()
        {
            return CachedStrings[495] ?? Decode(495, 8322, 9);
        }
        public static string StringAt496()
        {
            return CachedStrings[496] ?? Decode(496, 8331, 26);
        }
        public static string StringAt497()
        {
            return CachedStrings[497] ?? Decode(497, 8357, 9);
        }
        public static string StringAt498()
        {
            return CachedStrings[498] ?? Decode(498, 8366, 28);
        }
        public static string StringAt499()
        {
            return CachedStrings[499] ?? Decode(499, 8394, 12);
        }
        public static string StringAt500()
        {
            return CachedStrings[500] ?? Decode(500, 8406, 5);
        }
        public static string StringAt501()
        {
            return CachedStrings[501] ?? Decode(501, 8411, 8);
        }
        public static string StringAt502()
        {
            return CachedStrings[502] ?? Decode(502, 8419, 9);
        }
        public static string StringAt503()
        {
            return CachedStrings[503] ?? Decode(503, 8428, 18);
        }
        public static string StringAt504()
        {
            return CachedStrings[504] ?? Decode(504, 8446, 7);
        }
        public static string StringAt505()
        {
            return CachedStrings[505] ?? Decode(505, 8453, 10);
        }
        /// <summary>
        /// Reads one byte at 8463, and slot 507 starts at 8464.
        /// </summary>
        public static string StringAt506()
        {
            return CachedStrings[506] ?? Decode(506, 8463, 1);
        }
        public static string StringAt507()
        {
            return CachedStrings[507] ?? Decode(507, 8464, 10);
        }
        public static string StringAt508()
        {
            return CachedStrings[508] ?? Decode(508, 8474, 7);
        }
        public static string StringAt509()
        {
            return CachedStrings[509] ?? Decode(509, 8481, 27);
        }
        public static string StringAt510()
        {
            return CachedStrings[510] ?? Decode(510, 8508, 17);
        }
        public static string StringAt511()
        {
            return CachedStrings[511] ?? Decode(511, 8525, 20);
        }
        /// <summary>
        /// Two bytes, 8545 and 8546, and slot 513 starts at 8547.
        /// </summary>
        public static string StringAt512()
        {
            return CachedStrings[512] ?? Decode(512, 8545, 2);
        }
        public static string StringAt513()
        {
            return CachedStrings[513] ?? Decode(513, 8547, 7);
        }
        public static string StringAt514()
        {
            return CachedStrings[514] ?? Decode(514, 8554, 25);
        }
        /// <summary>
        /// Reads 39 bytes, 8579 through 8617, and slot 516 starts at 8618.
        /// </summary>
        public static string StringAt515()
        {
            return CachedStrings[515] ?? Decode(515, 8579, 39);
        }
        /// <summary>
        /// Reads 91 bytes, 8618 through 8708, one of the longest slices in the table, and slot 517
        /// starts at 8709. 8618 &amp; 255 is 170, so the mask on its first byte is 170 ^ 170 = 0,
        /// and the constructor left that stored byte unchanged.
        /// </summary>
        public static string StringAt516()
        {
            return CachedStrings[516] ?? Decode(516, 8618, 91);
        }
        public static string StringAt517()
        {
            return CachedStrings[517] ?? Decode(517, 8709, 36);
        }
        public static string StringAt518()
        {
            return CachedStrings[518] ?? Decode(518, 8745, 30);
        }
        public static string StringAt519()
        {
            return CachedStrings[519] ?? Decode(519, 8775, 23);
        }
        public static string StringAt520()
        {
            return CachedStrings[520] ?? Decode(520, 8798, 9);
        }
        public static string StringAt521()
        {
            return CachedStrings[521] ?? Decode(521, 8807, 12);
        }
        public static string StringAt522()
        {
            return CachedStrings[522] ?? Decode(522, 8819, 2);
        }
        /// <summary>
        /// Slots 523 through 527 read 7 bytes each, starting at 8821, 8828, 8835, 8842 and 8849, so
        /// slot 528 starts at 8856.
        /// </summary>
        public static string StringAt523()
        {
            return CachedStrings[523] ?? Decode(523, 8821, 7);
        }
        public static string StringAt524()
        {
            return CachedStrings[524] ?? Decode(524, 8828, 7);
        }
        public static string StringAt525()
        {
            return CachedStrings[525] ?? Decode(525, 8835, 7);
        }
        public static string StringAt526()
        {
            return CachedStrings[526] ?? Decode(526, 8842, 7);
        }
        public static string StringAt527()
        {
            return CachedStrings[527] ?? Decode(527, 8849, 7);
        }
        public static string StringAt528()
        {
            return CachedStrings[528] ?? Decode(528, 8856, 2);
        }
        public static string StringAt529()
        {
            return CachedStrings[529] ?? Decode(529, 8858, 9);
        }
        public static string StringAt530()
        {
            return CachedStrings[530] ?? Decode(530, 8867, 8);
        }
        public static string StringAt531()
        {
            return CachedStrings[531] ?? Decode(531, 8875, 9);
        }
        public static string StringAt532()
        {
            return CachedStrings[532] ?? Decode(532, 8884, 10);
        }
        public static string StringAt533()
        {
            return CachedStrings[533] ?? Decode(533, 8894, 5);
        }
        /// <summary>
        /// Reads 37 bytes, 8899 through 8935, and slot 535 starts at 8936.
        /// </summary>
        public static string StringAt534()
        {
            return CachedStrings[534] ?? Decode(534, 8899, 37);
        }
        public static string StringAt535()
        {
            return CachedStrings[535] ?? Decode(535, 8936, 18);
        }
        public static string StringAt536()
        {
            return CachedStrings[536] ?? Decode(536, 8954, 10);
        }
        public static string StringAt537()
        {
            return CachedStrings[537] ?? Decode(537, 8964, 28);
        }
        public static string StringAt538()
        {
            return CachedStrings[538] ?? Decode(538, 8992, 10);
        }
        /// <summary>
        /// Reads 61 bytes, 9002 through 9062, and slot 540 starts at 9063.
        /// </summary>
        public static string StringAt539()
        {
            return CachedStrings[539] ?? Decode(539, 9002, 61);
        }
        public static string StringAt540()
        {
            return CachedStrings[540] ?? Decode(540, 9063, 30);
        }
        /// <summary>
        /// Reads 54 bytes, 9093 through 9146, and slot 542 starts at 9147.
        /// </summary>
        public static string StringAt541()
        {
            return CachedStrings[541] ?? Decode(541, 9093, 54);
        }
        public static string StringAt542()
        {
            return CachedStrings[542] ?? Decode(542, 9147, 8);
        }
        public static string StringAt543()
        {
            return CachedStrings[543] ?? Decode(543, 9155, 24);
        }
        /// <summary>
        /// Reads a single byte at 9179, between slot 543 (9155 to 9178) and slot 545 (from 9180).
        /// </summary>
        public static string StringAt544()
        {
            return CachedStrings[544] ?? Decode(544, 9179, 1);
        }
        public static string StringAt545()
        {
            return CachedStrings[545] ?? Decode(545, 9180, 29);
        }
        public static string StringAt546()
        {
            return CachedStrings[546] ?? Decode(546, 9209, 16);
        }
        public static string StringAt547()
        {
            return CachedStrings[547] ?? Decode(547, 9225, 3);
        }
        public static string StringAt548()
        {
            return CachedStrings[548] ?? Decode(548, 9228, 6);
        }
        public static string StringAt549()
        {
            return CachedStrings[549] ?? Decode(549, 9234, 4);
        }
        public static string StringAt550()
        {
            return CachedStrings[550] ?? Decode(550, 9238, 5);
        }
        public static string StringAt551()
        {
            return CachedStrings[551] ?? Decode(551, 9243, 7);
        }
        public static string StringAt552()
        {
            return CachedStrings[552] ?? Decode(552, 9250, 8);
        }
        public static string StringAt553()
        {
            return CachedStrings[553] ?? Decode(553, 9258, 10);
        }
        public static string StringAt554()
        {
            return CachedStrings[554] ?? Decode(554, 9268, 11);
        }
        /// <summary>
        /// Slots 555, 556 and 557 run 9279 + 29 = 9308, + 23 = 9331, + 29 = 9360, where slot 558
        /// starts.
        /// </summary>
        public static string StringAt555()
        {
            return CachedStrings[555] ?? Decode(555, 9279, 29);
        }
        public static string StringAt556()
        {
            return CachedStrings[556] ?? Decode(556, 9308, 23);
        }
        public static string StringAt557()
        {
            return CachedStrings[557] ?? Decode(557, 9331, 29);
        }
        /// <summary>
        /// Slots 558, 559 and 560 read 9 bytes each, at 9360, 9369 and 9378, and slot 561 starts at
        /// 9387.
        /// </summary>
        public static string StringAt558()
        {
            return CachedStrings[558] ?? Decode(558, 9360, 9);
        }
        public static string StringAt559()
        {
            return CachedStrings[559] ?? Decode(559, 9369, 9);
        }
        public static string StringAt560()
        {
            return CachedStrings[560] ?? Decode(560, 9378, 9);
        }
        public static string StringAt561()
        {
            return CachedStrings[561] ?? Decode(561, 9387, 13);
        }
        public static string StringAt562()
        {
            return CachedStrings[562] ?? Decode(562, 9400, 9);
        }
        /// <summary>
        /// Slots 563 and 564 read 29 and 27 bytes: 9409 + 29 = 9438 and 9438 + 27 = 9465, where the
        /// final slot starts.
        /// </summary>
        public static string StringAt563()
        {
            return CachedStrings[563] ?? Decode(563, 9409, 29);
        }
        public static string StringAt564()
        {
            return CachedStrings[564] ?? Decode(564, 9438, 27);
        }
        /// <summary>
        /// Last entry: 24 bytes from 9465 to 9488. No accessor reads beyond it, so 9489 is the
        /// smallest array length every accessor can work with, and a shorter array makes this
        /// Decode throw. 9465 &amp; 255 is 249, so its first byte's mask is 249 ^ 170 = 83.
        /// </summary>
        public static string StringAt565()
        {
            return CachedStrings[565] ?? Decode(565, 9465, 24);
        }
        /// <summary>
        /// Type initializer: the runtime runs it once, before the first access to any static
        /// member, so every accessor sees the cache array and the already unmasked bytes. If it
        /// throws, the type cannot be used, and later accesses raise TypeInitializationException.
        /// </summary>
        static StringTable()
        {
            // The 566 slots match accessors StringAt0 through StringAt565. A new reference array
            // starts with every slot null, so every first call decodes. An index of 566 or more
            // would throw IndexOutOfRangeException in the accessor before Decode runs.
            CachedStrings = new string[566];
            // Masked bytes of all entries, in offset order. The byte at position i equals the
            // plain byte XOR (i & 255) XOR 170, and the loop below reverses that. Inserting or
            // removing a byte shifts the positions, and so the masks, of every later byte, so
            // every later value must be re-masked and every later accessor offset moved.
            EncodedBytes = new byte[] {
                235, 239, 231, 239, 239, 230, 140, 254, 199, 198, 212, 201, 212, 200, 209, 194, 210, 155, 251, 213, 215, 218, 210, 201, 209, 220, 221, 159, 215, 211, 219, 211, 235, 226, 166, 250, 235, 234, 161, 249, 237, 228, 229, 245, 238, 226, 246, 171, 246, 244, 251, 248, 242, 178, 236, 241, 243, 234, 245, 227, 167, 244, 251, 248, 196, 138, 140, 134, 136, 142, 133, 195, 145, 134, 133, 204, 146, 136, 131, 128, 142, 147, 157, 139, 208, 147, 147, 158, 147, 159, 221, 129, 154, 150, 141, 144, 184, 249, 171, 166,
                163, 225, 173, 169, 173, 165, 161, 168, 232, 180, 161, 160, 247, 175, 183, 190, 187, 171, 180, 184, 160, 253, 188, 190, 181, 182, 184, 248, 90, 71, 73, 80, 75, 93, 31, 0, 15, 66, 83, 85, 11, 70, 81, 81, 85, 22, 84, 92, 72, 90, 80, 16, 70, 86, 67, 69, 27, 26, 85, 70, 126, 38, 122, 102, 97, 98, 33, 120, 107, 46, 116, 100, 117, 115, 41, 40, 123, 104, 108, 52, 108, 112, 115, 112, 63, 118, 102, 120, 114, 114, 122, 118, 15, 70, 69, 8, 29, 27, 65, 31,
                13, 12, 13, 76, 18, 6, 3, 72, 14, 30, 11, 13, 83, 82, 29, 14, 6, 94, 17, 29, 26, 90, 25, 26, 46, 46, 59, 100, 58, 42, 63, 57, 111, 110, 33, 50, 50, 106, 40, 42, 57, 58, 52, 116, 54, 48, 47, 41, 127, 126, 49, 34, 34, 122, 56, 58, 201, 202, 196, 132, 218, 202, 223, 217, 143, 142, 193, 210, 210, 138, 200, 202, 217, 218, 212, 148, 212, 208, 213, 211, 243, 198, 196, 222, 219, 214, 192, 220, 233, 171, 228, 230, 237, 238, 224, 173, 162, 241, 229, 240,
                243, 226, 247, 241, 255, 255, 184, 251, 231, 191, 240, 252, 231, 253, 243, 249, 182, 241, 248, 244, 141, 197, 169, 173, 161, 169, 173, 164, 194, 176, 133, 132, 146, 143, 150, 138, 143, 156, 144, 217, 146, 144, 157, 153, 151, 151, 222, 130, 149, 153, 184, 144, 188, 174, 164, 154, 171, 163, 169, 174, 182, 227, 165, 175, 178, 162, 182, 160, 190, 251, 172, 177, 187, 255, 180, 168, 176, 253, 145, 164, 162, 184, 185, 180, 94, 66, 75, 9, 93, 78, 65, 72, 15, 79, 69, 87, 67, 75, 4, 81,
                95, 72, 76, 25, 91, 81, 72, 88, 64, 90, 94, 86, 22, 85, 65, 92, 102, 127, 37, 96, 96, 47, 96, 104, 116, 102, 108, 33, 52, 42, 92, 43, 40, 54, 64, 88, 107, 107, 115, 112, 115, 103, 121, 114, 54, 100, 117, 120, 15, 70, 4, 12, 24, 10, 0, 77, 22, 6, 19, 21, 70, 14, 10, 12, 14, 18, 25, 21, 23, 5, 25, 25, 82, 7, 24, 20, 86, 25, 21, 1, 35, 61, 45, 105, 29, 59, 45, 63, 54, 99, 51, 53, 39, 51, 33, 107, 27, 46, 44, 54,
                51, 62, 40, 52, 49, 115, 35, 48, 59, 50, 121, 57, 207, 221, 205, 197, 142, 219, 201, 222, 214, 131, 211, 200, 193, 201, 197, 201, 223, 223, 152, 215, 223, 203, 213, 203, 215, 147, 215, 208, 219, 210, 196, 217, 235, 242, 168, 250, 250, 238, 254, 249, 184, 163, 243, 245, 231, 243, 225, 184, 182, 187, 249, 236, 234, 240, 236, 241, 243, 234, 173, 191, 230, 251, 245, 236, 143, 153, 217, 153, 130, 142, 149, 136, 144, 209, 129, 133, 137, 129, 133, 140, 215, 136, 157, 156, 211, 139, 147, 154,
                151, 135, 152, 148, 132, 218, 217, 134, 171, 166, 173, 228, 162, 170, 186, 168, 174, 238, 238, 177, 168, 160, 133, 176, 174, 180, 181, 184, 170, 182, 191, 253, 161, 178, 189, 180, 251, 187, 177, 163, 79, 71, 8, 90, 77, 93, 73, 72, 76, 80, 72, 78, 82, 29, 4, 100, 79, 79, 87, 84, 95, 75, 85, 94, 18, 95, 95, 82, 87, 91, 20, 65, 111, 120, 124, 41, 125, 108, 126, 104, 103, 109, 115, 105, 105, 115, 62, 37, 79, 82, 117, 80, 112, 108, 104, 124, 124, 112, 117, 69,
                121, 112, 115, 121, 15, 60, 1, 7, 10, 0, 27, 44, 23, 23, 15, 12, 7, 19, 13, 6, 90, 23, 23, 26, 31, 19, 92, 9, 23, 0, 4, 81, 21, 27, 27, 6, 47, 47, 104, 61, 38, 42, 108, 0, 45, 39, 96, 12, 39, 41, 37, 34, 63, 41, 120, 46, 55, 49, 56, 50, 37, 125, 19, 62, 35, 59, 48, 117, 196, 196, 220, 137, 205, 195, 195, 222, 199, 131, 212, 201, 195, 135, 233, 202, 222, 155, 245, 216, 208, 222, 219, 216, 192, 147, 196, 212, 197, 195, 148, 194, 227, 229,
                236, 230, 249, 181, 172, 194, 242, 230, 238, 228, 226, 167, 240, 237, 255, 187, 213, 246, 250, 191, 209, 252, 252, 242, 247, 244, 228, 183, 227, 252, 132, 143, 135, 158, 206, 137, 131, 159, 194, 151, 136, 132, 198, 139, 139, 134, 155, 151, 216, 141, 155, 140, 136, 221, 147, 131, 128, 223, 181, 152, 129, 153, 174, 235, 166, 166, 186, 239, 163, 189, 167, 173, 224, 181, 174, 162, 228, 136, 181, 191, 248, 148, 191, 177, 189, 186, 183, 161, 240, 165, 179, 164, 160, 245, 93, 66, 70, 77, 65, 88,
                22, 13, 117, 66, 73, 85, 79, 73, 67, 5, 92, 84, 74, 25, 109, 75, 89, 92, 95, 29, 96, 93, 87, 78, 81, 71, 42, 58, 88, 101, 111, 118, 105, 127, 34, 49, 83, 117, 99, 102, 105, 37, 116, 116, 108, 57, 108, 122, 125, 121, 107, 81, 113, 114, 125, 112, 102, 122, 31, 5, 12, 73, 27, 31, 8, 12, 22, 6, 19, 65, 3, 9, 5, 7, 22, 30, 28, 89, 13, 16, 92, 15, 23, 30, 31, 5, 19, 87, 25, 26, 62, 34, 39, 39, 110, 44, 35, 35, 54, 42,
                46, 52, 35, 52, 100, 50, 50, 50, 52, 60, 126, 30, 24, 18, 20, 18, 25, 113, 63, 36, 116, 32, 196, 205, 199, 202, 219, 220, 201, 201, 140, 240, 212, 196, 199, 202, 132, 204, 201, 155, 214, 214, 202, 159, 206, 216, 211, 215, 201, 159, 150, 251, 213, 192, 228, 232, 224, 169, 250, 231, 254, 226, 247, 228, 232, 161, 213, 243, 225, 228, 247, 181, 208, 246, 237, 235, 245, 243, 245, 189, 176, 214, 255, 225, 241, 181, 186, 135, 137, 144, 139, 157, 204, 223, 194, 154, 143, 148, 148, 199, 183, 145,
                159, 154, 149, 217, 183, 187, 210, 181, 157, 128, 132, 152, 152, 144, 212, 148, 185, 235, 155, 189, 171, 174, 161, 237, 139, 135, 224, 132, 168, 179, 161, 183, 250, 139, 180, 184, 167, 186, 174, 253, 227, 244, 163, 241, 160, 182, 184, 188, 78, 11, 123, 93, 75, 78, 65, 13, 107, 103, 14, 98, 73, 73, 74, 64, 89, 79, 81, 87, 89, 31, 72, 82, 18, 29, 30, 31, 124, 88, 93, 91, 99, 101, 111, 41, 102, 96, 127, 121, 34, 80, 116, 100, 103, 106, 36, 76, 94, 59, 84, 118,
                125, 126, 112, 61, 66, 127, 113, 104, 115, 101, 52, 36, 74, 28, 9, 0, 26, 6, 2, 10, 66, 5, 15, 19, 70, 55, 8, 4, 3, 30, 10, 89, 76, 81, 48, 18, 17, 18, 28, 81, 38, 27, 21, 12, 47, 57, 104, 123, 110, 44, 35, 35, 44, 38, 35, 53, 47, 41, 35, 101, 46, 52, 120, 9, 50, 62, 37, 56, 32, 115, 97, 127, 26, 56, 55, 52, 198, 139, 136, 197, 199, 220, 216, 200, 204, 202, 206, 198, 134, 200, 202, 133, 139, 137, 143, 151, 142, 145, 140, 147,
                131, 137, 252, 222, 213, 214, 216, 149, 230, 226, 230, 226, 174, 233, 237, 228, 238, 230, 228, 187, 166, 203, 235, 230, 251, 247, 184, 245, 247, 241, 247, 189, 225, 231, 255, 225, 230, 242, 240, 187, 202, 185, 141, 154, 155, 130, 133, 131, 133, 195, 143, 143, 138, 142, 138, 128, 218, 147, 151, 138, 138, 209, 176, 146, 145, 146, 156, 209, 130, 128, 155, 216, 163, 165, 187, 189, 175, 161, 175, 168, 226, 175, 169, 175, 173, 231, 183, 177, 181, 171, 168, 188, 186, 241, 144, 178, 177, 178, 188, 241,
                166, 178, 177, 167, 10, 95, 65, 68, 75, 75, 12, 66, 87, 87, 14, 1, 116, 66, 71, 74, 84, 85, 93, 90, 74, 86, 82, 90, 28, 29, 30, 97, 83, 82, 70, 21, 126, 98, 101, 108, 106, 47, 99, 120, 118, 45, 32, 83, 99, 100, 107, 107, 116, 126, 123, 109, 119, 113, 123, 51, 60, 61, 92, 94, 85, 86, 88, 53, 80, 75, 43, 6, 0, 1, 9, 14, 22, 6, 4, 91, 70, 48, 5, 12, 14, 18, 22, 30, 49, 49, 48, 52, 60, 54, 74, 81, 53, 24, 26, 27,
                47, 40, 60, 44, 42, 111, 56, 34, 98, 19, 44, 32, 63, 34, 54, 101, 104, 20, 22, 21, 23, 17, 25, 103, 114, 4, 49, 56, 34, 62, 58, 50, 138, 205, 199, 219, 142, 255, 192, 204, 219, 198, 210, 129, 148, 232, 234, 233, 243, 245, 253, 131, 158, 251, 213, 206, 209, 220, 222, 223, 211, 212, 192, 208, 238, 217, 237, 232, 234, 246, 162, 173, 202, 236, 243, 245, 166, 232, 246, 165, 240, 244, 241, 247, 190, 254, 188, 237, 254, 242, 233, 244, 228, 185, 199, 225, 143, 138, 133, 201,
                190, 221, 188, 205, 144, 134, 140, 128, 159, 199, 150, 128, 155, 159, 129, 217, 152, 144, 142, 221, 187, 148, 158, 158, 132, 146, 144, 213, 154, 249, 152, 233, 188, 170, 189, 184, 167, 176, 180, 225, 177, 175, 173, 169, 191, 251, 185, 249, 178, 176, 191, 188, 190, 243, 188, 184, 184, 188, 244, 188, 89, 11, 73, 74, 90, 70, 90, 72, 12, 106, 71, 79, 73, 85, 65, 65, 26, 78, 86, 92, 70, 79, 89, 94, 70, 86, 84, 17, 102, 5, 100, 21, 120, 110, 121, 124, 107, 124, 120, 45,
                100, 113, 111, 108, 38, 79, 107, 118, 110, 59, 121, 117, 108, 122, 125, 121, 107, 51, 120, 112, 101, 55, 117, 53, 26, 14, 13, 27, 85, 79, 5, 10, 12, 12, 18, 4, 2, 71, 52, 0, 31, 9, 88, 24, 29, 28, 25, 13, 6, 22, 20, 95, 86, 52, 27, 27, 36, 46, 43, 61, 39, 33, 43, 99, 108, 109, 19, 53, 35, 38, 41, 101, 10, 105, 8, 121, 56, 62, 53, 49, 55, 55, 106, 113, 26, 56, 55, 52, 198, 139, 218, 204, 205, 202, 197, 219, 199, 131, 198, 192,
                207, 203, 193, 193, 128, 155, 152, 218, 209, 209, 210, 216, 209, 199, 213, 213, 152, 244, 219, 219, 228, 238, 235, 253, 235, 235, 172, 249, 237, 163, 160, 226, 233, 233, 234, 224, 249, 239, 253, 253, 190, 235, 243, 189, 230, 251, 245, 177, 249, 227, 252, 240, 152, 203, 169, 173, 161, 169, 173, 164, 194, 148, 137, 143, 130, 136, 147, 203, 169, 143, 157, 152, 147, 223, 140, 152, 151, 129, 208, 189, 153, 148, 149, 153, 234, 187, 173, 172, 188, 239, 168, 164, 177, 160, 175, 175, 168, 162, 167, 177,
                191, 191, 246, 249, 137, 190, 181, 169, 187, 189, 183, 241, 176, 184, 166, 245, 88, 78, 75, 70, 64, 65, 73, 78, 86, 74, 79, 79, 8, 119, 65, 64, 72, 27, 92, 80, 77, 92, 83, 83, 92, 86, 83, 69, 83, 83, 26, 73, 88, 110, 101, 102, 122, 106, 44, 125, 112, 102, 115, 100, 104, 100, 97, 37, 121, 115, 121, 119, 121, 122, 120, 39, 50, 51, 66, 116, 123, 120, 96, 112, 74, 10, 24, 25, 11, 14, 30, 12, 12, 0, 5, 65, 19, 23, 0, 4, 14, 30, 28, 67,
                94, 12, 12, 15, 27, 7, 21, 2, 75, 88, 88, 85, 58, 42, 58, 61, 39, 44, 32, 40, 49, 126, 18, 36, 43, 40, 48, 32, 122, 52, 42, 59, 55, 43, 124, 57, 59, 33, 53, 50, 34, 62, 59, 59, 144, 139, 203, 197, 193, 204, 199, 218, 203, 208, 197, 194, 201, 210, 202, 209, 223, 201, 219, 213, 209, 220, 215, 202, 219, 192, 213, 253, 217, 212, 213, 217, 217, 255, 237, 232, 227, 175, 254, 232, 239, 236, 244, 228, 166, 243, 246, 228, 244, 232, 254, 246, 236, 242, 188, 238,
                230, 225, 245, 240, 251, 183, 230, 240, 137, 142, 129, 159, 139, 139, 204, 140, 150, 195, 214, 209, 198, 175, 158, 223, 218, 146, 150, 174, 145, 141, 144, 153, 207, 186, 151, 159, 153, 133, 145, 145, 234, 166, 169, 165, 168, 160, 190, 160, 167, 167, 224, 177, 170, 166, 189, 160, 168, 251, 168, 184, 189, 180, 185, 169, 232, 243, 163, 178, 184, 144, 181, 184, 79, 88, 75, 71, 109, 99, 127, 122, 77, 81, 76, 69, 6, 84, 80, 68, 78, 94, 24, 90, 86, 94, 82, 90, 87, 87, 10, 17,
                69, 84, 81, 91, 111, 54, 36, 41, 125, 118, 98, 110, 106, 113, 111, 111, 111, 125, 97, 97, 39, 55, 56, 127, 114, 112, 115, 111, 97, 46, 92, 126, 117, 118, 120, 53, 24, 14, 5, 6, 26, 10, 76, 0, 13, 21, 5, 12, 3, 9, 16, 69, 24, 26, 11, 28, 18, 22, 18, 24, 82, 1, 21, 18, 25, 5, 16, 16, 46, 101, 101, 59, 43, 34, 35, 57, 39, 110, 45, 46, 48, 34, 32, 107, 42, 53, 63, 11, 59, 50, 51, 41, 55, 115, 32, 61, 55, 46, 49, 39,
                138, 198, 199, 223, 203, 194, 201, 195, 214, 131, 196, 196, 210, 194, 199, 209, 223, 223, 131, 153, 205, 220, 206, 216, 215, 221, 195, 217, 217, 195, 142, 149, 199, 238, 233, 250, 251, 253, 233, 233, 162, 240, 244, 224, 228, 235, 225, 165, 232, 254, 245, 246, 234, 250, 188, 238, 230, 242, 228, 244, 182, 229, 241, 246, 143, 130, 158, 140, 206, 157, 141, 153, 135, 217, 192, 209, 200, 215, 196, 149, 155, 152, 147, 156, 138, 140, 211, 142, 220, 160, 149, 159, 146, 215, 146, 148, 163, 167, 173, 173,
                244, 239, 164, 184, 160, 142, 161, 168, 168, 231, 140, 176, 184, 180, 182, 181, 183, 177, 185, 231, 190, 182, 166, 180, 186, 237, 181, 245, 70, 78, 94, 76, 66, 90, 66, 70, 76, 76, 87, 79, 85, 68, 74, 102, 91, 87, 81, 91, 76, 94, 72, 84, 93, 93, 83, 80, 90, 94, 86, 71, 107, 127, 97, 102, 96, 76, 109, 97, 107, 97, 114, 96, 114, 110, 107, 107, 117, 117, 116, 112, 112, 122, 49, 127, 96, 124, 103, 98, 115, 101, 91, 123, 6, 2, 6, 12, 78, 35, 9, 27,
                7, 15, 19, 18, 5, 2, 10, 0, 64, 36, 59, 22, 18, 16, 14, 49, 27, 20, 24, 5, 32, 24, 29, 17, 26, 42, 36, 44, 58, 59, 41, 99, 5, 47, 41, 53, 50, 34, 54, 8, 53, 63, 61, 119, 12, 58, 56, 31, 62, 38, 53, 29, 63, 48, 60, 33, 252, 196, 193, 205, 254, 206, 192, 200, 214, 215, 197, 143, 225, 198, 200, 196, 194, 194, 234, 208, 208, 216, 241, 210, 214, 214, 158, 253, 223, 208, 220, 193, 220, 228, 225, 237, 222, 238, 224, 232, 246, 247, 229, 175,
                213, 236, 237, 235, 215, 244, 252, 252, 176, 211, 245, 250, 250, 231, 198, 254, 255, 243, 196, 244, 134, 142, 156, 157, 139, 193, 181, 132, 140, 186, 129, 143, 129, 177, 133, 151, 147, 154, 150, 141, 208, 179, 149, 154, 154, 135, 166, 158, 159, 147, 164, 148, 166, 174, 188, 189, 171, 225, 139, 161, 171, 183, 180, 164, 180, 132, 171, 169, 181, 169, 246, 139, 183, 177, 187, 242, 128, 186, 190, 182, 141, 155, 189, 178, 66, 95, 126, 70, 71, 75, 124, 76, 78, 70, 84, 85, 67, 120, 116, 73,
                91, 85, 93, 77, 121, 83, 85, 73, 70, 86, 66, 125, 95, 80, 92, 65, 92, 100, 97, 109, 94, 110, 96, 104, 118, 119, 101, 94, 65, 102, 104, 100, 98, 98, 74, 112, 112, 120, 93, 105, 102, 114, 115, 121, 123, 114, 122, 97, 62, 4, 7, 73, 3, 14, 2, 20, 66, 17, 5, 12, 9, 19, 1, 69, 22, 26, 1, 28, 12, 95, 12, 18, 1, 22, 3, 95, 34, 24, 27, 85, 39, 42, 38, 48, 110, 61, 41, 32, 45, 55, 37, 97, 53, 55, 54, 44, 46, 62, 120, 53,
                63, 38, 57, 47, 33, 125, 4, 62, 57, 119, 57, 52, 196, 210, 136, 219, 203, 194, 195, 217, 199, 131, 204, 200, 200, 194, 132, 201, 219, 194, 221, 203, 205, 145, 232, 210, 221, 147, 221, 208, 216, 206, 148, 199, 239, 230, 231, 253, 235, 175, 252, 236, 240, 247, 233, 226, 234, 226, 164, 233, 251, 226, 253, 235, 237, 177, 191, 167, 182, 200, 205, 195, 243, 246, 248, 225, 131, 134, 141, 201, 166, 154, 142, 205, 176, 134, 141, 142, 146, 130, 196, 181, 150, 154, 129, 156, 140, 173, 153, 144,
                157, 135, 149, 209, 176, 158, 134, 144, 152, 174, 165, 166, 186, 170, 236, 132, 161, 166, 134, 168, 180, 162, 133, 150, 142, 251, 138, 188, 179, 176, 168, 184, 242, 128, 160, 163, 191, 163, 177, 245, 107, 120, 124, 9, 124, 74, 65, 66, 86, 70, 0, 98, 83, 84, 80, 74, 87, 27, 107, 73, 76, 86, 72, 88, 18, 27, 121, 95, 69, 67, 85, 91, 105, 110, 33, 93, 111, 102, 96, 94, 114, 98, 114, 106, 117, 68, 107, 119, 127, 90, 75, 77, 62, 77, 121, 112, 125, 103, 117, 49,
                66, 101, 117, 124, 6, 75, 44, 28, 29, 27, 45, 62, 54, 67, 46, 0, 18, 14, 18, 0, 90, 41, 29, 20, 17, 11, 25, 93, 38, 1, 17, 24, 26, 36, 4, 7, 35, 63, 45, 58, 97, 11, 41, 43, 35, 54, 44, 53, 7, 20, 16, 101, 9, 52, 62, 45, 126, 13, 57, 48, 61, 39, 53, 113, 2, 37, 53, 60, 198, 244, 229, 200, 199, 193, 248, 200, 218, 226, 243, 245, 134, 244, 203, 195, 206, 155, 236, 203, 223, 214, 208, 157, 226, 210, 194, 197, 223, 212, 216, 208,
                203, 216, 220, 169, 220, 234, 225, 226, 246, 230, 160, 205, 239, 233, 225, 165, 216, 238, 234, 234, 234, 203, 238, 252, 251, 255, 215, 253, 255, 227, 224, 240, 152, 170, 187, 189, 206, 189, 137, 128, 141, 151, 133, 193, 182, 134, 150, 145, 147, 152, 148, 156, 222, 245, 189, 174, 166, 211, 162, 148, 155, 152, 128, 144, 234, 155, 169, 187, 186, 166, 175, 161, 167, 142, 185, 225, 135, 131, 139, 131, 155, 146, 248, 139, 177, 176, 177, 145, 189, 177, 178, 168, 183, 164, 160, 138, 71, 68, 76, 90,
                75, 74, 1, 89, 77, 68, 69, 85, 78, 66, 86, 68, 73, 79, 103, 73, 76, 80, 72, 82, 81, 92, 92, 0, 7, 86, 71, 65, 85, 101, 105, 100, 107, 110, 127, 121, 93, 103, 101, 114, 101, 102, 119, 113, 69, 118, 119, 125, 123, 126, 111, 105, 77, 117, 127, 125, 122, 120, 99, 36, 90, 10, 27, 29, 49, 11, 9, 12, 22, 11, 1, 18, 18, 56, 16, 12, 22, 30, 25, 10, 10, 32, 8, 28, 21, 30, 31, 21, 19, 22, 7, 1, 21, 38, 33, 39, 59, 59, 41, 62,
                35, 48, 52, 30, 50, 38, 35, 34, 63, 41, 43, 56, 45, 43, 3, 49, 61, 49, 50, 40, 55, 36, 32, 10, 198, 196, 203, 194, 203, 203, 205, 222, 214, 252, 208, 192, 213, 212, 225, 203, 206, 222, 202, 153, 202, 215, 217, 157, 225, 214, 213, 197, 222, 197, 219, 192, 237, 227, 168, 249, 225, 253, 248, 236, 238, 163, 244, 238, 166, 229, 246, 234, 237, 232, 253, 185, 236, 240, 243, 240, 225, 189, 168, 162, 215, 243, 251, 243, 139, 130, 187, 140, 139, 187, 131, 138, 135, 151, 136, 132, 148, 201, 182, 128,
                151, 158, 149, 155, 155, 141, 178, 156, 159, 150, 177, 149, 153, 145, 149, 156, 153, 174, 173, 157, 161, 168, 169, 185, 170, 166, 178, 239, 130, 174, 183, 181, 182, 186, 161, 151, 191, 178, 185, 240, 255, 178, 163, 165, 251, 165, 187, 186, 71, 6, 68, 70, 77, 78, 64, 0, 74, 76, 83, 85, 11, 10, 69, 86, 78, 22, 74, 86, 81, 82, 17, 81, 93, 80, 81, 93, 27, 93, 91, 92, 100, 38, 37, 104, 125, 123, 33, 127, 109, 108, 109, 44, 106, 104, 103, 100, 118, 54, 114, 118,
                119, 113, 47, 79, 125, 124, 125, 49, 101, 110, 103, 97, 15, 6, 72, 0, 0, 6, 24, 4, 3, 15, 9, 27, 3, 3, 68, 18, 19, 15, 16, 89, 45, 11, 25, 28, 31, 83, 28, 30, 20, 21, 13, 85, 46, 34, 59, 42, 33, 57, 41, 63, 59, 99, 33, 47, 34, 103, 54, 42, 53, 54, 43, 121, 43, 47, 124, 41, 61, 115, 97, 97, 102, 119, 36, 57, 203, 210, 205, 219, 221, 129, 194, 204, 207, 198, 211, 196, 212, 209, 193, 215, 201, 150, 220, 220, 216, 222, 201, 209,
                198, 208, 194, 212, 215, 195, 209, 252, 228, 237, 237, 234, 250, 230, 227, 227, 162, 205, 233, 230, 238, 243, 182, 181, 243, 245, 254, 252, 253, 235, 245, 242, 252, 190, 243, 227, 243, 246, 224, 240, 131, 133, 142, 140, 141, 155, 133, 130, 140, 206, 138, 142, 143, 137, 141, 139, 156, 158, 155, 141, 151, 144, 146, 208, 128, 156, 159, 156, 219, 148, 134, 144, 171, 191, 173, 173, 189, 170, 184, 185, 171, 173, 167, 178, 175, 169, 162, 160, 185, 175, 177, 182, 176, 242, 168, 188, 181, 254, 163, 180,
                162, 162, 164, 248, 89, 68, 68, 70, 111, 90, 88, 66, 79, 66, 84, 72, 69, 7, 84, 74, 72, 79, 89, 85, 30, 77, 89, 16, 87, 93, 68, 67, 79, 23, 64, 80, 121, 127, 38, 123, 107, 106, 98, 121, 103, 113, 101, 101, 71, 114, 112, 106, 119, 122, 108, 112, 125, 63, 108, 117, 107, 96, 121, 114, 119, 123, 52, 101, 5, 25, 28, 8, 2, 79, 30, 8, 79, 6, 14, 21, 20, 30, 68, 17, 31, 8, 12, 89, 24, 30, 21, 17, 23, 23, 94, 1, 25, 5, 0, 20,
                38, 102, 63, 38, 60, 35, 40, 12, 55, 55, 47, 44, 39, 51, 45, 38, 122, 41, 55, 54, 51, 127, 9, 20, 126, 115, 32, 57, 47, 36, 61, 54, 203, 199, 136, 217, 193, 221, 216, 204, 206, 131, 210, 196, 139, 194, 202, 209, 200, 194, 148, 153, 223, 209, 216, 157, 194, 220, 194, 197, 215, 219, 148, 217, 235, 242, 231, 252, 250, 175, 248, 232, 241, 247, 160, 226, 233, 234, 244, 233, 255, 239, 253, 253, 176, 254, 248, 242, 244, 242, 249, 188, 229, 242, 241, 184, 158, 132, 143, 140,
                154, 135, 137, 159, 207, 150, 137, 204, 167, 146, 144, 138, 151, 154, 140, 144, 157, 223, 142, 146, 157, 158, 208, 164, 191, 215, 135, 150, 184, 174, 173, 167, 189, 167, 163, 185, 248, 227, 134, 174, 179, 169, 160, 229, 232, 251, 170, 182, 177, 178, 175, 243, 128, 188, 191, 188, 246, 186, 161, 166, 67, 72, 18, 9, 109, 64, 89, 65, 70, 3, 78, 78, 82, 7, 72, 74, 91, 95, 24, 77, 86, 90, 28, 77, 83, 80, 91, 80, 81, 82, 80, 21, 75, 79, 71, 79, 79, 70, 44, 126,
                109, 118, 110, 101, 114, 117, 101, 102, 113, 33, 56, 53, 62, 83, 115, 124, 118, 118, 116, 49, 87, 83, 91, 83, 43, 34, 72, 27, 1, 0, 1, 77, 15, 22, 19, 8, 5, 71, 7, 4, 14, 26, 20, 22, 25, 95, 84, 84, 72, 83, 65, 52, 46, 38, 1, 16, 63, 46, 44, 105, 110, 38, 34, 62, 54, 34, 44, 45, 35, 35, 100, 4, 30, 20, 30, 24, 23, 127, 48, 56, 36, 54, 60, 113, 34, 37, 53, 54, 193, 216, 134, 234, 193, 218, 192, 201, 130, 205, 207, 213,
                134, 214, 209, 192, 207, 222, 152, 205, 214, 218, 156, 212, 220, 192, 196, 208, 218, 219, 209, 209, 170, 202, 204, 198, 200, 206, 197, 173, 241, 236, 245, 239, 226, 243, 246, 228, 249, 240, 162, 185, 179, 199, 208, 242, 243, 247, 245, 245, 182, 254, 250, 230, 158, 138, 132, 133, 139, 139, 204, 172, 166, 172, 166, 160, 175, 199, 144, 151, 155, 152, 147, 217, 222, 215, 213, 211, 179, 183, 191, 183, 183, 190, 212, 129, 184, 170, 171, 162, 238, 239, 187, 172, 177, 227, 181, 175, 167, 177, 165, 172,
                182, 186, 186, 181, 187, 229, 252, 174, 180, 171, 184, 184, 162, 164, 187, 160, 68, 79, 64, 64, 90, 112, 79, 66, 87, 77, 84, 69, 73, 80, 74, 81, 79, 79, 87, 75, 87, 94, 80, 92, 95, 81, 89, 84, 88, 84, 81, 84, 103, 105, 97, 108, 96, 123, 111, 120, 112, 112, 101, 101, 89, 116, 116, 106, 117, 112, 97, 70, 108, 126, 126, 127, 123, 103, 79, 103, 126, 100, 114, 121, 11, 24, 0, 11, 15, 12, 7, 30, 13, 14, 5, 21, 14, 14, 10, 2, 19, 8, 15, 11,
                17, 17, 27, 9, 26, 22, 2, 20, 5, 26, 27, 7, 47, 36, 46, 47, 44, 42, 45, 57, 49, 38, 54, 36, 52, 62, 48, 44, 55, 62, 33, 54, 43, 56, 51, 40, 34, 60, 34, 53, 57, 32, 58, 10, 201, 222, 220, 229, 225, 238, 232, 228, 236, 228, 128, 224, 226, 232, 226, 228, 243, 155, 235, 246, 235, 241, 248, 233, 224, 242, 243, 250, 247, 243, 251, 243, 203, 194, 168, 218, 193, 218, 194, 201, 214, 209, 193, 194, 205, 235, 235, 228, 254, 254, 252, 216, 235, 235,
                243, 240, 243, 231, 249, 242, 182, 229, 251, 250, 135, 203, 156, 140, 157, 155, 204, 132, 140, 138, 148, 136, 135, 139, 141, 159, 159, 159, 216, 151, 159, 139, 149, 139, 151, 211, 156, 148, 128, 146, 152, 213, 185, 191, 169, 189, 171, 242, 191, 185, 163, 177, 180, 128, 179, 179, 171, 168, 187, 175, 177, 186, 254, 173, 179, 178, 191, 243, 164, 180, 165, 163, 244, 166, 94, 74, 90, 93, 75, 75, 12, 67, 67, 87, 73, 87, 67, 7, 72, 64, 76, 94, 84, 25, 89, 94, 81, 88, 66, 95,
                81, 72, 12, 23, 71, 65, 107, 127, 109, 52, 126, 99, 109, 116, 103, 113, 45, 98, 105, 105, 112, 119, 117, 119, 121, 125, 113, 121, 125, 116, 63, 96, 117, 116, 59, 99, 123, 114, 15, 31, 0, 12, 28, 66, 0, 8, 20, 6, 12, 76, 11, 8, 16, 12, 21, 21, 85, 84, 63, 10, 8, 18, 31, 18, 4, 24, 21, 87, 24, 16, 60, 46, 36, 105, 35, 32, 56, 36, 45, 45, 96, 50, 37, 53, 33, 32, 52, 40, 48, 54, 42, 101, 124, 47, 55, 55, 50, 61, 35, 50,
                53, 49, 197, 205, 201, 192, 131, 220, 201, 200, 143, 215, 207, 198, 195, 211, 204, 192, 200, 150, 202, 214, 209, 210, 145, 208, 221, 199, 217, 222, 216, 154, 245, 192, 254, 228, 229, 232, 250, 230, 239, 173, 240, 236, 239, 236, 166, 234, 235, 241, 243, 244, 246, 185, 237, 252, 238, 248, 247, 253, 227, 249, 249, 227, 174, 181, 171, 158, 156, 134, 131, 142, 152, 132, 129, 195, 146, 142, 137, 138, 196, 145, 159, 136, 140, 217, 155, 145, 136, 152, 128, 154, 158, 150, 214, 149, 129, 156, 166, 191,
                229, 160, 160, 239, 160, 168, 180, 166, 172, 225, 244, 234, 156, 229, 181, 181, 248, 187, 177, 171, 180, 253, 177, 191, 185, 180, 184, 163, 167, 251, 90, 71, 73, 80, 75, 93, 31, 76, 70, 76, 70, 64, 79, 10, 87, 64, 95, 22, 76, 86, 89, 90, 72, 85, 87, 65, 29, 93, 83, 65, 81, 89, 39, 74, 125, 125, 97, 98, 109, 121, 107, 96, 32, 109, 99, 113, 97, 105, 58, 111, 106, 120, 112, 108, 117, 105, 123, 124, 126, 49, 101, 116, 102, 112, 15, 5, 27, 1, 1, 27,
                86, 77, 3, 0, 20, 20, 7, 11, 52, 10, 9, 58, 13, 13, 17, 18, 29, 9, 27, 16, 80, 22, 19, 24, 25, 16, 62, 57, 49, 105, 116, 111, 60, 33, 35, 45, 37, 53, 123, 1, 119, 105, 122, 58, 59, 45, 43, 62, 48, 96, 126, 115, 34, 52, 56, 51, 49, 39, 207, 217, 149, 199, 193, 193, 201, 129, 130, 208, 208, 211, 207, 211, 193, 152, 150, 155, 218, 214, 203, 209, 216, 206, 143, 159, 144, 194, 194, 216, 198, 208, 238, 182, 250, 230, 225, 226, 161, 238,
                240, 230, 225, 245, 227, 227, 246, 234, 245, 246, 181, 243, 241, 246, 242, 248, 246, 224, 245, 229, 227, 231, 185, 226, 139, 130, 156, 128, 128, 136, 193, 140, 134, 140, 134, 128, 143, 202, 151, 128, 159, 214, 140, 150, 153, 154, 136, 149, 151, 129, 221, 133, 151, 144, 217, 150, 165, 190, 166, 189, 170, 160, 187, 163, 239, 130, 181, 181, 169, 170, 165, 177, 179, 184, 248, 141, 191, 184, 252, 190, 189, 166, 190, 165, 178, 184, 163, 187, 10, 88, 75, 91, 75, 74, 66, 94, 74, 76, 84, 27,
                6, 70, 64, 74, 92, 90, 81, 20, 77, 90, 89, 16, 70, 92, 87, 84, 66, 95, 81, 71, 39, 127, 105, 110, 35, 125, 121, 99, 108, 106, 110, 102, 43, 70, 113, 113, 117, 118, 121, 109, 119, 124, 60, 73, 115, 116, 48, 99, 99, 121, 122, 124, 4, 12, 72, 26, 13, 29, 9, 8, 12, 16, 8, 14, 18, 93, 68, 4, 30, 20, 30, 24, 23, 82, 15, 24, 23, 94, 4, 30, 17, 18, 0, 29, 47, 57, 101, 32, 32, 41, 41, 46, 54, 42, 47, 47, 107, 6, 49, 49,
                53, 54, 57, 45, 55, 60, 124, 20, 60, 53, 53, 50, 34, 62, 59, 59, 138, 205, 196, 198, 217, 143, 223, 206, 208, 198, 197, 207, 213, 207, 203, 209, 128, 155, 251, 214, 211, 207, 217, 201, 219, 199, 217, 199, 211, 151, 228, 218, 227, 229, 252, 250, 184, 162, 212, 188, 176, 174, 216, 210, 242, 230, 234, 225, 251, 233, 252, 185, 214, 254, 242, 250, 253, 230, 228, 162, 187, 207, 218, 250, 152, 134, 137, 133, 206, 187, 141, 138, 163, 150, 148, 142, 139, 134, 144, 140, 153, 219, 182, 150,
                140, 146, 157, 145, 210, 167, 145, 150, 214, 148, 155, 155, 190, 170, 171, 189, 244, 239, 156, 161, 163, 186, 165, 179, 230, 246, 228, 177, 187, 188, 191, 188, 186, 255, 140, 177, 179, 170, 181, 163, 246, 229, 250, 156, 68, 77, 77, 74, 90, 70, 67, 67, 2, 119, 69, 82, 82, 102, 81, 81, 85, 86, 89, 77, 87, 92, 28, 116, 92, 85, 85, 82, 66, 94, 91, 91, 42, 104, 103, 103, 122, 110, 111, 121, 56, 35, 80, 109, 103, 126, 97, 119, 58, 42, 56, 112, 112, 121, 121, 126,
                102, 118, 116, 49, 70, 123, 117, 108, 15, 25, 72, 91, 64, 42, 0, 4, 15, 10, 14, 0, 18, 14, 11, 11, 90, 47, 29, 10, 10, 62, 9, 9, 29, 30, 17, 5, 31, 20, 84, 48, 38, 34, 37, 32, 32, 46, 56, 36, 45, 45, 96, 34, 41, 41, 48, 36, 57, 47, 98, 121, 14, 51, 61, 36, 55, 33, 112, 96, 118, 50, 56, 60, 199, 194, 198, 200, 218, 202, 200, 141, 242, 207, 193, 216, 195, 213, 132, 151, 148, 250, 205, 205, 209, 210, 221, 201, 219, 208, 144, 226,
                194, 214, 218, 209, 235, 249, 236, 165, 174, 204, 227, 224, 242, 230, 244, 232, 242, 238, 242, 224, 182, 187, 214, 246, 236, 242, 253, 241, 178, 199, 241, 246, 186, 183, 221, 251, 140, 142, 139, 157, 135, 128, 130, 193, 194, 130, 142, 133, 198, 162, 136, 140, 151, 146, 150, 152, 138, 150, 147, 147, 210, 135, 149, 130, 130, 215, 151, 154, 167, 187, 164, 172, 186, 170, 168, 227, 150, 171, 165, 225, 178, 166, 163, 162, 191, 169, 248, 173, 172, 190, 178, 174, 180, 182, 162, 162, 246, 184, 186, 245,
                73, 68, 70, 93, 79, 76, 88, 22, 2, 87, 72, 68, 6, 73, 65, 82, 26, 79, 89, 94, 89, 90, 78, 29, 84, 65, 85, 84, 76, 82, 71, 21, 108, 100, 122, 41, 104, 102, 122, 104, 34, 112, 101, 98, 105, 105, 96, 118, 52, 79, 121, 126, 121, 122, 120, 61, 96, 102, 126, 127, 115, 101, 103, 53, 0, 4, 1, 7, 78, 27, 4, 8, 66, 23, 1, 6, 1, 2, 22, 69, 14, 30, 25, 20, 80, 43, 29, 26, 21, 22, 20, 81, 4, 2, 26, 27, 47, 57, 59, 105,
                47, 61, 41, 109, 47, 44, 54, 36, 34, 103, 45, 43, 46, 52, 120, 45, 54, 58, 124, 56, 62, 58, 61, 56, 56, 54, 32, 60, 197, 197, 136, 202, 207, 200, 201, 131, 227, 214, 212, 206, 203, 198, 208, 204, 217, 155, 251, 214, 211, 207, 217, 201, 219, 199, 217, 199, 211, 151, 199, 214, 229, 249, 237, 169, 237, 227, 237, 228, 239, 163, 243, 228, 232, 243, 164, 227, 245, 233, 184, 234, 234, 254, 242, 249, 243, 225, 244, 242, 249, 250, 228, 240, 158, 130, 156, 128, 152, 138, 130, 130,
                149, 195, 148, 137, 131, 199, 144, 132, 157, 156, 157, 139, 144, 144, 142, 144, 147, 159, 221, 133, 151, 144, 147, 144, 174, 162, 166, 175, 171, 172, 184, 168, 166, 170, 174, 167, 163, 164, 176, 172, 181, 181, 245, 173, 191, 184, 187, 184, 182, 182, 188, 184, 187, 190, 186, 180, 94, 78, 76, 76, 66, 70, 65, 68, 76, 66, 84, 72, 73, 73, 9, 81, 91, 92, 95, 92, 90, 126, 73, 73, 93, 94, 81, 69, 95, 84, 20, 82, 107, 102, 109, 36, 99, 96, 104, 104, 34, 112, 99, 115,
                99, 98, 106, 118, 114, 116, 108, 35, 62, 77, 115, 114, 127, 51, 99, 104, 101, 99, 113, 120, 74, 24, 28, 6, 30, 31, 9, 9, 76, 48, 20, 4, 7, 10, 68, 12, 9, 91, 22, 22, 10, 95, 14, 24, 19, 23, 9, 95, 86, 59, 21, 0, 36, 40, 32, 105, 15, 11, 3, 11, 3, 10, 96, 53, 46, 53, 43, 48, 61, 51, 120, 10, 42, 58, 61, 48, 124, 16, 34, 52, 55, 35, 61, 59, 205, 139, 218, 198, 193, 194, 130, 131, 140, 236, 208, 196, 200, 206, 202, 194,
                154, 207, 208, 220, 158, 207, 201, 223, 222, 218, 211, 145, 250, 216, 214, 215, 243, 165, 166, 167, 218, 231, 237, 249, 162, 241, 239, 238, 235, 167, 244, 228, 233, 232, 239, 246, 236, 251, 188, 244, 225, 179, 249, 255, 245, 248, 230, 231, 143, 136, 156, 199, 164, 128, 133, 131, 139, 141, 135, 193, 181, 147, 129, 132, 151, 219, 155, 150, 139, 147, 152, 221, 156, 156, 132, 209, 149, 133, 145, 148, 190, 174, 232, 189, 166, 170, 236, 191, 173, 172, 173, 239, 148, 168, 171, 168, 250, 184, 170, 188,
                191, 171, 181, 178, 188, 243, 182, 176, 191, 187, 177, 177, 16, 11, 123, 93, 75, 78, 65, 13, 65, 76, 85, 77, 66, 7, 74, 74, 78, 27, 82, 86, 87, 81, 28, 73, 90, 82, 68, 17, 68, 88, 91, 88, 36, 89, 103, 102, 99, 47, 102, 98, 107, 109, 32, 103, 103, 110, 104, 96, 126, 33, 56, 87, 113, 63, 108, 104, 112, 127, 121, 114, 54, 101, 123, 122, 7, 24, 72, 15, 1, 26, 2, 9, 76, 37, 15, 20, 8, 3, 68, 69, 8, 20, 23, 20, 13, 81, 46, 18,
                29, 30, 80, 2, 19, 22, 6, 22, 34, 107, 46, 40, 39, 35, 41, 41, 120, 99, 9, 47, 102, 53, 43, 42, 55, 97, 120, 28, 48, 43, 57, 47, 55, 55, 112, 113, 55, 36, 116, 61, 197, 216, 220, 196, 203, 194, 206, 200, 208, 247, 200, 196, 134, 213, 203, 202, 215, 155, 203, 205, 223, 203, 213, 210, 220, 147, 217, 194, 150, 196, 192, 220, 230, 231, 168, 229, 225, 238, 232, 228, 236, 228, 174, 161, 210, 245, 253, 165, 251, 252, 249, 240, 240, 191, 245, 243, 178, 242, 176, 252,
                249, 250, 241, 251, 158, 197, 165, 136, 154, 140, 132, 205, 135, 141, 132, 132, 130, 201, 196, 177, 146, 158, 216, 139, 145, 144, 145, 221, 155, 128, 208, 131, 147, 150, 144, 140, 234, 173, 167, 187, 238, 174, 162, 162, 182, 171, 165, 179, 230, 181, 171, 176, 180, 191, 246, 149, 187, 190, 170, 180, 188, 180, 240, 163, 185, 184, 185, 239, 10, 120, 92, 72, 92, 91, 69, 67, 69, 3, 76, 78, 69, 70, 72, 5, 72, 84, 87, 84, 30, 75, 89, 78, 70, 29, 30, 31, 122, 88, 87, 84, 102, 43,
                92, 108, 125, 123, 44, 95, 109, 108, 109, 77, 105, 100, 101, 105, 58, 105, 119, 118, 115, 63, 116, 114, 97, 103, 48, 102, 119, 126, 96, 124, 4, 12, 72, 15, 1, 29, 76, 61, 14, 2, 25, 4, 20, 20, 68, 87, 90, 26, 22, 29, 94, 76, 82, 93, 17, 28, 30, 31, 19, 20, 0, 28, 36, 44, 102, 5, 33, 44, 45, 33, 98, 49, 47, 46, 43, 103, 100, 36, 46, 123, 105, 107, 110, 127, 20, 39, 124, 31, 63, 50, 55, 59, 116, 39, 197, 196, 197, 137, 221, 219,
                205, 223, 214, 214, 208, 129, 192, 198, 205, 201, 223, 223, 130, 153, 242, 208, 223, 220, 222, 147, 194, 222, 217, 218, 148, 211, 235, 226, 228, 236, 234, 181, 172, 221, 238, 226, 249, 228, 244, 167, 183, 213, 246, 250, 225, 252, 236, 222, 236, 237, 254, 250, 245, 245, 182, 251, 251, 246, 139, 135, 200, 140, 152, 134, 136, 136, 140, 128, 133, 193, 133, 136, 136, 138, 136, 136, 216, 159, 145, 141, 220, 190, 157, 134, 156, 149, 214, 153, 155, 129, 234, 170, 184, 185, 162, 182, 236, 161, 173, 160,
                161, 173, 230, 162, 178, 172, 190, 190, 182, 186, 187, 255, 191, 178, 190, 188, 162, 162, 236, 247, 181, 166, 94, 116, 94, 76, 92, 92, 69, 66, 76, 19, 14, 16, 18, 9, 20, 102, 85, 85, 86, 92, 93, 75, 85, 82, 92, 19, 68, 94, 22, 23, 82, 84, 99, 103, 109, 109, 52, 47, 64, 98, 97, 98, 108, 33, 116, 104, 107, 104, 58, 105, 125, 122, 123, 118, 106, 120, 50, 117, 113, 120, 122, 114, 112, 47, 74, 63, 0, 12, 78, 7, 3, 30, 22, 67, 18, 4, 11, 8,
                18, 0, 30, 91, 1, 22, 11, 95, 26, 15, 29, 30, 80, 5, 30, 18, 84, 7, 37, 36, 37, 103, 7, 40, 34, 34, 48, 38, 36, 97, 43, 38, 40, 35, 53, 41, 53, 60, 58, 127, 46, 50, 61, 62, 112, 33, 55, 52, 63, 48, 222, 145, 136, 228, 203, 206, 223, 216, 208, 198, 196, 129, 212, 200, 203, 200, 154, 207, 202, 216, 208, 204, 218, 210, 192, 222, 144, 194, 194, 197, 209, 212, 231, 177, 168, 169, 198, 245, 172, 235, 240, 236, 237, 161, 212, 232, 235, 232, 186, 232,
                253, 247, 250, 191, 250, 252, 251, 255, 245, 245, 172, 183, 192, 252, 135, 142, 200, 128, 157, 207, 153, 157, 204, 183, 136, 128, 146, 199, 144, 140, 150, 158, 216, 144, 141, 223, 147, 158, 145, 134, 128, 152, 147, 147, 218, 213, 147, 164, 189, 233, 185, 170, 190, 168, 226, 174, 175, 183, 163, 163, 228, 167, 187, 184, 179, 247, 254, 187, 181, 184, 182, 253, 240, 149, 179, 182, 160, 189, 10, 103, 65, 71, 69, 15, 77, 78, 86, 74, 86, 64, 82, 66, 64, 11, 126, 94, 89, 77, 86, 31,
                112, 84, 92, 88, 115, 94, 91, 71, 81, 65, 99, 127, 97, 127, 107, 47, 127, 110, 109, 113, 101, 59, 38, 39, 103, 106, 119, 107, 116, 124, 106, 122, 120, 61, 50, 117, 127, 99, 54, 55, 100, 122, 3, 5, 28, 42, 1, 2, 28, 1, 7, 23, 5, 5, 70, 93, 68, 78, 57, 62, 59, 60, 42, 39, 63, 52, 49, 64, 65, 59, 68, 67, 70, 63, 126, 1, 125, 122, 4, 122, 6, 123, 117, 27, 6, 25, 5, 23, 5, 29, 23, 3, 11, 111, 20, 102, 4, 15, 31, 29,
                2, 27, 14, 25, 101, 101, 231, 231, 153, 155, 236, 247, 228, 239, 232, 226, 242, 249, 233, 234, 235, 253, 238, 227, 241, 255, 209, 211, 208, 210, 197, 218, 222, 214, 150, 223, 219, 198, 254, 171, 225, 231, 250, 224, 172, 173, 235, 240, 160, 238, 229, 228, 241, 245, 227, 242, 246, 254, 190, 235, 244, 252, 230, 179, 228, 248, 250, 242, 186, 199, 133, 132, 133, 201, 157, 138, 152, 153, 139, 141, 135, 146, 198, 146, 148, 129, 155, 143, 157, 157, 222, 157, 133, 221, 134, 155, 149, 209, 158, 152,
                135, 129, 228, 159, 169, 174, 238, 161, 169, 168, 166, 176, 224, 160, 178, 231, 168, 160, 187, 168, 172, 249, 170, 168, 179, 253, 162, 191, 177, 168, 179, 165, 167, 251, 109, 78, 92, 9, 92, 74, 77, 73, 91, 13, 80, 83, 67, 87, 69, 87, 95, 124, 119, 24, 30, 86, 79, 29, 92, 92, 71, 17, 66, 95, 81, 21, 126, 106, 111, 110, 107, 125, 34, 45, 117, 98, 115, 33, 111, 105, 98, 96, 121, 111, 125, 125, 48, 63, 107, 124, 97, 51, 117, 125, 127, 122, 125, 123, 11, 31,
                13, 13, 64, 27, 13, 10, 54, 2, 7, 6, 3, 21, 23, 69, 13, 18, 22, 87, 42, 30, 27, 26, 23, 1, 3, 81, 1, 30, 26, 91, 106, 5, 39, 105, 60, 58, 34, 35, 39, 49, 51, 97, 52, 34, 41, 36, 51, 53, 118, 11, 43, 49, 50, 56, 32, 32, 112, 38, 63, 57, 110, 117, 204, 194, 198, 192, 221, 199, 227, 248, 246, 247, 225, 230, 225, 226, 246, 247, 239, 245, 246, 252, 236, 254, 248, 242, 244, 242, 249, 145, 229, 242, 241, 225, 194, 217, 199, 220, 201, 199,
                212, 223, 198, 192, 239, 239, 245, 243, 229, 235, 238, 232, 241, 247, 234, 250, 238, 243, 243, 255, 212, 240, 226, 246, 248, 244, 158, 130, 134, 175, 129, 129, 152, 130, 140, 143, 137, 143, 131, 148, 144, 132, 136, 157, 145, 156, 146, 155, 143, 204, 167, 128, 153, 159, 145, 215, 181, 177, 133, 141, 137, 128, 233, 188, 236, 163, 163, 183, 169, 183, 163, 231, 162, 172, 168, 168, 172, 244, 169, 176, 174, 177, 182, 243, 163, 165, 183, 165, 178, 188, 79, 71, 76, 9, 72, 64, 94, 13, 86, 75,
                69, 1, 85, 66, 86, 83, 95, 73, 24, 91, 95, 92, 87, 90, 64, 92, 69, 95, 82, 25, 117, 81, 101, 109, 105, 96, 93, 106, 105, 89, 109, 100, 101, 117, 110, 98, 118, 90, 73, 126, 106, 111, 123, 109, 73, 115, 123, 101, 117, 99, 101, 114, 87, 90, 36, 37, 45, 42, 58, 42, 40, 77, 66, 76, 64, 65, 40, 40, 51, 69, 42, 55, 57, 32, 55, 49, 59, 60, 54, 60, 54, 48, 63, 87, 39, 48, 24, 29, 13, 27, 110, 111, 99, 109, 98, 13, 15, 22, 102, 23,
                8, 4, 3, 18, 22, 30, 96, 6, 19, 8, 0, 115, 0, 29, 23, 14, 17, 7, 138, 229, 233, 228, 235, 235, 197, 222, 210, 207, 193, 216, 134, 201, 197, 200, 223, 232, 217, 207, 219, 159, 210, 220, 223, 214, 144, 215, 217, 197, 148, 211, 255, 255, 253, 251, 235, 175, 255, 232, 241, 240, 233, 238, 232, 244, 215, 228, 236, 254, 221, 247, 234, 250, 238, 189, 243, 179, 244, 248, 229, 231, 248, 244, 147, 203, 134, 136, 131, 138, 194, 172, 166, 172, 166, 160, 175, 199, 183, 160, 168, 173,
                189, 171, 173, 188, 174, 184, 179, 167, 181, 209, 164, 184, 187, 184, 134, 132, 138, 139, 151, 239, 234, 237, 144, 140, 143, 140, 149, 149, 171, 170, 183, 251, 182, 184, 179, 186, 140, 188, 161, 160, 167, 190, 164, 179, 244, 253, 69, 91, 92, 64, 65, 65, 77, 65, 11, 110, 65, 89, 79, 74, 81, 72, 26, 75, 84, 88, 71, 90, 78, 78, 96, 124, 127, 124, 22, 120, 100, 97, 67, 68, 70, 90, 72, 96, 96, 97, 109, 116, 32, 73, 105, 116, 112, 34, 105, 59, 84, 124, 104, 122,
                112, 73, 123, 127, 117, 49, 89, 116, 119, 96, 26, 10, 6, 10, 23, 40, 45, 32, 39, 67, 45, 46, 34, 34, 55, 17, 27, 21, 28, 24, 12, 27, 63, 18, 31, 3, 21, 5, 31, 3, 29, 3, 47, 31, 41, 46, 29, 10, 24, 25, 11, 13, 7, 18, 102, 21, 11, 10, 23, 123, 10, 28, 31, 27, 5, 125, 6, 28, 112, 18, 4, 18, 21, 1, 239, 232, 250, 236, 239, 251, 229, 227, 229, 141, 142, 143, 245, 226, 229, 247, 249, 243, 241, 247, 249, 159, 250, 242, 224, 147,
                227, 229, 243, 246, 249, 149, 216, 196, 199, 196, 221, 161, 162, 163, 210, 214, 194, 205, 207, 196, 164, 201, 213, 217, 218, 192, 190, 222, 210, 217, 178, 199, 213, 220, 198, 216, 198, 212, 184, 178, 200, 187, 161, 160, 161, 190, 176, 166, 166, 179, 163, 180, 172, 177, 155, 156, 216, 139, 139, 147, 153, 142, 188, 156, 130, 156, 151, 155, 189, 155, 172, 174, 171, 189, 167, 160, 162, 136, 174, 170, 173, 168, 168, 166, 176, 172, 181, 181, 149, 176, 176, 170, 168, 184, 161, 243, 248, 224, 251, 238,
                237, 236, 3, 121, 73, 71, 74, 64, 65, 13, 86, 66, 71, 70, 67, 85, 87, 104, 123, 114, 118, 25, 114, 112, 126, 127, 107, 99, 113, 99, 98, 110, 20, 103, 69, 68, 69, 41, 94, 67, 77, 84, 71, 81, 83, 81, 71, 84, 87, 82, 85, 73, 92, 57, 76, 80, 83, 80, 93, 67, 85, 95, 54, 69, 91, 90, 39, 45, 39, 37, 34, 32, 59, 77, 42, 44, 51, 53, 70, 71, 68, 69, 62, 62, 57, 45, 54, 95, 48, 52, 60, 56, 80, 81, 86, 87, 32, 60, 6, 14,
                104, 6, 13, 12, 25, 29, 3, 13, 3, 24, 8, 40, 100, 32, 34, 47, 42, 56, 126, 45, 51, 50, 63, 115, 34, 36, 58, 50, 39, 5, 203, 216, 219, 222, 193, 221, 200, 135, 136, 137, 138, 139, 140, 141, 142, 237, 211, 223, 221, 235, 219, 201, 217, 220, 222, 227, 252, 240, 239, 242, 230, 230, 198, 206, 201, 223, 203, 175, 222, 194, 205, 206, 197, 207, 210, 194, 214, 165, 215, 218, 209, 215, 190, 211, 211, 223, 208, 202, 213, 223, 210, 183, 217, 212, 190, 168, 160, 186, 171, 187,
                204, 184, 178, 195, 180, 160, 161, 180, 176, 164, 168, 175, 216, 190, 191, 178, 185, 170, 179, 186, 164, 184, 184, 176, 212, 179, 133, 153, 232, 136, 238, 156, 137, 142, 141, 141, 132, 225, 150, 139, 133, 156, 159, 137, 149, 152, 138, 156, 148, 253, 155, 157, 240, 129, 132, 152, 147, 135, 111, 120, 123, 126, 111, 102, 120, 100, 108, 100, 0, 103, 105, 117, 4, 109, 117, 104, 108, 113, 113, 108, 104, 100, 125, 102, 98, 116, 119, 115, 109, 97, 120, 106, 102, 122, 104, 106, 126, 70, 107, 96,
                107, 83, 99, 115, 113, 119, 116, 126, 124, 57, 106, 112, 60, 111, 125, 124, 125, 49, 116, 101, 123, 98, 25, 14, 26, 71, 61, 42, 45, 63, 33, 43, 41, 47, 33, 71, 55, 49, 63, 58, 53, 89, 44, 48, 51, 48, 33, 93, 94, 95, 56, 24, 84, 5, 63, 41, 36, 32, 45, 111, 31, 40, 39, 55, 40, 51, 41, 50, 35, 45, 122, 41, 55, 54, 51, 44, 124, 60, 32, 54, 112, 62, 38, 50, 58, 123, 138, 139, 212, 137, 142, 233, 227, 225, 238, 236, 247, 129, 238, 232,
                247, 241, 154, 155, 196, 153, 158, 251, 249, 252, 230, 251, 144, 253, 255, 249, 255, 149, 170, 247, 168, 169, 218, 198, 192, 200, 162, 204, 195, 194, 211, 215, 197, 203, 217, 194, 200, 216, 205, 204, 203, 210, 192, 215, 213, 223, 194, 210, 198, 223, 165, 162, 166, 187, 161, 160, 161, 205, 177, 166, 180, 181, 175, 169, 163, 182, 170, 183, 185, 160, 187, 173, 220, 174, 183, 167, 164, 184, 184, 176, 167, 165, 134, 138, 145, 140, 156, 157, 131, 130, 143, 144, 161, 183, 163, 231, 135, 173, 187, 181,
                191, 188, 173, 157, 189, 190, 185, 150, 190, 181, 246, 154, 181, 161, 73, 67, 124, 104, 105, 15, 97, 108, 118, 96, 104, 115, 73, 82, 74, 65, 26, 79, 81, 84, 91, 31, 20, 12, 31, 10, 9, 8, 22, 90, 93, 91, 127, 127, 109, 122, 39, 93, 109, 99, 102, 108, 109, 104, 124, 98, 83, 100, 115, 111, 113, 119, 121, 63, 122, 114, 96, 51, 127, 127, 115, 55, 121, 122, 24, 14, 72, 25, 2, 14, 21, 8, 16, 77, 34, 0, 5, 12, 68, 17, 21, 91, 42, 22, 17, 18,
                92, 93, 14, 83, 80, 34, 19, 3, 0, 28, 36, 44, 59, 29, 47, 40, 108, 30, 39, 55, 53, 49, 5, 8, 9, 21, 31, 15, 17, 13, 23, 9, 25, 125, 114, 115, 44, 113, 118, 119, 116, 5, 229, 226, 230, 253, 253, 252, 248, 236, 240, 247, 243, 129, 239, 233, 132, 214, 232, 244, 237, 247, 250, 159, 243, 235, 247, 225, 224, 227, 243, 231, 245, 231, 207, 171, 255, 232, 253, 175, 254, 232, 239, 236, 246, 228, 226, 167, 226, 247, 245, 246, 184, 237, 246, 250, 188, 239,
                253, 252, 253, 191, 182, 254, 231, 181, 132, 132, 159, 201, 154, 135, 137, 205, 138, 140, 147, 149, 200, 134, 128, 138, 156, 154, 145, 212, 141, 154, 153, 208, 134, 156, 151, 148, 130, 159, 145, 135, 240, 179, 250, 156, 160, 191, 173, 184, 177, 166, 129, 165, 169, 161, 165, 172, 137, 190, 189, 141, 177, 184, 185, 169, 186, 182, 162, 142, 132, 184, 187, 184, 98, 94, 74, 111, 79, 70, 64, 72, 70, 3, 84, 78, 6, 69, 81, 76, 86, 95, 24, 77, 86, 90, 28, 110, 87, 86, 68, 89,
                68, 88, 65, 82, 98, 43, 120, 102, 124, 123, 109, 97, 56, 35, 66, 116, 111, 107, 112, 37, 110, 115, 125, 57, 109, 118, 114, 122, 126, 118, 61, 125, 127, 121, 113, 53, 11, 27, 24, 27, 1, 14, 15, 5, 78, 67, 81, 89, 30, 86, 92, 69, 9, 15, 25, 13, 23, 16, 18, 81, 82, 18, 30, 21, 86, 70, 68, 13, 123, 123, 104, 44, 34, 38, 33, 36, 44, 34, 52, 40, 41, 41, 100, 38, 59, 60, 61, 121, 63, 57, 40, 56, 32, 115, 34, 62, 57, 58, 116, 48,
                196, 223, 218, 208, 128, 233, 205, 196, 206, 198, 196, 129, 210, 200, 132, 199, 207, 210, 212, 221, 158, 203, 212, 216, 146, 224, 213, 212, 194, 223, 198, 218, 255, 236, 224, 169, 230, 250, 238, 183, 162, 209, 207, 206, 203, 167, 198, 202, 219, 201, 220, 147, 148, 209, 243, 189, 224, 252, 255, 252, 182, 254, 231, 181, 139, 136, 156, 128, 152, 138, 194, 174, 173, 174, 176, 164, 178, 174, 176, 172, 172, 190, 216, 181, 187, 190, 184, 184, 160, 177, 191, 176, 164, 179, 160, 180, 141, 235, 137, 155,
                139, 129, 141, 159, 141, 140, 141, 225, 139, 130, 137, 135, 159, 137, 139, 211, 212, 252, 154, 155, 150, 227, 228, 229, 245, 148, 149, 145, 25, 111, 110, 10, 109, 29, 27, 21, 17, 98, 3, 103, 96, 97, 98, 99, 124, 7, 91, 86, 82, 80, 78, 0, 18, 19, 12, 30, 85, 88, 88, 90, 120, 53, 2, 106, 97, 97, 120, 100, 108, 118, 101, 109, 103, 116, 112, 105, 127, 109, 125, 117, 114, 126, 111, 105, 50, 127, 117, 103, 115, 123, 82, 121, 5, 4, 26, 40, 10, 0, 10, 12,
                11, 48, 5, 4, 50, 8, 3, 0, 14, 19, 29, 11, 33, 57, 19, 15, 31, 22, 2, 50, 25, 25, 0, 28, 36, 62, 45, 15, 34, 32, 35, 63, 3, 39, 47, 39, 39, 46, 23, 32, 63, 15, 55, 62, 59, 43, 52, 56, 32, 12, 21, 29, 31, 26, 29, 27, 235, 255, 237, 237, 239, 203, 195, 203, 195, 202, 243, 196, 195, 243, 203, 194, 223, 207, 208, 220, 204, 224, 236, 210, 192, 199, 209, 221, 226, 222, 216, 208, 217, 206, 205, 221, 198, 221, 195, 216, 197, 203, 210, 228,
                246, 235, 229, 230, 255, 255, 184, 237, 246, 250, 188, 251, 253, 225, 253, 244, 228, 183, 215, 250, 132, 159, 129, 135, 155, 138, 204, 157, 141, 145, 148, 128, 138, 199, 141, 139, 218, 139, 148, 152, 157, 154, 220, 138, 155, 135, 152, 209, 165, 146, 145, 129, 162, 185, 167, 188, 169, 167, 226, 140, 166, 172, 166, 160, 175, 148, 161, 160, 142, 180, 191, 188, 170, 183, 185, 175, 141, 131, 191, 163, 162, 182, 184, 151, 88, 66, 76, 78, 75, 98, 67, 91, 71, 71, 0, 85, 78, 66, 4, 118,
                95, 94, 76, 81, 76, 80, 73, 90, 90, 19, 64, 94, 68, 67, 85, 89, 42, 106, 106, 102, 120, 106, 44, 121, 106, 102, 32, 114, 114, 102, 112, 108, 117, 117, 56, 110, 127, 115, 119, 106, 115, 106, 62, 101, 121, 112, 113, 97, 2, 14, 26, 40, 10, 0, 10, 12, 11, 48, 5, 4, 50, 8, 3, 0, 14, 19, 29, 11, 33, 57, 16, 18, 29, 1, 47, 46, 55, 19, 27, 19, 43, 34, 27, 44, 43, 27, 35, 42, 39, 55, 40, 36, 52, 24, 8, 32, 59, 63, 61, 43,
                60, 48, 61, 47, 54, 31, 53, 48, 50, 50, 38, 55, 197, 202, 218, 205, 142, 251, 201, 213, 214, 247, 207, 209, 228, 200, 208, 209, 213, 214, 244, 220, 216, 203, 238, 212, 213, 219, 196, 229, 217, 199, 248, 208, 236, 255, 220, 230, 254, 221, 229, 234, 234, 247, 194, 238, 242, 243, 235, 232, 214, 254, 254, 237, 220, 240, 232, 233, 253, 254, 194, 248, 241, 255, 224, 212, 142, 132, 142, 136, 135, 188, 137, 136, 182, 140, 135, 132, 146, 143, 129, 151, 165, 185, 151, 152, 140, 155, 186, 143,
                147, 158, 149, 174, 183, 147, 155, 147, 171, 162, 155, 172, 171, 155, 163, 170, 167, 183, 168, 164, 180, 152, 136, 164, 184, 190, 180, 152, 186, 176, 186, 188, 187, 128, 181, 180, 162, 191, 166, 186, 95, 76, 64, 118, 126, 64, 94, 89, 67, 79, 118, 72, 85, 82, 69, 73, 117, 78, 76, 92, 76, 120, 80, 82, 69, 124, 69, 69, 83, 69, 102, 92, 100, 108, 65, 103, 96, 106, 126, 95, 107, 109, 103, 86, 110, 110, 112, 96, 89, 116, 106, 124, 89, 115, 115, 106, 69, 123, 121, 101,
                115, 84, 123, 103, 15, 42, 12, 6, 8, 14, 5, 62, 7, 6, 20, 9, 20, 8, 17, 2, 18, 36, 40, 22, 12, 11, 29, 17, 49, 26, 2, 18, 26, 18, 53, 17, 37, 45, 41, 32, 29, 42, 41, 57, 42, 49, 47, 52, 33, 47, 27, 21, 53, 41, 44, 56, 50, 13, 53, 51, 53, 18, 52, 62, 48, 54, 61, 6, 207, 206, 252, 198, 201, 202, 216, 197, 199, 209, 255, 242, 215, 210, 197, 215, 223 };
            // Walks every element once, from index 0 to Length - 1. It must finish before any
            // Decode, and the type initializer rule ensures this, because no accessor can run
            // until this constructor returns.
            for (int i = 0; i < EncodedBytes.Length; i++) {
                // XOR with i and 170 applies the same mask that masked the byte, and XOR-ing twice
                // with one value restores the original. i is an int, so the result is an int
                // before the cast keeps its low 8 bits: at i = 300, 300 ^ 170 = 390, of which 134
                // remains. Running this loop a second time would mask the bytes again.
                EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
