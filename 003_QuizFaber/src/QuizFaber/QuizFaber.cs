/*
 * Declares the numeric option codes and fixed-size records used to describe quiz-building
 * settings, files and errors. The structs are laid out for unmanaged interop: fields stay in
 * declaration order with one-byte packing, and strings are embedded as fixed-length UTF-16
 * buffers. Field order, types and buffer sizes must therefore match whatever reads or writes the
 * raw memory.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using Google.GData.Client;

namespace QuizFaber
{
    /// <summary>
    /// Members after the explicit zero count up by one, so QMAKE_ENROLLED is 3; inserting or
    /// reordering members changes the numbers exchanged for them.
    /// </summary>
    public enum QmakeAskToCustomerType
    {
        QMAKE_NO_ASKNAME = 0,
        QMAKE_ASKNAME,
        QMAKE_FILLFORM,
        QMAKE_ENROLLED
    }

    public enum QmakeComputeMarkFunctionType
    {
        QMAKE_COMPUTE_MARK_BASIC = 0,
        QMAKE_COMPUTE_MARK_PRECISE,
        QMAKE_COMPUTE_MARK_CUSTOM
    };

    public enum QmakeEmailingType
    {
        QMAKE_EMAIL_MAILTO = 0,
        QMAKE_EMAIL_FORMMAIL
    };

    /// <summary>
    /// Four bytes of code plus two 512-character UTF-16 buffers make the record 4 + 1024 + 1024 =
    /// 2052 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode), Serializable()]
    public struct QmakeError
    {
        public int errorCode;
        /// <summary>
        /// A ByValTStr buffer also holds the terminating null, so at most 511 characters survive
        /// marshaling and longer text is cut.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String errMsg;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 512)]
        public String errArg;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct QmakeFileName
    { // file name
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string filename;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string pathName;
    }

    public enum QmakeFilterType
    {
        QMAKE_FILTER_QST_NONE = 0,
        QMAKE_FILTER_QST_EVEN,
        QMAKE_FILTER_QST_ODD,
        QMAKE_FILTER_QST_MIN_MAX,
        QMAKE_FILTER_QST_SUBSET
    };

    public enum QmakeLOSType
    {
        QMAKE_LOS_LOW = 0,
        QMAKE_LOS_HIGH = 1
    };

    public enum QmakeMediaImportType
    {
        QMAKE_MM_LINK = 0,
        QMAKE_MM_IMPORT,
        QMAKE_MM_EMBED
    };

    public enum QmakeMediaType
    {
        QMAKE_APPLET_FILE = 0,
        QMAKE_IMAGE_FILE,
        QMAKE_SOUND_FILE,
        QMAKE_VIDEO_FILE,
        QMAKE_SHOCKWARE_FLASH_FILE,
        QMAKE_QUICKTIME_FILE,
        QMAKE_CRESCENDO_FILE,
        QMAKE_REALMEDIA_FILE,
        QMAKE_GENERIC_MM_FILE,
        QMAKE_MPLAYER_FILE,
        QMAKE_EXCEL_HTML_FILE,
        QMAKE_FLV_FILE,
        QMAKE_VLC_FILE
    };

    public enum QmakeOperatingSystemType
    { // operating system
        QMAKE_OP_WIN = 0,
        QMAKE_OP_UNIX,
        QMAKE_OP_MAC,
        QMAKE_OP_WIN_64
    };

    public enum QmakePositionType
    {
        QMAKE_TOP = 0,
        QMAKE_BOTTOM = 1
    };

    /// <summary>
    /// Two 256-character name and value buffers plus two ints give 512 + 512 + 4 + 4 = 1032 bytes
    /// per parameter.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct QmakeQZCustomParam
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String paramName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public String paramValue;
        public int type;
        public int isEncrypt;
    }

}
