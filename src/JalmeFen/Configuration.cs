/*
 * Holds the program's shared numeric codes and sizes as compile-time constants in one internal
 * class, plus one writable key mode setting. Constants are read through the type name, so only
 * DEF_KEY_MODE needs an instance.
 */
namespace JalmeFen
{
	class Configuration
	{
		/// <summary>
		/// Declared int because 0x0101 is 257, above the byte maximum of 255.
		/// </summary>
		public const int YI_FILE_MOCKTEST_CTRL		= 0X0101;
		public const byte YI_DEMO_SOFTWARE			= 0;
        public const byte YI_PROFESSIONAL_SOFTWARE	= 1;
        public const byte YI_EXPERT_SOFTWARE		= 2;
        public const byte YI_ULTIMATE_SOFTWARE		= 3;
        public const byte YI_LOCAL_EXAM_SOFTWARE	= 4;
        public const byte YI_REMORE_EXAM_SOFTWARE	= 5;
        public const byte YI_ADMIN_SOFTWARE			= 6;
        /// <summary>
        /// Key mode codes start at 1, so a zero key mode matches neither.
        /// </summary>
        public const byte DEF_MAC_BASED_KEY			= 1;
        public const byte DEF_INTERNET_BASED_KEY	= 2;

        /// <summary>
        /// Not const, so each Configuration instance has its own writable copy, starting as
        /// DEF_MAC_BASED_KEY (1).
        /// </summary>
        public byte DEF_KEY_MODE = DEF_MAC_BASED_KEY;
        public const byte YI_ENB_MULTIPLE_CHOICE    = 0;
        public const byte MODE_REGULAR_TICKER       = 1;
        public const byte MODE_RATES_TICKER         = 2;
        /// <summary>
        /// Question menu codes run from 1 to 5 with no zero entry, while the editor codes below run
        /// from 0 to 3.
        /// </summary>
        public const byte YI_QAMENU_OBJECTIVE		= 0x1;
        public const byte YI_QAMENU_TRUE_FALSE		= 0x2;
        public const byte YI_QAMENU_MATH_FOLLOWING	= 0x3;
        public const byte YI_QAMENU_FILL_BLANK		= 0x4;
        public const byte YI_QAMENU_DETAILED		= 0x5;
        /// <summary>
        /// Held as int since 1000 would not fit in a byte.
        /// </summary>
        public const int YI_MAX_HEADER_STRING_SIZE	= 1000;
        public const byte YI_QEDITOR_QA				= 0;
        public const byte YI_QEDITOR_Q				= 1;
        public const byte YI_QEDITOR_A				= 2;
        public const byte YI_QEDITOR_QAA			= 3;
        public const byte IMAGE_WIDTH				= 16;
        public const byte IMAGE_HEIGHT				= 16;
        public const byte YI_FILE_COMMONHEADER		= 40; // Common Header Size
        public const byte YI_FILE_ONLINECOMMONHEADER = 50; // Common Header Size
        public const byte YI_FILE_SUBHEADER1		= 79; // sub header fixed part size
        /// <summary>
        /// These hex sizes are 70, 64, 38 and 120 bytes in decimal.
        /// </summary>
        public const byte YI_QFILE_HEADER			= 0x46; // Header Size
        public const byte YI_QMFILE_SUBHEADER1		= 0x40; // NonLangauge()
        public const byte YI_QMFILE_SUBHEADER2		= 0x26; // Language()
        public const byte YI_QFILE_SUBHEADER1		= 0x78;
        public const byte YI_LICENSE_FILE_HEADER	= 40;
        public const byte YI_LICENSE_FILE_MAIN_HEADER = 25;

        public const byte YI_LICENSE_ROW_HEADER		= 10;
        public const byte RTF_HEADER_ENC			= 1;
        public const byte YI_RECHARGE_FIELD			= 17;
        public const byte MAX_QOBJ_OPTION			= 4;

        /// <summary>
        /// Language codes reuse the values 0 and 1 seen in other groups, so a bare value only makes
        /// sense with its group known.
        /// </summary>
        public const byte YI_ENGLISH_LANGAUGE			= 0;
        public const byte YI_KANNADA_LANGAUGE			= 1;
	}
}
