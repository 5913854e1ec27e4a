/*
 * Every stage layout is generated when the type initialises. Each LevelPP and LevelNew field calls
 * Layout once. Layout turns the switch case back into its stage number and seeds a small linear
 * congruential generator with it. It then cuts the grid from one of the eight outlines in Shapes,
 * fills colours, places the fish and then the special cells Kinds lists, and appends a settings
 * row. ArrangeLevel and ExtraMove are lookup tables over the same stage numbers, and ExtraMove
 * reads Kinds just as Layout does. C# runs static initializers in textual order within a file, so
 * Kinds and Bands must stay declared above the fields that call Layout, or Layout would meet them
 * while they are still null.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace XNABubbleShoot
{
    partial class LevelMatrix
    {
        /// <summary>
        /// The colour permutation that ShuffleItems rebuilds before each load. ReplaceForShuffle
        /// reads entry c as the colour that stored colour c is drawn in.
        /// </summary>
        public List<int> LocColorBall = new List<int>();

        /// <summary>
        /// Switch case of each of the 400 stages LevelPage offers, stage 1 first: odd stages take
        /// the LevelPP layouts in order (cases 1 to 200) and even stages the LevelNew ones (cases
        /// 1001 to 1200), the alternation GetLevel keeps past the table.
        /// </summary>
        public static int[] ArrangeLevel = Enumerable.Range(1, 400).Select(s => s % 2 == 1 ? s / 2 + 1 : 1000 + s / 2).ToArray();

        /// <summary>
        /// Cell kinds in the order the stages bring them in, as (first stage, code). Each first
        /// stage is one whose help slides HelpInitialize shows, so a kind starts with its help.
        /// Codes 30, 40, 60, 70, 76, 82 and 90 open a colour band: the cell stores the code plus
        /// the colour of its place.
        /// </summary>
        static readonly int[,] Kinds =
        {
            { 12, 6 }, { 12, 19 }, { 12, 22 }, { 12, 10 },
            { 25, 30 }, { 25, 40 }, { 25, 20 }, { 25, 21 }, { 25, 90 }, { 25, 24 },
            { 30, 70 }, { 30, 76 }, { 30, 82 }, { 40, 23 }, { 40, 29 }, { 43, 60 },
            { 50, 26 }, { 57, 27 }, { 95, 28 }, { 113, 25 },
            { 137, 5 }, { 137, 36 }, { 137, 46 }, { 237, 95 }, { 263, 66 }
        };

        // The codes in Kinds that open a colour band.
        static readonly int[] Bands = { 30, 40, 60, 70, 76, 82, 90 };

        /// <summary>
        /// Bonus moves by stage (entry stage - 1): five on each stage that brings in a cell kind.
        /// </summary>
        public static int[] ExtraMove = Enumerable.Range(1, 401).Select(s => Enumerable.Range(0, Kinds.GetLength(0)).Any(k => Kinds[k, 0] == s) ? 5 : 0).ToArray();

        /// <summary>
        /// Outlines, eight rows of eleven cells each, '.' for a hole. A stage takes the top rows
        /// it needs, and ten-column stages drop the last cell of each row. Every cell reaches the
        /// top row through other cells.
        /// </summary>
        const string Shapes =
            "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxxxxxxxxx" +
            "xxxxxxxxxxx" + "xxxxxxxxxxx" + ".xxxxxxxxx." + ".xxxxxxxxx." + "..xxxxxxx.." + "..xxxxxxx.." + "...xxxxx..." + "...xxxxx..." +
            "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xx..xxx..xx" + "xx...x...xx" + "xx..xxx..xx" + "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxx.xxx.xxx" +
            "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxx...xxxx" + "xxx....xxx." + "xxxx...xxxx" + "xxx....xxx." + "xxxx...xxxx" + "xxx....xxx." +
            "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xx..xxx..xx" + "xx..xx..xx." + "xx..xxx..xx" + "xx..xx..xx." + "xx..xxx..xx" + "xx..xx..xx." +
            "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxxxxxxxxx" + "xxxxxxxxxx." + ".xxxxxxxx.." + ".xxxxxxx..." + "xxxx.xxxxx." + "xxx...xxxx." +
            "xxxxxxxxxxx" + ".xxxxxxxxx." + "..xxxxxxx.." + "..xxxxxx..." + "...xxxxx..." + "...xxxx...." + "....xxx...." + "....xx....." +
            "xxxxxxxxxxx" + "x.x.x.x.x.x" + "xxxxxxxxxxx" + "x.x.x.x.x.x" + "xxxxxxxxxxx" + "x.x.x.x.x.x" + "xxxxxxxxxxx" + "x.x.x.x.x.x";

        /// <summary>
        /// Builds the layout switch case n loads, for the stage that loads it (odd stage s loads
        /// case s / 2 + 1, even stage s case 1000 + s / 2): ball rows, then the settings row
        /// copyLevel reads. Rows, colours, fish, how deep the fish sit and the number of special
        /// cells grow with the stage. The fish are the level's goal and the layout is in pet mode,
        /// so they hold the balls around them until freed.
        /// </summary>
        static int[,] Layout(int n)
        {
            // This undoes ArrangeLevel's mapping: case 3 gives stage 5, and case 1003 gives stage
            // 6. The stage number is also the starting seed that next below advances.
            int s = n < 1000 ? 2 * n - 1 : 2 * (n - 1000), seed = s;
            // Stages 1 to 39 have four ball rows, with one more every 40 stages, reaching eight
            // from stage 160. Only stages past 20 that divide by 3 (21, 24, 27 and so on) get
            // eleven columns; all others get ten.
            int rows = Math.Min(8, 4 + s / 40), cols = s > 20 && s % 3 == 0 ? 11 : 10;
            // Stages below 10 get three colours, stages below 60 get four, and later stages get
            // five, so a colour cell holds 0 to 4 at most. Each outline is 88 characters (8 rows
            // of 11), and s % 8 picks one: stage 5 starts at 440, which is the sixth outline.
            int colours = s < 10 ? 3 : s < 60 ? 4 : 5, shape = s % 8 * 88;
            // There is one fish, plus one more every 60 stages, up to four. Depth is 0 on stages 1
            // and 2, 1 from stage 3, 2 from stage 23 and 3 from stage 43 on. Shots start at 15 and
            // grow with each fish below.
            int fish = 1 + Math.Min(3, s / 60), depth = Math.Min(3, (s + 17) / 20), shots = 15;
            // The same stage always draws the same numbers, so a layout never changes.
            Func<int, int> next = max => ((seed = seed * 1103515245 + 12345) >> 16 & 0x7fff) % max;
            // The grid has one row more than the ball rows, and the extra last row carries the
            // settings written at the end. cols is never below 10, so the eight settings always
            // fit in that row.
            int[,] stage = new int[rows + 1, cols];
            for (int r = 0; r < rows; r++)
            {
                // The index still steps by 11 per row, so with ten columns the eleventh character
                // of each outline row is skipped. A hole gets -1 and every other cell gets a
                // random colour below colours.
                for (int c = 0; c < cols; c++)
                    stage[r, c] = Shapes[shape + r * 11 + c] == '.' ? -1 : next(colours);
            }
            // Each fish sits in its own column, away from the walls, depth rows (every second fish
            // one less) above the lowest cell there, and adds the shots that reaching it takes.
            List<int> fishCells = new List<int>();
            for (int f = 0; f < fish; f++)
            {
                // Each fish goes to the middle of its own equal slice of the columns, shifted by s
                // % 3 - 1 (that is -1, 0 or +1) and clamped off the two wall columns. For stage 5,
                // with one fish and ten columns: 10 * 1 / 2 + 2 - 1 = 6.
                int c = Math.Clamp(cols * (2 * f + 1) / (2 * fish) + s % 3 - 1, 1, cols - 2), r = rows - 1;
                // This walks up from the bottom row to the lowest filled cell of the column. Every
                // outline's top row is full, so the walk stops at row 0 at the latest.
                while (stage[r, c] == -1)
                    r--;
                // Fish with odd f climb one row less. Climbing ends when depth is used up, when
                // the cell above is a hole, or once row 1 is reached, so the climb never takes a
                // fish into row 0.
                for (int d = Math.Max(0, depth - f % 2); d > 0 && r > 1 && stage[r - 1, c] != -1; d--)
                    r--;
                // The value 50 replaces the colour. Because 50 is above 4, the special-cell
                // placement below never picks this cell.
                stage[r, c] = 50;
                // The position is stored as one index, r * cols + c, and the placement test below
                // splits it back with / and %.
                fishCells.Add(r * cols + c);
                // A fish on the bottom row adds 4 shots, and each row higher adds 2 more. Stage 5
                // traces as follows: the fish starts at row 3 of column 6, climbs one row to row
                // 2, and adds 4 + 2 * 1 = 6, which gives 21 shots.
                shots += 4 + 2 * (rows - 1 - r);
            }
            // Special cells, on colour cells clear of the fish, and the ones that stay until they fall
            // (octopus, gear, black hole, germ) in the upper half: every kind this stage brings in,
            // then kinds brought in earlier.
            int first = 0, known = 0;
            // Kinds must stay sorted by first stage, because this loop stops at the first kind
            // still to come. When it ends, known is the number of kinds available and first is the
            // index of the first kind new on this stage. On stage 25, the four stage-12 kinds make
            // first 4 and the six stage-25 kinds make known 10.
            while (known < Kinds.GetLength(0) && Kinds[known, 0] <= s)
            {
                if (Kinds[known, 0] < s)
                    first++;
                known++;
            }
            // The loop places every new kind, and at least min(10, 2 + s / 40) cells in all. Stage
            // 25 places 6 and stage 13 places 2 earlier kinds. Before stage 12, known is 0, so
            // nothing is placed.
            for (int i = 0; known > 0 && i < Math.Max(known - first, Math.Min(10, 2 + s / 40)); i++)
            {
                // The first known - first picks are the new kinds in Kinds order. Any later pick
                // is a random kind from all known ones, the new kinds included.
                int code = Kinds[first + i < known ? first + i : next(known), 1], r, c;
                // The draw repeats until the cell holds a plain colour from 0 to 4, which rules
                // out holes, fish and special cells placed earlier. The cell must also lie at
                // least two rows or two columns away from every fish.
                do
                {
                    // Codes 25 to 28 are drawn only from rows 0 to rows / 2 - 1.
                    r = next(code >= 25 && code <= 28 ? rows / 2 : rows);
                    c = next(cols);
                }
                while (stage[r, c] < 0 || stage[r, c] > 4 || fishCells.Any(f => Math.Abs(f / cols - r) < 2 && Math.Abs(f % cols - c) < 2));
                // A band code adds the colour it covers, so 30 on a colour-2 cell stores 32. Each
                // band therefore spans its code to code + 4, a range that no other code in Kinds
                // and not the fish's 50 falls into.
                stage[r, c] = Array.IndexOf(Bands, code) >= 0 ? code + stage[r, c] : code;
            }
            // Cast enumerates the grid row by row, so Take stops before the settings row. Fish and
            // special cells count as bubbles here; only holes do not.
            int bubbles = stage.Cast<int>().Take(rows * cols).Count(v => v != -1);
            // bubbles / 3 is integer division, so 40 bubbles give 2600, 3900 and 5200. The shot
            // count drops by one every 50 stages, and the last entry repeats the colour count.
            int[] settings = { bubbles / 3 * 200, bubbles / 3 * 300, bubbles / 3 * 400, shots - s / 50, 0, 0, 1, colours };
            // Cells of the settings row past the eighth stay 0.
            for (int c = 0; c < settings.Length; c++)
                stage[rows, c] = settings[c];
            return stage;
        }

        // The layouts GetLevel's switch names, each built for its case.
        public static int[,] LevelPP1 = Layout(1), LevelPP2 = Layout(2), LevelPP3 = Layout(3), LevelPP4 = Layout(4),
            LevelPP5 = Layout(5), LevelPP6 = Layout(6), LevelPP7 = Layout(7), LevelPP8 = Layout(8),
            LevelPP9 = Layout(9), LevelPP10 = Layout(10), LevelPP11 = Layout(11), LevelPP12 = Layout(12),
            LevelPP13 = Layout(13), LevelPP14 = Layout(14), LevelPP15 = Layout(15), LevelPP16 = Layout(16),
            LevelPP17 = Layout(17), LevelPP19 = Layout(18), LevelPP20 = Layout(19), LevelPP21 = Layout(20),
            LevelPP23 = Layout(21), LevelPP24 = Layout(22), LevelPP25 = Layout(23), LevelPP26 = Layout(24),
            LevelPP27 = Layout(25), LevelPP28 = Layout(26), LevelPP29 = Layout(27), LevelPP30 = Layout(28),
            LevelPP31 = Layout(29), LevelPP32 = Layout(30), LevelPP33 = Layout(31), LevelPP34 = Layout(32),
            LevelPP35 = Layout(33), LevelPP36 = Layout(34), LevelPP37 = Layout(35), LevelPP38 = Layout(36),
            LevelPP40 = Layout(37), LevelPP41 = Layout(38), LevelPP43 = Layout(39), LevelPP44 = Layout(40),
            LevelPP45 = Layout(41), LevelPP47 = Layout(42), LevelPP48 = Layout(43), LevelPP51 = Layout(44),
            LevelPP52 = Layout(45), LevelPP54 = Layout(46), LevelPP55 = Layout(47), LevelPP57 = Layout(48),
            LevelPP59 = Layout(49), LevelPP60 = Layout(50), LevelPP61 = Layout(51), LevelPP64 = Layout(52),
            LevelPP66 = Layout(53), LevelPP67 = Layout(54), LevelPP68 = Layout(55), LevelPP69 = Layout(56),
            LevelPP71 = Layout(57), LevelPP72 = Layout(58), LevelPP73 = Layout(59), LevelPP74 = Layout(60),
            LevelPP75 = Layout(61), LevelPP76 = Layout(62), LevelPP77 = Layout(63), LevelPP78 = Layout(64),
            LevelPP80 = Layout(65), LevelPP81 = Layout(66), LevelPP83 = Layout(67), LevelPP84 = Layout(68),
            LevelPP86 = Layout(69), LevelPP89 = Layout(70), LevelPP90 = Layout(71), LevelPP92 = Layout(72),
            LevelPP93 = Layout(73), LevelPP94 = Layout(74), LevelPP95 = Layout(75), LevelPP96 = Layout(76),
            LevelPP97 = Layout(77), LevelPP99 = Layout(78), LevelPP101 = Layout(79), LevelPP103 = Layout(80),
            LevelPP104 = Layout(81), LevelPP105 = Layout(82), LevelPP106 = Layout(83), LevelPP107 = Layout(84),
            LevelPP110 = Layout(85), LevelPP111 = Layout(86), LevelPP113 = Layout(87), LevelPP115 = Layout(88),
            LevelPP116 = Layout(89), LevelPP118 = Layout(90), LevelPP119 = Layout(91), LevelPP120 = Layout(92),
            LevelPP121 = Layout(93), LevelPP122 = Layout(94), LevelPP125 = Layout(95), LevelPP126 = Layout(96),
            LevelPP127 = Layout(97), LevelPP129 = Layout(98), LevelPP130 = Layout(99), LevelPP133 = Layout(100),
            LevelPP134 = Layout(101), LevelPP136 = Layout(102), LevelPP137 = Layout(103), LevelPP139 = Layout(104),
            LevelPP140 = Layout(105), LevelPP142 = Layout(106), LevelPP144 = Layout(107), LevelPP146 = Layout(108),
            LevelPP147 = Layout(109), LevelPP149 = Layout(110), LevelPP150 = Layout(111), LevelPP151 = Layout(112),
            LevelPP153 = Layout(113), LevelPP154 = Layout(114), LevelPP156 = Layout(115), LevelPP157 = Layout(116),
            LevelPP158 = Layout(117), LevelPP159 = Layout(118), LevelPP161 = Layout(119), LevelPP163 = Layout(120),
            LevelPP164 = Layout(121), LevelPP166 = Layout(122), LevelPP167 = Layout(123), LevelPP169 = Layout(124),
            LevelPP170 = Layout(125), LevelPP172 = Layout(126), LevelPP174 = Layout(127), LevelPP176 = Layout(128),
            LevelPP177 = Layout(129), LevelPP179 = Layout(130), LevelPP180 = Layout(131), LevelPP181 = Layout(132),
            LevelPP182 = Layout(133), LevelPP184 = Layout(134), LevelPP185 = Layout(135), LevelPP187 = Layout(136),
            LevelPP188 = Layout(137), LevelPP190 = Layout(138), LevelPP191 = Layout(139), LevelPP192 = Layout(140),
            LevelPP193 = Layout(141), LevelPP196 = Layout(142), LevelPP197 = Layout(143), LevelPP198 = Layout(144),
            LevelPP199 = Layout(145), LevelPP200 = Layout(146), LevelPP201 = Layout(147), LevelPP202 = Layout(148),
            LevelPP205 = Layout(149), LevelPP206 = Layout(150), LevelPP207 = Layout(151), LevelPP208 = Layout(152),
            LevelPP211 = Layout(153), LevelPP212 = Layout(154), LevelPP213 = Layout(155), LevelPP215 = Layout(156),
            LevelPP216 = Layout(157), LevelPP217 = Layout(158), LevelPP218 = Layout(159), LevelPP220 = Layout(160),
            LevelPP221 = Layout(161), LevelPP222 = Layout(162), LevelPP223 = Layout(163), LevelPP224 = Layout(164),
            LevelPP227 = Layout(165), LevelPP228 = Layout(166), LevelPP229 = Layout(167), LevelPP230 = Layout(168),
            LevelPP233 = Layout(169), LevelPP234 = Layout(170), LevelPP235 = Layout(171), LevelPP236 = Layout(172),
            LevelPP238 = Layout(173), LevelPP239 = Layout(174), LevelPP240 = Layout(175), LevelPP241 = Layout(176),
            LevelPP242 = Layout(177), LevelPP243 = Layout(178), LevelPP246 = Layout(179), LevelPP247 = Layout(180),
            LevelPP248 = Layout(181), LevelPP250 = Layout(182), LevelPP251 = Layout(183), LevelPP252 = Layout(184),
            LevelPP253 = Layout(185), LevelPP256 = Layout(186), LevelPP258 = Layout(187), LevelPP259 = Layout(188),
            LevelPP260 = Layout(189), LevelPP261 = Layout(190), LevelPP264 = Layout(191), LevelPP265 = Layout(192),
            LevelPP266 = Layout(193), LevelPP267 = Layout(194), LevelPP268 = Layout(195), LevelPP270 = Layout(196),
            LevelPP271 = Layout(197), LevelPP272 = Layout(198), LevelPP273 = Layout(199), LevelPP274 = Layout(200),
            LevelPP275 = Layout(201), LevelPP278 = Layout(202), LevelPP279 = Layout(203), LevelPP280 = Layout(204),
            LevelPP281 = Layout(205), LevelPP282 = Layout(206), LevelPP283 = Layout(207), LevelPP284 = Layout(208),
            LevelPP286 = Layout(209), LevelPP287 = Layout(210), LevelPP289 = Layout(211), LevelPP290 = Layout(212),
            LevelNew001 = Layout(1001), LevelNew002 = Layout(1002), LevelNew003 = Layout(1003),
            LevelNew004 = Layout(1004), LevelNew005 = Layout(1005), LevelNew006 = Layout(1006),
            LevelNew007 = Layout(1007), LevelNew008 = Layout(1008), LevelNew009 = Layout(1009),
            LevelNew010 = Layout(1010), LevelNew011 = Layout(1011), LevelNew012 = Layout(1012),
            LevelNew013 = Layout(1013), LevelNew014 = Layout(1014), LevelNew015 = Layout(1015),
            LevelNew016 = Layout(1016), LevelNew017 = Layout(1017), LevelNew018 = Layout(1018),
            LevelNew019 = Layout(1019), LevelNew020 = Layout(1020), LevelNew021 = Layout(1021),
            LevelNew022 = Layout(1022), LevelNew023 = Layout(1023), LevelNew024 = Layout(1024),
            LevelNew025 = Layout(1025), LevelNew026 = Layout(1026), LevelNew027 = Layout(1027),
            LevelNew028 = Layout(1028), LevelNew029 = Layout(1029), LevelNew030 = Layout(1030),
            LevelNew031 = Layout(1031), LevelNew032 = Layout(1032), LevelNew033 = Layout(1033),
            LevelNew034 = Layout(1034), LevelNew035 = Layout(1035), LevelNew036 = Layout(1036),
            LevelNew037 = Layout(1037), LevelNew038 = Layout(1038), LevelNew039 = Layout(1039),
            LevelNew040 = Layout(1040), LevelNew041 = Layout(1041), LevelNew042 = Layout(1042),
            LevelNew043 = Layout(1043), LevelNew044 = Layout(1044), LevelNew045 = Layout(1045),
            LevelNew046 = Layout(1046), LevelNew047 = Layout(1047), LevelNew048 = Layout(1048),
            LevelNew049 = Layout(1049), LevelNew050 = Layout(1050), LevelNew051 = Layout(1051),
            LevelNew052 = Layout(1052), LevelNew053 = Layout(1053), LevelNew054 = Layout(1054),
            LevelNew055 = Layout(1055), LevelNew056 = Layout(1056), LevelNew057 = Layout(1057),
            LevelNew058 = Layout(1058), LevelNew059 = Layout(1059), LevelNew060 = Layout(1060),
            LevelNew061 = Layout(1061), LevelNew062 = Layout(1062), LevelNew063 = Layout(1063),
            LevelNew064 = Layout(1064), LevelNew065 = Layout(1065), LevelNew066 = Layout(1066),
            LevelNew067 = Layout(1067), LevelNew068 = Layout(1068), LevelNew069 = Layout(1069),
            LevelNew070 = Layout(1070), LevelNew071 = Layout(1071), LevelNew072 = Layout(1072),
            LevelNew073 = Layout(1073), LevelNew074 = Layout(1074), LevelNew075 = Layout(1075),
            LevelNew076 = Layout(1076), LevelNew077 = Layout(1077), LevelNew078 = Layout(1078),
            LevelNew079 = Layout(1079), LevelNew080 = Layout(1080), LevelNew081 = Layout(1081),
            LevelNew082 = Layout(1082), LevelNew083 = Layout(1083), LevelNew084 = Layout(1084),
            LevelNew085 = Layout(1085), LevelNew086 = Layout(1086), LevelNew087 = Layout(1087),
            LevelNew088 = Layout(1088), LevelNew089 = Layout(1089), LevelNew090 = Layout(1090),
            LevelNew091 = Layout(1091), LevelNew092 = Layout(1092), LevelNew093 = Layout(1093),
            LevelNew094 = Layout(1094), LevelNew095 = Layout(1095), LevelNew096 = Layout(1096),
            LevelNew097 = Layout(1097), LevelNew098 = Layout(1098), LevelNew099 = Layout(1099),
            LevelNew100 = Layout(1100), LevelNew101 = Layout(1101), LevelNew102 = Layout(1102),
            LevelNew103 = Layout(1103), LevelNew104 = Layout(1104), LevelNew105 = Layout(1105),
            LevelNew106 = Layout(1106), LevelNew107 = Layout(1107), LevelNew108 = Layout(1108),
            LevelNew109 = Layout(1109), LevelNew110 = Layout(1110), LevelNew111 = Layout(1111),
            LevelNew112 = Layout(1112), LevelNew113 = Layout(1113), LevelNew114 = Layout(1114),
            LevelNew115 = Layout(1115), LevelNew116 = Layout(1116), LevelNew117 = Layout(1117),
            LevelNew118 = Layout(1118), LevelNew119 = Layout(1119), LevelNew120 = Layout(1120),
            LevelNew121 = Layout(1121), LevelNew122 = Layout(1122), LevelNew123 = Layout(1123),
            LevelNew124 = Layout(1124), LevelNew125 = Layout(1125), LevelNew126 = Layout(1126),
            LevelNew127 = Layout(1127), LevelNew128 = Layout(1128), LevelNew129 = Layout(1129),
            LevelNew130 = Layout(1130), LevelNew131 = Layout(1131), LevelNew132 = Layout(1132),
            LevelNew133 = Layout(1133), LevelNew134 = Layout(1134), LevelNew135 = Layout(1135),
            LevelNew136 = Layout(1136), LevelNew137 = Layout(1137), LevelNew138 = Layout(1138),
            LevelNew139 = Layout(1139), LevelNew140 = Layout(1140), LevelNew141 = Layout(1141),
            LevelNew142 = Layout(1142), LevelNew143 = Layout(1143), LevelNew144 = Layout(1144),
            LevelNew145 = Layout(1145), LevelNew146 = Layout(1146), LevelNew147 = Layout(1147),
            LevelNew148 = Layout(1148), LevelNew149 = Layout(1149), LevelNew150 = Layout(1150),
            LevelNew151 = Layout(1151), LevelNew152 = Layout(1152), LevelNew153 = Layout(1153),
            LevelNew154 = Layout(1154), LevelNew155 = Layout(1155), LevelNew156 = Layout(1156),
            LevelNew157 = Layout(1157), LevelNew158 = Layout(1158), LevelNew159 = Layout(1159),
            LevelNew160 = Layout(1160), LevelNew161 = Layout(1161), LevelNew162 = Layout(1162),
            LevelNew163 = Layout(1163), LevelNew164 = Layout(1164), LevelNew165 = Layout(1165),
            LevelNew166 = Layout(1166), LevelNew167 = Layout(1167), LevelNew168 = Layout(1168),
            LevelNew169 = Layout(1169), LevelNew170 = Layout(1170), LevelNew171 = Layout(1171),
            LevelNew172 = Layout(1172), LevelNew173 = Layout(1173), LevelNew174 = Layout(1174),
            LevelNew175 = Layout(1175), LevelNew176 = Layout(1176), LevelNew177 = Layout(1177),
            LevelNew178 = Layout(1178), LevelNew179 = Layout(1179), LevelNew180 = Layout(1180),
            LevelNew181 = Layout(1181), LevelNew182 = Layout(1182), LevelNew183 = Layout(1183),
            LevelNew184 = Layout(1184), LevelNew185 = Layout(1185), LevelNew186 = Layout(1186),
            LevelNew187 = Layout(1187), LevelNew188 = Layout(1188), LevelNew189 = Layout(1189),
            LevelNew190 = Layout(1190), LevelNew191 = Layout(1191), LevelNew192 = Layout(1192),
            LevelNew193 = Layout(1193), LevelNew194 = Layout(1194), LevelNew195 = Layout(1195),
            LevelNew196 = Layout(1196), LevelNew197 = Layout(1197), LevelNew198 = Layout(1198),
            LevelNew199 = Layout(1199), LevelNew200 = Layout(1200), LevelNew201 = Layout(1201),
            LevelNew202 = Layout(1202), LevelNew203 = Layout(1203), LevelNew204 = Layout(1204),
            LevelNew205 = Layout(1205), LevelNew206 = Layout(1206), LevelNew207 = Layout(1207),
            LevelNew208 = Layout(1208), LevelNew209 = Layout(1209), LevelNew210 = Layout(1210),
            LevelNew211 = Layout(1211), LevelNew212 = Layout(1212);
    }
}
