/*
 * Loads one stage into GamePlay's static fields. GetLevel turns a stage number into a switch key
 * and picks one of the static int[,] tables. copyLevel then copies the table's grid into
 * GamePlay.virtualArray and its last row into GamePlay's settings. Before the copy, ShuffleItems
 * fills LocColorBall with a random order of 0–4 followed by a fixed 5. ReplaceForShuffle uses that
 * list to remap cell codes within several numeric bands, so the same table can come out arranged
 * differently on each load. The order matters: LocColorBall must be filled before copyLevel runs.
 * Each successful load overwrites virtualArray, Star1–Star3, MaxBall, Inventry, Mode and MaxRand.
 */
using System;
using System.Linq;


namespace XNABubbleShoot
{
    partial class LevelMatrix
    {
        /// <summary>
        /// Creates the shared LevelMatrix the first time it is read and returns that same object on
        /// later reads. ReplaceForShuffle is static, so it reaches the shuffled list through this
        /// property.
        /// </summary>
        public static LevelMatrix Instance
        {
            get
            {
                // Only a read that finds the static levelMatrix field null constructs a new
                // object; every other read goes straight to the return.
                if (levelMatrix == null)
                {
                    levelMatrix = new LevelMatrix();
                }
                return levelMatrix;
            }
        }

        /// <summary>
        /// Takes a 1-based stage number LN, turns it into a switch key and loads the matching table
        /// through copyLevel. Stages up to ArrangeLevel.Length are looked up in ArrangeLevel. Past
        /// that, odd stages become LN / 2 + 1 and even stages become 1000 + LN / 2. The method
        /// returns nothing; its result is the state it leaves in GamePlay's static fields.
        /// </summary>
        public void GetLevel(int LN)
        {
                // Shuffling has to come first. copyLevel calls ReplaceForShuffle on every cell,
                // and that lookup needs all six entries of LocColorBall in place. Each call draws
                // a fresh order, so reloading the same stage can remap its cells differently.
                ShuffleItems();
                // ArrangeLevel is indexed with LN - 1 because stage numbers start at 1. LN must
                // therefore be at least 1: a value of 0 or less also passes this test, and the
                // negative index then throws IndexOutOfRangeException. Whatever value ArrangeLevel
                // stores is used as the switch key as it stands.
                if(LN <= ArrangeLevel.Length)
                LN = ArrangeLevel[LN - 1];
                else if (LN % 2 == 1)
                    LN = LN / 2 + 1;
                else
                {
                    // Even stage numbers past the table go to the LevelNew set. For example, with
                    // ArrangeLevel holding 400 entries, stage 402 becomes 402 / 2 = 201, then
                    // 1201, which loads LevelNew201. Stage 401 is odd and becomes 401 / 2 + 1 =
                    // 201 instead, which loads LevelPP275.
                    LN = LN / 2;
                    // Adding 1000 keeps these keys clear of the LevelPP keys, which stop at 212,
                    // so one switch can serve both sets.
                    LN = 1000 + LN;
                }

            // There is no default label. A key that matches none of the cases, such as an odd
            // stage whose LN / 2 + 1 exceeds 212, calls nothing, and GamePlay keeps whatever the
            // previous load left there.
            switch(LN)
                {
                // Keys 1 to 212 count positions, not table suffixes. The LevelPP suffixes skip
                // some numbers, so key and suffix drift apart until key 212 loads LevelPP290.
                case 1:	copyLevel(LevelPP1);	break;
                case 2:	copyLevel(LevelPP2);	break;
                case 3:	copyLevel(LevelPP3);	break;
                case 4:	copyLevel(LevelPP4);	break;
                case 5:	copyLevel(LevelPP5);	break;
                case 6:	copyLevel(LevelPP6);	break;
                case 7:	copyLevel(LevelPP7);	break;
                case 8:	copyLevel(LevelPP8);	break;
                case 9:	copyLevel(LevelPP9);	break;
                case 10:	copyLevel(LevelPP10);	break;
                case 11:	copyLevel(LevelPP11);	break;
                case 12:	copyLevel(LevelPP12);	break;
                case 13:	copyLevel(LevelPP13);	break;
                case 14:	copyLevel(LevelPP14);	break;
                case 15:	copyLevel(LevelPP15);	break;
                case 16:	copyLevel(LevelPP16);	break;
                case 17:	copyLevel(LevelPP17);	break;
                // Here key and suffix first part: key 18 loads LevelPP19, and key 21 later jumps
                // to LevelPP23. Editing any line in this block changes which table every stage
                // mapped to that key receives.
                case 18:	copyLevel(LevelPP19);	break;
                case 19:	copyLevel(LevelPP20);	break;
                case 20:	copyLevel(LevelPP21);	break;
                case 21:	copyLevel(LevelPP23);	break;
                case 22:	copyLevel(LevelPP24);	break;
                case 23:	copyLevel(LevelPP25);	break;
                case 24:	copyLevel(LevelPP26);	break;
                case 25:	copyLevel(LevelPP27);	break;
                case 26:	copyLevel(LevelPP28);	break;
                case 27:	copyLevel(LevelPP29);	break;
                case 28:	copyLevel(LevelPP30);	break;
                case 29:	copyLevel(LevelPP31);	break;
                case 30:	copyLevel(LevelPP32);	break;
                case 31:	copyLevel(LevelPP33);	break;
                case 32:	copyLevel(LevelPP34);	break;
                case 33:	copyLevel(LevelPP35);	break;
                case 34:	copyLevel(LevelPP36);	break;
                case 35:	copyLevel(LevelPP37);	break;
                case 36:	copyLevel(LevelPP38);	break;
                case 37:	copyLevel(LevelPP40);	break;
                case 38:	copyLevel(LevelPP41);	break;
                case 39:	copyLevel(LevelPP43);	break;
                case 40:	copyLevel(LevelPP44);	break;
                case 41:	copyLevel(LevelPP45);	break;
                case 42:	copyLevel(LevelPP47);	break;
                case 43:	copyLevel(LevelPP48);	break;
                case 44:	copyLevel(LevelPP51);	break;
                case 45:	copyLevel(LevelPP52);	break;
                case 46:	copyLevel(LevelPP54);	break;
                case 47:	copyLevel(LevelPP55);	break;
                case 48:	copyLevel(LevelPP57);	break;
                case 49:	copyLevel(LevelPP59);	break;
                case 50:	copyLevel(LevelPP60);	break;
                case 51:	copyLevel(LevelPP61);	break;
                case 52:	copyLevel(LevelPP64);	break;
                case 53:	copyLevel(LevelPP66);	break;
                case 54:	copyLevel(LevelPP67);	break;
                case 55:	copyLevel(LevelPP68);	break;
                case 56:	copyLevel(LevelPP69);	break;
                case 57:	copyLevel(LevelPP71);	break;
                case 58:	copyLevel(LevelPP72);	break;
                case 59:	copyLevel(LevelPP73);	break;
                case 60:	copyLevel(LevelPP74);	break;
                case 61:	copyLevel(LevelPP75);	break;
                case 62:	copyLevel(LevelPP76);	break;
                case 63:	copyLevel(LevelPP77);	break;
                case 64:	copyLevel(LevelPP78);	break;
                case 65:	copyLevel(LevelPP80);	break;
                case 66:	copyLevel(LevelPP81);	break;
                case 67:	copyLevel(LevelPP83);	break;
                case 68:	copyLevel(LevelPP84);	break;
                case 69:	copyLevel(LevelPP86);	break;
                case 70:	copyLevel(LevelPP89);	break;
                case 71:	copyLevel(LevelPP90);	break;
                case 72:	copyLevel(LevelPP92);	break;
                case 73:	copyLevel(LevelPP93);	break;
                case 74:	copyLevel(LevelPP94);	break;
                case 75:	copyLevel(LevelPP95);	break;
                case 76:	copyLevel(LevelPP96);	break;
                case 77:	copyLevel(LevelPP97);	break;
                case 78:	copyLevel(LevelPP99);	break;
                case 79:	copyLevel(LevelPP101);	break;
                case 80:	copyLevel(LevelPP103);	break;
                case 81:	copyLevel(LevelPP104);	break;
                case 82:	copyLevel(LevelPP105);	break;
                case 83:	copyLevel(LevelPP106);	break;
                case 84:	copyLevel(LevelPP107);	break;
                case 85:	copyLevel(LevelPP110);	break;
                case 86:	copyLevel(LevelPP111);	break;
                case 87:	copyLevel(LevelPP113);	break;
                case 88:	copyLevel(LevelPP115);	break;
                case 89:	copyLevel(LevelPP116);	break;
                case 90:	copyLevel(LevelPP118);	break;
                case 91:	copyLevel(LevelPP119);	break;
                case 92:	copyLevel(LevelPP120);	break;
                case 93:	copyLevel(LevelPP121);	break;
                case 94:	copyLevel(LevelPP122);	break;
                case 95:	copyLevel(LevelPP125);	break;
                case 96:	copyLevel(LevelPP126);	break;
                case 97:	copyLevel(LevelPP127);	break;
                case 98:	copyLevel(LevelPP129);	break;
                case 99:	copyLevel(LevelPP130);	break;
                case 100:	copyLevel(LevelPP133);	break;
                case 101:	copyLevel(LevelPP134);	break;
                case 102:	copyLevel(LevelPP136);	break;
                case 103:	copyLevel(LevelPP137);	break;
                case 104:	copyLevel(LevelPP139);	break;
                case 105:	copyLevel(LevelPP140);	break;
                case 106:	copyLevel(LevelPP142);	break;
                case 107:	copyLevel(LevelPP144);	break;
                case 108:	copyLevel(LevelPP146);	break;
                case 109:	copyLevel(LevelPP147);	break;
                case 110:	copyLevel(LevelPP149);	break;
                case 111:	copyLevel(LevelPP150);	break;
                case 112:	copyLevel(LevelPP151);	break;
                case 113:	copyLevel(LevelPP153);	break;
                case 114:	copyLevel(LevelPP154);	break;
                case 115:	copyLevel(LevelPP156);	break;
                case 116:	copyLevel(LevelPP157);	break;
                case 117:	copyLevel(LevelPP158);	break;
                case 118:	copyLevel(LevelPP159);	break;
                case 119:	copyLevel(LevelPP161);	break;
                case 120:	copyLevel(LevelPP163);	break;
                case 121:	copyLevel(LevelPP164);	break;
                case 122:	copyLevel(LevelPP166);	break;
                case 123:	copyLevel(LevelPP167);	break;
                case 124:	copyLevel(LevelPP169);	break;
                case 125:	copyLevel(LevelPP170);	break;
                case 126:	copyLevel(LevelPP172);	break;
                case 127:	copyLevel(LevelPP174);	break;
                case 128:	copyLevel(LevelPP176);	break;
                case 129:	copyLevel(LevelPP177);	break;
                case 130:	copyLevel(LevelPP179);	break;
                case 131:	copyLevel(LevelPP180);	break;
                case 132:	copyLevel(LevelPP181);	break;
                case 133:	copyLevel(LevelPP182);	break;
                case 134:	copyLevel(LevelPP184);	break;
                case 135:	copyLevel(LevelPP185);	break;
                case 136:	copyLevel(LevelPP187);	break;
                case 137:	copyLevel(LevelPP188);	break;
                case 138:	copyLevel(LevelPP190);	break;
                case 139:	copyLevel(LevelPP191);	break;
                case 140:	copyLevel(LevelPP192);	break;
                case 141:	copyLevel(LevelPP193);	break;
                case 142:	copyLevel(LevelPP196);	break;
                case 143:	copyLevel(LevelPP197);	break;
                case 144:	copyLevel(LevelPP198);	break;
                case 145:	copyLevel(LevelPP199);	break;
                case 146:	copyLevel(LevelPP200);	break;
                case 147:	copyLevel(LevelPP201);	break;
                case 148:	copyLevel(LevelPP202);	break;
                case 149:	copyLevel(LevelPP205);	break;
                case 150:	copyLevel(LevelPP206);	break;
                case 151:	copyLevel(LevelPP207);	break;
                case 152:	copyLevel(LevelPP208);	break;
                case 153:	copyLevel(LevelPP211);	break;
                case 154:	copyLevel(LevelPP212);	break;
                case 155:	copyLevel(LevelPP213);	break;
                case 156:	copyLevel(LevelPP215);	break;
                case 157:	copyLevel(LevelPP216);	break;
                case 158:	copyLevel(LevelPP217);	break;
                case 159:	copyLevel(LevelPP218);	break;
                case 160:	copyLevel(LevelPP220);	break;
                case 161:	copyLevel(LevelPP221);	break;
                case 162:	copyLevel(LevelPP222);	break;
                case 163:	copyLevel(LevelPP223);	break;
                case 164:	copyLevel(LevelPP224);	break;
                case 165:	copyLevel(LevelPP227);	break;
                case 166:	copyLevel(LevelPP228);	break;
                case 167:	copyLevel(LevelPP229);	break;
                case 168:	copyLevel(LevelPP230);	break;
                case 169:	copyLevel(LevelPP233);	break;
                case 170:	copyLevel(LevelPP234);	break;
                case 171:	copyLevel(LevelPP235);	break;
                case 172:	copyLevel(LevelPP236);	break;
                case 173:	copyLevel(LevelPP238);	break;
                case 174:	copyLevel(LevelPP239);	break;
                case 175:	copyLevel(LevelPP240);	break;
                case 176:	copyLevel(LevelPP241);	break;
                case 177:	copyLevel(LevelPP242);	break;
                case 178:	copyLevel(LevelPP243);	break;
                case 179:	copyLevel(LevelPP246);	break;
                case 180:	copyLevel(LevelPP247);	break;
                case 181:	copyLevel(LevelPP248);	break;
                case 182:	copyLevel(LevelPP250);	break;
                case 183:	copyLevel(LevelPP251);	break;
                case 184:	copyLevel(LevelPP252);	break;
                case 185:	copyLevel(LevelPP253);	break;
                case 186:	copyLevel(LevelPP256);	break;
                case 187:	copyLevel(LevelPP258);	break;
                case 188:	copyLevel(LevelPP259);	break;
                case 189:	copyLevel(LevelPP260);	break;
                case 190:	copyLevel(LevelPP261);	break;
                case 191:	copyLevel(LevelPP264);	break;
                case 192:	copyLevel(LevelPP265);	break;
                case 193:	copyLevel(LevelPP266);	break;
                case 194:	copyLevel(LevelPP267);	break;
                case 195:	copyLevel(LevelPP268);	break;
                case 196:	copyLevel(LevelPP270);	break;
                case 197:	copyLevel(LevelPP271);	break;
                case 198:	copyLevel(LevelPP272);	break;
                case 199:	copyLevel(LevelPP273);	break;
                case 200:	copyLevel(LevelPP274);	break;
                case 201:	copyLevel(LevelPP275);	break;
                case 202:	copyLevel(LevelPP278);	break;
                case 203:	copyLevel(LevelPP279);	break;
                case 204:	copyLevel(LevelPP280);	break;
                case 205:	copyLevel(LevelPP281);	break;
                case 206:	copyLevel(LevelPP282);	break;
                case 207:	copyLevel(LevelPP283);	break;
                case 208:	copyLevel(LevelPP284);	break;
                case 209:	copyLevel(LevelPP286);	break;
                case 210:	copyLevel(LevelPP287);	break;
                case 211:	copyLevel(LevelPP289);	break;
                case 212:	copyLevel(LevelPP290);	break;
                // From here each key 1000 + n loads LevelNew n, with the suffix padded to three
                // digits, for n from 1 to 212. These are the keys the even-stage branch above
                // produces.
                case 1001:	copyLevel(LevelNew001);	break;
                case 1002:	copyLevel(LevelNew002);	break;
                case 1003:	copyLevel(LevelNew003);	break;
                case 1004:	copyLevel(LevelNew004);	break;
                case 1005:	copyLevel(LevelNew005);	break;
                case 1006:	copyLevel(LevelNew006);	break;
                case 1007:	copyLevel(LevelNew007);	break;
                case 1008:	copyLevel(LevelNew008);	break;
                case 1009:	copyLevel(LevelNew009);	break;
                case 1010:	copyLevel(LevelNew010);	break;
                case 1011:	copyLevel(LevelNew011);	break;
                case 1012:	copyLevel(LevelNew012);	break;
                case 1013:	copyLevel(LevelNew013);	break;
                case 1014:	copyLevel(LevelNew014);	break;
                case 1015:	copyLevel(LevelNew015);	break;
                case 1016:	copyLevel(LevelNew016);	break;
                case 1017:	copyLevel(LevelNew017);	break;
                case 1018:	copyLevel(LevelNew018);	break;
                case 1019:	copyLevel(LevelNew019);	break;
                case 1020:	copyLevel(LevelNew020);	break;
                case 1021:	copyLevel(LevelNew021);	break;
                case 1022:	copyLevel(LevelNew022);	break;
                case 1023:	copyLevel(LevelNew023);	break;
                case 1024:	copyLevel(LevelNew024);	break;
                case 1025:	copyLevel(LevelNew025);	break;
                case 1026:	copyLevel(LevelNew026);	break;
                case 1027:	copyLevel(LevelNew027);	break;
                case 1028:	copyLevel(LevelNew028);	break;
                case 1029:	copyLevel(LevelNew029);	break;
                case 1030:	copyLevel(LevelNew030);	break;
                case 1031:	copyLevel(LevelNew031);	break;
                case 1032:	copyLevel(LevelNew032);	break;
                case 1033:	copyLevel(LevelNew033);	break;
                case 1034:	copyLevel(LevelNew034);	break;
                case 1035:	copyLevel(LevelNew035);	break;
                case 1036:	copyLevel(LevelNew036);	break;
                case 1037:	copyLevel(LevelNew037);	break;
                case 1038:	copyLevel(LevelNew038);	break;
                case 1039:	copyLevel(LevelNew039);	break;
                case 1040:	copyLevel(LevelNew040);	break;
                case 1041:	copyLevel(LevelNew041);	break;
                case 1042:	copyLevel(LevelNew042);	break;
                case 1043:	copyLevel(LevelNew043);	break;
                case 1044:	copyLevel(LevelNew044);	break;
                case 1045:	copyLevel(LevelNew045);	break;
                case 1046:	copyLevel(LevelNew046);	break;
                case 1047:	copyLevel(LevelNew047);	break;
                case 1048:	copyLevel(LevelNew048);	break;
                case 1049:	copyLevel(LevelNew049);	break;
                case 1050:	copyLevel(LevelNew050);	break;
                case 1051:	copyLevel(LevelNew051);	break;
                case 1052:	copyLevel(LevelNew052);	break;
                case 1053:	copyLevel(LevelNew053);	break;
                case 1054:	copyLevel(LevelNew054);	break;
                case 1055:	copyLevel(LevelNew055);	break;
                case 1056:	copyLevel(LevelNew056);	break;
                case 1057:	copyLevel(LevelNew057);	break;
                case 1058:	copyLevel(LevelNew058);	break;
                case 1059:	copyLevel(LevelNew059);	break;
                case 1060:	copyLevel(LevelNew060);	break;
                case 1061:	copyLevel(LevelNew061);	break;
                case 1062:	copyLevel(LevelNew062);	break;
                case 1063:	copyLevel(LevelNew063);	break;
                case 1064:	copyLevel(LevelNew064);	break;
                case 1065:	copyLevel(LevelNew065);	break;
                case 1066:	copyLevel(LevelNew066);	break;
                case 1067:	copyLevel(LevelNew067);	break;
                case 1068:	copyLevel(LevelNew068);	break;
                case 1069:	copyLevel(LevelNew069);	break;
                case 1070:	copyLevel(LevelNew070);	break;
                case 1071:	copyLevel(LevelNew071);	break;
                case 1072:	copyLevel(LevelNew072);	break;
                case 1073:	copyLevel(LevelNew073);	break;
                case 1074:	copyLevel(LevelNew074);	break;
                case 1075:	copyLevel(LevelNew075);	break;
                case 1076:	copyLevel(LevelNew076);	break;
                case 1077:	copyLevel(LevelNew077);	break;
                case 1078:	copyLevel(LevelNew078);	break;
                case 1079:	copyLevel(LevelNew079);	break;
                case 1080:	copyLevel(LevelNew080);	break;
                case 1081:	copyLevel(LevelNew081);	break;
                case 1082:	copyLevel(LevelNew082);	break;
                case 1083:	copyLevel(LevelNew083);	break;
                case 1084:	copyLevel(LevelNew084);	break;
                case 1085:	copyLevel(LevelNew085);	break;
                case 1086:	copyLevel(LevelNew086);	break;
                case 1087:	copyLevel(LevelNew087);	break;
                case 1088:	copyLevel(LevelNew088);	break;
                case 1089:	copyLevel(LevelNew089);	break;
                case 1090:	copyLevel(LevelNew090);	break;
                case 1091:	copyLevel(LevelNew091);	break;
                case 1092:	copyLevel(LevelNew092);	break;
                case 1093:	copyLevel(LevelNew093);	break;
                case 1094:	copyLevel(LevelNew094);	break;
                case 1095:	copyLevel(LevelNew095);	break;
                case 1096:	copyLevel(LevelNew096);	break;
                case 1097:	copyLevel(LevelNew097);	break;
                case 1098:	copyLevel(LevelNew098);	break;
                case 1099:	copyLevel(LevelNew099);	break;
                case 1100:	copyLevel(LevelNew100);	break;
                case 1101:	copyLevel(LevelNew101);	break;
                case 1102:	copyLevel(LevelNew102);	break;
                case 1103:	copyLevel(LevelNew103);	break;
                case 1104:	copyLevel(LevelNew104);	break;
                case 1105:	copyLevel(LevelNew105);	break;
                case 1106:	copyLevel(LevelNew106);	break;
                case 1107:	copyLevel(LevelNew107);	break;
                case 1108:	copyLevel(LevelNew108);	break;
                case 1109:	copyLevel(LevelNew109);	break;
                case 1110:	copyLevel(LevelNew110);	break;
                case 1111:	copyLevel(LevelNew111);	break;
                case 1112:	copyLevel(LevelNew112);	break;
                case 1113:	copyLevel(LevelNew113);	break;
                case 1114:	copyLevel(LevelNew114);	break;
                case 1115:	copyLevel(LevelNew115);	break;
                case 1116:	copyLevel(LevelNew116);	break;
                case 1117:	copyLevel(LevelNew117);	break;
                case 1118:	copyLevel(LevelNew118);	break;
                case 1119:	copyLevel(LevelNew119);	break;
                case 1120:	copyLevel(LevelNew120);	break;
                case 1121:	copyLevel(LevelNew121);	break;
                case 1122:	copyLevel(LevelNew122);	break;
                case 1123:	copyLevel(LevelNew123);	break;
                case 1124:	copyLevel(LevelNew124);	break;
                case 1125:	copyLevel(LevelNew125);	break;
                case 1126:	copyLevel(LevelNew126);	break;
                case 1127:	copyLevel(LevelNew127);	break;
                case 1128:	copyLevel(LevelNew128);	break;
                case 1129:	copyLevel(LevelNew129);	break;
                case 1130:	copyLevel(LevelNew130);	break;
                case 1131:	copyLevel(LevelNew131);	break;
                case 1132:	copyLevel(LevelNew132);	break;
                case 1133:	copyLevel(LevelNew133);	break;
                case 1134:	copyLevel(LevelNew134);	break;
                case 1135:	copyLevel(LevelNew135);	break;
                case 1136:	copyLevel(LevelNew136);	break;
                case 1137:	copyLevel(LevelNew137);	break;
                case 1138:	copyLevel(LevelNew138);	break;
                case 1139:	copyLevel(LevelNew139);	break;
                case 1140:	copyLevel(LevelNew140);	break;
                case 1141:	copyLevel(LevelNew141);	break;
                case 1142:	copyLevel(LevelNew142);	break;
                case 1143:	copyLevel(LevelNew143);	break;
                case 1144:	copyLevel(LevelNew144);	break;
                case 1145:	copyLevel(LevelNew145);	break;
                case 1146:	copyLevel(LevelNew146);	break;
                case 1147:	copyLevel(LevelNew147);	break;
                case 1148:	copyLevel(LevelNew148);	break;
                case 1149:	copyLevel(LevelNew149);	break;
                case 1150:	copyLevel(LevelNew150);	break;
                case 1151:	copyLevel(LevelNew151);	break;
                case 1152:	copyLevel(LevelNew152);	break;
                case 1153:	copyLevel(LevelNew153);	break;
                case 1154:	copyLevel(LevelNew154);	break;
                case 1155:	copyLevel(LevelNew155);	break;
                case 1156:	copyLevel(LevelNew156);	break;
                case 1157:	copyLevel(LevelNew157);	break;
                case 1158:	copyLevel(LevelNew158);	break;
                case 1159:	copyLevel(LevelNew159);	break;
                case 1160:	copyLevel(LevelNew160);	break;
                case 1161:	copyLevel(LevelNew161);	break;
                case 1162:	copyLevel(LevelNew162);	break;
                case 1163:	copyLevel(LevelNew163);	break;
                case 1164:	copyLevel(LevelNew164);	break;
                case 1165:	copyLevel(LevelNew165);	break;
                case 1166:	copyLevel(LevelNew166);	break;
                case 1167:	copyLevel(LevelNew167);	break;
                case 1168:	copyLevel(LevelNew168);	break;
                case 1169:	copyLevel(LevelNew169);	break;
                case 1170:	copyLevel(LevelNew170);	break;
                case 1171:	copyLevel(LevelNew171);	break;
                case 1172:	copyLevel(LevelNew172);	break;
                case 1173:	copyLevel(LevelNew173);	break;
                case 1174:	copyLevel(LevelNew174);	break;
                case 1175:	copyLevel(LevelNew175);	break;
                case 1176:	copyLevel(LevelNew176);	break;
                case 1177:	copyLevel(LevelNew177);	break;
                case 1178:	copyLevel(LevelNew178);	break;
                case 1179:	copyLevel(LevelNew179);	break;
                case 1180:	copyLevel(LevelNew180);	break;
                case 1181:	copyLevel(LevelNew181);	break;
                case 1182:	copyLevel(LevelNew182);	break;
                case 1183:	copyLevel(LevelNew183);	break;
                case 1184:	copyLevel(LevelNew184);	break;
                case 1185:	copyLevel(LevelNew185);	break;
                case 1186:	copyLevel(LevelNew186);	break;
                case 1187:	copyLevel(LevelNew187);	break;
                case 1188:	copyLevel(LevelNew188);	break;
                case 1189:	copyLevel(LevelNew189);	break;
                case 1190:	copyLevel(LevelNew190);	break;
                case 1191:	copyLevel(LevelNew191);	break;
                case 1192:	copyLevel(LevelNew192);	break;
                case 1193:	copyLevel(LevelNew193);	break;
                case 1194:	copyLevel(LevelNew194);	break;
                case 1195:	copyLevel(LevelNew195);	break;
                case 1196:	copyLevel(LevelNew196);	break;
                case 1197:	copyLevel(LevelNew197);	break;
                case 1198:	copyLevel(LevelNew198);	break;
                case 1199:	copyLevel(LevelNew199);	break;
                case 1200:	copyLevel(LevelNew200);	break;
                case 1201:	copyLevel(LevelNew201);	break;
                case 1202:	copyLevel(LevelNew202);	break;
                case 1203:	copyLevel(LevelNew203);	break;
                case 1204:	copyLevel(LevelNew204);	break;
                case 1205:	copyLevel(LevelNew205);	break;
                case 1206:	copyLevel(LevelNew206);	break;
                case 1207:	copyLevel(LevelNew207);	break;
                case 1208:	copyLevel(LevelNew208);	break;
                case 1209:	copyLevel(LevelNew209);	break;
                case 1210:	copyLevel(LevelNew210);	break;
                case 1211:	copyLevel(LevelNew211);	break;
                case 1212:	copyLevel(LevelNew212);	break;
            }
        }

        /// <summary>
        /// Copies a stage table into GamePlay. The table's last row holds settings rather than grid
        /// cells and is read by columns 0 to 7, so every table passed in needs at least eight
        /// columns. All rows above it pass cell by cell through ReplaceForShuffle into a newly
        /// allocated virtualArray.
        /// </summary>
        private static void copyLevel(int[,] Stage)
        {
            // The new grid has one row more than Stage. The settings row is not copied, so the
            // final two rows of virtualArray both hold -1. For a 12 by 10 table, rows 0 to 10
            // carry cells and rows 11 and 12 are -1.
            GamePlay.virtualArray = new int[Stage.GetLength(0) + 1, Stage.GetLength(1)];


            // Columns 0, 1 and 2 of the settings row go straight into Star1, Star2 and Star3, with
            // no check on their values.
            GamePlay.Star1 = Stage[Stage.GetLength(0) - 1, 0];
            GamePlay.Star2 = Stage[Stage.GetLength(0) - 1, 1];
            GamePlay.Star3 = Stage[Stage.GetLength(0) - 1, 2];
            // A value under 200 is used as MaxBall directly. Otherwise MaxBall becomes 20, and the
            // chained assignment also writes 20 back into the static table itself. A later load of
            // the same table therefore reads 20 and takes the first branch.
            if (Stage[Stage.GetLength(0) - 1, 3] < 200)
                GamePlay.MaxBall = Stage[Stage.GetLength(0) - 1, 3];
            else
                GamePlay.MaxBall = Stage[Stage.GetLength(0) - 1, 3] = 20;
            GamePlay.Inventry = Stage[Stage.GetLength(0) - 1, 4];
            // Columns 4 and 5 are packed into one number as tens and units: 3 and 2 give Inventry
            // = 32. A column 5 value of 10 or more spills into the tens digit, since nothing here
            // limits it.
            GamePlay.Inventry = GamePlay.Inventry * 10 + Stage[Stage.GetLength(0) - 1, 5];
            // Column 6 sets Mode and column 7 sets MaxRand; neither is range-checked here.
            GamePlay.Mode = Stage[Stage.GetLength(0) - 1, 6];
            GamePlay.MaxRand = Stage[Stage.GetLength(0) - 1, 7];

            // The row bound comes from virtualArray, so r runs one row past the last row of Stage.
            // The test on r below keeps Stage from being read at that row.
            for (int r = 0; r < GamePlay.virtualArray.GetLength(0); r++)
            {
                // c spans every column of Stage, because virtualArray was built with the same
                // column count.
                for (int c = 0; c < GamePlay.virtualArray.GetLength(1); c++)
                {
                    // Only rows above the settings row are remapped. The settings row and the
                    // extra row get -1 directly, a value ReplaceForShuffle would also have
                    // returned unchanged.
                    if (r < Stage.GetLength(0) - 1)                     
                        GamePlay.virtualArray[r, c] = ReplaceForShuffle(Stage[r, c]);
                    else
                        GamePlay.virtualArray[r, c] = -1; 
                }
            }
        }

        /// <summary>
        /// Refills LocColorBall with a random order of 0 to 4 followed by a fixed 5. Position i of
        /// the list then gives what offset i turns into. ReplaceForShuffle relies on the list
        /// having exactly six entries and on entry 5 being 5.
        /// </summary>
        private void ShuffleItems()
        {
            // The list has to be cleared because this method only appends. Without the clear, each
            // load would lengthen the list and shift every lookup position.
            LocColorBall.Clear();
            int index;
            Random random = new Random();

            // Seeds the list in order as 0, 1, 2, 3, 4. The loop below only reorders these values,
            // so the result is always a permutation of them.
            for (int Loop = 0; Loop < 5; Loop++)
                LocColorBall.Add(Loop);

           
            // Count is read again on each pass, but it is back to 5 at every check, because each
            // pass adds one entry and removes one. The loop therefore runs exactly five times.
            for (int Loop = 0; Loop < LocColorBall.Count; Loop++)
            {
                // Next(0, Count) returns an index from 0 to 4, since its upper bound is exclusive.
                index = random.Next(0, LocColorBall.Count);

                // Appending a copy of the picked value and then deleting the original moves that
                // value to the end. For [0,1,2,3,4] and index 1, the add gives [0,1,2,3,4,1] and
                // the removal gives [0,2,3,4,1].
                LocColorBall.Add(LocColorBall[index]);

                //Removing dupchar from rand index
                LocColorBall.RemoveAt(index);
            }
            // 5 is added after the shuffle so position 5 always maps to itself. Codes with offset
            // 5 in ReplaceForShuffle, such as 35 or 65, therefore come back unchanged.
            LocColorBall.Add(5);
        }

        /// <summary>
        /// Translates one cell code through the current permutation and needs ShuffleItems to have
        /// filled Instance.LocColorBall first. Codes fall into bands with a base of 0, 30, 40, 60,
        /// 70, 76, 82 or 90. The code's offset from its base is looked up in LocColorBall and added
        /// back to the same base, so a code never leaves its band.
        /// </summary>
        private static int ReplaceForShuffle(int ForValue)
        {
            // The band 0 to 5 has base 0, so the code itself is the lookup position. With
            // LocColorBall = [2,0,4,1,3,5], code 3 becomes 1 and code 5 stays 5.
            if (ForValue > -1 && ForValue < 6)
                return Instance.LocColorBall[ForValue];

            // Same rule with base 30: under [2,0,4,1,3,5], code 32 has offset 2 and becomes 30 + 4
            // = 34.
            if (ForValue > 29 && ForValue < 36)
                return 30 + Instance.LocColorBall[ForValue - 30];

            // Bases 40 and 60 follow the same rule. The comparisons exclude their ends, so a code
            // such as 46 or 66 falls through untouched.
            if (ForValue > 39 && ForValue < 46)
                return 40 + Instance.LocColorBall[ForValue - 40];

            if (ForValue > 59 && ForValue < 66)
                return 60 + Instance.LocColorBall[ForValue - 60];

            // The range 70 to 87 holds three six-wide bands with bases 70, 76 and 82. Inside each
            // band the offset is already 0 to 5, so the % 6 never changes the index. Under
            // [2,0,4,1,3,5], code 79 has offset 3 and becomes 76 + 1 = 77.
            if (ForValue > 69 && ForValue < 88)
            {
                if(ForValue<76)
                return 70 + Instance.LocColorBall[(ForValue-70) % 6];
                else if (ForValue < 82)
                    return 76 + Instance.LocColorBall[(ForValue - 76) % 6];
                else
                    return 82 + Instance.LocColorBall[(ForValue - 82) % 6];
            }

            // This band covers only 90 to 94, offsets 0 to 4. It therefore always draws from the
            // shuffled part of the list and never from the fixed entry at position 5.
            if (ForValue > 89 && ForValue < 95)
                return 90 + Instance.LocColorBall[ForValue - 90];

            // A code that lies in none of the bands, such as -1 or 50, is returned unchanged.
            return ForValue;

        }

    }
}
