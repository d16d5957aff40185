namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
    public class DeclSpecifiers
    {
        public const int CODED = 1;
        public const int DICHOTOMY = 2;
        public const int OPEN = 4;
        public const int NUMERIC = 8;
        public const int COMPOUND = 16;
        public const int TRANSIENT = 32;
        public const int EXTERNAL = 64;
        public const int ORDERED = 128;
        public const int EXCLUSIVE = 256;
        public const int OPEN_DATE = 512;
        public const int EXPANDABLE = 1024;
        public const int BOOL = 2048;
        public const int CAPTUREORDER = 4096;

        public const int AUTOINCREMENT = 8192;
        public const int SEARCHABLE = 16384;
        public const int OPEN_GEO = 32768;
        public const int OTHER = 65536;
        public const int GRID3D = 131072; // Grid that can resize in two dimensions
        public const int TRANSPOSED = 262144; // Table with rows by columns transposed
        public const int OPEN_PHOTO = 524288;

        /// <summary>
        /// The values continue the power-of-two sequence: 1048576 and 2097152, each one bit so they
        /// can be combined.
        /// </summary>
        public const int AUDIO_CAPTURE = 1024*1024;
        public const int VIDEO_CAPTURE = 1024*1024*2;

        /// <summary>
        /// The mask of flags that name the declarator's type; TRANSIENT, EXCLUSIVE, EXPANDABLE,
        /// CAPTUREORDER, SEARCHABLE and OTHER are left out.
        /// </summary>
        /// <summary>
        /// Declarator types as the type flags of DECL_TYPE_SPEC combine for each of them.
        /// </summary>
        public const int TYP_allocation = CODED;
        public const int TYP_dichotomy = DICHOTOMY;
        public const int TYP_constant = OPEN;
        public const int TYP_integer = NUMERIC;
        public const int TYP_float = OPEN | NUMERIC;
        public const int TYP_compound = COMPOUND;
        public const int TYP_boolean = BOOL;
        public const int TYP_open_date = OPEN_DATE;
        public const int TYP_external = EXTERNAL;
        public const int TYP_lookup = EXTERNAL | CODED;
        public const int TYP_open_geo = OPEN_GEO;
        public const int TYP_open_image_upload = OPEN_PHOTO;
        public const int TYP_3dgrid = GRID3D;
        public const int TYP_3dgrid_summary = GRID3D | TRANSPOSED;
        public const int TYP_audiocapture = AUDIO_CAPTURE;
        public const int TYP_videocapture = VIDEO_CAPTURE;
        public const int TYP_qualifiedidentifier = AUTOINCREMENT;

        public static int DECL_TYPE_SPEC = CODED | DICHOTOMY | OPEN | NUMERIC | COMPOUND | OPEN_DATE | EXTERNAL | BOOL |
                                           GRID3D | TRANSPOSED | OPEN_GEO | OPEN_PHOTO | AUDIO_CAPTURE |
                                           VIDEO_CAPTURE | ORDERED | AUTOINCREMENT;
    }
}
