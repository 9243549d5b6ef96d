/*
 * Turns one multimedia item into an HTML fragment for a generated page. GetHTML chooses the path
 * from Import: link mode goes through LinkToHTML, which wraps a thumbnail in an anchor and sets
 * ThumbName as it goes. Import or embed goes through ImportToHTML, which switches on MediaType to
 * one builder per type. Every builder names the file by its bare name under the mediaDir passed
 * in, and reads sizes, alignment, alt text and raw extra attributes from the shared Tags object,
 * where a size of zero means unset. CreateFromImage writes an in-memory image to a temp PNG, and
 * DeleteTempFile later removes it.
 */
using QuizFaber.Utils;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;


namespace QuizFaber
{
  #region QmakeMultimedia

  /// <summary>
  /// Mutable and cloneable. Clone gives the copy its own Tags, so changing sizes or alt text on a
  /// copy leaves the original unchanged.
  /// </summary>
  public class QmakeMultimedia : ICloneable
  {
    /// <summary>
    /// Icon file names. LinkToHTML uses the sound, applet and video ones as thumbnails for
    /// non-image links and looks them up under mediaDir.
    /// </summary>
    private const string IMAGE_FILENAME = "glasses.gif";
    private const string SOUND_FILENAME = "music.gif";
    private const string VIDEO_FILENAME = "video.gif";
    private const string JAVA_FILENAME = "java.gif";

    private string name;
    private string filename;
    /// <summary>
    /// LinkToHTML overwrites this on every call, so a value set beforehand is replaced whenever
    /// link HTML is produced.
    /// </summary>
    private string thumbName;
    /// <summary>
    /// Pixel size of the thumbnail IMG in link mode. Unlike the Tags sizes, zero is written as it
    /// stands and is not swapped for a default.
    /// </summary>
    private int thumbWidth;
    private int thumbHeight;
    /// <summary>
    /// DeleteTempFile removes the file only when this is true. CreateFromImage sets it.
    /// </summary>
    private bool hasData;
    private QmakeMediaType type;
    private QmakeMediaImportType import;
    /// <summary>
    /// HTML options read by every builder. A Height or Width of 0 means unset.
    /// </summary>
    private QmakeHtmlTags tags;
    private UInt64 mmID;

    /// <summary>
    /// Defaults to an imported image with 32x32 thumbnails and ID 0. Tags starts as a fresh object,
    /// so the builders never read null tags.
    /// </summary>
    public QmakeMultimedia()
    {
      name = "";
      filename = "";
      hasData = false;
      tags = new QmakeHtmlTags();
      type = QmakeMediaType.QMAKE_IMAGE_FILE;
      import = QmakeMediaImportType.QMAKE_MM_IMPORT;
      mmID = 0;
      thumbName = "";
      thumbWidth = 32;
      thumbHeight = 32;
    }

    /// <summary>
    /// Maps a type to its display label, and an enum value not listed gives an empty string.
    /// GetMediaTypeValue is the inverse, so for each listed type, going from value to name and back
    /// returns the same value.
    /// </summary>
    public static string GetMediaTypeName(QmakeMediaType type)
    {
      switch (type)
      {
        case QmakeMediaType.QMAKE_APPLET_FILE:
          return "Applet";
        case QmakeMediaType.QMAKE_IMAGE_FILE:
          return "Image";
        case QmakeMediaType.QMAKE_SOUND_FILE:
          return "Sound";
        case QmakeMediaType.QMAKE_VIDEO_FILE:
          return "Video";
        case QmakeMediaType.QMAKE_SHOCKWARE_FLASH_FILE:
          return "Shockware Flash";
        case QmakeMediaType.QMAKE_QUICKTIME_FILE:
          return "Apple QuickTime";
        case QmakeMediaType.QMAKE_CRESCENDO_FILE:
          return "Crescendo";
        case QmakeMediaType.QMAKE_REALMEDIA_FILE:
          return "Real Audio/Media";
        case QmakeMediaType.QMAKE_GENERIC_MM_FILE:
          return "Generic";
        case QmakeMediaType.QMAKE_MPLAYER_FILE:
          return "Windows Media Player";
        case QmakeMediaType.QMAKE_EXCEL_HTML_FILE:
          return "HTML Excel";
        case QmakeMediaType.QMAKE_FLV_FILE:
          return "Flash Video FLV";
        case QmakeMediaType.QMAKE_VLC_FILE:
          return "VLC Media Player";

        default:
          break;
      }
      return "";
    }

    /// <summary>
    /// Matching is exact and case-sensitive. "image" or any unknown label therefore falls back to
    /// QMAKE_GENERIC_MM_FILE instead of failing.
    /// </summary>
    public static QmakeMediaType GetMediaTypeValue(string typeName)
    {
      switch (typeName)
      {
        case "Applet":
          return QmakeMediaType.QMAKE_APPLET_FILE;
        case "Image":
          return QmakeMediaType.QMAKE_IMAGE_FILE;
        case "Sound":
          return QmakeMediaType.QMAKE_SOUND_FILE;
        case "Video":
          return QmakeMediaType.QMAKE_VIDEO_FILE;
        case "Shockware Flash":
          return QmakeMediaType.QMAKE_SHOCKWARE_FLASH_FILE;
        case "Apple QuickTime":
          return QmakeMediaType.QMAKE_QUICKTIME_FILE;
        case "Crescendo":
          return QmakeMediaType.QMAKE_CRESCENDO_FILE;
        case "Real Audio/Media":
          return QmakeMediaType.QMAKE_REALMEDIA_FILE;
        case "Generic":
          return QmakeMediaType.QMAKE_GENERIC_MM_FILE;
        case "Windows Media Player":
          return QmakeMediaType.QMAKE_MPLAYER_FILE;
        case "HTML Excel":
          return QmakeMediaType.QMAKE_EXCEL_HTML_FILE;
        case "Flash Video FLV":
          return QmakeMediaType.QMAKE_FLV_FILE;
        case "VLC Media Player":
          return QmakeMediaType.QMAKE_VLC_FILE;

        default:
          break;
      }
      return QmakeMediaType.QMAKE_GENERIC_MM_FILE;
    }

    public string Name
    {
      get { return name; }
      set { name = value; }

    }
    public string FileName
    {
      get { return filename; }
      set { filename = value; }

    }
    public string ThumbName
    {
      get { return thumbName; }
      set { thumbName = value; }

    }
    public int ThumbWidth
    {
      get { return thumbWidth; }
      set { thumbWidth = value; }

    }
    public int ThumbHeight
    {
      get { return thumbHeight; }
      set { thumbHeight = value; }

    }
    public bool HasData
    {
      get { return hasData; }
      set { hasData = value; }

    }
    public QmakeMediaType MediaType
    {
      get { return type; }
      set { type = value; }

    }
    public QmakeMediaImportType Import
    {
      get { return import; }
      set { import = value; }

    }
    /// <summary>
    /// Read-only reference: callers change the tags in place, and only Clone replaces the object.
    /// </summary>
    public QmakeHtmlTags Tags
    {
      get { return tags; }

    }
    public UInt64 ID
    {
      get { return mmID; }
      set { mmID = value; }
    }

    /// <summary>
    /// All fields are set before the save. If the save fails, the object already points at the
    /// unsaved temp path with HasData true, and the method returns false. GetTempPath already ends
    /// with a separator, so plain concatenation works: newName "q1" gives &lt;temp&gt;q1.png. Two
    /// calls with the same name overwrite one file.
    /// </summary>
    public bool CreateFromImage(string newName, Image image)
    {
      type = QmakeMediaType.QMAKE_IMAGE_FILE;
      name = newName;
      import = QmakeMediaImportType.QMAKE_MM_EMBED;
      hasData = true;
      string tmpDir = Path.GetTempPath();
      filename = tmpDir + newName + ".png";
      try
      {
        image.Save(filename, ImageFormat.Png);
      }
      catch (Exception e)
      {
        LOGS.WriteError(e);
        return false;
      }
      return true;
    }

    /// <summary>
    /// needFrames matters only on the link path. An import value outside the three handled ones is
    /// logged and gives an empty string.
    /// </summary>
    public string GetHTML(string mediaDir, bool needFrames)
    {
      string ret = "";
      if (import == QmakeMediaImportType.QMAKE_MM_LINK)
      {
        ret = LinkToHTML(mediaDir, needFrames);
      }
      else if (import == QmakeMediaImportType.QMAKE_MM_IMPORT ||
      import == QmakeMediaImportType.QMAKE_MM_EMBED)
      {
        ret = ImportToHTML(mediaDir);
      }
      else
      {
        LOGS.WriteError("CODING ERROR : QmakeMediaImportType unknown : " + type.ToString());
      }
      return ret;
    }

    private string ImportToHTML(string mediaDir)
    {
      string ret = "";
      // Only the file name of filename is kept, joined to mediaDir with a forward slash, so the
      // markup expects the file to be in mediaDir. For example, C:\pics\a.png with mediaDir
      // "media" gives "media/a.png".
      string file = mediaDir + "/" + Path.GetFileName(filename);
      switch (type)
      {
        case QmakeMediaType.QMAKE_APPLET_FILE:
          // The applet does not use the joined path. It takes mediaDir itself as CODEBASE and its
          // bare name as CODE.
          ret = AppletToHtml(mediaDir);
          break;
        case QmakeMediaType.QMAKE_IMAGE_FILE:
          ret = ImageToHtml(file);
          break;
        case QmakeMediaType.QMAKE_SOUND_FILE:
          ret = SoundToHtml(file);
          break;
        case QmakeMediaType.QMAKE_VIDEO_FILE:
          ret = VideoToHtml(file);
          break;
        case QmakeMediaType.QMAKE_SHOCKWARE_FLASH_FILE:
          ret = ShockwaveFlashToHtml(file);
          break;
        case QmakeMediaType.QMAKE_QUICKTIME_FILE:
          ret = QuickTimeToHtml(file);
          break;
        case QmakeMediaType.QMAKE_CRESCENDO_FILE:
          ret = CrescendoToHtml(file);
          break;
        case QmakeMediaType.QMAKE_REALMEDIA_FILE:
          ret = RealMediaToHtml(file);
          break;
        case QmakeMediaType.QMAKE_GENERIC_MM_FILE:
          ret = ObjectToHtml(file);
          break;
        case QmakeMediaType.QMAKE_MPLAYER_FILE:
          ret = MediaPlayerToHtml(file);
          break;
        case QmakeMediaType.QMAKE_EXCEL_HTML_FILE:
          ret = ExcelToHtml(file);
          break;
        case QmakeMediaType.QMAKE_FLV_FILE:
          // FLV gets the bare name and mediaDir separately because the player file is loaded from
          // mediaDir and the media name travels in flashvars.
          ret = FlvToHtml(Path.GetFileName(filename), mediaDir);
          break;
        case QmakeMediaType.QMAKE_VLC_FILE:
          ret = VlcToHtml(file);
          break;

        default:
          LOGS.WriteError("CODING ERROR, multimedia type ? " + type.ToString());
          break;
      }
      // The fragment is wrapped in newlines. An unlisted type logs an error and returns only the
      // two newlines.
      return "\n" + ret + "\n";
    }

    /// <summary>
    /// ALIGN, ALT and TITLE are always written, empty when unset. Zero sizes and spacings are left
    /// out so the browser uses the image's natural size. The alt text fills both ALT and TITLE, so
    /// it also shows as the hover tooltip. OthersParams is appended verbatim inside the tag, so it
    /// must be valid attribute text.
    /// </summary>
    private string ImageToHtml(string file)
    {
      // ex : <IMG SRC="qqqq/ronflex.png" ALIGN="LEFT" HEIGHT="48" WIDTH="48" HSPACE="20" VSPACE="10" ALT="tooltip">
      string ret = "<IMG ";
      ret += GetAttribute("SRC", file);
      ret += GetAttribute("ALIGN", tags.Align);
      ret += GetStyleAttribute("clear", tags.Clear);
      ret += GetAttributeIfNotZero("HEIGHT", tags.Height);
      ret += GetAttributeIfNotZero("WIDTH", tags.Width);
      ret += GetAttributeIfNotZero("HSPACE", tags.HSpace);
      ret += GetAttributeIfNotZero("VSPACE", tags.VSpace);
      ret += GetAttribute("ALT", tags.Alt);
      ret += GetAttribute("TITLE", tags.Alt);
      ret += tags.OthersParams;
      ret += ">";
      return ret;
    }

    /// <summary>
    /// Emits an HTML5 audio element whose source type comes from the extension, with an EMBED
    /// inside as a fallback for browsers that ignore audio. The fallback never autostarts or loops.
    /// The local type here is the MIME string and hides the media type field.
    /// </summary>
    private string SoundToHtml(string file)
    {
      string ret = "";
      var extension = Path.GetExtension(file);
      var type = GetAudioMimeType(extension);
      ret += "<audio controls>";
      ret += $"<source src=\"{file}\" type=\"{type}\" />";
      ret += "<EMBED ";
      ret += GetAttribute("SRC", file);
      ret += GetAttribute("ALIGN", tags.Align);
      ret += GetStyleAttribute("clear", tags.Clear);
      ret += GetAttributeIfNotZero("HEIGHT", tags.Height);
      ret += GetAttributeIfNotZero("WIDTH", tags.Width);
      ret += GetAttribute("VOLUME", "50");
      ret += GetAttribute("AUTOSTART", "FALSE");
      ret += GetAttribute("LOOP", "FALSE");
      ret += tags.OthersParams;
      ret += ">";
      ret += "</EMBED>";
      ret += "</audio>";
      return ret;
    }

    /// <summary>
    /// OthersParams goes after the closing '&gt;' of the opening tag. Here it is expected to hold
    /// PARAM elements, as in the example above, not attributes.
    /// </summary>
    private string AppletToHtml(string mediaDir)
    {
      // ex : <APPLET CODE=name.class CODEBASE="./" ALIGN=LEFT WIDTH=100 HEIGHT=150 CLEAR=all>
      //          <PARAM NAME=param1 VALUE=avalue>
      //          <PARAM NAME=param2 VALUE=bvalue>
      //          <PARAM NAME=param3 VALUE=cvalue>
      //      </APPLET>
      string ret = "<APPLET ";
      string name = Path.GetFileName(filename);
      ret += GetAttribute("CODE", name);
      ret += GetAttribute("CODEBASE", mediaDir);
      ret += GetAttribute("ALIGN", tags.Align);
      ret += GetStyleAttribute("clear", tags.Clear);
      ret += GetAttributeIfNotZero("HEIGHT", tags.Height);
      ret += GetAttributeIfNotZero("WIDTH", tags.Width);
      ret += ">";
      ret += tags.OthersParams;
      ret += "</APPLET>";
      return ret;
    }

    /// <summary>
    /// Matches on the suffix of the lowercased extension, so ".MP4" gives video/mp4. mpeg and mpg
    /// both map to video/mpeg, and ogv and ogg both map to video/ogg. Any other extension gives an
    /// empty string, which VideoToHtml still writes as TYPE="".
    /// </summary>
    private string GetVideoMimeType(string extension)
    {
      if (extension.ToLower().EndsWith("avi"))
      {
        return "video/avi";
      }
      else if (extension.ToLower().EndsWith("mpeg"))
      {
        return "video/mpeg";
      }
      else if (extension.ToLower().EndsWith("mpg"))
      {
        return "video/mpeg";
      }
      else if (extension.ToLower().EndsWith("mp4"))
      {
        return "video/mp4";
      }
      else if (extension.ToLower().EndsWith("ogv"))
      {
        return "video/ogg";
      }
      else if (extension.ToLower().EndsWith("ogg"))
      {
        return "video/ogg";
      }
      return "";
    }

    /// <summary>
    /// Suffix tests run in order and the first match wins. The extension keeps its dot, so ".ram"
    /// fails the "ra" test and reaches its own branch, and ".aifc" passes "aif" by and matches
    /// "aifc". An unknown extension gives "", and the source tag then carries an empty type.
    /// </summary>
    private string GetAudioMimeType(string extension)
    {
      if (extension.ToLower().EndsWith("au"))
      {
        return "audio/basic";
      }
      else if (extension.ToLower().EndsWith("snd"))
      {
        return "audio/basic";
      }
      else if (extension.ToLower().EndsWith("mid"))
      {
        return "audio/mid";
      }
      else if (extension.ToLower().EndsWith("rmi"))
      {
        return "audio/mid";
      }
      else if (extension.ToLower().EndsWith("mp3"))
      {
        return "audio/mpeg";
      }
      else if (extension.ToLower().EndsWith("aif"))
      {
        return "audio/x-aiff";
      }
      else if (extension.ToLower().EndsWith("aifc"))
      {
        return "audio/x-aiff";
      }
      else if (extension.ToLower().EndsWith("aiff"))
      {
        return "audio/x-aiff";
      }
      else if (extension.ToLower().EndsWith("m3u"))
      {
        return "audio/x-mpegurl";
      }
      else if (extension.ToLower().EndsWith("ra"))
      {
        return "audio/x-pn-realaudio";
      }
      else if (extension.ToLower().EndsWith("ram"))
      {
        return "audio/x-pn-realaudio";
      }
      else if (extension.ToLower().EndsWith("wav"))
      {
        return "audio/x-wav";
      }
      else if (extension.ToLower().EndsWith("ogg"))
      {
        return "audio/ogg";
      }
      return "";
    }

    /// <summary>
    /// Emits an OBJECT with the file as DATA and an EMBED inside as a fallback. Both carry the same
    /// MIME type and fall back to 320x240 when the Tags sizes are 0. The EMBED autostarts and
    /// loops, and OthersParams goes only on the EMBED.
    /// </summary>
    private string VideoToHtml(string file)
    {
      string ret = "";
      var extension = Path.GetExtension(file);
      var type = GetVideoMimeType(extension);
      ret += "<OBJECT ";
      ret += GetAttribute("DATA", file);
      ret += GetAttribute("TYPE", type);
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += ">";
      ret += "\n<EMBED ";
      ret += GetAttribute("SRC", file);
      ret += GetAttribute("TYPE", type);
      ret += GetAttribute("ALIGN", tags.Align);
      ret += GetStyleAttribute("clear", tags.Clear);
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += GetAttribute("AUTOSTART", "true");
      ret += GetAttribute("LOOP", "true");
      ret += tags.OthersParams;
      ret += ">";
      ret += "</EMBED>";
      ret += "</OBJECT>";
      return ret;
    }

    /// <summary>
    /// Uses a fixed class id and download location for the player control. The movie, play, loop
    /// and quality settings are given twice: as PARAM children for the OBJECT and as attributes on
    /// the nested EMBED. Unset sizes become 320x240.
    /// </summary>
    private string ShockwaveFlashToHtml(string file)
    {
      // ex :
      //  <OBJECT 
      //   classid="clsid:D27CDB6E-AE6D-11cf-96B8-444553540000" 
      //   HEIGHT="240" 
      //   WIDTH="320" 
      //   CODEBASE="http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,0,0" >
      //   <PARAM NAME="movie" VALUE="qqqq/FlashMovie.swf"> 
      //   <PARAM NAME="play" VALUE="true"> 
      //   <PARAM NAME="loop" VALUE="true"> 
      //   <PARAM NAME="quality" VALUE="high">
      //   <EMBED SRC="qqqq/FlashMovie.swf" HEIGHT=240 WIDTH=320 PLAY=true TYPE ="application/x-shockwave-flash" LOOP=true QUALITY=high PLUGINSPAGE="http://www.macromedia.com/go/getflashplayer">
      //   </EMBED>
      //   </OBJECT>
      string ret = "<OBJECT ";
      ret += GetAttribute("CLASSID", "clsid:D27CDB6E-AE6D-11cf-96B8-444553540000");
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += GetAttribute("CODEBASE", "http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,0,0");
      ret += ">";
      ret += GetParamTag("MOVIE", file);
      ret += GetParamTag("PLAY", "true");
      ret += GetParamTag("LOOP", "true");
      ret += GetParamTag("QUALITY", "high");
      ret += "<EMBED ";
      ret += GetAttribute("SRC", file);
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += GetAttribute("PLAY", "true");
      ret += GetAttribute("type", "application/x-shockwave-flash");
      ret += GetAttribute("LOOP", "true");
      ret += GetAttribute("QUALITY", "high");
      ret += GetAttribute("PLUGINSPAGE", "http://www.macromedia.com/go/getflashplayer");
      ret += ">";
      ret += "</EMBED>";
      ret += "</OBJECT>";
      return ret;
    }

    /// <summary>
    /// First writes a script-based poster player with its scripts and stylesheet loaded, then
    /// repeats the file in an OBJECT/EMBED pair inside noscript for pages without scripting. The
    /// script call takes width then height, defaulting to 320 and 256. The script version autoplays
    /// and the fallback does not.
    /// </summary>
    private string QuickTimeToHtml(string file)
    {
      string ret = "";
      ret += "<script src=\"http://www.apple.com/library/quicktime/scripts/ac_quicktime.js\" language=\"JavaScript\" type=\"text/javascript\"></script>\n";
      ret += "<script src=\"http://www.apple.com/library/quicktime/scripts/qtp_library.js\" language=\"JavaScript\" type=\"text/javascript\"></script>\n";
      ret += "<link href=\"http://www.apple.com/library/quicktime/stylesheets/qtp_library.css\" rel=\"StyleSheet\" type=\"text/css\" />\n";
      ret += "<div id=\"quicktimevideo\">\n";
      ret += "<script type=\"text/javascript\"><!--\n";
      ret += "QT_WritePoster_XHTML('Click to Play', '',";
      ret += "'" + file + "',";
      if (tags.Width != 0)
        ret += "'" + tags.Width + "',";
      else
        ret += "'320',";
      if (tags.Height != 0)
        ret += "'" + tags.Height + "',";
      else
        ret += "'256',";
      ret += "'',";
      ret += "'controller', 'true',";
      ret += "'autoplay', 'true',";
      ret += "'bgcolor', 'black',";
      ret += "'scale', 'aspect');";
      ret += "//-->";
      ret += "</script>\n";
      ret += "<noscript>\n";
      ret += "<OBJECT ";
      ret += GetAttribute("classid", "clsid:02BF25D5-8C17-4B23-BC80-D3488ABDDC6B");
      ret += GetAttribute("codebase", "http://www.apple.com/qtactivex/qtplugin.cab");
      ret += GetAttribute("HEIGHT", tags.Height, 256);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += ">";
      ret += GetParamTag("autoplay", "false");
      ret += GetParamTag("target", "myself");
      ret += GetParamTag("controller", "true");
      ret += GetParamTag("href", file);
      ret += GetParamTag("type", "video/quicktime");
      ret += GetParamTag("scale", "aspect");
      ret += "<EMBED ";
      ret += GetAttribute("href", file);
      // The 24 is added before the zero test, so a height of 200 gives 224 and a height of 0 gives
      // 24.
      ret += GetAttribute("HEIGHT", tags.Height + 24, 256);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += GetAttribute("autoplay", "false");
      ret += GetAttribute("LOOP", "false");
      ret += GetAttribute("target", "myself");
      ret += GetAttribute("VOLUME", "50");
      ret += GetAttribute("scale", "aspect");
      ret += GetAttribute("CONTROLLER", "true");
      ret += GetAttribute("pluginspage", "http://www.apple.com/quicktime/download/");
      ret += GetAttribute("type", "video/quicktime");
      ret += tags.OthersParams;
      ret += ">\n";
      ret += "</EMBED>\n";
      ret += "</object>\n";
      ret += "</noscript>\n";
      ret += "</div>\n";
      return ret;
    }

    /// <summary>
    /// Emits an OBJECT with the file as its Song parameter and an EMBED giving the same file as
    /// SONG. Sizes default to 200x55, and playback never starts by itself.
    /// </summary>
    private string CrescendoToHtml(string file)
    {
      string ret = "<OBJECT ";
      ret += GetAttribute("CLASSID", "clsid:0FC6BF2B-E16A-11CF-AB2E-0080AD08A326");
      ret += GetAttribute("HEIGHT", tags.Height, 55);
      ret += GetAttribute("WIDTH", tags.Width, 200);
      ret += ">";
      ret += GetParamTag("Song", file);
      ret += "<EMBED ";
      ret += GetAttribute("SONG", file);
      ret += GetAttribute("HEIGHT", tags.Height, 55);
      ret += GetAttribute("WIDTH", tags.Width, 200);
      ret += GetAttribute("AUTOSTART", "false");
      ret += GetAttribute("LOOP", "false");
      ret += GetAttribute("TYPE", "music/crescendo");
      ret += GetAttribute("PLUGINSPAGE", "http://www.liveupdate.com/dl.html");
      ret += ">";
      ret += "</OBJECT>";
      return ret;
    }

    /// <summary>
    /// Passes the file twice to the OBJECT, as src and as Song, and again as SRC on the EMBED.
    /// Autostart is off, and the control shows an image window with a video console. Sizes default
    /// to 320x240.
    /// </summary>
    private string RealMediaToHtml(string file)
    {
      string ret = "<OBJECT ";
      ret += GetAttribute("CLASSID", "clsid:CFCDAA03-8BE4-11cf-B84B-0020AFBBCCFA");
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += ">";
      ret += GetParamTag("src", file);
      ret += GetParamTag("autostart", "false");
      ret += GetParamTag("controls", "imagewindow");
      ret += GetParamTag("console", "video");
      ret += GetParamTag("Song", file);
      ret += "<EMBED ";
      ret += GetAttribute("SRC", file);
      ret += GetAttribute("type", "audio/x-pn-realaudio-plugin");
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += GetAttribute("AUTOSTART", "false");
      ret += GetAttribute("CONTROLS", "imagewindow");
      ret += GetAttribute("CONSOLE", "video");
      ret += tags.OthersParams;
      ret += ">";
      ret += "</EMBED>";
      ret += "</OBJECT>";
      return ret;
    }

    /// <summary>
    /// The plainest builder: a bare EMBED with only the source, any non-zero sizes and
    /// OthersParams. The browser chooses a handler for the file.
    /// </summary>
    private string ObjectToHtml(string file)
    {
      // ex : <EMBED SRC="qqqq/phoque.mid" HEIGHT="55" WIDTH="220">
      string ret = "<EMBED ";
      ret += GetAttribute("SRC", file);
      ret += GetAttributeIfNotZero("HEIGHT", tags.Height);
      ret += GetAttributeIfNotZero("WIDTH", tags.Width);
      ret += tags.OthersParams;
      ret += ">";
      ret += "</EMBED>";
      return ret;
    }

    /// <summary>
    /// The PARAM children set the OBJECT to autostart off with controls shown, while the nested
    /// EMBED is given autostart true. Default sizes are 320x240 for the OBJECT and 240x240 for the
    /// EMBED.
    /// </summary>
    private string MediaPlayerToHtml(string file)
    {
      string ret = "<OBJECT ";
      ret += GetAttribute("CLASSID", "CLSID:22d6f312-b0f6-11d0-94ab-0080c74c7e95");
      ret += GetAttribute("codebase", "http://activex.microsoft.com/activex/controls/mplayer/en/nsmp2inf.cab#version=5,1,52,701");
      ret += GetAttribute("type", "application/x-oleobject");
      ret += GetAttribute("standby", "loading microsoft windows media player components...");
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += ">";
      ret += GetParamTag("filename", file);
      ret += GetParamTag("AUTOSTART", "false");
      ret += GetParamTag("TransparentAtStart", "true");
      ret += GetParamTag("animationatstart", "true");
      ret += GetParamTag("ShowControls", "true");
      ret += GetParamTag("ShowDisplay", "1");
      ret += GetParamTag("ShowStatusBar", "true");
      ret += GetParamTag("AutoSize", "true");
      ret += GetParamTag("windowlessvideo", "true");
      ret += "<EMBED ";
      ret += GetAttribute("SRC", file);
      ret += GetAttribute("autostart", "true");
      ret += GetAttribute("showcontrols", "true");
      ret += GetAttribute("showstatusbar", "1");
      ret += GetAttribute("height", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 240);
      ret += tags.OthersParams;
      ret += ">";
      ret += "</EMBED>";
      ret += "</OBJECT>";
      return ret;
    }

    /// <summary>
    /// A single EMBED for the plug-in, which passes the file through the target attribute and plays
    /// it once. Sizes default to 320x240, and OthersParams is not used.
    /// </summary>
    private string VlcToHtml(string file)
    {
      string ret = "";
      ret += "<EMBED ";
      ret += GetAttribute("type", "application/x-vlc-plugin");
      ret += GetAttribute("pluginspage", "http://www.videolan.org");
      ret += GetAttribute("autoplay", "true");
      ret += GetAttribute("loop", "no");
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += GetAttribute("target", file);
      ret += ">";
      ret += "</EMBED>";
      return ret;
    }

    /// <summary>
    /// Unlike the other builders, this reads the source file from filename, its original path
    /// rather than mediaDir, and inlines all its text as the HTMLData parameter. Double quotes
    /// become &amp;quot; so the data cannot close the VALUE attribute early. If the read fails, the
    /// error is logged and HTMLData is left out, but the other parameters are still written.
    /// </summary>
    private string ExcelToHtml(string file)
    {
      string ret = "<OBJECT ";
      ret += GetAttribute("CLASSID", "CLSID:0002E510-0000-0000-C000-000000000046");
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += ">";
      ret += GetParamTag("HTMLURL", "");
      try
      {
        StreamReader sr = new StreamReader(filename);
        string data = sr.ReadToEnd();
        data = data.Replace("\"", "&quot;");
        ret += "<PARAM NAME=\"HTMLData\" VALUE=\"" + data;
        ret += "\">";
        sr.Close();
      }
      catch (Exception e)
      {
        QuizFaber.Utils.LOGS.WriteError(e);
      }
      ret += GetParamTag("DataType", "HTMLDATA");
      ret += GetParamTag("AutoFit", "-1");
      ret += GetParamTag("DisplayColHeaders", "-1");
      ret += GetParamTag("DisplayGridlines", "-1");
      ret += GetParamTag("DisplayHorizontalScrollBar", "-1");
      ret += GetParamTag("DisplayRowHeaders", "-1");
      ret += GetParamTag("DisplayTitleBar", "0");
      ret += GetParamTag("DisplayToolbar", "-1");
      ret += GetParamTag("DisplayVerticalScrollBar", "-1");
      ret += GetParamTag("EnableAutoCalculate", "-1");
      ret += GetParamTag("EnableEvents", "-1");
      ret += GetParamTag("MoveAfterReturn", "-1");
      ret += GetParamTag("MoveAfterReturnDirection", "0");
      ret += GetParamTag("RightToLeft", "0");
      ret += GetParamTag("ViewableRange", "1:65536");
      ret += "</OBJECT>";
      return ret;
    }

    /// <summary>
    /// The OBJECT and the EMBED both load jwplayer.swf from mediaDir and pass the media as
    /// file=&lt;name&gt; in flashvars. For example, clip.flv with mediaDir "media" gives SRC
    /// "media/jwplayer.swf" and flashvars "file=clip.flv". Sizes default to 320x240.
    /// </summary>
    private string FlvToHtml(string file, string mediaDir)
    {
      string ret = "<OBJECT ";
      ret += GetAttribute("CLASSID", "clsid:D27CDB6E-AE6D-11cf-96B8-444553540000");
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += GetAttribute("CODEBASE", "http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=8,0,0,0");
      ret += ">";
      ret += GetParamTag("MOVIE", $"{mediaDir}/jwplayer.swf");
      ret += GetParamTag("flashvars", $"file={file}");

      ret += "<EMBED ";
      ret += GetAttribute("SRC", $"{mediaDir}/jwplayer.swf");
      ret += GetAttribute("HEIGHT", tags.Height, 240);
      ret += GetAttribute("WIDTH", tags.Width, 320);
      ret += GetAttribute("PLAY", "true");
      ret += GetAttribute("TYPE", "application/x-shockwave-flash");
      ret += GetAttribute("flashvars", $"file={file}");
      ret += GetAttribute("PLUGINSPAGE", "http://www.macromedia.com/go/getflashplayer");
      ret += ">";
      ret += "</EMBED>";
      ret += "</OBJECT>";
      return ret;
    }

    /// <summary>
    /// Ends each PARAM with a platform newline so stacked parameters sit on separate lines. The
    /// value is inserted as given.
    /// </summary>
    private string GetParamTag(string name, string value)
    {
      return string.Format("<PARAM NAME=\"{0}\" VALUE=\"{1}\">" + Environment.NewLine, name, value);
    }

    private string GetSourceTag(string name, string type)
    {
      return string.Format("<SOURCE SRC=\"{0}\" TYPE=\"{1}\">" + Environment.NewLine, name, type);
    }

    /// <summary>
    /// Every attribute helper ends with a space, so calls can be chained straight after a tag name.
    /// Values are inserted as given, without escaping quotes.
    /// </summary>
    private string GetAttribute(string name, string value)
    {
      return string.Format("{0}=\"{1}\" ", name, value);
    }

    /// <summary>
    /// Always writes a style attribute, even for an empty value. For example, clear "all" gives
    /// style = "clear:all" .
    /// </summary>
    private string GetStyleAttribute(string name, string value)
    {
      return string.Format("style = \"{0}:{1}\" ", name, value);
    }

    /// <summary>
    /// Zero means unset: Height 0 with default 240 gives HEIGHT="240", and Height 180 gives
    /// HEIGHT="180". Only zero is tested, so negative values pass through unchanged.
    /// </summary>
    private string GetAttribute(string name, int value, int defValue)
    {
      if (value != 0)
      {
        return string.Format("{0}=\"{1}\" ", name, value);
      }
      else
      {
        return string.Format("{0}=\"{1}\" ", name, defValue);
      }
    }

    /// <summary>
    /// Unlike the overload with a default, a zero value drops the attribute entirely and leaves the
    /// size to the browser.
    /// </summary>
    private string GetAttributeIfNotZero(string name, int value)
    {
      if (value != 0)
      {
        return string.Format("{0}=\"{1}\" ", name, value);
      }
      return "";
    }

    /// <summary>
    /// Builds an anchor around a thumbnail IMG. Each branch chooses both the anchor and the
    /// thumbnail name, and stores the name in thumbName. The thumbnail is always loaded from
    /// mediaDir at ThumbWidth by ThumbHeight, with the alt text as both ALT and TITLE.
    /// </summary>
    private string LinkToHTML(string mediaDir, bool needFrames)
    {
      string ret = "";
      string file = mediaDir + "/" + Path.GetFileName(filename);
      switch (type)
      {
        case QmakeMediaType.QMAKE_IMAGE_FILE:
          // Image links expect a thumbnail named after the image to exist in mediaDir. For
          // example, photo.jpg needs photo_thumb.png.
          thumbName = Path.GetFileNameWithoutExtension(filename) + "_thumb.png";
          // With needFrames, the link opens a script popup window instead of navigating. Otherwise
          // a data-lightbox anchor is written, grouped by the item's Name.
          if (needFrames)
          {
            string param = "location=no,menubar=no,scrollbars=no,status=no,titlebar=yes,toolbar=no,left=0,top=0,";
            // When both tag sizes are 0, the popup takes the picture's pixel size read from
            // filename; a 640x480 image gives width=640,height=480. If the image cannot be loaded,
            // the window is made resizable and gets no size. If either tag size is set, both tag
            // values are used as they stand.
            if (tags.Height == 0 && tags.Width == 0)
            {
              try
              {
                using (Image img = Image.FromFile(filename))
                {
                  param += string.Format("resizable=no,width={0},height={1}", img.Width, img.Height);
                }
              }
              catch (Exception e)
              {
                QuizFaber.Utils.LOGS.WriteError(e);
                param += "resizable=yes";
              }
            }
            else
            {
              param += string.Format("resizable=no,width={0},height={1}", tags.Width, tags.Height);
            }
            // The window is named imagewin, so later clicks reuse the same popup. Its document
            // title is set to the alt text after it opens.
            ret += string.Format("<A href=\"#\" onClick=\"var w = window.open('{0}','imagewin','{1}');w.document.title='{2}';\">", file, param, tags.Alt);
          }
          else
          {
            ret += string.Format("<A HREF=\"{0}\" data-lightbox=\"{1}\" TITLE=\"{2}\">", file, name, tags.Alt);
          }
          break;
        case QmakeMediaType.QMAKE_SOUND_FILE:
          // Non-image links open in the named window QmakeObjectWindow, so all such items share
          // one target window.
          ret += string.Format("<A HREF='{0}' TARGET='QmakeObjectWindow'>", file);
          thumbName = SOUND_FILENAME;
          break;
        case QmakeMediaType.QMAKE_APPLET_FILE:
          ret += string.Format("<A HREF='{0}' TARGET='QmakeObjectWindow'>", file);
          thumbName = JAVA_FILENAME;
          break;
        case QmakeMediaType.QMAKE_VIDEO_FILE:
        case QmakeMediaType.QMAKE_QUICKTIME_FILE:
        case QmakeMediaType.QMAKE_CRESCENDO_FILE:
        case QmakeMediaType.QMAKE_REALMEDIA_FILE:
        case QmakeMediaType.QMAKE_GENERIC_MM_FILE:
        case QmakeMediaType.QMAKE_MPLAYER_FILE:
        case QmakeMediaType.QMAKE_EXCEL_HTML_FILE:
        case QmakeMediaType.QMAKE_FLV_FILE:
        case QmakeMediaType.QMAKE_VLC_FILE:
        // Every other type, listed or not, gets the video icon.
        default:
          ret += string.Format("<A HREF='{0}' TARGET='QmakeObjectWindow'>", file);
          thumbName = VIDEO_FILENAME;
          break;
      }
      ret += string.Format("<IMG SRC=\"{0}/{1}\" WIDTH=\"{2}\" HEIGHT=\"{3}\" BORDER=0 ALT=\"{4}\" TITLE=\"{5}\">",
        mediaDir, thumbName, thumbWidth, thumbHeight, tags.Alt, tags.Alt);
      ret += "</A>";
      return ret;
    }

    /// <summary>
    /// Deletes only when HasData is set, the file exists, and its folder lies under the temp
    /// folder. Files written by CreateFromImage are removed, while a user's own file elsewhere is
    /// kept. The separator is appended because GetDirectoryName drops it and GetTempPath keeps it;
    /// for example, C:\Temp\q1.png gives C:\Temp\, which matches. Deletion errors are logged, not
    /// thrown.
    /// </summary>
    public void DeleteTempFile()
    {
      if (HasData == true && File.Exists(filename) == true)
      {
        string tmpDir = Path.GetTempPath();
        string fileDir = Path.GetDirectoryName(filename);
        if ((fileDir + Path.DirectorySeparatorChar).StartsWith(tmpDir) == true)
        {
          try
          {
            File.Delete(filename);
          }
          catch (Exception e)
          {
            QuizFaber.Utils.LOGS.WriteError(e);
          }
        }
      }
    }

    /// <summary>
    /// MemberwiseClone copies every field. Strings and numbers need nothing more, but Tags is a
    /// reference, so the copy gets its own clone and stays independent.
    /// </summary>
    public object Clone()
    {
      var clone = MemberwiseClone();
      QmakeMultimedia mult = (QmakeMultimedia)clone;
      mult.tags = (QmakeHtmlTags)tags.Clone();
      return clone;
    }

  }
    #endregion // QmakeMultimedia
}
