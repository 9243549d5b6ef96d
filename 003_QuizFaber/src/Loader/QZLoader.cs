/*
 * Reads a quiz file in the tagged text format into the QmakeScenario given to the constructor,
 * using two passes over the same file. The first pass uses a StreamReader. It checks the
 * fixed-length header and version, then reads the options block as a run of blank- and
 * tab-terminated fields whose presence depends on that version. It then walks the body tag by tag
 * to build questions, answers and media entries, keeping each media entry in mmTable by ID. The
 * second pass reopens the file as raw bytes and copies each embedded object to the temp folder for
 * the media entry with the same ID, so the body must be parsed first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

using QuizFaber.Common.Utils;
using QuizFaber.Layout;
using QuizFaber.Model.Layouts;
using QuizFaber.Model.Questions;
using QuizFaber.Model.Quiz;

namespace QuizFaber.Loader
{
    /// <summary>
    /// Fields hold the state of the import in progress: version numbers, media table, ID counter
    /// and a shared character buffer. ImportQZ resets only mmTable and the error fields, so
    /// mediaIdBase keeps counting across imports on one instance.
    /// </summary>
    public class QZLoader : LoaderBase
    {

        // ********* Constants *********

        private const string QZ_HEADER = "/#TESTSCRIPT/v02.<200A#";
        /// <summary>
        /// Upper bound on characters in one body segment or one tab-terminated string; reaching it
        /// aborts the parse with EX_PARSE_QZ_ERROR.
        /// </summary>
        private const int MAX_BUFFER_LEN = 1000000;

        /// <summary>
        /// Shared scratch area for ReadToken and ReadString; each call fills it from index 0 and
        /// copies its result out as a new string, so its contents are only valid until the next
        /// read.
        /// </summary>
        private char[] buffer;

        // Tag values
        private const string JQUIZ_QUEST_STR = "/#QST/";
        private const string JQUIZ_ANSWER_STR = "/#ANS/";
        private const string JQUIZ_RIGHT_ANS_STR = "/#ANS*/";
        private const string JQUIZ_EXPLAN_STR = "/#EXP/";
        private const string JQUIZ_HINT_STR = "/#HINT/";
        private const string JQUIZ_TITLE_STR = "/#TITLE/";
        private const string JQUIZ_REM_STR = "/#REMARK/";
        private const string JQUIZ_EPI_STR = "/#EPILOGUE/";
        /// <summary>
        /// RecognizeToken recognizes this tag, but ImportBodyQZ has no case for it, so text
        /// following it in the body is dropped.
        /// </summary>
        private const string JQUIZ_HEADER_STR = "/#TESTSCRIPT/";
        private const string JQUIZ_QST_TXT_ABOVE_STR = "/#QST_TXTA/";
        private const string JQUIZ_QST_TXT_BELOW_STR = "/#QST_TXTB/";
        /// <summary>
        /// /#OBJ/ ends the text body: ImportBodyQZ stops once it reads this tag, and ImportObjectQZ
        /// searches the raw bytes for the same six characters to find each embedded object.
        /// </summary>
        private const string JQUIZ_OBJ_STR = "/#OBJ/";

        // Alignment of extra info
        private const int QMAKE_ALIGN_LEFT = 0;     // __jQalTesto = 0
        /// <summary>
        /// These are the values of the fifth detail field of a [MM:...] entry, mapped by
        /// ImportMultimedia to the LEFT, RIGHT and CENTER align strings; any other value aborts the
        /// parse.
        /// </summary>
        private const int QMAKE_ALIGN_RIGHT = 1;    // __jQalImmagine = 1
        private const int QMAKE_ALIGN_CENTER = 2;   // __jQalImm_e_Testo = 2

        // Position of extra info
        private const int QMAKE_POS_BEFORE = 0;     // __jQposPrima = 0
        /// <summary>
        /// These are the values of the eighth detail field of a [MM:...] entry; InsertMM uses them
        /// to put the media placeholder before the body, after it, or inside the body's DIV.
        /// </summary>
        private const int QMAKE_POS_AFTER = 1;      // __jQposDopo = 1
        private const int QMAKE_POS_SAME = 2;       // __jQposStesso    = 2

        // ********* Attributes *********

        private QmakeScenario scenario;

        /// <summary>
        /// Version parsed from the header; the Version* helpers compare against these, and they
        /// choose which option fields and which extra-info layout are read.
        /// </summary>
        private ushort minorVers;
        private ushort majorVers;
        private ushort buildVers;
        private char devStageVers;

        /// <summary>
        /// Oldest file version accepted: ImportQZ rejects anything below 2.2.0 with
        /// MSG_QZ_OLD_VERS.
        /// </summary>
        private const ushort MIN_MajorVers = 2;
        private const ushort MIN_MinorVers = 2;
        private const ushort MIN_BuildVers = 0;

        /// <summary>
        /// Maps a media ID, as decimal text, to the QmakeMultimedia built for it while parsing the
        /// body; ImportObjectQZ uses it to attach the embedded bytes to that entry.
        /// </summary>
        private Hashtable mmTable;
        /// <summary>
        /// Next ID given to a media entry whose stored ID is 0; starts at 1000.
        /// </summary>
        private ulong mediaIdBase = 1000;

        // ********* Constructor *********

        public QZLoader(QmakeScenario scenario)
        {
            // Everything read is written into this scenario; ImportQZ does not create a new one.
            this.scenario = scenario;

            // Allocated once and reused by every token and string read.
            this.buffer = new char[MAX_BUFFER_LEN];

            this.mmTable = new Hashtable();

        }

        // ********* Private Methods *********

        // ----- Managing version -----

        private bool GetVersion(
            string header,
            out ushort major, out ushort minor, out ushort build, out char devStage)
        {
            // Outputs are preset so a rejected header leaves zeros and stage 'A'.
            major = 0;
            minor = 0;
            build = 0;
            devStage = 'A';

            // Check length
            if (header.Length != 23)
            {
                LOGS.WriteError("QZ file header not recognized : " + header);
                return false;
            }

            // Extract versioning info
            try
            {
                // Removing 14 characters drops the tag and one more character. What is left holds
                // the two-digit major at chars 0-1, the minor at char 3 and the build at char 4,
                // each taken as its code minus '0', and the stage letter at char 7.
                string subHeader = header.Remove(0, 14); // 123a#

                // Convert.ToUInt16 throws on non-digit characters; the catch below turns that into
                // a false result.
                major = Convert.ToUInt16(subHeader.Substring(0, 2));
                // Subtracting '0' maps '0'-'9' to 0-9, and characters after '9' give larger
                // values, e.g. ':' gives 10, so a single character can also carry the minor values
                // 10 and 11 tested later.
                minor = (ushort) (subHeader[3] - 48);
                build = (ushort) (subHeader[4] - 48);
                devStage = subHeader[7];

            }
            catch (System.Exception ex)
            {
                // Any exception here is logged and reported as an unrecognized header rather than
                // propagated.
                LOGS.WriteError(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares (major, minor, build) in order against the given triple. For a file of 2.8.4
        /// against 2.8.0, majors and minors are equal and build 4 &gt;= 0, so the result is true;
        /// against 2.9.0, minor 8 &lt; 9 gives false. The stage letter is not compared.
        /// </summary>
        private bool VersionEqualOrGreaterTo(int release, int vers, int subvers)
        {
            if (this.majorVers > release) return true;

            if (this.majorVers == release)
            {
                if (this.minorVers > vers) return true;
                if (this.minorVers == vers)
                {
                    if (this.buildVers >= subvers) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Mirror of VersionEqualOrGreaterTo with the comparisons reversed; 2.4.1 against 2.4.1 and
        /// 2.3.9 against 2.4.1 both give true.
        /// </summary>
        private bool VersionEqualOrLessTo(int release, int vers, int subvers)
        {
            if (this.majorVers < release) return true;

            if (this.majorVers == release)
            {
                if (this.minorVers < vers) return true;
                if (this.minorVers == vers)
                {
                    if (this.buildVers <= subvers) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Strict form: equal versions give false, so ImportQZ rejects only files older than the
        /// minimum, not the minimum itself.
        /// </summary>
        private bool VersionLessTo(int release, int vers, int subvers)
        {

            if (this.majorVers < release) return true;

            if (this.majorVers == release)
            {
                if (this.minorVers < vers) return true;
                if (this.minorVers == vers)
                {
                    if (this.buildVers < subvers) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact match on all three numbers; the stage letter is ignored here and tested separately
        /// where it matters.
        /// </summary>
        private bool VersionEqualTo(int release, int vers, int subvers)
        {
            return (this.majorVers == release && this.minorVers == vers && this.buildVers == subvers);
        }

        // ----- Importing options -----

        public bool ImportQZ(string fileName)
        {
            string header;

            // Error fields are cleared first so a successful import leaves them null.
            _errMsg = null;
            _errDescr = null;
            // The buffer takes 25 characters: the 23-character header plus the two characters
            // after it, which are read and discarded so the options start at the next read.
            char[] buffHdr = new char[25];
            // Media IDs of this import are added with Hashtable.Add, which rejects a key left over
            // from an earlier import, so the table must start empty.
            mmTable.Clear();

            try
            {
                using (StreamReader reader = new StreamReader(fileName, Encoding.Default))
                {
                    // Read header
                    reader.Read(buffHdr, 0, 25);
                    header = new string(buffHdr, 0, 23);
                    // GetVersion fills the version fields directly; every later step reads them,
                    // so this must run before any options or body are parsed.
                    if (!GetVersion(header, out majorVers, out minorVers, out buildVers, out devStageVers))
                    {
                        _errMsg = QuizFaber.GUI.DLG.ResourceManager.GetString("MSG_QZ_HEADER_UNKNOWN");
                        _errDescr = _errMsg;
                        return false;
                    }
                    // The scenario keeps the file version as text, e.g. 2.8.4, with the stage
                    // letter stored separately.
                    this.scenario.Version = majorVers.ToString() + "." + minorVers.ToString() + "." + buildVers.ToString();
                    this.scenario.Stage = devStageVers.ToString();

                    if (VersionLessTo(MIN_MajorVers, MIN_MinorVers, MIN_BuildVers))
                    {
                        _errMsg = String.Format(QuizFaber.GUI.DLG.ResourceManager.GetString("MSG_QZ_OLD_VERS"), MIN_MajorVers, MIN_MinorVers, MIN_BuildVers);
                        _errDescr = _errMsg;
                        return false;
                    }

                    // Get options
                    ImportOptionsQZ(reader, scenario.Options);

                    // Read scenario
                    ImportBodyQZ(reader);

                    reader.Close();
                }

                // Import and save objects
                using (FileStream fsBin = new FileStream(fileName, FileMode.Open))
                {
                    // This pass runs only after ImportBodyQZ has filled mmTable. It opens the file
                    // again from the start and scans raw bytes, because the text pass stopped at
                    // the first /#OBJ/ and the objects are binary.
                    ImportObjectQZ(fsBin);
                    fsBin.Close();
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the parse, including the EX_PARSE_QZ_ERROR ones thrown by the
                // helpers, becomes a false result; the scenario may already hold part of the
                // imported data.
                _errMsg = ex.Message;
                _errDescr = ex.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tests whether the first len characters end with one of the tags and returns that tag and
        /// its length. It is called after every character read, so a tag is found as soon as its
        /// last character arrives. With len 0 the string is empty and NOT_FOUND is returned.
        /// </summary>
        private QmakeTokenID RecognizeToken(char[] buffer, int len, out int tokenLen)
        {
            tokenLen = 0;

            string str = new string(buffer, 0, len);

            if (str.EndsWith(QZLoader.JQUIZ_QUEST_STR))
            {
                tokenLen = QZLoader.JQUIZ_QUEST_STR.Length;
                return QmakeTokenID.JQUIZ_QUEST_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_ANSWER_STR))
            {
                tokenLen = QZLoader.JQUIZ_ANSWER_STR.Length;
                return QmakeTokenID.JQUIZ_ANSWER_TOKEN;

            }
            else if (str.EndsWith(QZLoader.JQUIZ_RIGHT_ANS_STR))
            {
                tokenLen = QZLoader.JQUIZ_RIGHT_ANS_STR.Length;
                return QmakeTokenID.JQUIZ_RIGHT_ANS_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_EXPLAN_STR))
            {
                tokenLen = QZLoader.JQUIZ_EXPLAN_STR.Length;
                return QmakeTokenID.JQUIZ_EXPLAN_TOKEN;

            }
            else if (str.EndsWith(QZLoader.JQUIZ_HINT_STR))
            {
                tokenLen = QZLoader.JQUIZ_HINT_STR.Length;
                return QmakeTokenID.JQUIZ_HINT_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_TITLE_STR))
            {
                tokenLen = QZLoader.JQUIZ_TITLE_STR.Length;
                return QmakeTokenID.JQUIZ_TITLE_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_REM_STR))
            {
                tokenLen = QZLoader.JQUIZ_REM_STR.Length;
                return QmakeTokenID.JQUIZ_REM_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_EPI_STR))
            {
                tokenLen = QZLoader.JQUIZ_EPI_STR.Length;
                return QmakeTokenID.JQUIZ_EPI_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_HEADER_STR))
            {
                tokenLen = QZLoader.JQUIZ_HEADER_STR.Length;
                return QmakeTokenID.JQUIZ_HEADER_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_QST_TXT_ABOVE_STR))
            {
                tokenLen = QZLoader.JQUIZ_QST_TXT_ABOVE_STR.Length;
                return QmakeTokenID.JQUIZ_QST_ABOVE_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_QST_TXT_BELOW_STR))
            {
                tokenLen = QZLoader.JQUIZ_QST_TXT_BELOW_STR.Length;
                return QmakeTokenID.JQUIZ_QST_BELOW_TOKEN;
            }
            else if (str.EndsWith(QZLoader.JQUIZ_OBJ_STR))
            {
                tokenLen = QZLoader.JQUIZ_OBJ_STR.Length;
                return QmakeTokenID.JQUIZ_OBJ_TOKEN;
            }
            else
            {
                return QmakeTokenID.JQUIZ_NOT_FOUND;
            }
        }

        /// <summary>
        /// Reads the text between two tags. On the first call prevToken is NOT_FOUND, so it first
        /// skips to the first tag and hands that tag back through prevToken. It then reads
        /// characters into buffer until another tag closes them, returns that tag, and gives back
        /// the text with the tag and one trailing CR LF removed. If the stream ends without a
        /// further tag, NOT_FOUND is returned with isLast set.
        /// </summary>
        private QmakeTokenID ReadToken(ref QmakeTokenID prevToken, StreamReader reader, out string text, out bool isLast)
        {
            QmakeTokenID token = QmakeTokenID.JQUIZ_NOT_FOUND;
            int len = 0;

            // Characters before the first tag go into this 20-character buffer and are then
            // discarded.
            char[] wrk_buffer = new char[20];
            int tokenLen;

            if (prevToken == QmakeTokenID.JQUIZ_NOT_FOUND)
            {
                len = 0;
                while (((prevToken = RecognizeToken(wrk_buffer, len, out tokenLen)) == QmakeTokenID.JQUIZ_NOT_FOUND) && !reader.EndOfStream)
                {
                    reader.Read(wrk_buffer, len, 1);
                    len++;
                }
                // End of stream after the opening scan aborts the parse with EX_PARSE_QZ_ERROR.
                if (reader.EndOfStream)
                {
                    LOGS.WriteError("No tags in body");
                    throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
                }
            }

            len = 0;
            // Each iteration rebuilds a string of everything read so far, so tag detection always
            // looks at the end of the whole segment.
            while (((token = RecognizeToken(buffer, len, out tokenLen)) == QmakeTokenID.JQUIZ_NOT_FOUND) && !reader.EndOfStream && len < MAX_BUFFER_LEN)
            {
                reader.Read(buffer, len, 1);
                len++;
            }
            // The loop stops at MAX_BUFFER_LEN characters, so a segment that long is treated as an
            // error instead of being cut.
            if (len == MAX_BUFFER_LEN)
            {
                LOGS.WriteError("String too long!");
                throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
            }

            int text_len;

            if (token == QmakeTokenID.JQUIZ_NOT_FOUND)
            {
                text_len = len;
                isLast = true;
            }
            else
            {
                // The tag was read into buffer along with the text, so its length is taken back
                // off.
                text_len = len - tokenLen;
                isLast = false;
            }

            // Example: 'Hello\r\n/#ANS/' is 13 characters; removing the 6-character tag leaves 7,
            // and dropping the trailing CR LF leaves 5, giving 'Hello'. Only one line break is
            // removed.
            if (text_len >= 2
               && this.buffer[text_len - 2] == '\r'
               && this.buffer[text_len - 1] == '\n')
            {
                text_len -= 2;
            }

            text = new string(buffer, 0, text_len);

            return token;
        }

        /// <summary>
        /// Drives ReadToken in a loop and handles each text by the tag that came before it, then
        /// moves curToken into prevToken. Question tags act on the latest question and explanation
        /// or hint tags on the latest answer item. Answer and question-text tags before any
        /// question are ignored. The loop ends at end of stream, after the last segment, or on
        /// reaching /#OBJ/.
        /// </summary>
        private void ImportBodyQZ(StreamReader reader)
        {
            string text;
            bool isLast = false;

            // Current question, so that following /#QST_TXTA/, /#QST_TXTB/ and answer tags attach
            // to it.
            Question qst = null;

            // Most recent answer item; /#EXP/ and /#HINT/ set Remark and Hint on it. It is not
            // cleared when a new question starts.
            AnswerItem ans = null;

            QmakeTokenID prevToken = QmakeTokenID.JQUIZ_NOT_FOUND;
            QmakeTokenID curToken = QmakeTokenID.JQUIZ_NOT_FOUND;

            while (!reader.EndOfStream && !isLast && curToken != QmakeTokenID.JQUIZ_OBJ_TOKEN)
            {
                curToken = ReadToken(ref prevToken, reader, out text, out isLast);
                // The switch uses prevToken because the text just read belongs to the tag before
                // it; curToken is the tag that closed the text.
                switch (prevToken)
                {
                    case QmakeTokenID.JQUIZ_TITLE_TOKEN:        // /#TITLE/	

                        this.scenario.Title = text;
                        break;

                    case QmakeTokenID.JQUIZ_QUEST_TOKEN:        // /#QST/	

                        // ImportQuestionQZ also parses the question's trailing extra info, which
                        // can set its Type, so the answers that follow are handled by that type.
                        qst = ImportQuestionQZ(reader, text);

                        break;

                    case QmakeTokenID.JQUIZ_QST_ABOVE_TOKEN:         // /#QST_TXTA/

                        if (qst != null)
                        {
                            qst.TextAbove = text;
                        }
                        break;

                    case QmakeTokenID.JQUIZ_QST_BELOW_TOKEN:         // /#QST_TXTB/

                        if (qst != null)
                        {
                            qst.TextBelow = text;
                        }
                        break;

                    case QmakeTokenID.JQUIZ_ANSWER_TOKEN:       // /#ANS/		

                        if (qst != null)
                        {
                            ans = ImportAnswerQZ(reader, text, qst, false);
                        }

                        break;

                    case QmakeTokenID.JQUIZ_RIGHT_ANS_TOKEN:    // /#ANS*/

                        if (qst != null)
                        {
                            ans = ImportAnswerQZ(reader, text, qst, true);
                        }

                        break;

                    case QmakeTokenID.JQUIZ_EXPLAN_TOKEN:       // /#EXP/		

                        if (ans != null)
                        {
                            ((ChoiceAnswerItem)ans).Remark = text;
                        }

                        break;

                    case QmakeTokenID.JQUIZ_HINT_TOKEN:         // /#HINT/		

                        if (ans != null)
                        {
                            ((ChoiceAnswerItem)ans).Hint = text;
                        }

                        break;

                    case QmakeTokenID.JQUIZ_EPI_TOKEN:          // /#EPILOGUE/	

                        // Epilogue and remark texts are both stored with HTML text format.
                        this.scenario.EpilogueText = text;
                        this.scenario.Quiz.EpilogueTextFormat = QmakeTextFormat.QMAKE_TXT_HTML;
                        break;

                    case QmakeTokenID.JQUIZ_REM_TOKEN:          // /#REMARK/

                        this.scenario.IntroText = text;
                        this.scenario.Quiz.IntroTextFormat = QmakeTextFormat.QMAKE_TXT_HTML;
                        break;

                }

                // The tag that closed this segment opens the next one; since it is no longer
                // NOT_FOUND, ReadToken skips its opening scan.
                prevToken = curToken;

            } // End of outer while
        }

        /// <summary>
        /// Creates the question in the scenario. It then strips the trailing [...] extra info,
        /// which sets weight, type and other settings, and only after that turns leading [MM:...]
        /// entries into media placeholders.
        /// </summary>
        private Question ImportQuestionQZ(StreamReader reader, string bodyStr)
        {
            Question qst = this.scenario.NewQuestion();
            qst.TextFormat = QmakeTextFormat.QMAKE_TXT_HTML;
            if (this.scenario.NumOfQuestions == 1)
            {
                scenario.Num = 1;
            }

            string text = ImportExtraInfoQuestion(bodyStr, qst);

            qst.Text = InsertMM(text, qst.MediaObjects);

            return qst;
        }

        /// <summary>
        /// Removes each leading [MM:...] entry from bodyText, adds its media object to
        /// mediaObjects, and places a [[name]] placeholder by its position value. POS_BEFORE
        /// placeholders collect in textBelow, which ends up before the body; POS_AFTER ones go into
        /// textAbove, which ends up after it; POS_SAME ones go inside the DIV ahead of the body.
        /// Example: one POS_BEFORE entry named pic_0008 with body 'Hi' gives '[[pic_0008]]\n&lt;DIV
        /// style="clear: left;"&gt;Hi&lt;/DIV&gt;'.
        /// </summary>
        private string InsertMM(string bodyText, List<QmakeMultimedia> mediaObjects)
        {
            QmakeMultimedia mm = null;
            int position;
            string bodyText_loc = bodyText;
            string textAbove = "";
            string textBelow = "";
            string textSame = "";

            // ImportMultimedia returns null when the text no longer starts with [MM: or when an
            // entry's file name is invalid. In the second case the entry has already been cut from
            // the text, so the loop ends and any later entries stay in the text.
            while ((mm = ImportMultimedia(ref bodyText_loc, out position)) != null)
            {
                // A position outside 0-2 still adds the object, but with no placeholder.
                switch (position)
                {
                    case QMAKE_POS_BEFORE:
                        // left. 
                        mm.Tags.Clear = "right";
                        textBelow += ("[[" + mm.Name + "]]");
                        break;
                    case QMAKE_POS_AFTER:
                        // right
                        mm.Tags.Clear = "left";
                        textAbove += ("[[" + mm.Name + "]]");
                        break;
                    case QMAKE_POS_SAME:
                        // same line
                        textSame += ("[[" + mm.Name + "]]");
                        break;
                }

                mediaObjects.Add(mm);
            }

            if (textBelow.Length > 0)
            {
                textBelow = textBelow + "\n";
            }

            if (textAbove.Length > 0)
            {
                textAbove = "\n" + textAbove;
            }

            string textMain = bodyText_loc;
            // Text with no media is returned unwrapped; otherwise it is wrapped in a DIV that
            // clears left floats.
            if (textSame.Length > 0 || textBelow.Length > 0 || textAbove.Length > 0)
            {
                textMain = "<DIV style=\"clear: left;\">" + textSame + bodyText_loc + "</DIV>";
            }

            return textBelow + textMain + textAbove;
        }

        /// <summary>
        /// Adds one answer to qst according to its type and returns the new item for /#EXP/ and
        /// /#HINT/ to use. Choice and boolean items get media placeholders in their text, and
        /// matching items are split into left and right parts on a tab. Fill-gap text replaces the
        /// answer's phrase and no item is created, so null comes back for that type and for any
        /// type not listed.
        /// </summary>
        private AnswerItem ImportAnswerQZ(StreamReader reader, string bodyStr, Question qst, bool isCorrect)
        {
            ChoiceAnswer chcAns = null;
            BooleanAnswer booAns = null;
            MatchingAnswer matAns = null;

            AnswerItem ansItem = null;

            switch (qst.Type)
            {
                case QuestionType.QMAKE_MULTIANS:
                    {
                        chcAns = (ChoiceAnswer)qst.Answer;
                        ChoiceAnswerItem aItem = (ChoiceAnswerItem)qst.NewAnswerItem(qst.TextFormat);

                        // Only choice answers have a trailing [...] group stripped, and its
                        // contents are not applied.
                        string text = ImportExtraInfoAnswer(bodyStr, chcAns);

                        // Media of every item go into the single answer-level MediaObjects list.
                        aItem.Text = InsertMM(text, chcAns.MediaObjects);

                        aItem.Correct = isCorrect;

                        ansItem = aItem;
                    }
                    break;

                case QuestionType.QMAKE_BOOLEAN:
                    {
                        booAns = (BooleanAnswer)qst.Answer;

                        BooleanItem aItem = (BooleanItem)qst.NewAnswerItem(qst.TextFormat);

                        aItem.Sentence = InsertMM(bodyStr, booAns.MediaObjects);

                        // For boolean questions the star tag marks the sentence as true.
                        aItem.IsTrue = isCorrect;

                        ansItem = aItem;
                    }
                    break;

                case QuestionType.QMAKE_FILLGAP:
                    {
                        FillGapAnswer fillAns = (FillGapAnswer)qst.Answer;
                        fillAns.TextFormat = QmakeTextFormat.QMAKE_TXT_HTML;
                        // The gap marks are turned into brackets, e.g. 'The {sky} is blue' becomes
                        // 'The [sky] is blue'.
                        fillAns.Phrase = bodyStr.Replace('{', '[').Replace('}', ']');

                        // Each fill-gap answer tag overwrites phrase and type, so only the last
                        // one in the question takes effect; a starred tag gives HIDE, a plain one
                        // OPEN.
                        fillAns.Type = (isCorrect) ? FillGapAnswerType.QMAKE_FILLGAP_TYPE_HIDE : FillGapAnswerType.QMAKE_FILLGAP_TYPE_OPEN;
                    }
                    break;

                case QuestionType.QMAKE_MATCHING:
                    {
                        matAns = (MatchingAnswer)qst.Answer;
                        PairNames aItem = (PairNames)qst.NewAnswerItem(QmakeTextFormat.QMAKE_TXT_HTML);

                        string text = InsertMM(bodyStr, matAns.MediaObjects);

                        // MediaObjects is shared by all items of the answer, so once any item has
                        // had media, this item and every later one are handled as media-and-text.
                        if (matAns.MediaObjects.Count > 0)
                        {
                            matAns.Type = MatchingAnswerType.QMAKE_MATCHING_TYPE_MM_TEXT;
                        }

                        // Exactly one tab must separate left and right, e.g. 'Paris\tFrance'; no
                        // tab or two tabs abort the parse.
                        string[] parts = text.Split('\t');

                        if (parts.Length != 2)
                        {
                            LOGS.WriteError("Error parsing matching question info");
                            throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
                        }

                        if (matAns.Type == MatchingAnswerType.QMAKE_MATCHING_TYPE_TEXT)
                        {
                            aItem.LeftItem = Convert.ToString(parts[0]);
                        }
                        else
                        {
                            string txt = Convert.ToString(parts[0]);
                            // With media, the left part is cut just after its first ]], keeping
                            // the placeholder and anything before it but dropping what follows;
                            // e.g. '[[map_0008]]\n<DIV ...>' becomes '[[map_0008]]'.
                            aItem.LeftItem = txt.Substring(0, txt.IndexOf("]]") + "]]".Length);
                        }
                        aItem.RightItem = Convert.ToString(parts[1]);

                        ansItem = aItem;
                    }
                    break;
            }

            return ansItem;
        }

        /// <summary>
        /// Consumes two characters and reports whether they were CR LF; at end of stream nothing is
        /// read and the result is false. The buffer is preset to '0' so a short read cannot match.
        /// </summary>
        private bool ImportEndOfLine(StreamReader reader)
        {

            char[] buffer = new char[2];
            buffer[0] = '0';
            buffer[1] = '0';
            if (!reader.EndOfStream)
            {
                reader.Read(buffer, 0, 2);
                if (buffer[0] == '\r' && buffer[1] == '\n')
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Parses the last [...] group of the question text as space-separated numbers and returns
        /// the text before its '['; anything after the ']' is dropped too. No brackets, or a group
        /// of one or two items, leaves the text unchanged. The field layout depends on the file
        /// version. A group of three or more items in a file between 2.7.1 and 2.8.0 aborts the
        /// parse, as does a lone bracket or a ']' before the '['.
        /// </summary>
        private string ImportExtraInfoQuestion(string text, Question qst)
        {
            int iStart = text.LastIndexOf("[");
            int iEnd = text.LastIndexOf("]");

            // No extra info
            if (iStart == -1 && iEnd == -1)
            {
                return text;
            }

            // Extra info
            if (iStart >= 0 && iEnd >= 0 && iStart < iEnd)
            {
                var parts = text.Substring(iStart + 1, iEnd - iStart - 1).Split(' ');
                if (parts.Length <= 2) //No extra info
                {
                    return text;
                }

                // 375 3 1
                if (VersionEqualOrLessTo(2, 2, 0))
                {
                    // Example '375 3 1': weight 375, type 3, included; this layout has only these
                    // three fields.
                    qst.Weight = Convert.ToInt32(parts[0]);
                    qst.Type = (QuestionType)Convert.ToInt32(parts[1]);
                    qst.Include = (Convert.ToInt32(parts[2]) == 1) ? true : false;

                    return text.Substring(0, iStart);
                }

                // 220 2 1 1 1 4
                if (VersionEqualOrGreaterTo(2, 3, 0) && VersionEqualOrLessTo(2, 7, 1))
                {
                    // Example '220 2 1 1 1 4': weight 220, type 2, include 1. ReadChoiceAnsInfo
                    // then consumes parts 3 and 4, and SortAns comes from part 5, here 4, which is
                    // not 1, so it is false.
                    qst.Weight = Convert.ToInt32(parts[0]);
                    qst.Type = (QuestionType)Convert.ToInt32(parts[1]);
                    qst.Include = (Convert.ToInt32(parts[2]) == 1) ? true : false;

                    int iAns = 3;

                    ReadChoiceAnsInfo(qst, parts, ref iAns);

                    qst.SortAns = (Convert.ToInt32(parts[iAns]) == 1) ? true : false;

                    return text.Substring(0, iStart);
                }

                if (VersionEqualOrGreaterTo(2, 8, 0))
                {
                    int weight;
                    // In this layout a group whose first three items are not integers is treated
                    // as ordinary text and left in place instead of aborting.
                    if (!int.TryParse(parts[0], out weight))
                    {
                        return text;
                    }

                    int type;
                    if (!int.TryParse(parts[1], out type))
                    {
                        return text;
                    }

                    int include;
                    if (!int.TryParse(parts[2], out include))
                    {
                        return text;
                    }

                    qst.Weight = weight;
                    qst.Type = (QuestionType)type;
                    qst.Include = (include == 1) ? true : false;

                    int iAns = 3;

                    ReadChoiceAnsInfo(qst, parts, ref iAns);

                    qst.SortAns = (Convert.ToInt32(parts[iAns]) == 1) ? true : false;

                    iAns++;     // Cascade ans

                    // From JQuestion
                    iAns = iAns + 6; // (GeoX GeoY Width Height FrameW ID)

                    // TextFormat comes from part 12: after SortAns at part 5, parts 6 to 11 are
                    // skipped. A group must therefore have at least 13 items, or the index throws.
                    qst.TextFormat = (QmakeTextFormat)Convert.ToInt32(parts[iAns]);
                    iAns++;
                    qst.PutSeparator = false; // Not need to be set. Not exported
                    iAns++;

                    return text.Substring(0, iStart);
                }
            }

            LOGS.WriteError("Error parsing extra question info");
            throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));

        }

        /// <summary>
        /// For choice questions, reads the answer type and then the single-answer flag, where 1
        /// means true. Every other type skips both fields. Either way index moves by 2, so later
        /// fields keep the same positions for every question type.
        /// </summary>
        private void ReadChoiceAnsInfo(Question qst, string[] parts, ref int index)
        {
            if (qst.Type == QuestionType.QMAKE_MULTIANS)
            {
                ChoiceAnswer chcAns = (ChoiceAnswer)qst.Answer;

                chcAns.Type = (ChoiceAnswerType)Convert.ToInt32(parts[index]);
                index++;

                chcAns.SingleAns = (Convert.ToInt32(parts[index]) == 1) ? true : false;
                index++;
            }
            else
            {
                index = index + 2;
            }
        }

        /// <summary>
        /// Works like ImportExtraInfoQuestion, but the numbers are not applied: the last [...]
        /// group and anything after its ']' are only removed. Mismatched brackets abort the parse.
        /// </summary>
        private string ImportExtraInfoAnswer(string text, ChoiceAnswer ans)
        {
            int iStart = text.LastIndexOf("[");
            int iEnd = text.LastIndexOf("]");

            // No extra info
            if (iStart == -1 && iEnd == -1)
            {
                return text;
            }

            // Extra info
            if (iStart >= 0 && iEnd >= 0 && iStart < iEnd)
            {
                string[] parts = text.Substring(iStart + 1, iEnd - iStart - 1).Split(' ');

                return text.Substring(0, iStart);
            }

            LOGS.WriteError("Error parsing extra answer info");
            throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
        }

        /// <summary>
        /// If text starts with [MM:, parses that entry up to the first ']', builds a
        /// QmakeMultimedia from it, registers it in mmTable and cuts the entry off text. Otherwise
        /// it returns null, leaving text untouched and position 0. Because the first ']' ends the
        /// entry, the file name and parameters cannot contain ']'.
        /// </summary>
        private QmakeMultimedia ImportMultimedia(ref string text, out int position)
        {
            QmakeMultimedia mm = null;

            position = 0;

            if (text.StartsWith("[MM:"))
            {
                int iEnd = text.IndexOf("]");
                if (iEnd > 0)
                {
                    mm = new QmakeMultimedia();
                    string[] parts = text.Substring(4, iEnd - 4).Split('\t');
                    int numItems = parts.Length;
                    if (numItems != 3)
                    {
                        LOGS.WriteError("Parsing error in multimedia extra info; num of items = " + numItems.ToString() + " different from 3");
                        throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
                    }

                    // Example entry '[MM:photo.jpg\t\t1 0 120 160 0 5 5 1 7]' has three parts:
                    // file name, empty params, and details. The nine details give media type 1,
                    // import 0, height 120, width 160, align 0 (LEFT), hspace 5, vspace 5,
                    // position 1 (POS_AFTER) and ID 7.
                    string[] details = parts[2].Split(' ');
                    int numDetails = details.Length;
                    if (numDetails != 9)
                    {
                        LOGS.WriteError("Parsing error in multimedia extra info; num of items = " + numDetails.ToString() + " different from 9");
                        throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));

                    }

                    mm.FileName = Convert.ToString(parts[0]);
                    mm.Tags.OthersParams = Convert.ToString(parts[1]);

                    // details
                    mm.MediaType = (QmakeMediaType)Convert.ToInt32(details[0]);
                    mm.Import = (QmakeMediaImportType)Convert.ToInt32(details[1]);
                    mm.Tags.Height = Convert.ToInt32(details[2]);
                    mm.Tags.Width = Convert.ToInt32(details[3]);

                    int halign = Convert.ToInt32(details[4]);
                    if (halign == QMAKE_ALIGN_LEFT)
                    {
                        mm.Tags.Align = "LEFT";
                    }
                    else if (halign == QMAKE_ALIGN_RIGHT)
                    {
                        mm.Tags.Align = "RIGHT";
                    }
                    else if (halign == QMAKE_ALIGN_CENTER)
                    {
                        mm.Tags.Align = "CENTER";
                    }
                    else
                    {
                        LOGS.WriteError("Parsing error in multimedia extra info; align = " + halign.ToString() + " ?? ");
                        throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
                    }

                    mm.Tags.HSpace = Convert.ToInt32(details[5]);
                    mm.Tags.VSpace = Convert.ToInt32(details[6]);
                    position = Convert.ToInt32(details[7]);
                    mm.ID = Convert.ToUInt64(details[8]);

                    // File name is NOT safe for versions previous 2.3.0 (IDs in the name)
                    string identifier;
                    // An ID of 0 takes a fresh ID from mediaIdBase, and its suffix uses that same
                    // number, e.g. _1000. A stored ID gets a suffix one higher than itself: ID 7
                    // gives _0008, naming photo.jpg photo_0008, while mm.ID stays 7 for matching
                    // the object header.
                    if (mm.ID == 0)
                    {
                        mm.ID = mediaIdBase;
                        identifier = "_" + mm.ID.ToString("D4");
                        mediaIdBase++;
                    }
                    else
                    {
                        identifier = "_" + (mm.ID + 1).ToString("D4");
                    }

                    // The entry is cut off before the file name check, so an invalid name still
                    // removes it from the text.
                    text = text.Substring(iEnd + 1);

                    if (Utility.IsValidFilename(mm.FileName))
                    {
                        mm.Name = System.IO.Path.GetFileNameWithoutExtension(mm.FileName) + identifier;

                        // Keyed by the decimal ID so ImportObjectQZ can find the entry from the
                        // object header; a repeated ID makes Hashtable.Add throw and aborts the
                        // import.
                        mmTable.Add(mm.ID.ToString(), mm);
                    }
                    else
                    {
                        LOGS.WriteError("Invalid file name : " + mm.FileName);
                        return null;
                    }

                }
                else
                {
                    LOGS.WriteError("Parsing error in multimedia extra info");
                    throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
                }
            }

            return mm;
        }

        /// <summary>
        /// Scans every byte of the file through a six-byte sliding window. Each time the window
        /// reads /#OBJ/, the next ten bytes are the object header. If its ID belongs to a media
        /// entry from the body, the object's bytes are copied into the temp folder under the
        /// entry's file name, and FileName is repointed there. A payload whose ID is not in mmTable
        /// is not skipped, so its bytes pass through the window like any others.
        /// </summary>
        private void ImportObjectQZ(FileStream fs)
        {

            long fileLen = fs.Length;
            long p = 0;

            QmakeObjHeader objHeader;

            // The window starts as zeros, so no match is possible until six bytes have been read.
            byte[] buff = new byte[6]; // For finding "/#OBJ/"

            while (p < fileLen)
            {
                byte b = (byte)fs.ReadByte();
                p++;

                // Shifts the window left by one and appends the new byte, so it always holds the
                // last six bytes read.
                for (int i = 0; i <= 4; i++)
                {
                    buff[i] = buff[i + 1];
                }
                buff[5] = b;

                // Object start is here
                if (buff[0] == '/' && buff[1] == '#' && buff[2] == 'O' && buff[3] == 'B' && buff[4] == 'J' && buff[5] == '/')
                {
                    objHeader = ImportObjectHeader(fs);

                    QmakeMultimedia mm = (QmakeMultimedia)mmTable[objHeader.id.ToString()];
                    if (mm != null)
                    {
                        string path = System.IO.Path.GetTempPath();
                        // After that, FileName remains in temporary location
                        mm.FileName = path + System.IO.Path.GetFileName(mm.FileName);

                        mm.HasData = SaveEmbeddedObject(fs, mm.FileName, objHeader.length);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the ten-byte header after /#OBJ/: a version byte, a type byte, a four-byte
        /// big-endian ID and a four-byte big-endian payload length. Example: ID bytes 00 00 00 07
        /// give 7, and length bytes 00 01 86 A0 give 100000.
        /// </summary>
        private QmakeObjHeader ImportObjectHeader(FileStream fs)
        {
            QmakeObjHeader objHeader;
            objHeader = new QmakeObjHeader();

            byte[] line = new byte[10];
            fs.Read(line, 0, 10);

            objHeader.version = line[0];
            objHeader.type = line[1];

            ulong v1 = line[2];
            ulong v2 = line[3];
            ulong v3 = line[4];
            ulong v4 = line[5];

            objHeader.id = v1 * 256 * 256 * 256 + v2 * 256 * 256 + v3 * 256 + v4;

            v1 = line[6];
            v2 = line[7];
            v3 = line[8];
            v4 = line[9];

            objHeader.length = v1 * 256 * 256 * 256 + v2 * 256 * 256 + v3 * 256 + v4;


            return objHeader;
        }

        /// <summary>
        /// Copies length bytes from the current position of fs into a new file, replacing any
        /// existing one. It copies whole 64 KiB blocks first, then the remainder; e.g. 150000 bytes
        /// give 2 full blocks (131072 bytes) and a last block of 18928. It returns true whenever
        /// nothing throws; failures propagate to ImportQZ.
        /// </summary>
        private bool SaveEmbeddedObject(FileStream fs, string fileName, ulong length)
        {
            byte[] buffer = new byte[65536];

            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            using (FileStream fsNew = new FileStream(fileName, FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(fsNew))
                {
                    int i = 0;

                    int haveToRead = (int)(length / 65536);
                    int lastBlock = (int)(length % 65536);

                    while (i < haveToRead)
                    {
                        fs.Read(buffer, 0, 65536);
                        writer.Write(buffer);
                        i++;
                    }

                    fs.Read(buffer, 0, lastBlock);
                    writer.Write(buffer, 0, lastBlock);
                }
                fsNew.Close();
            }

            return true;
        }

        /// <summary>
        /// Reads the options block field by field, in the exact order the file stores it. Numbers
        /// and booleans end at a blank or CR, strings at a tab, and which fields exist depends on
        /// the file version. Every read is needed to keep later fields aligned, including reads
        /// whose value is thrown away. Adding or reordering a read shifts everything after it,
        /// including the layout section and the body.
        /// </summary>
        private void ImportOptionsQZ(StreamReader reader, QmakeOptions options)
        {
            options.Duration = ReadInteger(reader);

            options.MaxVoto = ReadInteger(reader);

            // __jUseLimite : obsolete
            if (VersionEqualOrLessTo(2, 4, 1))
            {
                ReadInteger(reader);
            }

            // Read and discarded, but present in every version.
            ReadInteger(reader);

            // __jUsePunteggio : obsolete
            if (VersionEqualOrLessTo(2, 4, 1))
            {
                ReadInteger(reader);
            }

            options.Sounds.ExcludeAllSounds = ReadBool(reader);

            // Up to 2.6.3 the ask-name setting is a boolean; later files store the
            // QmakeAskToCustomerType value as an integer.
            if (VersionEqualOrLessTo(2, 6, 3))
            {
                if (ReadBool(reader))
                {
                    options.Customer.AskName = QmakeAskToCustomerType.QMAKE_ASKNAME;
                }
                else
                {
                    options.Customer.AskName = QmakeAskToCustomerType.QMAKE_NO_ASKNAME;
                }
            }
            else
            {
                int tmp = ReadInteger(reader);
                options.Customer.AskName = (QmakeAskToCustomerType)tmp;
            }

            options.SilentAns = ReadBool(reader);

            options.FinalAction.NoLinkback = ReadBool(reader);

            options.QuizRetire = ReadBool(reader);

            options.RandQuest = ReadBool(reader);

            options.EnableReload = ReadBool(reader);

            if (VersionEqualOrGreaterTo(2, 6, 0))
            {
                options.Questions.QuestSlide = ReadBool(reader);
            }

            if (VersionEqualOrGreaterTo(2, 7, 0))
            {
                options.FinalAction.AskPrintQuiz = ReadBool(reader);
            }

            // The port is stored here only up to 2.6.2; from 2.6.3 it comes from the web server
            // section read by ImportWebServerQZ.
            if (VersionEqualOrLessTo(2, 6, 2))
            {
                options.Saving.PortNum = ReadInteger(reader);
            }
            // For files from 2.7.1 on, the public-quiz flag further down replaces the SaveLevel
            // read here.
            options.Saving.SaveLevel = (QmakeSavingLevel)ReadInteger(reader);

            ReadBool(reader);

            ReadBool(reader);

            ReadInteger(reader);

            ReadInteger(reader);

            ReadInteger(reader);

            ReadInteger(reader);

            options.Report.ValutaQuiz = ReadBool(reader);

            if (VersionEqualOrLessTo(2, 4, 1))
            {
                ReadBool(reader);
            }

            // locale : obsolete
            ReadString(reader);

            options.FinalAction.LinkBack = ReadString(reader);
            options.FinalAction.LinkName = ReadString(reader);
            options.Sounds.OkSound = ReadString(reader);
            options.Sounds.ErrSound = ReadString(reader);
            options.Sounds.WarnSound = ReadString(reader);

            options.Sounds.BackgroundSound = ReadString(reader);


            // Up to 2.6.2 the web address sits here; later files carry it in the web server
            // section.
            if (VersionEqualOrLessTo(2, 6, 2))
            {
                options.Saving.WebAddress = ReadString(reader);

                ReadString(reader);

                ReadString(reader);
            }

            // CSS info 
            if (VersionEqualOrLessTo(2, 10, 0))
            {
                // CSS fields exist only up to 2.10.0 and are skipped; the second one appears only
                // from 2.5.2.
                ReadString(reader);

                if (VersionEqualOrGreaterTo(2, 5, 2))
                {
                    ReadString(reader);
                }
            }

            if (VersionEqualOrGreaterTo(2, 5, 2))
            {
                ReadBool(reader);
            }

            if (VersionEqualOrGreaterTo(2, 7, 0))
            {
                ReadBool(reader);
            }


            options.Report.FinalRemark = ReadString(reader);


            // Old files store author and argument here. From 2.5.0 they come later, together with
            // corporation and year, and no version has both.
            if (VersionEqualOrLessTo(2, 4, 1))
            {
                scenario.Layout.Separator.ImgFileName = ReadString(reader);
                options.Profile.Author = ReadString(reader);
                options.Profile.Argument = ReadString(reader);
            }
            // The layout section sits in the middle of the options, so it must be read at exactly
            // this point.
            ImportLayoutQZ(reader, scenario.Layout);

            if (VersionEqualOrGreaterTo(2, 3, 0))
            {
                // MinVoto: __jMinVoto
                options.MinVoto = ReadInteger(reader);

                // RoundVoto: __jRoundVoto
                options.RoundVoto = ReadReal(reader);
            }

            // Only these three exact versions store colour and font entries for title, question,
            // answer and remark here.
            if (VersionEqualTo(2, 3, 0) || VersionEqualTo(2, 4, 0) || VersionEqualTo(2, 4, 1))
            {
                scenario.Layout.TitleFormat.FKColTable = ReadULong(reader);
                scenario.Layout.QstFormat.FKColTable = ReadULong(reader);
                scenario.Layout.AnsFormat.FKColTable = ReadULong(reader);
                scenario.Layout.RemFormat.FKColTable = ReadULong(reader);

                ImportLayoutFontQZ(reader, scenario.Layout.TitleFormat.Font);
                ImportLayoutFontQZ(reader, scenario.Layout.QstFormat.Font);
                ImportLayoutFontQZ(reader, scenario.Layout.AnsFormat.Font);
                ImportLayoutFontQZ(reader, scenario.Layout.RemFormat.Font);
            }

            if (VersionEqualOrGreaterTo(2, 4, 0))
            {
                options.FinalAction.OpenNewWin = ReadBool(reader);
                options.Report.ShowReport = ReadBool(reader);
            }

            if (VersionEqualOrGreaterTo(2, 5, 0))
            {
                options.Profile.Author = ReadString(reader);
                options.Profile.Argument = ReadString(reader);
                options.Profile.Corporation = ReadString(reader);
                options.Profile.Year = ReadString(reader);
            }

            if (VersionEqualOrGreaterTo(2, 6, 3))
            {
                ImportWebServerQZ(reader, options.Saving);
            }

            if (VersionEqualOrGreaterTo(2, 7, 0))
            {
                ImportInFieldsQZ(reader, options.Customer);
                options.Report.NumReportCols = ReadInteger(reader);
                options.FinalAction.RepeatMode = (QmakeQuizRepeatMode)ReadInteger(reader);
                options.FinalAction.MinRepeatMark = ReadInteger(reader);
                options.FinalAction.MaxRepeatTimes = ReadInteger(reader);
                ReadBool(reader);
                ReadInteger(reader);
            }

            if (VersionEqualOrGreaterTo(2, 7, 1))
            {
                bool quizPublic = ReadBool(reader);
                // A public quiz becomes QMAKE_SEND_WEBFORM and a non-public one QMAKE_NO_SAVE,
                // overriding the SaveLevel read earlier.
                options.Saving.SaveLevel = (quizPublic) ? QmakeSavingLevel.QMAKE_SEND_WEBFORM : QmakeSavingLevel.QMAKE_NO_SAVE;
                ReadString(reader);
                ReadString(reader);
            }

            if (VersionEqualOrGreaterTo(2, 8, 0))
            {
                options.Questions.LockRightAns = ReadBool(reader);
            }

            if (VersionEqualOrGreaterTo(2, 8, 2))
            {
                options.Report.ReportNotation = (QmakeReportNotationType)ReadInteger(reader);
                options.Questions.NoButtonConfirm = ReadBool(reader);
            }

            if (VersionEqualOrGreaterTo(2, 8, 3))
            {
                options.Report.FullQstText = ReadBool(reader);
                options.Report.FinalRemFormat = (QmakeTextFormat)ReadInteger(reader);
                options.Report.RemReportAlways = ReadBool(reader);
                options.Questions.ConfirmEachQst = ReadBool(reader);
                options.Questions.QstBorder = ReadBool(reader);
                options.Questions.OkButtonText = ReadString(reader);
                options.Questions.VerifyButtonText = ReadString(reader);
                options.Questions.VerifyLabel = ReadString(reader);
                ReadBool(reader);
                options.Report.MarkPercentage = ReadBool(reader);
            }

            if (VersionEqualOrGreaterTo(2, 8, 4))
            {
                options.Report.AnsReportAlways = ReadBool(reader);
                options.FinalAction.ReviewQuiz = ReadBool(reader);
                ImportValuationQZ(reader, options.Valuation);
            }

            if (VersionEqualOrGreaterTo(2, 9, 2))
            {
                ReadULong(reader);
            }

            // In 2.10.0 this field depends on the stage letter: stage 'C' or any later letter has
            // it, earlier stages do not. Every file from 2.10.1 has it.
            if ((VersionEqualTo(2, 10, 0) && (this.devStageVers >= 'C')) || VersionEqualOrGreaterTo(2, 10, 1))
            {
                options.Questions.LockMatchingLeftCol = ReadBool(reader);
            }

            if (VersionEqualOrGreaterTo(2, 10, 1))
            {
                ImportFormEmailQZ(reader);
            }

            if (VersionEqualOrGreaterTo(2, 11, 0))
            {
                options.Questions.UniqueButtonPosition = (QmakePositionType)ReadInteger(reader);
                ReadBool(reader);
                options.FinalAction.IncludePrintBtn = ReadBool(reader);
                ReadBool(reader);
            }

            // Last field of the block for files from 2.3.0, read and discarded before the body
            // starts.
            if (VersionEqualOrGreaterTo(2, 3, 0))
            {
                ReadInteger(reader);
            }
        }

        /// <summary>
        /// Reads the layout section. From 2.4.2 it starts with a name, optionally preceded by a
        /// [vNNN] layout version; older files use a short fixed layout. Only the title, question,
        /// answer and remark formats and a few values are kept. Other fields are read and dropped
        /// so the reader stays aligned.
        /// </summary>
        private void ImportLayoutQZ(StreamReader reader, QmakeLayout layout)
        {
            int version = 1;
            if (VersionEqualOrGreaterTo(2, 4, 2))
            {
                string s = ReadString(reader);
                if (s.StartsWith("["))
                {
                    if (s.StartsWith("[v"))
                    {
                        // The three digits after '[v' give the layout version, e.g. '[v005]' gives
                        // 5. A string starting with '[' but not '[v' is taken as the name and
                        // leaves version 1.
                        version = Convert.ToInt32(s.Substring(2, 3));
                        layout.Name = ReadString(reader);
                    }
                    else
                    {
                        layout.Name = s;
                    }
                }
                else
                {
                    layout.Name = s;
                }

                // Layout versions below 5 skip three strings and two numbers, plus two more
                // numbers from version 4; version 5 and up read two backgrounds and a separator
                // image instead.
                if (version < 5)
                {
                    ReadString(reader); // QLayVersion
                    ReadString(reader);
                    ReadString(reader);
                    ReadULong(reader);
                    ReadULong(reader);
                    if (version >= 4)
                    {
                        ReadULong(reader);
                        ReadULong(reader);
                    }
                }
                else
                {
                    ImportLayoutBackgroundQZ(reader, layout.BKGround);
                    FakeImportLayoutBackgroundQZ(reader);
                    layout.Separator.ImgFileName = ReadString(reader);
                }

                ReadInteger(reader);
                // The table width is fixed at 100, whatever value was just read.
                layout.Separator.WTable = 100;

                ReadBool(reader);

                ReadBool(reader);

                // SlideTime
                if (version >= 2)
                {
                    ReadInteger(reader);

                }

                // Receives only formats that are read but not kept, and goes out of scope when the
                // method returns.
                QmakeStrFormat defLayFormat = new QmakeStrFormat(layout.DefaultFontName);

                // Parsing the font format string parameters
                ImportLayoutStrFormatQZ(reader, layout.TitleFormat);
                ImportLayoutStrFormatQZ(reader, layout.QstFormat);
                ImportLayoutStrFormatQZ(reader, layout.AnsFormat);
                ImportLayoutStrFormatQZ(reader, layout.RemFormat);

                // Extra formats read into defLayFormat: 1 for layout versions 1 and 2, 3 for
                // version 3, and 7 for version 4 and up.
                ImportLayoutStrFormatQZ(reader, defLayFormat);

                if (version >= 3)
                {
                    ImportLayoutStrFormatQZ(reader, defLayFormat);
                    ImportLayoutStrFormatQZ(reader, defLayFormat);
                }

                if (version >= 4)
                {
                    ImportLayoutStrFormatQZ(reader, defLayFormat);
                    ImportLayoutStrFormatQZ(reader, defLayFormat);

                    ImportLayoutStrFormatQZ(reader, defLayFormat);
                    ImportLayoutStrFormatQZ(reader, defLayFormat);

                    ReadULong(reader);

                    ReadBool(reader);
                }

                if (version >= 5)
                {
                    ReadInteger(reader);
                    ReadInteger(reader);
                    ReadInteger(reader);
                }
            }
            else
            {

                // Image tag unmasking 
                ImportLayoutBackgroundQZ(reader, layout.BKGround);
                // Files before 2.4.2 keep only the first background, the answer background colour,
                // and the question and answer fonts.
                FakeImportLayoutBackgroundQZ(reader);

                // Table
                ReadULong(reader);
                layout.AnsFormat.BKColTable = ReadULong(reader);
                ReadInteger(reader);
                ImportLayoutFontQZ(reader, layout.QstFormat.Font);
                ImportLayoutFontQZ(reader, layout.AnsFormat.Font);
            }
        }

        /// <summary>
        /// Reads image file, background colour and text colour in that order;
        /// FakeImportLayoutBackgroundQZ reads the same three fields without storing them.
        /// </summary>
        private void ImportLayoutBackgroundQZ(StreamReader reader, QmakeBackground backgr)
        {
            backgr.FileName = ReadString(reader);           // image
            backgr.BKColor = ReadULong(reader);             // bgcol
            backgr.FKColor = ReadULong(reader);             // textcol
        }

        private void FakeImportLayoutBackgroundQZ(StreamReader reader)
        {
            ReadString(reader);         // image
            ReadULong(reader);          // bgcol
            ReadULong(reader);          // textcol
        }

        /// <summary>
        /// Reads seven integers after the name, matching flags by exact value: bold only for weight
        /// 700, italic only for 255, underline and strike-out only for 1. So a weight of 400 or 800
        /// reads as not bold. The stored charset is read and replaced by utf-8.
        /// </summary>
        private void ImportLayoutFontQZ(StreamReader reader, QmakeFont font)
        {
            font.FontName = ReadString(reader);
            font.Height = ReadInteger(reader);
            font.Point = ReadInteger(reader);
            font.IsWeight = (ReadInteger(reader) == 700);
            font.IsItalic = (ReadInteger(reader) == 255);
            font.IsUnderline = (ReadInteger(reader) == 1);
            font.IsStrikeOut = (ReadInteger(reader) == 1);
            ReadInteger(reader);    // charset
            font.Charset = "utf-8";
        }

        private void ImportLayoutStrFormatQZ(StreamReader reader, QmakeStrFormat strFormat)
        {
            strFormat.IsDefFont = ReadBool(reader);
            strFormat.IsDefBkColor = ReadBool(reader);
            strFormat.IsDefFkColor = ReadBool(reader);

            // The colours are stored as RGB hex triplets
            string colorStr = ReadString(reader); // e.g.: red=FF0000, green=00FF00, blue=0000FF
            // Each colour string needs at least six hex digits; e.g. 'FF8000' gives red 255, green
            // 128, blue 0. A shorter string makes Substring throw and aborts the import.
            strFormat.FKColTable = Utility.RGB(
                Convert.ToInt16(colorStr.Substring(0, 2), 16),  // Red
                Convert.ToInt16(colorStr.Substring(2, 2), 16),  // Green
                Convert.ToInt16(colorStr.Substring(4, 2), 16)); // Blue

            colorStr = ReadString(reader);
            strFormat.BKColTable = Utility.RGB(
                Convert.ToInt16(colorStr.Substring(0, 2), 16),  // Red
                Convert.ToInt16(colorStr.Substring(2, 2), 16),  // Green
                Convert.ToInt16(colorStr.Substring(4, 2), 16)); // Blue

            ImportLayoutFontQZ(reader, strFormat.Font);
        }

        /// <summary>
        /// Keeps the address, port and local-server flag; the six fields after them are read only
        /// to advance the reader.
        /// </summary>
        private void ImportWebServerQZ(StreamReader reader, QmakeOptionsSaving saving)
        {
            saving.WebAddress = ReadString(reader); // url
            saving.PortNum = ReadInteger(reader);   // port
            saving.UseLocalHost = ReadBool(reader); // uselocalserver
            ReadString(reader); // login
            ReadString(reader); // password
            ReadBool(reader); // checkpublicquiz
            ReadString(reader); // personales
            ReadString(reader); // consulta
            ReadString(reader); // file xls
        }

        /// <summary>
        /// Always reads five records, each a name and three flags. Records with an empty name are
        /// consumed but not added, so customer.InFields gains between zero and five items.
        /// </summary>
        private void ImportInFieldsQZ(StreamReader reader, QmakeOptionsCustomerProfile customer)
        {

            for (int i = 0; i < 5; i++)
            {
                string field = ReadString(reader);

                bool included = ReadBool(reader);
                bool required = ReadBool(reader);
                bool identity = ReadBool(reader);
                if (field.Length > 0)
                {
                    QmakeOptionsCustomerDataItem inField = new QmakeOptionsCustomerDataItem();
                    inField.Field = field;
                    inField.Included = included;
                    inField.Required = required;
                    inField.Identity = identity;
                    customer.InFields.Add(inField);
                }
            }
        }

        /// <summary>
        /// Reads a count, then that many mark ranges, each with remark, link, text format and
        /// substitution type; a count of zero or less adds nothing. Marks go through ReadReal, so
        /// decimals use a dot.
        /// </summary>
        private void ImportValuationQZ(StreamReader reader, QmakeOptionsValuation valuation)
        {
            int num = ReadInteger(reader);         // number of valuation items

            for (int i = 0; i < num; i++)
            {
                QmakeMarkRemark item = new QmakeMarkRemark();
                item.FromMark = ReadReal(reader);
                item.ToMark = ReadReal(reader);
                item.Rem = ReadString(reader);  //remark
                item.Link = ReadString(reader); //link
                item.RemFormat = (QmakeTextFormat)ReadInteger(reader);  //format
                item.TypeOfSubstitution = (QmakeValuationType)ReadInteger(reader);  //tos
                valuation.Items.Add(item);

            }
        }

        /// <summary>
        /// Reads the whole e-mail form section and keeps nothing, only moving the reader past it.
        /// Thirteen fixed fields come first, then a count followed by that many strings, then two
        /// final strings.
        /// </summary>
        private void ImportFormEmailQZ(StreamReader reader)
        {
            ReadInteger(reader);    // skipOnLoad

            ReadString(reader);   // opt_val

            ReadInteger(reader);    // email_type

            ReadBool(reader);   // use_message

            ReadString(reader); // email_subject

            ReadString(reader); // email_message

            ReadString(reader); // smtp_host

            ReadString(reader); // smtp_port

            ReadString(reader); // from_address

            ReadString(reader); // from_name

            ReadString(reader); // reply_to

            ReadString(reader); // custom_text

            ReadInteger(reader);

            int num = ReadInteger(reader);
            for (int i = 0; i < num; i++)
            {
                ReadString(reader);
            }

            ReadString(reader);

            ReadString(reader);
        }

        /// <summary>
        /// Converts a blank- or CR-terminated token with Convert.ToInt32, which throws on
        /// non-digits and on an empty token, as produced by two separators in a row.
        /// </summary>
        private int ReadInteger(StreamReader reader)
        {
            return Convert.ToInt32(ReadStringBlankTerminated(reader));
        }

        /// <summary>
        /// Accepts exactly '1' or '0'; anything else, including 'true' or an empty token, aborts
        /// the parse.
        /// </summary>
        private bool ReadBool(StreamReader reader)
        {
            string str = ReadStringBlankTerminated(reader);
            if (str == "1")
            {
                return true;
            }
            else if (str == "0")
            {
                return false;
            }

            LOGS.WriteError("Not a boolean value : " + str);
            throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));

        }

        /// <summary>
        /// Uses the invariant culture, so '2.5' reads as 2.5 whatever the machine's regional
        /// settings.
        /// </summary>
        private float ReadReal(StreamReader reader)
        {
            return Convert.ToSingle(ReadStringBlankTerminated(reader), CultureInfo.InvariantCulture);
        }

        private UInt64 ReadULong(StreamReader reader)
        {
            return Convert.ToUInt64(ReadStringBlankTerminated(reader));
        }

        /// <summary>
        /// Reads one character at a time until a space or CR; after a CR the next character is also
        /// consumed as the LF. The separator is not part of the result. A token of 100 characters
        /// or more aborts the parse. So does reaching end of stream, even right after a complete
        /// token, so a numeric field can never be the last thing in the file.
        /// </summary>
        private string ReadStringBlankTerminated(StreamReader reader)
        {
            bool isReading = true;
            char[] buffer = new char[100];

            int p = 0;
            while (isReading && p < 100 && (!reader.EndOfStream))
            {
                reader.Read(buffer, p, 1);
                if (buffer[p] == ' ' || buffer[p] == '\r')
                {
                    isReading = false;
                    if (buffer[p] == '\r')
                    {
                        reader.Read();      // Skip "\n"
                    }
                }
                else
                {
                    p++;
                    if (p == 100)
                    {
                        LOGS.WriteError("String too long for a integer");
                        throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
                    }

                }
            }

            if (reader.EndOfStream)
            {
                LOGS.WriteError("Unexpected end of file");
                throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));

            }

            return new string(buffer, 0, p);
        }

        /// <summary>
        /// Reads a tab-terminated string into the shared buffer and drops the tab; spaces, CR and
        /// LF are kept, so a string may span lines. An empty string is stored as a lone tab. End of
        /// stream after the read aborts the parse, as in ReadStringBlankTerminated.
        /// </summary>
        private string ReadString(StreamReader reader)
        {
            bool isReading = true;

            int p = 0;
            while (isReading && p < MAX_BUFFER_LEN && (!reader.EndOfStream))
            {
                reader.Read(buffer, p, 1);
                if (buffer[p] == '\t')
                {
                    isReading = false;
                }
                else
                {
                    p++;
                    if (p == MAX_BUFFER_LEN)
                    {
                        LOGS.WriteError("String too long!");
                        throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));
                    }
                }
            }

            if (reader.EndOfStream)
            {
                LOGS.WriteError("Unexpected end of file");
                throw new Exception(QuizFaber.GUI.DLG.ResourceManager.GetString("EX_PARSE_QZ_ERROR"));

            }

            return new string(buffer, 0, p);
        }

    }
}
