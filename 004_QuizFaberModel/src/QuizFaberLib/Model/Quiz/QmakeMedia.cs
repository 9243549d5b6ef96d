/*
 * Models a single multimedia item of a quiz and renders it as an HTML fragment. GetHTML chooses
 * between a clickable thumbnail (LinkToHTML) for linked media and an inline tag (ImportToHTML) for
 * imported or embedded media. The inline path then dispatches on MediaType to a per-format
 * builder. Every builder assembles markup from the small GetAttribute, GetParamTag and
 * GetStyleAttribute helpers and reads sizes and extra parameters from the shared QmakeHtmlTags
 * object. CreateFromImage writes an image to the temp folder and marks it as owned data.
 * DeleteTempFile later removes that file only if it lies inside the temp folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Utils;

namespace QuizFaber.Model.Quiz
{
    /// <summary>
    /// A DescriptionAttribute whose text comes from passing a key through Localize while the
    /// attribute is being constructed. QmakeHtmlTags uses it to tag its properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    class LocalizedDescriptionAttribute : DescriptionAttribute
    {                                          
        private static string Localize(string key)
        {
            return @"";
        }

        public LocalizedDescriptionAttribute(string key)
            :base(Localize(key))
        {            
        }
    }



    /// <summary>
    /// HTML TAG parameters for some Multimedia objects
    /// </summary>
    public class QmakeHtmlTags : ICloneable
    {
        /// <summary>
        /// Sizes and spacings use 0 to mean "not set". The HTML builders in QmakeMultimedia then
        /// either leave the attribute out or fall back to a default size.
        /// </summary>
        private int hTag;
        private int wTag;
        private int hSpace;
        private int vSpace;
        private string paramsList;
        private string align;
        private string alt;
        private string clear;

        public QmakeHtmlTags()
        {
            wTag = 0;
            hTag = 0;
            hSpace = 0;
            vSpace = 0;
            paramsList = "";
            align = "";
            alt = "";
            // Clear defaults to "none" rather than empty because the builders always write it into
            // a style attribute, for example style = "clear:none".
            clear = "none";
        }

        #region Properties

        
        [LocalizedDescription("LABEL_HTMLTAG_WIDTH")]
        public int Width
        {
            get { return wTag; }
            set { wTag = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_HEIGHT")]
        public int Height
        {
            get { return hTag; }
            set { hTag = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_HSPACE")]
        public int HSpace
        {
            get { return hSpace; }
            set { hSpace = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_VSPACE")]
        public int VSpace
        {
            get { return vSpace; }
            set { vSpace = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_ALIGN")]
        public string Align
        {
            get { return align; }
            set { align = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_ALT")]
        public string Alt
        {
            get { return alt; }
            set { alt = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_CLEAR")]
        public string Clear
        {
            get { return clear; }
            set { clear = value; }
        }

        [LocalizedDescription("LABEL_HTMLTAG_OTHERSPARAMS")]
        public string OthersParams
        {
            get { return paramsList; }
            set { paramsList = value; }
        }

        #endregion

        /// <summary>
        /// Every field is an int or a string, so a memberwise copy is enough to give an independent
        /// object.
        /// </summary>
        public object Clone()
        {
            return base.MemberwiseClone();
        }
    }



    /// <summary>
    /// This is the container for any multimedia object included in the quiz
    /// </summary>
    public class QmakeMultimedia : ICloneable
    {
        /// <summary>
        /// LinkToHTML uses SOUND_FILENAME and VIDEO_FILENAME as thumbnail icons under ../images/
        /// for linked media that is not an image.
        /// </summary>
        const string IMAGE_FILENAME = @"glasses.gif";
        const string SOUND_FILENAME = @"music.gif";
        const string VIDEO_FILENAME = @"video.gif";

        /// <summary>
        /// In link mode the name is also used as the data-lightbox group of an image link.
        /// </summary>
        private string name;
        private string filename;
        /// <summary>
        /// LinkToHTML overwrites this field with the relative path it emits. After a link-mode
        /// GetHTML call, ThumbName therefore holds a path such as "../media/pic_thumb.png" instead
        /// of a bare name.
        /// </summary>
        private string thumbName;
        private int thumbWidth;
        private int thumbHeight;
        /// <summary>
        /// When true, the file at filename was produced for this object, as CreateFromImage does.
        /// DeleteTempFile deletes nothing unless this flag is set.
        /// </summary>
        private bool hasData;

        private QmakeMediaType type;
        private QmakeMediaImportType import;
        private QmakeHtmlTags    tags;

        private UInt64 mmID;

        /// <summary>
        /// A new object is an imported image with empty names, a 32x32 thumbnail and its own empty
        /// tag set.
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
        /// Return the string description of media type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetMediaTypeName(QmakeMediaType type)
        {
            // Inverse of GetMediaTypeValue for the eight known types. A value outside them yields
            // an empty string.
            switch (type)
            {
                case QmakeMediaType.QMAKE_IMAGE_FILE:
                    return (@"Image");

                case QmakeMediaType.QMAKE_SOUND_FILE:
                    return (@"Sound");

                case QmakeMediaType.QMAKE_VIDEO_FILE:
                    return (@"Video");

                case QmakeMediaType.QMAKE_REALMEDIA_FILE:
                    return (@"Real Audio/Media");

                case QmakeMediaType.QMAKE_GENERIC_MM_FILE:
                    return (@"Generic");

                case QmakeMediaType.QMAKE_MPLAYER_FILE:
                    return (@"Windows Media Player");

                case QmakeMediaType.QMAKE_EXCEL_HTML_FILE:
                    return (@"HTML Excel");

                case QmakeMediaType.QMAKE_VLC_FILE:
                    return (@"VLC Media Player");

                default:
                    return "";
            }
        }

        /// <summary>
        /// Return the type value from a description
        /// </summary>
        /// <param name="typeName"></param>
        /// <returns></returns>
        public static QmakeMediaType GetMediaTypeValue(string typeName)
        {
            // Any unknown label falls back to the generic type, and so does an empty string. As a
            // result, GetMediaTypeValue(GetMediaTypeName(x)) returns the generic type for any x
            // that has no name.
            switch(typeName)
            {
                case @"Image":
                    return QmakeMediaType.QMAKE_IMAGE_FILE;

                case @"Sound":
                    return QmakeMediaType.QMAKE_SOUND_FILE;

                case @"Video":
                    return QmakeMediaType.QMAKE_VIDEO_FILE;

                case @"Real Audio/Media":
                    return QmakeMediaType.QMAKE_REALMEDIA_FILE;

                case @"Generic":
                    return QmakeMediaType.QMAKE_GENERIC_MM_FILE;

                case @"Windows Media Player":
                    return QmakeMediaType.QMAKE_MPLAYER_FILE;

                case @"HTML Excel":
                    return QmakeMediaType.QMAKE_EXCEL_HTML_FILE;

                case @"VLC Media Player":
                    return QmakeMediaType.QMAKE_VLC_FILE;

                default:
                    return QmakeMediaType.QMAKE_GENERIC_MM_FILE;
                
            }
        }

        #region Properties

        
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
        /// Read-only, so every instance keeps the tag object created in the constructor and callers
        /// edit its properties in place.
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

        #endregion

        /// <summary>
        /// Create a media file from a specified image.
        /// </summary>
        /// <remarks>The image will be embedded in the quiz package</remarks>
        /// <param name="newName">Internal name for image file.</param>
        /// <param name="image">Image object.</param>
        public bool CreateFromImage(string newName, Image image)
        {
            // The fields are updated before the save is attempted, so they keep these values even
            // when the method returns false.
            this.type = QmakeMediaType.QMAKE_IMAGE_FILE;
            this.name = newName;
            this.import = QmakeMediaImportType.QMAKE_MM_EMBED;
            this.hasData = true;

            string fullDir = EnvironmentDirectory.GetTempFolder();
            // The temp folder and the name are joined without a separator, so the folder string is
            // expected to end with one. For example, name "img_1" becomes <temp>img_1.png.
            this.filename = fullDir + newName + @".png";

            try
            {
                // Always writes PNG whatever the source format; I/O or GDI+ failures are logged
                // and reported as false.
                image.Save(this.filename, ImageFormat.Png);
            }
            catch (Exception e)
            {
                LOGS.WriteError(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Return a string with HTML representation for multimedia object
        /// </summary>
        /// <param name="mediaDir">Name of directory, if it exists (in case of imported media)</param>
        public string GetHTML(string mediaDir)
        {
            // Returns an empty string, after logging, for an import mode other than link, import
            // or embed.
            string html = "";

            if (import == QmakeMediaImportType.QMAKE_MM_LINK)
            {
                html = LinkToHTML(mediaDir);
            }
            else if ((import == QmakeMediaImportType.QMAKE_MM_IMPORT) || (import == QmakeMediaImportType.QMAKE_MM_EMBED))
            {
                html = ImportToHTML(mediaDir);
            }
            else
                LOGS.WriteError(@"CODING ERROR : QmakeMediaImportType unknown : " + type.ToString());

            return html;
        }


        private string ImportToHTML(string mediaDir)
        {
            string html = "";

            // Only the file name is kept, so the file must already sit in mediaDir next to the
            // page's parent folder. For example, filename C:\a\clip.mp4 with mediaDir "media"
            // gives "../media/clip.mp4".
            string fileref = @"../" + mediaDir + @"/" + Path.GetFileName(filename);

            switch (type)
            {
                case QmakeMediaType.QMAKE_IMAGE_FILE:
                    html = ImageToHtml(fileref);
                    break;

                case QmakeMediaType.QMAKE_SOUND_FILE:
                    html = SoundToHtml(fileref);
                    break;

                case QmakeMediaType.QMAKE_VIDEO_FILE:
                    html = VideoToHtml(fileref);
                    break;

                case QmakeMediaType.QMAKE_REALMEDIA_FILE:
                    html = RealMediaToHtml(fileref);
                    break;

                case QmakeMediaType.QMAKE_GENERIC_MM_FILE:
                    html = ObjectToHtml(fileref);
                    break;

                case QmakeMediaType.QMAKE_MPLAYER_FILE:
                    html = MediaPlayerToHtml(fileref);
                    break;

                case QmakeMediaType.QMAKE_EXCEL_HTML_FILE:
                    html = ExcelToHtml(fileref);
                    break;

                case QmakeMediaType.QMAKE_VLC_FILE:
                    html = VlcToHtml(fileref);
                    break;

                default:
                    LOGS.WriteError(@"CODING ERROR, multimedia type ? " + type);
                    break;
            }

            // The surrounding newlines are added even when an unknown type leaves html empty.
            return "\n" + html + "\n";
        }


        private string ImageToHtml(string file)
        {
            // Alt is written twice, as ALT and as TITLE, so the same text shows as a tooltip. Zero
            // sizes and spacings are omitted, and OthersParams is appended raw, so it must supply
            // its own attribute syntax.
            return @"<IMG " +
                        GetAttribute("SRC", file) +
                        GetAttribute("ALIGN", tags.Align) +
                        GetStyleAttribute("clear", tags.Clear) +
                        GetAttributeIfNotZero("HEIGHT", tags.Height) +
                        GetAttributeIfNotZero("WIDTH", tags.Width) +
                        GetAttributeIfNotZero("HSPACE", tags.HSpace) +
                        GetAttributeIfNotZero("VSPACE", tags.VSpace) +
                        GetAttribute("ALT", tags.Alt) +
                        GetAttribute("TITLE", tags.Alt) +
                        tags.OthersParams + ">";
        }


        private string SoundToHtml(string file)
        {
            string html = "";

            // Path.GetExtension keeps the dot, for example ".mp3". The MIME helpers therefore
            // match by suffix rather than equality.
            string extension = Path.GetExtension(file);

            string mime = GetAudioMimeType(extension);

            html += "<audio controls>";            

            //add additional <source> tags for additional formats as needed
            //You can also use "media='min-width: 320px'"
            html += "<source src=\"" + file + "\" type=\"" + mime + "\" />";

            // Nested inside the audio element as fallback content, which browsers without audio
            // support render instead. Volume, autostart and loop are fixed values, not taken from
            // tags.
            html += "<EMBED ";
                html += GetAttribute("SRC", file);
                html += GetAttribute("ALIGN", tags.Align);
                html += GetStyleAttribute("clear", tags.Clear);
                html += GetAttributeIfNotZero("HEIGHT", tags.Height);
                html += GetAttributeIfNotZero("WIDTH", tags.Width);
                html += GetAttribute("VOLUME", "50");
                html += GetAttribute("AUTOSTART", "FALSE");
                html += GetAttribute("LOOP", "FALSE");
                html += tags.OthersParams;
                html += ">";

            html += "</EMBED>";
            html += "</audio>";

            return html;
        }


        /// <summary>
        /// Compares the lower-cased extension by suffix. An unknown extension returns an empty
        /// string, which VideoToHtml treats as "omit the type attribute".
        /// </summary>
        private string GetVideoMimeType(string extension)
        {
            if (extension.ToLower().EndsWith("avi"))
                return @"video/avi";

            if (extension.ToLower().EndsWith("mpeg"))
                return @"video/mpeg";

            if (extension.ToLower().EndsWith("mpg"))
                return @"video/mpeg";

            if (extension.ToLower().EndsWith("mp4"))
                return @"video/mp4";

            if (extension.ToLower().EndsWith("ogv"))
                return @"video/ogg";

            if (extension.ToLower().EndsWith("ogg"))
                return @"video/ogg";

            if (extension.ToLower().EndsWith("webm"))
                return @"video/webm";

            return "";
        }

        /// <summary>
        /// Order is safe because no listed suffix is a tail of another here: ".ram" does not end
        /// with "ra" and ".aifc" does not end with "aif". An unmatched extension gives an empty
        /// string, which SoundToHtml still writes as type="".
        /// </summary>
        private string GetAudioMimeType(string extension)
        {
            if (extension.ToLower().EndsWith("au"))
                return @"audio/basic";

            if (extension.ToLower().EndsWith("snd"))
                return @"audio/basic";

            if (extension.ToLower().EndsWith("mid"))
                return @"audio/mid";

            if (extension.ToLower().EndsWith("rmi"))
                return @"audio/mid";

            if (extension.ToLower().EndsWith("mp3"))
                return @"audio/mpeg";

            if (extension.ToLower().EndsWith("aif"))
                return @"audio/x-aiff";

            if (extension.ToLower().EndsWith("aifc"))
                return @"audio/x-aiff";

            if (extension.ToLower().EndsWith("aiff"))
                return @"audio/x-aiff";

            if (extension.ToLower().EndsWith("m3u"))
                return @"audio/x-mpegurl";

            if (extension.ToLower().EndsWith("ra"))
                return @"audio/x-pn-realaudio";

            if (extension.ToLower().EndsWith("ram"))
                return @"audio/x-pn-realaudio";

            if (extension.ToLower().EndsWith("wav"))
                return @"audio/x-wav";

            if (extension.ToLower().EndsWith("ogg"))
                return @"audio/ogg";

            return "";
        }

        private string VideoToHtml(string file)
        {
            string html = "";

            string extension = Path.GetExtension(file);

            string mime = GetVideoMimeType(extension);

            html += "<video ";
                
                // Height and width are emitted only when positive, so the 240 and 320 defaults are
                // never reached from here and unset sizes are left to the browser.
                if (tags.Height > 0)
                {
                    html += GetAttribute("height", tags.Height, 240);
                }
                    

                if (tags.Width > 0)
                {
                    html += GetAttribute("width", tags.Width, 320);
                }
                html += GetStyleAttribute("clear", tags.Clear);

                html += tags.OthersParams;

                //add additional tags as needed
                html += " controls>";
            //add additional <source> tags for additional formats as needed
            //You can also use "media='min-width: 320px'"
            html += "<source ";
                html += GetAttribute("src", file);
                if (!string.IsNullOrEmpty(mime))
                {
                    html += GetAttribute("type", mime);
                }
            html += ">";

            html += "</video>";


            return html;
        }


        /// <summary>
        /// Builds an OBJECT with PARAM children plus a nested EMBED, each carrying the same source
        /// and a 320x240 default size when a dimension is 0. The file path is passed twice, as
        /// "src" and as "Song".
        /// </summary>
        private string RealMediaToHtml(string file)
        {
            return @"<OBJECT " +
                        GetAttribute("CLASSID", "clsid:CFCDAA03-8BE4-11cf-B84B-0020AFBBCCFA") +
                        GetAttribute("HEIGHT", tags.Height, 240) +
                        GetAttribute("WIDTH", tags.Width, 320) + ">" +

                    GetParamTag("src", file) +
                    GetParamTag("autostart", "false") +
                    GetParamTag("controls", "imagewindow") +
                    GetParamTag("console", "video") +
                    GetParamTag("Song", file) +

                    @"<EMBED " +
                        GetAttribute("SRC", file) +
                        GetAttribute("type", "audio/x-pn-realaudio-plugin") +
                        GetAttribute("HEIGHT", tags.Height, 240) +
                        GetAttribute("WIDTH", tags.Width, 320) +
                        GetAttribute("AUTOSTART", "false") +
                        GetAttribute("CONTROLS", "imagewindow") +
                        GetAttribute("CONSOLE", "video") +
                        tags.OthersParams + ">" +
                    @"</EMBED>" +
                    @"</OBJECT>";
        }

        /// <summary>
        /// Minimal EMBED for the generic type. Unlike the player builders, a zero size is omitted
        /// here instead of being defaulted.
        /// </summary>
        private string ObjectToHtml(string file)
        {
            return @"<EMBED " +
                        GetAttribute("SRC", file) +
                        GetAttributeIfNotZero("HEIGHT", tags.Height) +
                        GetAttributeIfNotZero("WIDTH", tags.Width) +
                        tags.OthersParams + ">" +
                    @"</EMBED>";
        }

        /// <summary>
        /// OBJECT with PARAM children and a nested EMBED that both point at the same file. A zero
        /// height or width is replaced by a default through the three-argument GetAttribute.
        /// </summary>
        private string MediaPlayerToHtml(string file)
        {
            return @"<OBJECT " +
                        GetAttribute("CLASSID", @"CLSID:22d6f312-b0f6-11d0-94ab-0080c74c7e95") +
                        GetAttribute("standby", "loading microsoft windows media player components...") +
                        GetAttribute("HEIGHT", tags.Height, 240) +
                        GetAttribute("WIDTH", tags.Width, 320) +
                        GetAttribute("type", "application/x-oleobject") +
                        GetAttribute("codebase", "http://activex.microsoft.com/activex/controls/mplayer/en/nsmp2inf.cab#Version=6,4,7,1112") + ">" +
                    
                    GetParamTag("filename", file) +
                    GetParamTag("ShowControls", "true") +
                    GetParamTag("AUTOSTART", "false") +
                    GetParamTag("wmode", "transparent") +

                    @"<EMBED " +
                        GetAttribute("SRC", file) +
                        GetAttribute("type", "application/x-mplayer2") +
                        GetAttribute("autostart", "true") +
                        GetAttribute("showcontrols", "true") +
                        GetAttribute("showstatusbar", "1") +
                        GetAttribute("height", tags.Height, 240) +
                        GetAttribute("WIDTH", tags.Width, 240) +
                        GetAttribute("wmode", "transparent") +
                        tags.OthersParams + ">" +
                    @"</EMBED>" +
                    @"</OBJECT>";
        }

        /// <summary>
        /// Only an EMBED is emitted, and the media path goes in the "target" attribute.
        /// OthersParams is not appended for this type.
        /// </summary>
        private string VlcToHtml(string file)
        {
            return @"" +
                        @"<EMBED " +
                            GetAttribute("type", @"application/x-vlc-plugin") +
                            GetAttribute("pluginspage", @"http://www.videolan.org") +
                            GetAttribute("autoplay", "true") +
                            GetAttribute("loop", "no") +
                            GetAttribute("HEIGHT", tags.Height, 240) +
                            GetAttribute("WIDTH", tags.Width, 320) +
                            GetAttribute("target", file) +
                        ">" +
                        @"</EMBED>";
        }

        
        /// <summary>
        /// Unlike the other builders, this one inlines the file content into the page instead of
        /// referencing it by URL. That is why it reads the full local filename rather than the
        /// relative fileref.
        /// </summary>
        private string ExcelToHtml(string file)
        {
            string html = @"<OBJECT " +
                                GetAttribute("CLASSID", "CLSID:0002E510-0000-0000-C000-000000000046") +
                                GetAttribute("HEIGHT", tags.Height, 240) +
                                GetAttribute("WIDTH", tags.Width, 320) + ">";

            //Set the query for download the data from the file
            html += GetParamTag("HTMLURL", "");

            try
            {
                using (StreamReader reader = new StreamReader(filename))
                {
                    string data = reader.ReadToEnd();
                    // Double quotes are turned into &quot; so the HTML data cannot close the VALUE
                    // attribute it is written into.
                    data = data.Replace("\"", "&quot;");
                    html += "<PARAM NAME=\"HTMLData\" VALUE=\"" + data;
                    html += "\">";
                }
            }
            catch (Exception ex)
            {
                // If the file cannot be read, the HTMLData parameter is left out but the OBJECT is
                // still completed with the remaining parameters.
                LOGS.WriteError(ex);
            }

            html += GetParamTag("DataType", "HTMLDATA");            

            html += GetParamTag("AutoFit", "-1");                                
            html += GetParamTag("DisplayColHeaders", "-1");
            html += GetParamTag("DisplayGridlines", "-1");
            html += GetParamTag("DisplayHorizontalScrollBar", "-1");
            html += GetParamTag("DisplayRowHeaders", "-1");
            html += GetParamTag("DisplayTitleBar", "0");
            html += GetParamTag("DisplayToolbar", "-1");
            html += GetParamTag("DisplayVerticalScrollBar", "-1");
            html += GetParamTag("EnableAutoCalculate", "-1");
            html += GetParamTag("EnableEvents", "-1");
            html += GetParamTag("MoveAfterReturn", "-1");
            html += GetParamTag("MoveAfterReturnDirection", "0");
            html += GetParamTag("RightToLeft", "0");
            html += GetParamTag("ViewableRange", "1:65536");

            html += @"</OBJECT>";

            return html;
        }

        /// <summary>
        /// Each PARAM ends with a newline, so consecutive parameters land on separate lines of the
        /// generated HTML.
        /// </summary>
        private string GetParamTag(string name, string value)
        {
            return string.Format(@"<PARAM NAME=""{0}"" VALUE=""{1}"">" + Environment.NewLine, name, value);
        }

        private string GetSourceTag(string name, string type)
        {
            return string.Format(@"<SOURCE SRC=""{0}"" TYPE=""{1}"">" + Environment.NewLine, name, type);
        }

        /// <summary>
        /// The trailing space lets attributes be concatenated one after another without extra
        /// separators.
        /// </summary>
        private string GetAttribute(string name, string value)
        {
            return string.Format(@"{0}=""{1}"" ", name, value);
        }

        /// <summary>
        /// Produces a whole style attribute holding a single property, so a second call on the same
        /// tag would add a second style attribute.
        /// </summary>
        private string GetStyleAttribute(string name, string value)
        {
            return string.Format(@"style = ""{0}:{1}"" ", name, value);
        }

        /// <summary>
        /// Zero selects the default: GetAttribute("HEIGHT", 0, 240) gives HEIGHT="240" and
        /// GetAttribute("HEIGHT", 180, 240) gives HEIGHT="180". Negative values are written as
        /// given.
        /// </summary>
        private string GetAttribute(string name, int value, int defValue)
        {
            if (value == 0)    //use default value
                return string.Format(@"{0}=""{1}"" ", name, defValue);

            return string.Format(@"{0}=""{1}"" ", name, value);
        }

        /// <summary>
        /// Returns nothing for 0 so the browser uses the natural size. Any other value, negative
        /// included, is written as an attribute.
        /// </summary>
        private string GetAttributeIfNotZero(string name, int value)
        {
            if (value == 0)    //don't aggiunge nulla
                return "";

            return string.Format(@"{0}=""{1}"" ", name, value);
        }


        /// <summary>
        /// Create a thumbnail in HTML code
        /// </summary>
        private string LinkToHTML(string mediaDir)
        {
            // Produces an anchor around a thumbnail IMG. As a side effect it rewrites the
            // thumbName field to the path that was emitted.
            string html = "";

            string fileref = @"../" + mediaDir + @"/" + Path.GetFileName(filename);

            switch(type)
            {
                case QmakeMediaType.QMAKE_IMAGE_FILE:                    
                    // For example, filename C:\pics\cat.jpg with mediaDir "media" gives the link
                    // "../media/cat.jpg" and the thumbnail "../media/cat_thumb.png". This method
                    // does not create the thumbnail file.
                    thumbName = Path.GetFileNameWithoutExtension(filename) + "_thumb.png";
                    
                    // Use Lightbox plugin.
                    html += string.Format(@"<A HREF=""{0}"" data-lightbox=""{1}"" data-title=""{2}"">", 
                        fileref, name, tags.Alt);

                    thumbName = @"../" + mediaDir + @"/" + thumbName;
                    break;

                case QmakeMediaType.QMAKE_SOUND_FILE:
                    html += string.Format(@"<A HREF='{0}' TARGET='QmakeObjectWindow'>", fileref);
                    // Sound links use the shared music icon from the images folder instead of a
                    // per-file thumbnail.
                    thumbName = SOUND_FILENAME;
                    thumbName = @"../images/" + thumbName;
                    break;

                default:
                    // Every other media type opens in the same named window as sound and uses the
                    // video icon.
                    html += string.Format(@"<A HREF='{0}' TARGET='QmakeObjectWindow'>", fileref);
                    thumbName = VIDEO_FILENAME;
                    thumbName = @"../images/" + thumbName;
                    break;
            }        

            // The thumbnail always gets the configured thumbWidth and thumbHeight (32x32 by
            // default), independent of the Tags sizes.
            html += string.Format(@"<IMG SRC=""{0}"" WIDTH=""{1}"" HEIGHT=""{2}"" BORDER=0 ALT=""{3}"" TITLE=""{4}"">", 
                                thumbName, thumbWidth, thumbHeight, tags.Alt, tags.Alt);

            html += "</A>";

            return html;
        }

        /// <summary>
        /// Delete temporary file.
        /// </summary>
        public void DeleteTempFile()
        {
            // Files not flagged as owned data, such as linked user files, are never deleted.
            if (HasData && File.Exists(filename))
            {
                string destDir = EnvironmentDirectory.GetTempFolder();
                string sourceDir = Path.GetDirectoryName(filename);

                // A separator is appended so that a file directly in the temp folder matches a
                // folder path that ends with a separator. Files outside the temp folder are left
                // alone.
                if ((sourceDir + Path.DirectorySeparatorChar).StartsWith(destDir))
                {
                    try
                    {
                        // A failed delete is logged and swallowed, so callers get no signal that
                        // the file remains.
                        File.Delete(filename);
                    }
                    catch (Exception ex)
                    {
                        LOGS.WriteError(ex);
                    }
                }
            }
            return;
        }

        #region ICloneable

        /// <summary>
        /// Tags is cloned separately, so editing the copy's tags does not change the original. The
        /// other fields are values or immutable strings.
        /// </summary>
        public object Clone()
        {
            QmakeMultimedia objClone = (QmakeMultimedia)base.MemberwiseClone();
            objClone.tags = (QmakeHtmlTags)this.tags.Clone();
            return objClone;
        }

        #endregion
    }
}
