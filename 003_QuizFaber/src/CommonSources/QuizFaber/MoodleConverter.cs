/*
 * Translates question data between QuizFaber and Moodle in static helpers that keep no state.
 * Question types are mapped both ways by string switches. Gap text is rewritten in both
 * directions: TranslateClozeToFillTheGap scans for {...} cloze gaps and hands each body to
 * ConvertCloze, which returns a bracketed comma list, while TranslateFillTheGapToCloze scans for
 * [...] gaps and hands each one to ConvertFillTheGap, which returns a cloze.
 * ConvertMultiAnswersToFraction turns answer weights into Moodle fractions, choosing a
 * points-based or a right/wrong-based calculation by answer type. GetHTML turns RTF, plain or HTML
 * question text into HTML.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuizFaber.Common.FileSystem;
using QuizFaber.Common.Utils;
using QuizFaber.Common.Utils.RtfToText;
using static QuizFaber.GUI.DLG;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Utils;

namespace QuizFaber.Moodle
{
    public class MoodleConverter
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "MultiChoice" is not recognised. Any unlisted
        /// value, including null, maps to QMAKE_HIDDENQST, so an unknown Moodle type is imported as
        /// a hidden question instead of being rejected.
        /// </summary>
        public static QuestionType GetQFQuestionType(string type)
        {
            switch (type)
            {
                case "multichoice":
                    return QuestionType.QMAKE_MULTIANS;
                case "truefalse":
                    return QuestionType.QMAKE_BOOLEAN;
                case "essay":
                    return QuestionType.QMAKE_OPENANS;
                case "cloze":
                    return QuestionType.QMAKE_FILLGAP;
                case "matching":
                    return QuestionType.QMAKE_MATCHING;
                default:
                    return QuestionType.QMAKE_HIDDENQST;
            }
        }

        /// <summary>
        /// Inverse of GetQFQuestionType for the five mapped types. Any other QuizFaber type returns
        /// null, so callers must check the result before using it.
        /// </summary>
        public static string GetMoodleQuestionType(QuestionType type)
        {
            switch (type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    return "multichoice";
                case QuestionType.QMAKE_BOOLEAN:
                    return "truefalse";
                case QuestionType.QMAKE_OPENANS:
                    return "essay";
                case QuestionType.QMAKE_FILLGAP:
                    return "cloze";
                case QuestionType.QMAKE_MATCHING:
                    return "matching";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Walks the text left to right, copying the literal text between gaps and replacing each
        /// {...} body with the bracketed form from ConvertCloze. For example, "The
        /// {1:SHORTANSWER:=dog} barks" becomes "The [dog] barks". An opening brace with no closing
        /// brace, or any gap that ConvertCloze rejects, aborts the whole translation with null and
        /// leaves conversionDone false. The out fillGapType is OPEN only when MULTICHOICE gaps
        /// outnumber SHORTANSWER gaps; a tie, or text with no gaps, gives HIDE.
        /// </summary>
        public static string TranslateClozeToFillTheGap(string text, out FillGapAnswerType fillGapType, out bool conversionDone)
        {
            string hiddenGapStr = string.Empty;
            int posLG = 0;
            int prevPosLG = 0;
            int posRG;
            TypeOfCloze typeOfCloze;
            string formattedGap;
            int TotMCG = 0, TotSCG = 0;
            conversionDone = false;
            // Both out parameters are assigned up front because the early null returns must leave
            // them set too.
            fillGapType = FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE;

            posLG = text.IndexOf('{', posLG);
            while (posLG != -1)
            {

                // Copies the literal text since the previous gap's closing brace, or from the
                // start of the text on the first pass.
                hiddenGapStr += text.Substring(prevPosLG, (posLG - prevPosLG));

                // The first closing brace after the opening one ends the gap.
                posRG = text.IndexOf('}', posLG);
                if (posRG == -1)
                    return null;

                formattedGap = ConvertCloze(text.Substring(posLG + 1, posRG - posLG - 1), out typeOfCloze);
                if (formattedGap != null)
                {
                    hiddenGapStr += formattedGap;
                    if (typeOfCloze == TypeOfCloze.MULTICHOICE)
                        TotMCG++;
                    else if (typeOfCloze == TypeOfCloze.SINGLECHOICE)
                        TotSCG++;
                }
                else
                    return null;

                // Literal copying resumes just after the closing brace. The next search can safely
                // start at that brace because it is not an opening one.
                prevPosLG = posRG + 1;
                posLG = text.IndexOf('{', posRG);
            }
                
            // Appends the tail after the last gap, or the whole text when there were no gaps.
            hiddenGapStr += text.Substring(prevPosLG);
            fillGapType = FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE;
            if (TotMCG > TotSCG)
                fillGapType = FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN;

            conversionDone = true;
            return hiddenGapStr;

        }

        // format -->  1:SHORTANSWER:%100%Lo Stato italiano~%50%Lo Stato italiano dipende da "Cittá del Vaticano e Santa Sede"
        private static string ConvertCloze(string gapStr, out TypeOfCloze typeOfCloze)
        {
            // Parses one cloze body of the form weight:TYPE:alternatives. The weight may be empty
            // or an integer, and TYPE must be MULTICHOICE or SHORTANSWER in any letter case;
            // anything else yields null. The result starts with the first alternative marked
            // correct, followed by the other alternatives after commas. For example,
            // "1:shortanswer:=dog#ok~cat#no~bird" gives "[dog,cat,bird]" with typeOfCloze
            // SINGLECHOICE.
            int indexOf;
            string selectionType;
            string gap = "[";

            typeOfCloze = TypeOfCloze.NONE;

            indexOf = gapStr.IndexOf(':');
            if (indexOf != -1)
            {
                string weight = gapStr.Substring(0, indexOf);
                // An empty weight, as in ":SHORTANSWER:=a", is accepted. A weight that is not an
                // integer rejects the whole gap.
                if (weight.Length > 0 && !int.TryParse(weight, out _))
                    return null;
                gapStr = gapStr.Substring(indexOf + 1);
                indexOf = gapStr.IndexOf(":");
                if (indexOf != -1)
                {
                    selectionType = gapStr.Substring(0, indexOf);
                    if (selectionType.ToUpper().Equals("MULTICHOICE"))
                        typeOfCloze = TypeOfCloze.MULTICHOICE;
                    else if (selectionType.ToUpper().Equals("SHORTANSWER"))
                        typeOfCloze = TypeOfCloze.SINGLECHOICE;
                    else
                        return null;

                    gapStr = gapStr.Substring(indexOf + 1);
                    // Alternatives are separated by '~'. A single '#' splits off feedback, which
                    // is left out of the output.
                    string[] AltChoice = gapStr.Split('~');

                    // search correct answer
                    foreach(string altChoice in AltChoice)
                    {
                        // hidden answer

                        string[] keyValue = altChoice.Split('#');
                        // Exactly one '#' means answer#feedback. With no '#', or more than one,
                        // the whole alternative is examined as it stands.
                        if (keyValue.Length == 2)
                        {
                            // A leading '=' or '%100%' marks a fully correct alternative. Only the
                            // first such alternative is copied, with its marker removed, and then
                            // the loop stops.
                            if (keyValue[0].StartsWith("="))
                            {
                                gap += keyValue[0].Substring(1);
                                break;
                            }
                            else if (keyValue[0].StartsWith("%100%"))
                            {
                                gap += keyValue[0].Substring(5);
                                break;
                            }
                            else
                                continue;
                        }
                        else
                        {
                            // alternativa senza feedback
                            if (altChoice.StartsWith("="))
                            {
                                gap += altChoice.Substring(1);
                                break;
                            }
                            else if (altChoice.StartsWith("%100%"))
                            {
                                gap += altChoice.Substring(5);
                                break;
                            }
                        }
                    }
                    // Second pass appends the remaining alternatives. Every alternative marked
                    // correct is skipped here, so only the answer chosen in the first pass appears
                    // as a correct entry.
                    foreach(string altChoice in AltChoice)
                    {
                        string[] keyValue = altChoice.Split('#');
                        if (keyValue.Length == 2)
                        {
                            if (keyValue[0].StartsWith("=") || keyValue[0].StartsWith("%100%"))
                                continue;
                            else
                                gap = gap + "," + keyValue[0];
                        }
                        else
                        {
                            if (altChoice.StartsWith("=") || altChoice.StartsWith("%100%"))
                                continue;
                            else
                                gap = gap + "," + altChoice;
                        }
                    } 
                }
                else
                    return null;
            }
            else
                return null;

            gap += "]";
            return gap;
        }

        /// <summary>
        /// {1:SHORTANSWER:%100%dog#^sbagliato^~%100%wolf#risposta corretta}
        /// </summary>
        public static string TranslateFillTheGapToCloze(string text, QmakeTextFormat textFormat, FillGapAnswerType fillGapType, out bool conversionDone)
        {
            // Mirror of TranslateClozeToFillTheGap: each [...] gap is replaced by the cloze that
            // ConvertFillTheGap builds for the given text format and gap type, and the literal
            // text between gaps is copied. With plain text and HIDE, "A [dog,wolf] howls" becomes
            // "A {1:SHORTANSWER:=dog#OK~=wolf#OK} howls". An unclosed '[' or an unsupported gap
            // type returns null and leaves conversionDone false.
            string hiddenGapStr = string.Empty;
            int posLG = 0;
            int prevPosLG = 0;
            int posRG;
            string formattedGap;

            conversionDone = false;

            posLG = text.IndexOf('[', posLG);
            while (posLG != -1)
            {
                hiddenGapStr += text.Substring(prevPosLG, (posLG - prevPosLG));

                // The first ']' after the '[' ends the gap.
                posRG = text.IndexOf(']', posLG);
                if (posRG == -1)
                    return null;

                formattedGap = ConvertFillTheGap(text.Substring(posLG + 1, posRG - posLG - 1), textFormat, fillGapType);
                if (formattedGap != null)
                    hiddenGapStr += formattedGap;
                else
                    return null;

                prevPosLG = posRG + 1;
                posLG = text.IndexOf('[', posRG);
            }

            hiddenGapStr += text.Substring(prevPosLG);
            conversionDone = true;
            return hiddenGapStr;

        }

        /// <summary>
        /// Builds a single cloze with weight 1. For RTF text the braces are written escaped as \{
        /// and \}, because bare braces delimit groups in RTF. HIDE becomes SHORTANSWER with every
        /// comma-separated entry marked correct. OPEN becomes MULTICHOICE, where only the first
        /// entry is correct and the others carry the localized LABEL_WRONG text as feedback. Any
        /// other gap type returns null.
        /// </summary>
        private static string ConvertFillTheGap(string gapStr, QmakeTextFormat textFormat, FillGapAnswerType fillGapType)
        {
            string gap = "";

            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                gap = "\\{1";
            else
                gap += "{1";

            string wrongStr = ResourceManager.GetString("LABEL_WRONG");
            if (fillGapType == FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE)
                gap += ":SHORTANSWER:";
            else if (fillGapType == FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN)
                gap += ":MULTICHOICE:";
            else
                return null;

            string[] splitted = gapStr.Split(',');
            if (splitted.Length < 1)
            {
                gap = gap + "=" + gapStr + "#OK";
            }
            else
            {
                for (int i = 0; i < splitted.Length; i++)
                {
					// For OPEN with "dog,cat,fox" the alternatives are =dog#OK~cat#W~fox#W, where
					// W is the LABEL_WRONG string.
					if (fillGapType == FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN)
                    {
                        if (i == 0)
                            gap = gap + "=" + splitted[0] + "#OK";
                        else
                            gap = gap + "~" + splitted[i] + "#" + wrongStr;
                    }
                    else if (fillGapType == FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE)
                    {
                        // '~' separates alternatives, so it goes before every entry except the
                        // first.
                        if (i > 0 )
                            gap += "~";
                        gap = gap + "=" + splitted[i] + "#OK";
                    }
                }
            }

            if (textFormat == QmakeTextFormat.QMAKE_TXT_RTF)
                gap += "\\}";
            else
                gap += "}";

            return gap;
        }


        /// <summary>
        /// Only the exact lowercase string "html" maps to HTML. Every other value, including null
        /// or a different letter case, is treated as plain text.
        /// </summary>
        public static QmakeTextFormat GetQFTextFormat(string moodleFormat)
        {
            if (moodleFormat == "html")
                return QmakeTextFormat.QMAKE_TXT_HTML;
            else
                return QmakeTextFormat.QMAKE_TXT_TEXT;
        }


        /// <summary>
        /// Returns the text as HTML after passing it through Utility.HTMLToHTML. Text flagged as
        /// RTF that is not actually RTF is converted as plain text, HTML is taken as it is, and
        /// null or blank text gives an empty result with status true. status reports only the
        /// conversion step: the encoded string is returned even when that step fails.
        /// </summary>
        public static string GetHTML(string text, QmakeTextFormat format, out bool status)
        {
            string htmlText = string.Empty;
            string encodedText = string.Empty;
            status = false;

            if (text != null && text.Trim().Length > 0)
            {
                if (format == QmakeTextFormat.QMAKE_TXT_RTF)
                {
                    if (RtfToText.IsStringRFTFormat(text))
                        status = Utility.RtfToHTML(text, out htmlText);
                    else
                        status = Utility.TextToHTML(text, out htmlText);
                }
                else if (format == QmakeTextFormat.QMAKE_TXT_TEXT)
                    status = Utility.TextToHTML(text, out htmlText);
                else
                {
                    htmlText = text;
                    status = true;
                }

            }
            else
                status = true;

            // Runs on every path, including empty input.
            Utility.HTMLToHTML(htmlText, out encodedText);

            return encodedText;
        }

        /// <summary>
        /// Convert the percentage of the points or the correctness of the answers to a fraction.
        /// The sum of the points or fraction for all the answers of a question must be 100.
        /// Conversion is necessary because Qfaber define the importance of an answer in term of percentage of the points.
        /// </summary>
        public static List<int> ConvertMultiAnswersToFraction(ChoiceAnswer answers)
        {
            // Returns one fraction per item, in Items() order. Any other answer type returns null,
            // so callers need a null check.
            if (answers.Type == ChoiceAnswerType.QMAKE_ANS_TYPE_PT)
                return ConvertPointsToFraction(answers);
            else if (answers.Type == ChoiceAnswerType.QMAKE_ANS_TYPE_RW)
                return ConvertRightWrongToFraction(answers);
            else
                return null;
        }


        /// <summary>
        /// Convert the PointsIn to Fraction.
        /// The value of the fraction is 0 when the points are 0.
        /// </summary>
        private static List<int> ConvertPointsToFraction(ChoiceAnswer answers)
        {
            // Positive points are scaled against the sum of the positive points, and negative
            // points against the size of the sum of the negative points; each result is rounded to
            // a whole percent. For example, points 3, 1, -2 and 0 give totals 4 and -2 and
            // fractions 75, 25, -100 and 0. Rounding can leave the positive fractions short of
            // 100: points 1, 1, 1 give 33 each. Math.Round rounds halves to even, so 12.5 becomes
            // 12.
            List<int> fractions = new List<int>();
            int fraction;
            int totPointsCorrect = 0, totPointsWrong = 0;

            foreach (ChoiceAnswerItem item in answers.Items())
            {
                if (item.PointsIn > 0)
                    totPointsCorrect += item.PointsIn;
                else if (item.PointsIn < 0)
                    totPointsWrong += item.PointsIn;
            }

            foreach (ChoiceAnswerItem item in answers.Items())
            {
                fraction = 0;
                // Items with zero points match neither branch and keep the fraction 0.
                if (item.PointsIn > 0 && totPointsCorrect != 0)
                    fraction = (int)Math.Round(((float)item.PointsIn / (float)totPointsCorrect) * 100d);
                else if (item.PointsIn < 0 && totPointsWrong != 0)
                    fraction = (int)Math.Round(((float)item.PointsIn / (float)-totPointsWrong) * 100d);

                fractions.Add(fraction);
            }
            return fractions;
        }

        /// <summary>
        /// Convert the correctness of the answers to Fraction.
        /// The value of the fraction is 0 for the wrong answers.
        /// </summary>
        private static List<int> ConvertRightWrongToFraction(ChoiceAnswer answers)
        {
            // For Moodle 1 correct answer -> 100%
            //   more than one correct answer -> the sum of fraction must be 100%
            List<int> fractions = new List<int>();
            // Each correct answer gets an equal rounded share, and the last correct answer absorbs
            // the rounding remainder so the shares add up to exactly 100. With three correct
            // answers, each gets round(33.3) = 33 and the last gets 100 - 2*33 = 34; with six,
            // each gets 17 and the last gets 15. Wrong answers get 0, and so do all answers when
            // none is correct.
            int fractionDivided, fractionPosSecondCorrect;
            int totCorrects = 0, fractionSecondCorrect;
            int posLastCorrect = -1;

            int offset = 0;
            // search last correct
            fractionSecondCorrect = 0;
            // First pass counts the correct answers and remembers the index of the last one, which
            // receives the remainder.
            foreach (ChoiceAnswerItem item in answers.Items())
            {
                if (item.Correct)
                    posLastCorrect = offset;

                totCorrects += (item.Correct) ? 1 : 0;
                offset += 1;
            }

            if (totCorrects > 0)
            {

                fractionSecondCorrect = (int)Math.Round((1d / totCorrects) * 100d);
                fractionPosSecondCorrect = 100 - ((totCorrects - 1) * fractionSecondCorrect);
            }
            else
            {
                fractionSecondCorrect = 0;
                fractionPosSecondCorrect = 0;
            }

            offset = 0;
            foreach (ChoiceAnswerItem item in answers.Items())
            {
                // posLastCorrect is -1 only when no answer is correct; then every item takes the
                // first branch and gets 0.
                if (offset != posLastCorrect || posLastCorrect == -1)
                    fractionDivided = (item.Correct) ? fractionSecondCorrect : 0;
                else
                    fractionDivided = fractionPosSecondCorrect;

                fractions.Add(fractionDivided);
                offset += 1;
            }
            return fractions;
        }


    }
}
