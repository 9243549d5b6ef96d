/*
 * Holds the look of a quiz (background, separator bar, jumbotron images, an ordered list of named
 * text and table formats, and user CSS) and is read from .xqs files as JSON. GetCSS turns these
 * settings into one stylesheet. It joins the background, separator and jumbotron rules with one
 * rule per format that has a class name. MergeCSS then puts the user's InnerCSS first and appends
 * only the generated rules whose selectors the user did not write. WriteCSS saves that text to a
 * file, and CopyImages places the referenced images in the media folder. Clone makes a deep copy,
 * so editing the copy leaves the source unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using QuizFaber.Common.Utils;
using QuizFaber.Model.Layouts;

namespace QuizFaber.Layout
{
    public class QmakeLayout : ICloneable
    {
        // Proprietà
        public string Name { get; set; }

        public QmakeBackground BKGround { get; set; }
        public QmakeSeparator Separator { get; set; }
        public QmakeJumbotron Jumbotron { get; set; } // immagini del jumbotron (intestazione delle pagine)

        // Pagina 
        public int PageWidth { get; set; } // % di larghezza pagina

        /// <summary>
        /// Font handed to the default background and to every default text format built by the
        /// constructor, and to the fallback formats returned by the getters; during JSON reading
        /// these defaults are built with null and then replaced by the file's values.
        /// </summary>
        public string DefaultFontName { get; set; }
        // i formati letti dal file .xqs sostituiscono quelli predefiniti del costruttore e conservano il loro tipo
        [JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace, ItemTypeNameHandling = TypeNameHandling.Auto)]
        public List<QmakeLayoutFormat> Formats { get; set; }

        /// <summary>
        /// User-written CSS; GetCSS puts it unchanged before the generated rules, and any selector
        /// written here replaces the generated rule with the same selector.
        /// </summary>
        public string InnerCSS { get; set; }

        public bool IsAnswersOnSameLine { get; set; }

        // costruttori
        // per la lettura da file .xqs (JSON): crea i valori predefiniti, poi il file li sovrascrive
        [JsonConstructor]
        private QmakeLayout() : this(null)
        {
        }

        /// <summary>
        /// Builds a complete default layout in which every text format starts from defaultFontName.
        /// </summary>
        public QmakeLayout(String defaultFontName)
        {
            Name = "default";
            DefaultFontName = defaultFontName;

            BKGround = new QmakeBackground(DefaultFontName);
            Separator = new QmakeSeparator();
            Jumbotron = new QmakeJumbotron();
            // Eight default entries in a fixed order, which GetCSS follows when it writes rules.
            // The getters below find entries by DisplayName, so renaming an entry makes its getter
            // fall back to a fresh default. Without ObjectCreationHandling.Replace, JSON reading
            // would add the file's entries after these eight.
            Formats = new List<QmakeLayoutFormat>()
            {
                // Title
                new QmakeLayoutStrFormat(DefaultFontName)
                {
                    DisplayName = "Title",
                    ClassName = "class_title",
                },
                // Subtile
                new QmakeLayoutStrFormat(DefaultFontName)
                {
                    DisplayName = "Subtitle",
                    ClassName = "class_subtitle",
                },
                // Remark
                new QmakeLayoutStrFormat(DefaultFontName)
                {
                    DisplayName = "Remarks",
                    ClassName = "class_remarks",
                },
                // Question
                new QmakeLayoutStrFormat(DefaultFontName)
                {
                    DisplayName = "Questions",
                    ClassName = "class_qst_format",
                },
                // Question before and after
                new QmakeLayoutStrFormat(DefaultFontName)
                {
                    DisplayName = "Text before and after question",
                    ClassName = "class_before_after_qst_format",
                },
                // Answer
                new QmakeLayoutStrFormat(DefaultFontName)
                {
                    DisplayName = "Answers",
                    ClassName = "class_ans_format",
                },
                // Question feedback
                new QmakeLayoutStrFormat(DefaultFontName)
                {
                    DisplayName = "Feedbacks",
                    ClassName = "class_feedback_format",
                },
                // Question feedback table
                new QmakeLayoutTableFormat()
                {
                    DisplayName = "Feedbacks table",
                    ClassName = "class_feedback_table_format",
                },
            };

            PageWidth = 100;
            IsAnswersOnSameLine = false;
            InnerCSS = "";
        }

        [JsonIgnore]
        public QmakeStrFormat TitleFormat
        {
            get
            {
                // The entry named "Title" must be a QmakeLayoutStrFormat, or the cast throws
                // InvalidCastException. If no entry has that name, a new default format is
                // returned that is not stored in Formats, so changes made to it are lost. The
                // other text getters below follow the same rule with their own names.
                QmakeLayoutStrFormat layoutFormat = (QmakeLayoutStrFormat)Formats.FirstOrDefault(x => x.DisplayName == "Title");
                if (layoutFormat != null)
                {
                    return layoutFormat.StrFormat;
                }
                else
                {
                    return new QmakeStrFormat(DefaultFontName);
                }
            }
        }

        [JsonIgnore]
        public QmakeStrFormat RemFormat
        {
            get
            {
                QmakeLayoutStrFormat layoutFormat = (QmakeLayoutStrFormat)Formats.FirstOrDefault(x => x.DisplayName == "Remarks");
                if (layoutFormat != null)
                {
                    return layoutFormat.StrFormat;
                }
                else
                {
                    return new QmakeStrFormat(DefaultFontName);
                }
            }
        }

        [JsonIgnore]
        public QmakeStrFormat QstFormat
        {
            get
            {
                QmakeLayoutStrFormat layoutFormat = (QmakeLayoutStrFormat)Formats.FirstOrDefault(x => x.DisplayName == "Questions");
                if (layoutFormat != null)
                {
                    return layoutFormat.StrFormat;
                }
                else
                {
                    return new QmakeStrFormat(DefaultFontName);
                }
            }
        }

        [JsonIgnore]
        public QmakeStrFormat QstBeforeAfterFormat
        {
            get
            {
                QmakeLayoutStrFormat layoutFormat = (QmakeLayoutStrFormat)Formats.FirstOrDefault(x => x.DisplayName == "Text before and after question");
                if (layoutFormat != null)
                {
                    return layoutFormat.StrFormat;
                }
                else
                {
                    return new QmakeStrFormat(DefaultFontName);
                }
            }
        }

        [JsonIgnore]
        public QmakeStrFormat AnsFormat
        {
            get
            {
                QmakeLayoutStrFormat layoutFormat = (QmakeLayoutStrFormat)Formats.FirstOrDefault(x => x.DisplayName == "Answers");
                if (layoutFormat != null)
                {
                    return layoutFormat.StrFormat;
                }
                else
                {
                    return new QmakeStrFormat(DefaultFontName);
                }
            }
        }

        [JsonIgnore]
        public QmakeStrFormat QstFeedbackFormat
        {
            get
            {
                QmakeLayoutStrFormat layoutFormat = (QmakeLayoutStrFormat)Formats.FirstOrDefault(x => x.DisplayName == "Feedbacks");
                if (layoutFormat != null)
                {
                    return layoutFormat.StrFormat;
                }
                else
                {
                    return new QmakeStrFormat(DefaultFontName);
                }
            }
        }

        [JsonIgnore]
        public QmakeTableFormat QstFeedbackTableFormat
        {
            get
            {
                // Same lookup as the text getters, except that the entry named "Feedbacks table"
                // must be a QmakeLayoutTableFormat.
                QmakeLayoutTableFormat layoutFormat = (QmakeLayoutTableFormat)Formats.FirstOrDefault(x => x.DisplayName == "Feedbacks table");
                if (layoutFormat != null)
                {
                    return layoutFormat.TableFormat;
                }
                else
                {
                    return new QmakeTableFormat();
                }
            }
        }

        public void SetSeparatorColor(System.Drawing.Color color)
        {
            // Packs the red, green and blue channels into the single value that Separator.Color
            // stores, using Utility.RGB; the alpha channel is dropped.
            Separator.Color = Utility.RGB(color.R, color.G, color.B);
        }

        public System.Drawing.Color GetSeparatorColor()
        {
            // Color.FromArgb with three arguments gives alpha 255, so a translucent colour passed
            // to SetSeparatorColor comes back opaque.
            return System.Drawing.Color.FromArgb(Utility.Red(Separator.Color), Utility.Green(Separator.Color), Utility.Blue(Separator.Color));
        }

        public bool WriteCSS(string filename, string mediaDir)
        {
            LOGS.WriteLine("Write CSS for layout : " + filename);

            // A StreamWriter given only a path creates or overwrites the file; any failure while
            // building or writing the CSS is logged and returned as false, not thrown.
            try
            {
                System.IO.StreamWriter file = new System.IO.StreamWriter(filename);

                string sCSS = GetCSS(mediaDir);

                file.WriteLine(sCSS);

                file.Close();
            }
            catch (Exception ex)
            {
                LOGS.WriteError(ex);
                return false;
            }

            return true;
        }

        public string GetCSS(string mediaDir)
        {
            string sReturn = "";
            List<string> cssList = new List<string>();

            // Pieces are collected in this order: background, separator, jumbotron, then the
            // formats in list order.
            cssList.Add(BKGround.GetCSS(mediaDir));
            cssList.Add(GetHR_CSS(mediaDir));
            cssList.Add(Jumbotron.GetCSS(mediaDir));

            foreach (QmakeLayoutFormat layoutFormat in Formats)
            {
                // A format with an empty class name produces no rule, and an entry of any other
                // QmakeLayoutFormat subclass is skipped.
                if (!string.IsNullOrEmpty(layoutFormat.ClassName))
                {
                    if (layoutFormat is QmakeLayoutStrFormat)
                    {
                        QmakeLayoutStrFormat strFormat = (QmakeLayoutStrFormat)layoutFormat;
                        cssList.Add(strFormat.StrFormat.GetCSS(layoutFormat.ClassName));
                    }
                    else if (layoutFormat is QmakeLayoutTableFormat)
                    {
                        QmakeLayoutTableFormat tableFormat = (QmakeLayoutTableFormat)layoutFormat;
                        cssList.Add(tableFormat.TableFormat.GetCSS(layoutFormat.ClassName));
                    }
                }
            }

            foreach (string item in cssList)
            {
                sReturn += item + Environment.NewLine;
            }

            // The user's InnerCSS wins selector by selector; see MergeCSS.
            return MergeCSS(sReturn, InnerCSS);
        }

        private string GetHR_CSS(string mediaDir)
        {
            string sReturn = "";

            // A disabled separator gives an empty string, so GetCSS adds only a blank line for it.
            if (Separator.IsEnabled)
            {
                sReturn = "hr.horizontal-bar {" + Environment.NewLine;
                // Bar mode: width is WTable percent, height in pixels is written only when
                // positive, and color and background-color both get Separator.Color. Example:
                // WTable 80 and Height 0 give "width: 80%;" and no height line.
                if (Separator.HasHRSeparator)
                {
                    sReturn += "width: " + Separator.WTable.ToString() + "%;" + Environment.NewLine;
                    if (Separator.Height > 0)
                    {
                        sReturn += "height: " + Separator.Height.ToString() + "px;" + Environment.NewLine;
                    }
                    sReturn += "color: " + Utility.GetHTMLColor(Separator.Color) + ";" + Environment.NewLine;
                    sReturn += "background-color: " + Utility.GetHTMLColor(Separator.Color) + ";" + Environment.NewLine;
                }
                else
                {
                    // Image mode: the url goes up one folder from the stylesheet and then into
                    // mediaDir, keeping only the image's file name. Example: mediaDir "media" and
                    // ImgFileName "C:\img\bar.png" give url(../media/bar.png).
                    string sAssetsFileName = mediaDir + "/" + System.IO.Path.GetFileName(Separator.ImgFileName);

                    int w = 0, h = 0;
                    bool isOk;
                    // Embedded image bytes come with their stored size; otherwise the size is read
                    // from the source file. If that read fails, the rule falls back to a
                    // percentage width with no background image.
                    if (Separator.ImgData != null)
                    {
                        w = Separator.ImgWidth;
                        h = Separator.ImgHeight;
                        isOk = true;
                    }
                    else
                    {
                        isOk = Utility.GetImageSize(Separator.ImgFileName, out w, out h);
                    }
                    if (isOk)
                    {
                        sReturn += "background:url(../" + sAssetsFileName + ") no-repeat top center;" + Environment.NewLine;
                        sReturn += "height:" + h.ToString() + "px;" + Environment.NewLine;
                        sReturn += "width:" + w.ToString() + "px;" + Environment.NewLine;
                        sReturn += "border:none !important;" + Environment.NewLine;
                    }
                    else
                    {
                        sReturn += "width: " + Separator.WTable.ToString() + "%;" + Environment.NewLine;
                    }
                }
                sReturn += "}" + Environment.NewLine;
            }

            return sReturn;
        }

        private string MergeCSS(string cssTextBase, string cssText)
        {
            // Output starts with the user's text unchanged; generated rules are appended after it
            // in the form produced by the parser's RuleSet.ToString.
            string sReturn = cssText;

            BoneSoft.CSS.CSSParser cssUserParser = new BoneSoft.CSS.CSSParser();
            cssUserParser.ParseText(cssText);
            BoneSoft.CSS.CSSDocument cssUserDocum = cssUserParser.CSSDocument;
            List<BoneSoft.CSS.RuleSet> cssUserRuleSets = cssUserDocum.RuleSets;

            BoneSoft.CSS.CSSParser cssBaseParser = new BoneSoft.CSS.CSSParser();
            cssBaseParser.ParseText(cssTextBase);
            BoneSoft.CSS.CSSDocument cssBaseDocument = cssBaseParser.CSSDocument;
            List<BoneSoft.CSS.RuleSet> cssBaseRuleSets = cssBaseDocument.RuleSets;
            // cerco le proprietà che non sono presenti in quelle dell'utente
            List<BoneSoft.CSS.Selector> listOfSelectors = new List<BoneSoft.CSS.Selector>();
            // Matching is by selector, not by property. If the user wrote ".class_title { color:
            // red; }", the whole generated .class_title rule is dropped, font settings included.
            // With generated rules for .class_title and .class_ans_format, the result is the user
            // text followed only by the .class_ans_format rule.
            foreach (BoneSoft.CSS.RuleSet ruleSet in cssBaseRuleSets)
            {
                foreach (BoneSoft.CSS.Selector selector in ruleSet.Selectors)
                {
                    if (!ExistSelectorCSS(cssUserDocum, selector))
                    {
                        listOfSelectors.Add(selector);
                    }
                }
            }
            //Aggiungo le proprietà aggiuntive
            foreach (BoneSoft.CSS.Selector selector in listOfSelectors)
            {
                // Looks the selector up again to get the rule set it came from; the first rule set
                // that lists that selector is used.
                BoneSoft.CSS.RuleSet ruleset = GetRuleFromSelector(cssBaseDocument, selector);
                if (ruleset != null)
                {
                    sReturn += ruleset.ToString() + Environment.NewLine;
                }
            }
            return sReturn;
        }

        private bool ExistSelectorCSS(BoneSoft.CSS.CSSDocument cssDoc, BoneSoft.CSS.Selector selectorToFind)
        {
            bool bReturn = false;

            List<BoneSoft.CSS.RuleSet> cssRules = cssDoc.RuleSets;

            foreach (BoneSoft.CSS.RuleSet rule in cssRules)
            {
                foreach (BoneSoft.CSS.Selector selector in rule.Selectors)
                {
                    // Selectors are compared by the text form the parser gives them.
                    if (selector.ToString().Equals(selectorToFind.ToString()))
                    {
                        return true;
                    }
                }
            }

            return bReturn;
        }

        private BoneSoft.CSS.RuleSet GetRuleFromSelector(BoneSoft.CSS.CSSDocument cssDoc, BoneSoft.CSS.Selector selectorToFind)
        {
            List<BoneSoft.CSS.RuleSet> cssRules = cssDoc.RuleSets;

            foreach (BoneSoft.CSS.RuleSet rule in cssRules)
            {
                foreach (BoneSoft.CSS.Selector selector in rule.Selectors)
                {
                    if (selector.ToString().Equals(selectorToFind.ToString()))
                    {
                        return rule;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns true only when the parser records no errors for the text.
        /// </summary>
        public static bool ValidateCSS(string cssTxt)
        {
            BoneSoft.CSS.CSSParser cssParserMarker = new BoneSoft.CSS.CSSParser();
            cssParserMarker.ParseText(cssTxt);
            BoneSoft.CSS.CSSDocument cssDocumMarker = cssParserMarker.CSSDocument;
            if (cssParserMarker.Errors.Count > 0)
            {
                return false;
            }
            return true;
        }

        public bool CopyImages(string multimediaDir, out List<string> layoutFiles)
        {
            // Collects the destination path of each image that was written or copied; images
            // without a file name add nothing.
            layoutFiles = new List<string>();

            bool isOk1 = CopyOrWriteLayoutFile(multimediaDir, BKGround.FileName, BKGround.BgData, out string bgDestFilename);
            if (isOk1 && !string.IsNullOrEmpty(bgDestFilename))
            {
                layoutFiles.Add(bgDestFilename);
            }
            bool isOk2 = CopyOrWriteLayoutFile(multimediaDir, Separator.ImgFileName, Separator.ImgData, out string sepDestFilename);
            if (isOk2 && !string.IsNullOrEmpty(sepDestFilename))
            {
                layoutFiles.Add(sepDestFilename);
            }

            // The jumbotron background and logo go through the same copy-or-write step, but a
            // failure only leaves that image out of the list.
            foreach (var image in new[] { (Jumbotron.BackgroundFilename, Jumbotron.BgData), (Jumbotron.LogoFilename, Jumbotron.LogoData) })
            {
                if (CopyOrWriteLayoutFile(multimediaDir, image.Item1, image.Item2, out string jumboDestFilename) && !string.IsNullOrEmpty(jumboDestFilename))
                {
                    layoutFiles.Add(jumboDestFilename);
                }
            }

            // The result reflects only the background and separator images.
            return isOk1 && isOk2;
        }

        private bool CopyOrWriteLayoutFile(string multimediaDir, string fileName, byte[] dataFile, out string destFilename)
        {
            // Embedded bytes take precedence over the source path. Bytes with an empty file name
            // fail in WriteFile, while no bytes with an empty file name succeed in CopyFile with
            // an empty destination, so an unset image is not an error.
            if (dataFile != null)
            {
                return WriteFile(multimediaDir, fileName, dataFile, out destFilename);
            }
            else
            {
                return CopyFile(multimediaDir, fileName, out destFilename);
            }
        }

        private bool CopyFile(string multimediaDir, string fileName, out string destFilename)
        {
            destFilename = "";
            try
            {
                if (!string.IsNullOrEmpty(fileName))
                {
                    // Only the file name is kept and overwrite is true, so two images with the
                    // same name from different folders end up as one file: the last one copied.
                    destFilename = System.IO.Path.Combine(multimediaDir, System.IO.Path.GetFileName(fileName));
                    System.IO.File.Copy(fileName, destFilename, true);
                }
            }
            catch (Exception ex)
            {
                // Resetting the destination on failure keeps CopyImages from listing a file that
                // was not copied.
                destFilename = "";
                LOGS.WriteError(ex);
                return false;
            }

            return true;
        }

        private bool WriteFile(string multimediaDir, string fileName, byte[] dataFile, out string destFilename)
        {
            destFilename = "";
            if (!string.IsNullOrEmpty(fileName) && dataFile != null)
            {
                destFilename = System.IO.Path.Combine(multimediaDir, System.IO.Path.GetFileName(fileName));
                // The result is whatever Utility.WriteFile reports, while the destination path is
                // filled in either way.
                return Utility.WriteFile(destFilename, dataFile);
            }
            return false;
        }

        //------------------------------------------------------------------------------------------------
        // Implementazione Interface: ICloneable 
        //------------------------------------------------------------------------------------------------
        public object Clone()
        {
            // MemberwiseClone copies the strings and plain values, but the nested objects would
            // still be shared with the original, so each one is replaced below by its own clone.
            object clone = this.MemberwiseClone();

            QmakeLayout pLayout = ((QmakeLayout)clone);

            pLayout.BKGround = (QmakeBackground)BKGround.Clone();
            pLayout.Separator = (QmakeSeparator)Separator.Clone();
            pLayout.Jumbotron = (QmakeJumbotron)Jumbotron.Clone();

            // reinizializzo formati
            pLayout.Formats = new List<QmakeLayoutFormat>();
            // Each entry is cloned through its own override, so the new list shares neither the
            // list nor the nested formats with the original.
            foreach (QmakeLayoutFormat layoutFormat in Formats)
            {
                pLayout.Formats.Add((QmakeLayoutFormat)layoutFormat.Clone());
            }

            return clone;
        }
    }
}
