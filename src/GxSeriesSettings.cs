/*
 * Holds fixed lookup data for three pump series: the pump head types and the register code of
 * each, the tubing types and their codes, the tubings each head accepts with a flow figure for
 * each, the heads each series supports, the heads each model excludes, and each model's id and top
 * speed. All of it is public static data built once by field initializers. Two linear-search
 * helpers turn a head or tubing enum value into its register code. The tables are linked only
 * through shared enum values, SerieslId values and model-name strings, so adding a head, tubing or
 * model means editing every table that names it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorsaZa
{
    /// <summary>
    /// Only const and static members and nested types live here, so callers reach everything as
    /// GxSeriesSettings.X without an instance. The static arrays, and the lists inside their
    /// entries, are public and writable. A change made through any reference is seen by every later
    /// reader for the rest of the process, because no copy is handed out.
    /// </summary>
    public class GxSeriesSettings
    {
        //--------------------------------------------------------------------
        // 泵头型号配置
        //--------------------------------------------------------------------
        public enum PumpHeadType
        { 
            /// <summary>
            /// NULL is the first member and has no explicit value, so it is 0, which
            /// default(PumpHeadType) also gives; pumpHeadDef below is that same 0. The other
            /// members count up from 1 in declaration order, YZ1515x = 1 through KZ25 = 18, and
            /// each equals the modbusRegData of its row in pumpHeadConfigTable. Inserting or
            /// reordering members here would shift those numbers away from the codes in the table.
            /// </summary>
            NULL,
            YZ1515x,
            YZII15,
            YZ15_13X,
            YZ1515_6ROL,
            YZ2515x,
            YZII25,
            YZ25_13X,
            FG15_13,
            FG25_13,
            DMD15_13,
            DG15_24,
            /// <summary>
            /// DG_6ROL, DG_10ROL, DG15_28 and DG15_48 are the heads whose speedUpperLimit in
            /// pumpHeadConfigTable is SpeedIu rather than MaxSpeed or a literal. They are also the
            /// only heads whose tubing lists use the 1x1/2x1/3x1 and decimal-sized tubing types.
            /// </summary>
            DG_6ROL,
            DG_10ROL,
            DG15_28,
            /// <summary>
            /// PFH01 and PFH02 are the only heads given a literal speed cap in pumpHeadConfigTable,
            /// 350 and 400. Each one's tubing list holds only its own Size_PFH01_* or Size_PFH02_*
            /// types, and those types appear under no other head.
            /// </summary>
            PFH01,
            PFH02,
            DG15_48,
            /// <summary>
            /// KZ25 is the last member, value 18. It appears in every model's exclusion list in
            /// disabledPumpHeadPairsTable except the two "-1C" models.
            /// </summary>
            KZ25,
        };
        /// <summary>
        /// MaxSpeed is the speedUpperLimit of most rows in pumpHeadConfigTable. It equals the
        /// largest maxSpeed among the models in pumpSeriesConfigList, and the NULL row also uses
        /// it. Because it is const, its value is copied into any assembly compiled against it, so
        /// changing it requires rebuilding those callers too.
        /// </summary>
        public const int MaxSpeed = 650;
        /// <summary>
        /// One row of pumpHeadConfigTable, tying a head type to its speed cap, its register code
        /// and its display text. It is a struct, so foreach over the table yields read-only copies:
        /// assigning to a field of the loop variable does not compile, and reading a row never
        /// changes the table.
        /// </summary>
        public struct PumpHeadConfig
        {
            /// <summary>
            /// The key matched by getPumpHeadModbusRtuRegisterData. Each PumpHeadType value, NULL
            /// included, appears in exactly one row, so the first match the scan finds is also the
            /// only one.
            /// </summary>
            public GxSeriesSettings.PumpHeadType type;
            /// <summary>
            /// Per-head cap that takes one of four values in the table: MaxSpeed (650), SpeedIu
            /// (100), 350 for PFH01 or 400 for PFH02. It is a separate figure from
            /// PumpConfig.maxSpeed, which is per pump model; for example, a 200 model and the PFH02
            /// head carry 200 and 400 respectively.
            /// </summary>
            public int   speedUpperLimit;
            /// <summary>
            /// For heads, this equals the enum's numeric value, 1 for YZ1515x through 18 for KZ25,
            /// and 0 for the NULL row. The lookup's not-found value of 255 lies outside that range.
            /// </summary>
            public UInt16 modbusRegData;
            /// <summary>
            /// Display text, which can differ from the enum name. YZ15_13X becomes "YZ15-13X",
            /// YZ1515_6ROL becomes "YZ1515x(6)", DG_10ROL becomes "DG(10)", and the NULL row shows
            /// "---".
            /// </summary>
            public string str;
        };
        /// <summary>
        /// Rows follow enum order except that the NULL row comes last. SpeedIu is declared further
        /// down, but it is const, so its 100 is fixed at compile time. A static field that is not
        /// const, if declared later, would still read as 0 here, because static initializers run in
        /// textual order. Traced: DG15_28 resolves to speedUpperLimit 100, PFH01 to 350 and KZ25 to
        /// 650.
        /// </summary>
        public static GxSeriesSettings.PumpHeadConfig[] pumpHeadConfigTable = {
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.YZ1515x,   speedUpperLimit = MaxSpeed, modbusRegData = 1,  str = "YZ1515x"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.YZII15,    speedUpperLimit = MaxSpeed, modbusRegData = 2,  str = "YZII15"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.YZ15_13X,  speedUpperLimit = MaxSpeed, modbusRegData = 3,  str = "YZ15-13X"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.YZ1515_6ROL,  speedUpperLimit = MaxSpeed, modbusRegData = 4, str = "YZ1515x(6)"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.YZ2515x,   speedUpperLimit = MaxSpeed, modbusRegData = 5,  str = "YZ2515x"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.YZII25,    speedUpperLimit = MaxSpeed, modbusRegData = 6,  str = "YZII25"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.YZ25_13X,  speedUpperLimit = MaxSpeed, modbusRegData = 7,  str = "YZ25-13X"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.FG15_13,   speedUpperLimit = MaxSpeed, modbusRegData = 8,  str = "FG15-13"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.FG25_13,   speedUpperLimit = MaxSpeed, modbusRegData = 9,  str = "FG25-13"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.DMD15_13,  speedUpperLimit = MaxSpeed, modbusRegData = 10, str = "DMD15-13"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.DG15_24,   speedUpperLimit = MaxSpeed, modbusRegData = 11, str = "DG15-24"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.DG_6ROL,   speedUpperLimit = SpeedIu,  modbusRegData = 12, str = "DG(6)"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.DG_10ROL,  speedUpperLimit = SpeedIu,  modbusRegData = 13, str = "DG(10)"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.DG15_28,   speedUpperLimit = SpeedIu,  modbusRegData = 14, str = "DG15-28"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.PFH01,     speedUpperLimit = 350,           modbusRegData = 15, str = "PFH01" },
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.PFH02,     speedUpperLimit = 400,           modbusRegData = 16, str = "PFH02" },
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.DG15_48,   speedUpperLimit = SpeedIu,  modbusRegData = 17, str = "DG15-48"},
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.KZ25,      speedUpperLimit = MaxSpeed  ,    modbusRegData = 18, str = "KZ25"   },
            new GxSeriesSettings.PumpHeadConfig(){ type = PumpHeadType.NULL,      speedUpperLimit = MaxSpeed,      modbusRegData = 0,  str = "---"    },
        };
        /// <summary>
        /// Returns the register code for a head type by scanning pumpHeadConfigTable from the top
        /// and stopping at the first row whose type equals the argument. Every named PumpHeadType
        /// has a row, NULL included, so a named value always yields true; NULL yields true with
        /// data 0. Only a number cast to the enum that names no member, such as (PumpHeadType)50,
        /// runs off the end and returns false with data 255. Example: DG15_28 returns true with
        /// data 14.
        /// </summary>
        public static bool getPumpHeadModbusRtuRegisterData(GxSeriesSettings.PumpHeadType type, out UInt16 data)
        {
            // An out parameter must be assigned on every path, and presetting it here covers the
            // not-found return. 255 matches no row's code, so callers can tell a miss from the
            // value alone.
            data = 255;

            // The loop visits at most 19 rows. Each row is copied into config, which is cheap for
            // this small struct.
            foreach (GxSeriesSettings.PumpHeadConfig config in GxSeriesSettings.pumpHeadConfigTable)
            {
                if (config.type == type)
                {
                    data = config.modbusRegData;
                    // Returning inside the loop ends the scan at the first match. Row order would
                    // only matter if a type were listed twice, which the table does not do.
                    return true;
                }
            }

            // Reached only for a value with no row, and data still holds the 255 set above.
            return false;
        }

        //--------------------------------------------------------------------
        // 管材配置
        //--------------------------------------------------------------------
        public enum TubingType {
            /// <summary>
            /// NULL is 0 and the default. The rest count up by declaration order, not by the number
            /// in their names: Size_19 is 3 and Size_16 is 4. From Size_13 = 1 through Size_92 =
            /// 17, the enum value equals the register code in tubingConfgTable, but the two diverge
            /// from Size_2X13 on. Size_2X13 is 18 with code 1, and Size_1x1 is 23 with code 18.
            /// Casting a TubingType to int therefore does not give its code;
            /// getTubingModbusRtuRegisterData does.
            /// </summary>
            NULL,
            Size_13,
            Size_14,
            Size_19,
            Size_16,
            Size_25,
            Size_17,
            Size_18,
            Size_15,
            /// <summary>
            /// Size_15 and Size_24 come first in the lists of every head whose tubing list starts
            /// with them: YZ2515x, YZII25, YZ25_13X, FG25_13 and KZ25. Together with Size_35 and
            /// Size_36, they make up those heads' lists.
            /// </summary>
            Size_24,
            Size_35,
            Size_36,
            Size_73,
            /// <summary>
            /// Size_73 through Size_92 have rows in tubingConfgTable, with codes 12 to 17 and
            /// display text of just the number and "#", but no head's list in
            /// pumpHeadTubingListPairConfig includes them.
            /// </summary>
            Size_82,
            Size_86,
            Size_90,
            Size_88,
            Size_92,
            /// <summary>
            /// The five 2X types appear only in the DMD15_13 list. Their codes, 1 to 5, repeat
            /// those of Size_13, Size_14, Size_19, Size_16 and Size_25 in that order. For example,
            /// Size_2X16 and Size_16 both map to 4.
            /// </summary>
            Size_2X13,
            Size_2X14,
            Size_2X19,
            Size_2X16,
            Size_2X25,
            /// <summary>
            /// 1x1, 2x1, 3x1, 0p5_0p8, 2p4_0p8 and the 0.91 and 0.86 sizes are shared by the
            /// DG_6ROL, DG_10ROL, DG15_28 and DG15_48 lists. In these names "p" stands in for the
            /// decimal point, as the display strings such as "0.5X0.8" show.
            /// </summary>
            Size_1x1,
            Size_2x1,
            Size_3x1,
            Size_0p5_0p8,
            Size_2p4_0p8,
            Size_0p13_0p91,
            Size_0p25_0p91,
            Size_0p38_0p91,
            Size_0p76_0p86,
            Size_1p02_0p86,
            Size_1p27_0p86,
            Size_1p52_0p86,
            Size_1p65_0p86,
            Size_2p06_0p86,
            Size_2p54_0p86,
            Size_2p79_0p86,
            Size_3p17_0p86,
            /// <summary>
            /// The PFH01 tubings take codes 36 to 41 and the PFH02 tubings take 42 to 48. Each
            /// group is used only by the head of the same name.
            /// </summary>
            Size_PFH01_05G,
            Size_PFH01_08G,
            Size_PFH01_12G,
            Size_PFH01_16G,
            Size_PFH01_24G,
            Size_PFH01_32G,
            Size_PFH02_06G,
            Size_PFH02_08G,
            Size_PFH02_12G,
            Size_PFH02_16G,
            Size_PFH02_24G,
            Size_PFH02_32G,
            Size_PFH02_48G,
        };
        /// <summary>
        /// This is an int, not a PumpHeadType, holding 0. Casting it back,
        /// (PumpHeadType)pumpHeadDef, gives NULL. Being const, it can serve as a default parameter
        /// value or a switch label.
        /// </summary>
        public const int pumpHeadDef = (int)PumpHeadType.NULL;
        /// <summary>
        /// This is likewise an int holding 0. (TubingType)tubingDef is NULL, whose row in
        /// tubingConfgTable has code 0 and text "---".
        /// </summary>
        public const int tubingDef = (int)TubingType.NULL;
        /// <summary>
        /// One row of tubingConfgTable. Unlike PumpHeadConfig it carries no speed field. Like it,
        /// it is a struct, so rows read in a foreach are read-only copies.
        /// </summary>
        public struct TubingConfig
        {
            public GxSeriesSettings.TubingType type;
            /// <summary>
            /// Codes run from 0 (NULL) to 48, but they are not one-to-one: 1 to 5 each belong to
            /// two tubing types. A code alone therefore cannot be turned back into a single
            /// TubingType without knowing which head is fitted.
            /// </summary>
            public UInt16 modbusRegData;
            /// <summary>
            /// Display text. The first group pairs the number with a size, as in "13# 0.8mm".
            /// Size_73 to Size_92 show just the number, such as "73#". The rest use an "X" form or
            /// the PFH model text.
            /// </summary>
            public string str;
        };
        /// <summary>
        /// There are 53 rows, one for each TubingType member, with NULL last. Traced through the
        /// lookup: Size_PFH02_48G gives 48, Size_2X16 gives 4 (the same as Size_16), and NULL gives
        /// 0.
        /// </summary>
        public static GxSeriesSettings.TubingConfig[] tubingConfgTable = {
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_13,       modbusRegData = 1,  str = "13# 0.8mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_14,       modbusRegData = 2,  str = "14# 1.6mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_19,       modbusRegData = 3,  str = "19# 2.4mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_16,       modbusRegData = 4,  str = "16# 3.2mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_25,       modbusRegData = 5,  str = "25# 4.8mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_17,       modbusRegData = 6,  str = "17# 6.4mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_18,       modbusRegData = 7,  str = "18# 7.9mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_15,       modbusRegData = 8,  str = "15# 4.8mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_24,       modbusRegData = 9,  str = "24# 6.4mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_35,       modbusRegData = 10, str = "35# 7.9mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_36,       modbusRegData = 11, str = "36# 9.6mm"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_73,       modbusRegData = 12, str = "73#"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_82,       modbusRegData = 13, str = "82#"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_86,       modbusRegData = 14, str = "86#"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_90,       modbusRegData = 15, str = "90#"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_88,       modbusRegData = 16, str = "88#"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_92,       modbusRegData = 17, str = "92#"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2X13,     modbusRegData = 1,  str = "2X13#"    },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2X14,     modbusRegData = 2,  str = "2X14#"    },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2X19,     modbusRegData = 3,  str = "2X19#"    },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2X16,     modbusRegData = 4,  str = "2X16#"    },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2X25,     modbusRegData = 5,  str = "2X25#"    },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_1x1,      modbusRegData = 18, str = "1X1"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2x1,      modbusRegData = 19, str = "2X1"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_3x1,      modbusRegData = 20, str = "3X1"      },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_0p5_0p8,  modbusRegData = 21, str = "0.5X0.8"   },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2p4_0p8,  modbusRegData = 22, str = "2.4X0.8"   },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_0p13_0p91,modbusRegData = 23, str = "0.13X0.91" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_0p25_0p91,modbusRegData = 24, str = "0.25X0.91" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_0p38_0p91,modbusRegData = 25, str = "0.38X0.91" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_0p76_0p86,modbusRegData = 26, str = "0.76X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_1p02_0p86,modbusRegData = 28, str = "1.02X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_1p27_0p86,modbusRegData = 29, str = "1.27X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_1p52_0p86,modbusRegData = 30, str = "1.52X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_1p65_0p86,modbusRegData = 31, str = "1.65X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2p06_0p86,modbusRegData = 32, str = "2.06X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2p54_0p86,modbusRegData = 33, str = "2.54X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_2p79_0p86,modbusRegData = 34, str = "2.79X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_3p17_0p86,modbusRegData = 35, str = "3.17X0.86" },
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH01_05G,modbusRegData = 36, str = "PFH01-05G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH01_08G,modbusRegData = 37, str = "PFH01-08G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH01_12G,modbusRegData = 38, str = "PFH01-12G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH01_16G,modbusRegData = 39, str = "PFH01-16G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH01_24G,modbusRegData = 40, str = "PFH01-24G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH01_32G,modbusRegData = 41, str = "PFH01-32G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH02_06G,modbusRegData = 42, str = "PFH02-06G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH02_08G,modbusRegData = 43, str = "PFH02-08G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH02_12G,modbusRegData = 44, str = "PFH02-12G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH02_16G,modbusRegData = 45, str = "PFH02-16G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH02_24G,modbusRegData = 46, str = "PFH02-24G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH02_32G,modbusRegData = 47, str = "PFH02-32G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.Size_PFH02_48G,modbusRegData = 48, str = "PFH02-48G"},
            new GxSeriesSettings.TubingConfig(){ type = TubingType.NULL,          modbusRegData = 0,  str = "---"      },
        };
        /// <summary>
        /// Works the same way as the pump-head version but over tubingConfgTable. It scans at most
        /// 53 rows, returns true with the first matching row's code, and otherwise returns false
        /// with 255. Every named TubingType has a row, so only a number cast to the enum that names
        /// no member fails. Because codes repeat, a caller receiving 1 cannot tell Size_13 from
        /// Size_2X13 by the result alone.
        /// </summary>
        public static bool getTubingModbusRtuRegisterData(GxSeriesSettings.TubingType type, out UInt16 data)
        {
            // The preset covers the out-parameter rule on the not-found path. No row uses 255.
            data = 255;

            // Table order decides nothing here, since each type has exactly one row.
            foreach (GxSeriesSettings.TubingConfig config in GxSeriesSettings.tubingConfgTable)
            {
                if (config.type == type)
                {
                    data = config.modbusRegData;
                    // Stops at the first and only matching row.
                    return true;
                }
            }

            // Only a value that names no member gets here, and data is still 255.
            return false;
        }




        //--------------------------------------------------------------------
        // 流速单位
        //--------------------------------------------------------------------
        public const int SpeedIu = 100;




        //--------------------------------------------------------------------
        // ModbusReg值
        //--------------------------------------------------------------------
        public static int mPumpHeadModbusRegValOffset = 1;
        /// <summary>
        /// This is public static and not readonly, like the pump-head offset above it. Any code can
        /// reassign either offset at run time, and every reader then sees the new value. Both start
        /// at 1.
        /// </summary>
        public static int mTubingModbusRegValOffset = 1;




        //--------------------------------------------------------------------
        // 泵头和管材的配对关系
        //--------------------------------------------------------------------
        public struct TubingParam
        {
            /// <summary>
            /// One tubing choice inside a head's list. It stores only the TubingType; the tubing's
            /// register code and display text come from tubingConfgTable through that type, not
            /// from this struct.
            /// </summary>
            public GxSeriesSettings.TubingType type;
            /// <summary>
            /// The 1-based position of the entry within its own list, running 1, 2, 3 without gaps
            /// in every list. The same tubing gets different indexes under different heads:
            /// Size_0p5_0p8 is 1 under DG_6ROL but 3 under DG15_28. Index is also unrelated to the
            /// register code: Size_16 is index 1 under DG15_24 while its code is 4.
            /// </summary>
            public UInt16  index;
            /// <summary>
            /// The figure depends on the head–tubing pair. Size_13 has 6.333 under YZ1515x but
            /// 30.000 under FG15_13. Literals written with an f suffix are float values widened to
            /// double, so 6.333f is stored as roughly 6.33300018, while 25.000 is stored exactly.
            /// Code that compares these values for exact equality with decimal doubles can see a
            /// mismatch unless it rounds first.
            /// </summary>
            public double  maxFlowRateIuValue;
            /// <summary>
            /// Every entry in this file uses the same string, "mL/min".
            /// </summary>
            public string  maxFlowRateUnit;
        }
        /// <summary>
        /// Links one head to its tubing list. The struct holds a reference to a List, so copying
        /// the struct copies only the reference. Adding or removing tubings through any copy
        /// changes the one shared list.
        /// </summary>
        public struct PumpHeadTubingListPair
        {
            public GxSeriesSettings.PumpHeadType pumpHead;
            /// <summary>
            /// The list order is the index order. Reordering entries without renumbering index
            /// would break the 1..n sequence used in each list.
            /// </summary>
            public List<GxSeriesSettings.TubingParam> tubingList;
        }
        /// <summary>
        /// There are 18 entries, one for each head except NULL, in enum order. A search for NULL
        /// finds no entry. Lists vary from 2 tubings (YZ2515x, FG25_13) to 19 (DG15_28, DG15_48).
        /// YZ1515x and YZII15 carry identical lists, as do DG15_28 and DG15_48, but each entry
        /// builds its own List, so editing one does not touch its twin.
        /// </summary>
        public static PumpHeadTubingListPair[] pumpHeadTubingListPairConfig = {
            new PumpHeadTubingListPair()
            {
                // Example from this entry: choosing Size_25 on YZ1515x gives index 5 and a figure
                // of 160.00. The same tubing on YZ15_13X gives 181.666 and on FG15_13 gives
                // 360.000.
                pumpHead = PumpHeadType.YZ1515x, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_13,  index = 1, maxFlowRateIuValue = 6.333f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_14,  index = 2, maxFlowRateIuValue = 25.000, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_19,  index = 3, maxFlowRateIuValue = 41.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_16,  index = 4, maxFlowRateIuValue = 76.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_25,  index = 5, maxFlowRateIuValue = 160.00, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_17,  index = 6, maxFlowRateIuValue = 266.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_18,  index = 7, maxFlowRateIuValue = 366.666f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.YZII15, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_13,  index = 1, maxFlowRateIuValue = 6.333f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_14,  index = 2, maxFlowRateIuValue = 25.000, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_19,  index = 3, maxFlowRateIuValue = 41.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_16,  index = 4, maxFlowRateIuValue = 76.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_25,  index = 5, maxFlowRateIuValue = 160.00, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_17,  index = 6, maxFlowRateIuValue = 266.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_18,  index = 7, maxFlowRateIuValue = 366.666f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.YZ15_13X, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_13,  index = 1, maxFlowRateIuValue =  5.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_14,  index = 2, maxFlowRateIuValue = 26.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_19,  index = 3, maxFlowRateIuValue = 57.000, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_16,  index = 4, maxFlowRateIuValue = 93.333f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_25,  index = 5, maxFlowRateIuValue = 181.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_17,  index = 6, maxFlowRateIuValue = 300.00, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_18,  index = 7, maxFlowRateIuValue = 376.666f, maxFlowRateUnit = "mL/min"},
                }
            },
            
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.YZ1515_6ROL, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_13,  index = 1, maxFlowRateIuValue =  4.833f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_14,  index = 2, maxFlowRateIuValue = 17.166f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_19,  index = 3, maxFlowRateIuValue = 34.833f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_16,  index = 4, maxFlowRateIuValue = 62.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_25,  index = 5, maxFlowRateIuValue = 107.00, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_17,  index = 6, maxFlowRateIuValue = 133.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_18,  index = 7, maxFlowRateIuValue = 143.166f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.YZ2515x, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_15,  index = 1, maxFlowRateIuValue = 160.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_24,  index = 2, maxFlowRateIuValue = 266.666f, maxFlowRateUnit = "mL/min"},
                }
            },
     
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.YZII25, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_15,  index = 1, maxFlowRateIuValue = 160.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_24,  index = 2, maxFlowRateIuValue = 266.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_35,  index = 3, maxFlowRateIuValue = 366.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_36,  index = 4, maxFlowRateIuValue = 500.00,   maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.YZ25_13X, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_15,  index = 1, maxFlowRateIuValue = 175.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_24,  index = 2, maxFlowRateIuValue = 276.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_35,  index = 3, maxFlowRateIuValue = 400.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_36,  index = 4, maxFlowRateIuValue = 501.666f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.FG15_13, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_13,  index = 1, maxFlowRateIuValue = 30.000,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_14,  index = 2, maxFlowRateIuValue = 61.666f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_19,  index = 3, maxFlowRateIuValue = 106.666f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_16,  index = 4, maxFlowRateIuValue = 230.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_25,  index = 5, maxFlowRateIuValue = 360.000,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_17,  index = 6, maxFlowRateIuValue = 400.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_18,  index = 7, maxFlowRateIuValue = 533.333f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.FG25_13, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_15,  index = 1, maxFlowRateIuValue = 223.333f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_24,  index = 2, maxFlowRateIuValue = 366.666f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.DMD15_13, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2X13,  index = 1, maxFlowRateIuValue = 13.333f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2X14,  index = 2, maxFlowRateIuValue = 50.000,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2X19,  index = 3, maxFlowRateIuValue = 103.333f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2X16,  index = 4, maxFlowRateIuValue = 160.00,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2X25,  index = 5, maxFlowRateIuValue = 345.000,   maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.DG15_24, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_16,  index = 1, maxFlowRateIuValue = 81.666f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_25,  index = 2, maxFlowRateIuValue = 191.666f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_17,  index = 3, maxFlowRateIuValue = 300.00,    maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.DG_6ROL,  
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p5_0p8,   index = 1, maxFlowRateIuValue = 2.00,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1x1,       index = 2, maxFlowRateIuValue = 8.00,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2x1,       index = 3, maxFlowRateIuValue = 28.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p4_0p8,   index = 4, maxFlowRateIuValue = 26.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_3x1,       index = 5, maxFlowRateIuValue = 48.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p13_0p91, index = 6, maxFlowRateIuValue = 0.20f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p25_0p91, index = 7, maxFlowRateIuValue = 0.56f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p38_0p91, index = 8, maxFlowRateIuValue = 1.26f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p76_0p86, index = 9, maxFlowRateIuValue = 4.84f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p02_0p86, index = 10, maxFlowRateIuValue = 7.95f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p27_0p86, index = 11, maxFlowRateIuValue = 12.30f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p52_0p86, index = 12, maxFlowRateIuValue = 16.80f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p65_0p86, index = 13, maxFlowRateIuValue = 18.80f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p06_0p86, index = 14, maxFlowRateIuValue = 23.50,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p54_0p86, index = 15, maxFlowRateIuValue = 32.60f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p79_0p86, index = 16, maxFlowRateIuValue = 37.40f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_3p17_0p86, index = 17, maxFlowRateIuValue = 48.30f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.DG_10ROL, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p5_0p8,   index = 1, maxFlowRateIuValue = 1.50,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1x1,       index = 2, maxFlowRateIuValue = 6.00,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2x1,       index = 3, maxFlowRateIuValue = 22.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p4_0p8,   index = 4, maxFlowRateIuValue = 22.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_3x1,       index = 5, maxFlowRateIuValue = 32.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p13_0p91, index = 6, maxFlowRateIuValue = 0.16f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p25_0p91, index = 7, maxFlowRateIuValue = 0.51f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p38_0p91, index = 8, maxFlowRateIuValue = 1.17f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p76_0p86, index = 9, maxFlowRateIuValue = 3.91f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p02_0p86, index = 10, maxFlowRateIuValue = 6.16f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p27_0p86, index = 11, maxFlowRateIuValue = 9.17f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p52_0p86, index = 12, maxFlowRateIuValue = 13.40f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p65_0p86, index = 13, maxFlowRateIuValue = 14.10f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p06_0p86, index = 14, maxFlowRateIuValue = 18.80f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p54_0p86, index = 15, maxFlowRateIuValue = 27.10f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p79_0p86, index = 16, maxFlowRateIuValue = 31.60f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_3p17_0p86, index = 17, maxFlowRateIuValue = 39.60f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.DG15_28, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_13,        index = 1, maxFlowRateIuValue = 7.03f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_14,        index = 2, maxFlowRateIuValue = 25.80f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p5_0p8,   index = 3, maxFlowRateIuValue = 2.00,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1x1,       index = 4, maxFlowRateIuValue = 10.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2x1,       index = 5, maxFlowRateIuValue = 40.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p4_0p8,   index = 6, maxFlowRateIuValue = 40.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_3x1,       index = 7, maxFlowRateIuValue = 75.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p13_0p91, index = 8, maxFlowRateIuValue = 0.21f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p25_0p91, index = 9, maxFlowRateIuValue = 0.88f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p38_0p91, index = 10, maxFlowRateIuValue = 1.96f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p76_0p86, index = 11, maxFlowRateIuValue = 6.84f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p02_0p86, index = 12, maxFlowRateIuValue = 11.80f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p27_0p86, index = 13, maxFlowRateIuValue = 18.50,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p52_0p86, index = 14, maxFlowRateIuValue = 22.10f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p65_0p86, index = 15, maxFlowRateIuValue = 25.00,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p06_0p86, index = 16, maxFlowRateIuValue = 36.20f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p54_0p86, index = 17, maxFlowRateIuValue = 51.70f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p79_0p86, index = 18, maxFlowRateIuValue = 61.00,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_3p17_0p86, index = 19, maxFlowRateIuValue = 77.70f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.PFH01, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH01_05G,  index = 1,  maxFlowRateIuValue = 2.00,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH01_08G,  index = 2,  maxFlowRateIuValue = 4.857f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH01_12G,  index = 3,  maxFlowRateIuValue = 9.714f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH01_16G,  index = 4,  maxFlowRateIuValue = 18.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH01_24G,  index = 5,  maxFlowRateIuValue = 29.714f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH01_32G,  index = 6,  maxFlowRateIuValue = 45.428f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.PFH02, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH02_06G,  index = 1,  maxFlowRateIuValue = 6.00,     maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH02_08G,  index = 2,  maxFlowRateIuValue = 14.666f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH02_12G,  index = 3,  maxFlowRateIuValue = 25.333f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH02_16G,  index = 4,  maxFlowRateIuValue = 32.666f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH02_24G,  index = 5,  maxFlowRateIuValue = 82.444f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH02_32G,  index = 6,  maxFlowRateIuValue = 125.777f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_PFH02_48G,  index = 7,  maxFlowRateIuValue = 261.777f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.DG15_48, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_13,        index = 1, maxFlowRateIuValue = 7.03f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_14,        index = 2, maxFlowRateIuValue = 25.80f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p5_0p8,   index = 3, maxFlowRateIuValue = 2.00,    maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1x1,       index = 4, maxFlowRateIuValue = 10.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2x1,       index = 5, maxFlowRateIuValue = 40.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p4_0p8,   index = 6, maxFlowRateIuValue = 40.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_3x1,       index = 7, maxFlowRateIuValue = 75.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p13_0p91, index = 8, maxFlowRateIuValue = 0.21f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p25_0p91, index = 9, maxFlowRateIuValue = 0.88f,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p38_0p91, index = 10, maxFlowRateIuValue = 1.96f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_0p76_0p86, index = 11, maxFlowRateIuValue = 6.84f,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p02_0p86, index = 12, maxFlowRateIuValue = 11.80f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p27_0p86, index = 13, maxFlowRateIuValue = 18.50,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p52_0p86, index = 14, maxFlowRateIuValue = 22.10f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_1p65_0p86, index = 15, maxFlowRateIuValue = 25.00,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p06_0p86, index = 16, maxFlowRateIuValue = 36.20f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p54_0p86, index = 17, maxFlowRateIuValue = 51.70f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_2p79_0p86, index = 18, maxFlowRateIuValue = 61.00,  maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_3p17_0p86, index = 19, maxFlowRateIuValue = 77.70f, maxFlowRateUnit = "mL/min"},
                }
            },
            new PumpHeadTubingListPair()
            {
                pumpHead = PumpHeadType.KZ25, 
                tubingList = new List<TubingParam>()
                {
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_15,        index = 1, maxFlowRateIuValue = 300.00,   maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_24,        index = 2, maxFlowRateIuValue = 583.333f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_35,        index = 3, maxFlowRateIuValue = 833.333f, maxFlowRateUnit = "mL/min"},
                    new GxSeriesSettings.TubingParam(){type = TubingType.Size_36,        index = 4, maxFlowRateIuValue = 1000.00,  maxFlowRateUnit = "mL/min"},
                } 
            },
        };




        //--------------------------------------------------------------------
        // 支持的泵头型号
        //--------------------------------------------------------------------
        public struct PumpHeadPairs
        {
            /// <summary>
            /// Series key for one row of pumpHeadPairsTable. Each SerieslId appears in exactly one
            /// row.
            /// </summary>
            public GxSeriesSettings.SerieslId series;
            /// <summary>
            /// Heads offered for the series, listed in PumpHeadType order. NULL is not included.
            /// </summary>
            public List<GxSeriesSettings.PumpHeadType> pumpHeadList;
        }
        /// <summary>
        /// GD lists all 18 heads. GF and GS list 14 each; both leave out YZ1515x, YZ1515_6ROL and
        /// YZ25_13X, and GF also leaves out YZ15_13X while GS leaves out YZII15. Rows run GD, GF,
        /// GS, matching SerieslId values 0, 1 and 2, so array position equals (int)series only
        /// while that order is kept.
        /// </summary>
        public static PumpHeadPairs[] pumpHeadPairsTable = {
            new GxSeriesSettings.PumpHeadPairs()
            { 
                // SerieslId is declared further down in the class. Type declarations are visible
                // throughout the class regardless of order, so only field initializers depend on
                // textual order.
                series = GxSeriesSettings.SerieslId.GD, 
                pumpHeadList = new List<GxSeriesSettings.PumpHeadType>()
                {
                    GxSeriesSettings.PumpHeadType.YZ1515x,
                    GxSeriesSettings.PumpHeadType.YZII15,
                    GxSeriesSettings.PumpHeadType.YZ15_13X,
                    GxSeriesSettings.PumpHeadType.YZ1515_6ROL,
                    GxSeriesSettings.PumpHeadType.YZ2515x,
                    GxSeriesSettings.PumpHeadType.YZII25,
                    GxSeriesSettings.PumpHeadType.YZ25_13X,
                    GxSeriesSettings.PumpHeadType.FG15_13,
                    GxSeriesSettings.PumpHeadType.FG25_13,
                    GxSeriesSettings.PumpHeadType.DMD15_13,
                    GxSeriesSettings.PumpHeadType.DG15_24,
                    GxSeriesSettings.PumpHeadType.DG_6ROL,
                    GxSeriesSettings.PumpHeadType.DG_10ROL,
                    GxSeriesSettings.PumpHeadType.DG15_28,
                    GxSeriesSettings.PumpHeadType.PFH01,
                    GxSeriesSettings.PumpHeadType.PFH02,
                    GxSeriesSettings.PumpHeadType.DG15_48,
                    GxSeriesSettings.PumpHeadType.KZ25,
                }
            },
            new GxSeriesSettings.PumpHeadPairs()
            { 
                series = GxSeriesSettings.SerieslId.GF, 
                pumpHeadList = new List<GxSeriesSettings.PumpHeadType>()
                {
                    GxSeriesSettings.PumpHeadType.YZII15,
                    GxSeriesSettings.PumpHeadType.YZ2515x,
                    GxSeriesSettings.PumpHeadType.YZII25,
                    GxSeriesSettings.PumpHeadType.FG15_13,
                    GxSeriesSettings.PumpHeadType.FG25_13,
                    GxSeriesSettings.PumpHeadType.DMD15_13,
                    GxSeriesSettings.PumpHeadType.DG15_24,
                    GxSeriesSettings.PumpHeadType.DG_6ROL,
                    GxSeriesSettings.PumpHeadType.DG_10ROL,
                    GxSeriesSettings.PumpHeadType.DG15_28,
                    GxSeriesSettings.PumpHeadType.PFH01,
                    GxSeriesSettings.PumpHeadType.PFH02,
                    GxSeriesSettings.PumpHeadType.DG15_48,
                    GxSeriesSettings.PumpHeadType.KZ25,
                }
            },
            new GxSeriesSettings.PumpHeadPairs()
            { 
                series = GxSeriesSettings.SerieslId.GS, 
                pumpHeadList = new List<GxSeriesSettings.PumpHeadType>()
                {
                    GxSeriesSettings.PumpHeadType.YZ15_13X,
                    GxSeriesSettings.PumpHeadType.YZ2515x,
                    GxSeriesSettings.PumpHeadType.YZII25,
                    GxSeriesSettings.PumpHeadType.FG15_13,
                    GxSeriesSettings.PumpHeadType.FG25_13,
                    GxSeriesSettings.PumpHeadType.DMD15_13,
                    GxSeriesSettings.PumpHeadType.DG15_24,
                    GxSeriesSettings.PumpHeadType.DG_6ROL,
                    GxSeriesSettings.PumpHeadType.DG_10ROL,
                    GxSeriesSettings.PumpHeadType.DG15_28,
                    GxSeriesSettings.PumpHeadType.PFH01,
                    GxSeriesSettings.PumpHeadType.PFH02,
                    GxSeriesSettings.PumpHeadType.DG15_48,
                    GxSeriesSettings.PumpHeadType.KZ25,
                }
            }
        };


        //--------------------------------------------------------------------
        // 不支持的泵头型号
        //--------------------------------------------------------------------
        public struct DisabledPumpHead
        {
            /// <summary>
            /// One model's exclusions. No entry in disabledPumpHeadPairsTable sets modelId, so it
            /// keeps the struct default of 0 everywhere, and only modelName tells the entries
            /// apart.
            /// </summary>
            public int modelId;
            /// <summary>
            /// These strings are identical to the modelName values in pumpSeriesConfigList, hyphen
            /// included, which is what lets the two tables be matched by name.
            /// </summary>
            public string modelName;
            /// <summary>
            /// Heads that this model does not take. For the "-1C" models it is an empty list rather
            /// than null, so Contains returns false for every head without a null check.
            /// </summary>
            public List<GxSeriesSettings.PumpHeadType> pumpHeadList;
        }

        /// <summary>
        /// Groups model exclusions by series, mirroring the layout of pumpHeadPairsTable and
        /// pumpSeriesConfigList.
        /// </summary>
        public struct DisabledPumpHeadPairs
        {
            /// <summary>
            /// Each SerieslId appears once in disabledPumpHeadPairsTable, in GD, GF, GS order.
            /// </summary>
            public GxSeriesSettings.SerieslId series;
            /// <summary>
            /// The model entries of this series, in the same order as the models in
            /// pumpSeriesConfigList.
            /// </summary>
            public List<GxSeriesSettings.DisabledPumpHead> pumpHeadList;
        }
        /// <summary>
        /// The exclusions follow one pattern in every series. Each 200-1B model drops KZ25, each
        /// 400-1B and 650-1B model drops DG15_48 and KZ25, and each 200-1C model drops nothing.
        /// Subtracting a model's list from its series row in pumpHeadPairsTable gives the remaining
        /// heads. GD400-1B has 18 − 2 = 16, GF200-1B has 14 − 1 = 13, and GD200-1C keeps all 18.
        /// </summary>
        public static DisabledPumpHeadPairs[] disabledPumpHeadPairsTable = {
            new GxSeriesSettings.DisabledPumpHeadPairs()
            { 
                // The GD row holds eight models, including the two "-1C" models, which GF and GS
                // do not have.
                series = GxSeriesSettings.SerieslId.GD, 
                pumpHeadList = new List<GxSeriesSettings.DisabledPumpHead>()
                {
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        // Matching must use this exact string. The GDSeriesModel member GD200_1B
                        // uses an underscore, so turning an enum name into this text means
                        // replacing "_" with "-".
                        modelName = "GD200-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.KZ25, 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "GD400-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "GD650-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "GD200-1C",
                        pumpHeadList = new List<PumpHeadType>() { }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CF200-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.KZ25, 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CF400-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CF650-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CF200-1C",
                        pumpHeadList = new List<PumpHeadType>() { }
                    },
                }
            },
            new GxSeriesSettings.DisabledPumpHeadPairs()
            { 
                series = GxSeriesSettings.SerieslId.GF, 
                pumpHeadList = new List<GxSeriesSettings.DisabledPumpHead>()
                {
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        // GF models exclude heads in the same pattern as GD. Only the prefixes
                        // differ (GF and CL), and there is no "-1C" model.
                        modelName = "GF200-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.KZ25, 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "GF400-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "GF650-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CL200-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.KZ25, 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CL400-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CL650-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                }
            },
            
            new GxSeriesSettings.DisabledPumpHeadPairs()
            { 
                series = GxSeriesSettings.SerieslId.GS, 
                pumpHeadList = new List<GxSeriesSettings.DisabledPumpHead>()
                {
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        // GS models follow the same pattern with prefixes GS and CJ. Their lists
                        // name only heads present in the GS row of pumpHeadPairsTable.
                        modelName = "GS200-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.KZ25, 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "GS400-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "GS650-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CJ200-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.KZ25, 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CJ400-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                    new GxSeriesSettings.DisabledPumpHead() 
                    {
                        modelName = "CJ650-1B",
                        pumpHeadList = new List<PumpHeadType>() { 
                            PumpHeadType.DG15_48, 
                            PumpHeadType.KZ25 
                        }
                    },
                }
            },
        };




        //--------------------------------------------------------------------
        // 泵系列
        //--------------------------------------------------------------------
        public enum SerieslId
        {
            /// <summary>
            /// GD is 0, GF is 1 and GS is 2. The three per-series tables list their rows in this
            /// order.
            /// </summary>
            GD,
            /// <summary>
            /// GF is 1, the second row in each series table.
            /// </summary>
            GF,
            /// <summary>
            /// GS is 2, the last row in each series table.
            /// </summary>
            GS,
        };
        /// <summary>
        /// Null is 0. The other members run 1 to 8 in the same order as modelId in the GD row of
        /// pumpSeriesConfigList. For example, (int)GDSeriesModel.CF400_1B is 6, which is the
        /// modelId of "CF400-1B".
        /// </summary>
        public enum GDSeriesModel
        { 
            /// <summary>
            /// Null takes 0, a modelId that no PumpConfig entry uses, since ids start at 1.
            /// </summary>
            Null,
            GD200_1B,
            GD400_1B,
            GD650_1B,
            GD200_1C,
            CF200_1B,
            CF400_1B,
            CF650_1B,
            CF200_1C,
        }
        /// <summary>
        /// Null is 0. GF200_1B to CL650_1B run 1 to 6, equal to the GF modelIds:
        /// (int)GFSeriesModel.CL200_1B is 4, the id of "CL200-1B".
        /// </summary>
        public enum GFSeriesModel
        { 
            Null,
            GF200_1B,
            GF400_1B,
            GF650_1B,
            CL200_1B,
            CL400_1B,
            CL650_1B,
        }
        /// <summary>
        /// Null is 0. GS200_1B to CJ650_1B run 1 to 6, equal to the GS modelIds:
        /// (int)GSSeriesModel.CJ650_1B is 6, the id of "CJ650-1B".
        /// </summary>
        public enum GSSeriesModel
        { 
            Null,
            GS200_1B,
            GS400_1B,
            GS650_1B,
            CJ200_1B,
            CJ400_1B,
            CJ650_1B,
        }
        /// <summary>
        /// One pump model inside a series. The name links it to disabledPumpHeadPairsTable, and the
        /// id lines up with the per-series model enums.
        /// </summary>
        public struct PumpConfig
        {
            /// <summary>
            /// The exact hyphenated text matched against DisabledPumpHead.modelName.
            /// </summary>
            public string modelName;
            /// <summary>
            /// Unique only within one series: "GD200-1B", "GF200-1B" and "GS200-1B" all have id 1.
            /// Finding a model by id therefore also needs its SerieslId.
            /// </summary>
            public int modelId;
            /// <summary>
            /// In every entry this equals the number in the model name: "CF650-1B" has 650 and
            /// "GS200-1B" has 200. It is unsigned while MaxSpeed is int, so comparing the two
            /// promotes both to long in C#, and no sign issue arises for these values.
            /// </summary>
            public UInt32 maxSpeed;   //单位rpm
        }
        /// <summary>
        /// One series and its models. The list is held by reference, so copies of this struct share
        /// it.
        /// </summary>
        public struct PumpSeriesConfig
        {
            /// <summary>
            /// Key of the row, in GD, GF, GS order.
            /// </summary>
            public GxSeriesSettings.SerieslId seriesId;
            /// <summary>
            /// Models in modelId order starting at 1, which matches the order of the series' model
            /// enum after its Null member.
            /// </summary>
            public List<GxSeriesSettings.PumpConfig> pumpConfigList;
        }
        /// <summary>
        /// GD has eight models and GF and GS have six each. Each series carries three speed
        /// classes: 200, 400 and 650.
        /// </summary>
        public static PumpSeriesConfig[] pumpSeriesConfigList = {
            new PumpSeriesConfig() 
            { 
                // The GD row's model names are exactly those of the GD row in
                // disabledPumpHeadPairsTable, in the same order. That one-to-one pairing by name
                // holds for GF and GS as well.
                seriesId = GxSeriesSettings.SerieslId.GD, 
                pumpConfigList = new List<PumpConfig>()
                {
                    new PumpConfig() { modelName = "GD200-1B", modelId = 1,  maxSpeed = 200 },
                    new PumpConfig() { modelName = "GD400-1B", modelId = 2,  maxSpeed = 400 },
                    new PumpConfig() { modelName = "GD650-1B", modelId = 3,  maxSpeed = 650 },
                    new PumpConfig() { modelName = "GD200-1C", modelId = 4,  maxSpeed = 200 },
                    new PumpConfig() { modelName = "CF200-1B", modelId = 5,  maxSpeed = 200 },
                    new PumpConfig() { modelName = "CF400-1B", modelId = 6,  maxSpeed = 400 },
                    new PumpConfig() { modelName = "CF650-1B", modelId = 7,  maxSpeed = 650 },
                    new PumpConfig() { modelName = "CF200-1C", modelId = 8,  maxSpeed = 200 },
             }
            },
            new PumpSeriesConfig() 
            { 
                seriesId = GxSeriesSettings.SerieslId.GF, 
                pumpConfigList = new List<PumpConfig>()
                {
                    new PumpConfig() { modelName = "GF200-1B", modelId = 1,  maxSpeed = 200 },
                    new PumpConfig() { modelName = "GF400-1B", modelId = 2,  maxSpeed = 400 },
                    new PumpConfig() { modelName = "GF650-1B", modelId = 3,  maxSpeed = 650 },
                    new PumpConfig() { modelName = "CL200-1B", modelId = 4,  maxSpeed = 200 },
                    new PumpConfig() { modelName = "CL400-1B", modelId = 5,  maxSpeed = 400 },
                    new PumpConfig() { modelName = "CL650-1B", modelId = 6,  maxSpeed = 650 },
                }
            },
            new PumpSeriesConfig() 
            { 
                seriesId = GxSeriesSettings.SerieslId.GS, 
                pumpConfigList = new List<PumpConfig>()
                {
                    new PumpConfig() { modelName = "GS200-1B", modelId = 1,  maxSpeed = 200 },
                    new PumpConfig() { modelName = "GS400-1B", modelId = 2,  maxSpeed = 400 },
                    new PumpConfig() { modelName = "GS650-1B", modelId = 3,  maxSpeed = 650 },
                    new PumpConfig() { modelName = "CJ200-1B", modelId = 4,  maxSpeed = 200 },
                    new PumpConfig() { modelName = "CJ400-1B", modelId = 5,  maxSpeed = 400 },
                    new PumpConfig() { modelName = "CJ650-1B", modelId = 6,  maxSpeed = 650 },

                }
            },
        };
    }
}
