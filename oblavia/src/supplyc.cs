/*
 * Declares native functions exported by supplyc.dll that return integers or strings, plus two
 * native calls that take a managed string. It also defines two enums of numbered values and two
 * Color lookup tables whose index 0 is Color.Empty. The class keeps no state of its own apart from
 * the two public arrays; any state behind the getters lives in the native library. Each extern
 * binds lazily, so the DLL is located and the export resolved on that method's first call, not
 * when the class loads.
 */
using System.Drawing;
using System.Runtime.InteropServices;



namespace oblavia
{
    /// <summary>
    /// Because the class is static, its arrays are shared process-wide. They are public mutable
    /// fields, so an element assigned anywhere changes the lookup for every caller.
    /// </summary>
    public static class SupplyC
    {

        /// <summary>
        /// Every DllImport here uses default settings: the entry point is the method name matched
        /// exactly, strings marshal as ANSI, and the platform default calling convention applies.
        /// If supplyc.dll can't be found, the first call throws DllNotFoundException; if the export
        /// is missing, it throws EntryPointNotFoundException.
        /// </summary>
        [DllImport("supplyc.dll")]  
        public static extern int getVersion();  

        [DllImport("supplyc.dll")]
        public static extern int getFormat();

        [DllImport("supplyc.dll")]
        public static extern int getColor();

        [DllImport("supplyc.dll")]
        public static extern int getSecondaryColor();

        /// <summary>
        /// The width comes back as two separate integers, one from this call and one from
        /// getSecColorWidthInches; nothing in this class combines them.
        /// </summary>
        [DllImport("supplyc.dll")]
        public static extern int getSecColorWidthFrac();

        [DllImport("supplyc.dll")]
        public static extern int getSecColorWidthInches();

        [DllImport("supplyc.dll")]
        public static extern int getContinuous();

        [DllImport("supplyc.dll")]
        public static extern int getNonContinuousLengthFrac();

        [DllImport("supplyc.dll")]
        public static extern int getNonContinuousLengthInt();

        [DllImport("supplyc.dll")]
        public static extern int getNonContiguousGapWidth();       

        [DllImport("supplyc.dll")]
        public static extern int getMaterialType();

        /// <summary>
        /// Like the secondary-colour width, the roll width is split across a Frac call and an
        /// Inches call that return independent ints.
        /// </summary>
        [DllImport("supplyc.dll")]
        public static extern int getRollWidthFrac();

        [DllImport("supplyc.dll")]
        public static extern int getRollWidthInches();   

        /// <summary>
        /// For a string return type, the marshaller copies the returned ANSI character pointer into
        /// a new managed string and then releases the native pointer with CoTaskMemFree.
        /// </summary>
        [DllImport("supplyc.dll")]
        public static extern string getMaterialTypeStr();

        [DllImport("supplyc.dll")]
        public static extern string getFormatStr();

        [DllImport("supplyc.dll")]
        public static extern string getRibbonStr();

        /// <summary>
        /// The managed string is copied into a temporary null-terminated ANSI buffer for the
        /// duration of the call, and changes the native code makes to that buffer are not copied
        /// back.
        /// </summary>
        [DllImport("supplyc.dll")]
        public static extern void setRibbonStr(string StringBuf);

        /// <summary>
        /// bufLen is passed alongside StringBuf without any check, and nothing here ties it to
        /// StringBuf.Length. As with setRibbonStr, the string is marshalled in only.
        /// </summary>
        [DllImport("supplyc.dll")]
        public static extern void initTrimSupply(string StringBuf, int bufLen);

        [DllImport("supplyc.dll")]
        public static extern string getDrvStr();

        [DllImport("supplyc.dll")]
        public static extern string getDrvName();

        /// <summary>
        /// Both the argument and the result marshal as ANSI, so characters outside the current code
        /// page do not round-trip.
        /// </summary>
        [DllImport("supplyc.dll")]
        public static extern string strmsg(string filename);

        [DllImport("supplyc.dll")]
        public static extern string passStr();

        [DllImport("supplyc.dll")]
        public static extern string getSIVersion();

        [DllImport("supplyc.dll")]
        public static extern int getRollLengthFeet();
        
        /// <summary>
        /// Values are explicit and contiguous from 0 to 42, so members can be reordered without
        /// renumbering. An int outside that range still casts to Format without error but equals no
        /// named member.
        /// </summary>
        public enum Format
        {
            /// <summary>
            /// 0 is also the default value of any Format field, so an unassigned field reads as
            /// Undefined.
            /// </summary>
            Undefined = 0,
            ContinuousSolid = 1,
            ContinuousStriped = 2,
            BlackmarkSensed = 3,
            AdvertenciaWithSymbol = 4,
            AvertissementWithSymbol = 5,
            Aviso = 6,
            BlankCircle = 7,
            BlankOval = 8,
            BlankRectangle = 9,
            BlankPaperRectangle = 10,
            DangerBlackRed = 11,
            DangerWithSymbol = 12,
            DangerWithSymbolAndLines = 13,
            NfpaDiamond = 14,
            Notice = 15,
            Peligro = 16,
            PeligroWithSymbol = 17,
            RtkColorBar = 18,
            RtkColorBarBilingual = 19,
            WarningBlue = 20,
            WarningGreen = 21,
            WarningOrange = 22,
            WarningRed = 23,
            WarningYellow = 24,
            WarningWithSymbol = 25,
            WarningWithSymbolAndLines = 26,
            BlackmarkDuratagLockoutTagout = 27,
            Caution = 28,
            Pericol = 29,
            Atentie = 30,
            Striped30PercentOrange = 31,
            NotchedPerforatedPunched = 32,
            WarningWithSymbolsAndLinesBlue = 33,
            WarningWithSymbolsAndLinesYellow = 34,
            DangerWithSymbolsAndLinesYellow = 35,
            RtkColorBarReactivity = 36,
            Notched2xPerforatedPunched = 37,
            TemperatureIndicating1Hole = 38,
            TemperatureIndicating2Hole = 39,
            TemperatureIndicating3Hole = 40,
            TemperatureIndicating4Hole = 41,
            TemperatureIndicating5Hole = 42
        }

        /// <summary>
        /// Values are implicit: Undefined is 0 and each later member is one more than the one
        /// before it. Inserting or reordering a member therefore renumbers every member that
        /// follows.
        /// </summary>
        public enum Material
        {
            /// <summary>
            /// As the zero value, this is what an unassigned Material field holds.
            /// </summary>
            Undefined,
            PremiumVinyl,
            ExtendedLifeVinyl,
            HighTackClearSilverWhite,
            UltraAggressiveAdhesiveColorVinyl,
            ShrinkTube,
            DuraChem,
            ReflectiveVinyl,
            UL969CompliantPoly,
            OilySurface,
            ElectrostaticDischarge,
            DuraTag,
            HighTempPoly,
            ExtremeHighTempPoly,
            ColdStorage,
            LN2Poly,
            FluorescentHiViz,
            Magnetic,
            MarineLabel,
            TamperEvidentVoid,
            TamperEvidentDestructible,
            ClearMattePoly,
            MetallizedPoly,
            MetalDetectable,
            EmbossablePoly,
            Phophorescent,
            BoldGloPhosphorescent,
            CircuitBoardPolyimide,
            NylonLabel,
            Repositional,
            PolyCling,
            ConformablePolypropylene,
            HighTackWhiteVinyl,
            IronOnTape,
            HighTackColors,
            UltraAggressiveWhite,
            OutdoorFluorescentTape,
            Paper,
            ColdStorageTape3White,
            DuraTagColors,
            DieCutVinyl,
            StaticCling,
            LowHalogenPoly,
            Mil2Vinyl,
            RepositionalVinylClear,
            HighTempPolyColors,
            UL969CompliantPolyColors,
            ExtremeHighTempCircuitBoardTapeAutoClavable,
        }


        /// <summary>
        /// The table has fourteen entries, indices 0 to 13, and indexing past the end throws
        /// IndexOutOfRangeException. Each FromArgb argument is a 32-bit ARGB value packed into an
        /// int.
        /// </summary>
        public static Color[] StripeColors =
            { 
            Color.Empty,
            Color.White,
            Color.FromArgb(-1473792),
            Color.FromArgb(-6808014),
            Color.FromArgb(-16763784),
            Color.FromArgb(-73984),
            Color.FromArgb(-16746188),
            Color.FromArgb(-8585117),
            Color.Black,
            Color.FromArgb(-16735267),
            Color.FromArgb(-11140980),
            Color.FromArgb(-8025973),
            Color.FromArgb(-3437268),
            Color.FromArgb(-7235949)
            };

        /// <summary>
        /// This table is independent of StripeColors. Some colours appear in both at different
        /// indices, so the same index does not pick the same colour in the two tables. Index 0 is
        /// Color.Empty, whose IsEmpty is true and which does not compare equal to a colour built
        /// with FromArgb(0).
        /// </summary>
        public static Color[] SupplyColors =
            { 
            Color.Empty,
            Color.White,
            Color.Black,
            Color.FromArgb(-2829100),
            Color.FromArgb(-1776412),
            Color.FromArgb(-8025973),
            Color.FromArgb(-15317901),
            Color.FromArgb(-14381745),
            Color.FromArgb(-208618),
            Color.FromArgb(-43008),
            Color.FromArgb(-2356469),
            Color.FromArgb(-11140980),
            Color.FromArgb(-11912143),
            Color.FromArgb(-1215830),
            Color.FromArgb(-15983545),
            Color.FromArgb(-15984267),
            Color.FromArgb(-16753767),
            Color.FromArgb(-16743490),
            Color.FromArgb(-10508609),
            Color.FromArgb(-16743282),
            Color.FromArgb(-16755137),
            Color.FromArgb(-16759752),
            Color.FromArgb(-16737929),
            Color.FromArgb(-215788),
            Color.FromArgb(-1054201),
            Color.FromArgb(-2632761),
            Color.FromArgb(-10610899),
            Color.FromArgb(-8903897),
            Color.FromArgb(-5300691),
            Color.FromArgb(-11791266),
            Color.FromArgb(-3437268),
            Color.FromArgb(-5264733),
            Color.FromArgb(-5714206),
            Color.FromArgb(-10088083),
            Color.FromArgb(-3407274),
            Color.FromArgb(-5439397),
            Color.FromArgb(-8025973),
            Color.FromArgb(-7308213),
            Color.FromArgb(-5058075),
            Color.FromArgb(-3924422),
            Color.FromArgb(-5078432),
            Color.FromArgb(-11458522),
            Color.FromArgb(-16770904),
            Color.FromArgb(-401268),
            Color.FromArgb(-2239569),
            Color.FromArgb(-16767415),
            Color.FromArgb(-12313060),
            Color.FromArgb(-10064528),
            Color.FromArgb(-16765625),
            Color.FromArgb(-6940882),
            Color.FromArgb(-764804),
            Color.FromArgb(-16733492),
            Color.FromArgb(-10429111),
            Color.FromArgb(-2752354),
            Color.FromArgb(-44010),
            Color.FromArgb(-443861),
            Color.FromArgb(-13282),
            Color.FromArgb(-1204013),
            Color.FromArgb(-10434983),
            Color.FromArgb(-3499190),
            Color.FromArgb(-7768134),
            Color.FromArgb(-16735267),
            Color.FromArgb(-8585117),
            Color.FromArgb(-16754037),
            Color.FromArgb(-7433472),
            Color.FromArgb(-6238229),
            Color.FromArgb(-403946),
            Color.FromArgb(-7929765),
            Color.FromArgb(-16742519),
            Color.FromArgb(-15984267),
            Color.FromArgb(-1204604),
            Color.FromArgb(-3167092),
            Color.FromArgb(-10560063),
            Color.FromArgb(-16749761),
            Color.FromArgb(-5394518),
            Color.FromArgb(-34904),
            Color.FromArgb(-16743066),
            Color.FromArgb(-6085064),
            Color.FromArgb(-1950424),
            Color.FromArgb(-6271215),
            Color.FromArgb(-3334100),
            Color.FromArgb(-16768107),
            Color.FromArgb(-14764742),
            Color.FromArgb(-7235949),
            Color.FromArgb(-4144960),
            Color.FromArgb(-985372),
            Color.FromArgb(-786469),
            Color.FromArgb(-54769),
            Color.FromArgb(-190476)
            };
    }
}
