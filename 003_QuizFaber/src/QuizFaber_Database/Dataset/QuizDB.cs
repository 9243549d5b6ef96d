/*
 * Defines fifteen tables for whole quizzes in an in-memory DataSet and exposes each through a
 * typed property. Each row class reads and writes its columns by name. Every row class carries
 * QZ_ID, which ties each row to one quiz. Question-level tables add QuestNum. ChoiceAnswerItems,
 * BooleanAnswerItems and PairNames add ItemNum, and other tables add a name column such as
 * CategoryName, CustomName, ParamName, SlideName or FileName. The constructor and the accessors
 * must use identical table name strings, or the accessor finds nothing.
 */
using System;
using System.Data;

namespace QuizFaber_Database.Dataset
{
    /// <summary>
    /// Dataset tipizzato del database dei quiz: le tabelle e le colonne di database/DB_QF_CreateTables.MySQL.sql
    /// lette e scritte da QmakeDatabaseIO
    /// </summary>
    public class QuizDB : DataSet
    {
        public QuizDB()
        {
            DataSetName = "QuizDB";
            // Quizzes is the only table given QZ_ID alone. The names passed to the other tables
            // start with QZ_ID and then go down a level. For example, (QZ_ID, QuestNum) is used
            // for Questions and (QZ_ID, QuestNum, ItemNum) for ChoiceAnswerItems. Every name
            // passed with a table is also a property of its row class.
            Tables.Add(new TypedTable<QuizzesRow>("Quizzes", "QZ_ID"));
            // Categories lists CategoryName after QZ_ID, and QuestionsRow refers to a category
            // through its own CategoryName column. The link is a plain name, not a number.
            Tables.Add(new TypedTable<CategoriesRow>("Categories", "QZ_ID", "CategoryName"));
            // Custom question types are listed by CustomName within a quiz. CustomParameters and
            // CustomHeadTags below repeat that CustomName and add ParamName or FileName for the
            // entries belonging to the type.
            Tables.Add(new TypedTable<CustomQuestionTypesRow>("CustomQuestionTypes", "QZ_ID", "CustomName"));
            Tables.Add(new TypedTable<CustomParametersRow>("CustomParameters", "QZ_ID", "CustomName", "ParamName"));
            Tables.Add(new TypedTable<CustomHeadTagsRow>("CustomHeadTags", "QZ_ID", "CustomName", "FileName"));
            // Questions lists QuestNum after QZ_ID. The per-type answer tables below reuse those
            // two names, so their rows line up with a question row through the same pair of
            // values.
            Tables.Add(new TypedTable<QuestionsRow>("Questions", "QZ_ID", "QuestNum"));
            // ChoiceAnswers has the same name list as Questions and holds settings for the whole
            // question. Its individual answers go to ChoiceAnswerItems, which adds ItemNum.
            Tables.Add(new TypedTable<ChoiceAnswersRow>("ChoiceAnswers", "QZ_ID", "QuestNum"));
            Tables.Add(new TypedTable<ChoiceAnswerItemsRow>("ChoiceAnswerItems", "QZ_ID", "QuestNum", "ItemNum"));
            Tables.Add(new TypedTable<BooleanAnswerItemsRow>("BooleanAnswerItems", "QZ_ID", "QuestNum", "ItemNum"));
            // CustomAnswers lists ParamName after QuestNum but not CustomName, even though
            // CustomAnswersRow has a CustomName column.
            Tables.Add(new TypedTable<CustomAnswersRow>("CustomAnswers", "QZ_ID", "QuestNum", "ParamName"));
            // FillGapAnswers and MatchingAnswers are question-level tables with no item column.
            // The pairs of a matching question are stored in PairNames, which adds ItemNum.
            Tables.Add(new TypedTable<FillGapAnswersRow>("FillGapAnswers", "QZ_ID", "QuestNum"));
            Tables.Add(new TypedTable<MatchingAnswersRow>("MatchingAnswers", "QZ_ID", "QuestNum"));
            Tables.Add(new TypedTable<PairNamesRow>("PairNames", "QZ_ID", "QuestNum", "ItemNum"));
            // Slides lists SlideName after QuestNum. SlideDocs repeats both and adds DocFileName,
            // so the documents attached to a slide are found through QZ_ID, QuestNum and
            // SlideName.
            Tables.Add(new TypedTable<SlidesRow>("Slides", "QZ_ID", "QuestNum", "SlideName"));
            Tables.Add(new TypedTable<SlideDocsRow>("SlideDocs", "QZ_ID", "QuestNum", "SlideName", "DocFileName"));
        }

        /// <summary>
        /// DataTableCollection returns null for an unknown table name. A name changed in the
        /// constructor but not here makes the property return null rather than throw at lookup.
        /// </summary>
        public TypedTable<QuizzesRow> Quizzes { get { return (TypedTable<QuizzesRow>)Tables["Quizzes"]; } }
        public TypedTable<CategoriesRow> Categories { get { return (TypedTable<CategoriesRow>)Tables["Categories"]; } }
        public TypedTable<CustomQuestionTypesRow> CustomQuestionTypes { get { return (TypedTable<CustomQuestionTypesRow>)Tables["CustomQuestionTypes"]; } }
        public TypedTable<CustomParametersRow> CustomParameters { get { return (TypedTable<CustomParametersRow>)Tables["CustomParameters"]; } }
        public TypedTable<CustomHeadTagsRow> CustomHeadTags { get { return (TypedTable<CustomHeadTagsRow>)Tables["CustomHeadTags"]; } }
        public TypedTable<QuestionsRow> Questions { get { return (TypedTable<QuestionsRow>)Tables["Questions"]; } }
        public TypedTable<ChoiceAnswersRow> ChoiceAnswers { get { return (TypedTable<ChoiceAnswersRow>)Tables["ChoiceAnswers"]; } }
        public TypedTable<ChoiceAnswerItemsRow> ChoiceAnswerItems { get { return (TypedTable<ChoiceAnswerItemsRow>)Tables["ChoiceAnswerItems"]; } }
        public TypedTable<BooleanAnswerItemsRow> BooleanAnswerItems { get { return (TypedTable<BooleanAnswerItemsRow>)Tables["BooleanAnswerItems"]; } }
        public TypedTable<CustomAnswersRow> CustomAnswers { get { return (TypedTable<CustomAnswersRow>)Tables["CustomAnswers"]; } }
        public TypedTable<FillGapAnswersRow> FillGapAnswers { get { return (TypedTable<FillGapAnswersRow>)Tables["FillGapAnswers"]; } }
        public TypedTable<MatchingAnswersRow> MatchingAnswers { get { return (TypedTable<MatchingAnswersRow>)Tables["MatchingAnswers"]; } }
        public TypedTable<PairNamesRow> PairNames { get { return (TypedTable<PairNamesRow>)Tables["PairNames"]; } }
        public TypedTable<SlidesRow> Slides { get { return (TypedTable<SlidesRow>)Tables["Slides"]; } }
        public TypedTable<SlideDocsRow> SlideDocs { get { return (TypedTable<SlideDocsRow>)Tables["SlideDocs"]; } }

        /// <summary>
        /// Quiz header data: title, opening and closing texts, author, subject and file name, plus
        /// creation and modification dates. Nothing in this class keeps NumQuestions equal to the
        /// number of Questions rows with the same QZ_ID.
        /// </summary>
        public class QuizzesRow : TypedRow
        {
            /// <summary>
            /// The constructor is internal, so code outside this assembly cannot create rows
            /// directly. The same pattern is repeated in every row class of this dataset.
            /// </summary>
            internal QuizzesRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// QZ_ID is an int in every row class here, while QuestNum and ItemNum are short
            /// wherever they appear.
            /// </summary>
            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public string Title { get { return Get<string>("Title"); } set { Set("Title", value); } }
            public string IntroText { get { return Get<string>("IntroText"); } set { Set("IntroText", value); } }
            public string EpiText { get { return Get<string>("EpiText"); } set { Set("EpiText", value); } }
            public int NumQuestions { get { return Get<int>("NumQuestions"); } set { Set("NumQuestions", value); } }
            public string Author { get { return Get<string>("Author"); } set { Set("Author", value); } }
            public string Argument { get { return Get<string>("Argument"); } set { Set("Argument", value); } }
            public string Season { get { return Get<string>("Season"); } set { Set("Season", value); } }
            public string Quizname { get { return Get<string>("Quizname"); } set { Set("Quizname", value); } }
            /// <summary>
            /// Both dates are held as DateTime values, not text.
            /// </summary>
            public DateTime DateCreated { get { return Get<DateTime>("DateCreated"); } set { Set("DateCreated", value); } }
            public DateTime DateModified { get { return Get<DateTime>("DateModified"); } set { Set("DateModified", value); } }
        }

        /// <summary>
        /// One category of a quiz. MaxQuestForQuiz and IsRandom are stored with the category next
        /// to its Description.
        /// </summary>
        public class CategoriesRow : TypedRow
        {
            internal CategoriesRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public string CategoryName { get { return Get<string>("CategoryName"); } set { Set("CategoryName", value); } }
            public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
            public int MaxQuestForQuiz { get { return Get<int>("MaxQuestForQuiz"); } set { Set("MaxQuestForQuiz", value); } }
            public bool IsRandom { get { return Get<bool>("IsRandom"); } set { Set("IsRandom", value); } }
        }

        /// <summary>
        /// Definition of a custom question type within a quiz. It holds version numbers, an icon
        /// string, a score range from MinScore to MaxScore, two flags, and the script and HTML code
        /// as text columns.
        /// </summary>
        public class CustomQuestionTypesRow : TypedRow
        {
            internal CustomQuestionTypesRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public string CustomName { get { return Get<string>("CustomName"); } set { Set("CustomName", value); } }
            public string Description { get { return Get<string>("Description"); } set { Set("Description", value); } }
            /// <summary>
            /// Version and Subversion are separate int columns rather than one version string.
            /// </summary>
            public int Version { get { return Get<int>("Version"); } set { Set("Version", value); } }
            public int Subversion { get { return Get<int>("Subversion"); } set { Set("Subversion", value); } }
            public string IconData { get { return Get<string>("IconData"); } set { Set("IconData", value); } }
            public bool IncludeConfirmButton { get { return Get<bool>("IncludeConfirmButton"); } set { Set("IncludeConfirmButton", value); } }
            public bool ValuateRightWrong { get { return Get<bool>("ValuateRightWrong"); } set { Set("ValuateRightWrong", value); } }
            public int MaxScore { get { return Get<int>("MaxScore"); } set { Set("MaxScore", value); } }
            public int MinScore { get { return Get<int>("MinScore"); } set { Set("MinScore", value); } }
            public string JscriptCode { get { return Get<string>("JscriptCode"); } set { Set("JscriptCode", value); } }
            public string HtmlCode { get { return Get<string>("HtmlCode"); } set { Set("HtmlCode", value); } }
        }

        /// <summary>
        /// Declared parameters of a custom type: their Type code, default value and IsEncrypt flag.
        /// The values set for a particular question are in CustomAnswersRow.ParamValue, which
        /// carries the same CustomName and ParamName columns.
        /// </summary>
        public class CustomParametersRow : TypedRow
        {
            internal CustomParametersRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public string CustomName { get { return Get<string>("CustomName"); } set { Set("CustomName", value); } }
            public string ParamName { get { return Get<string>("ParamName"); } set { Set("ParamName", value); } }
            public bool IsEncrypt { get { return Get<bool>("IsEncrypt"); } set { Set("IsEncrypt", value); } }
            public int Type { get { return Get<int>("Type"); } set { Set("Type", value); } }
            public string DefValue { get { return Get<string>("DefValue"); } set { Set("DefValue", value); } }
        }

        /// <summary>
        /// Extra files attached to a custom type. Each row has a file name, its Content as text and
        /// an int ContentType code.
        /// </summary>
        public class CustomHeadTagsRow : TypedRow
        {
            internal CustomHeadTagsRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public string CustomName { get { return Get<string>("CustomName"); } set { Set("CustomName", value); } }
            public string FileName { get { return Get<string>("FileName"); } set { Set("FileName", value); } }
            public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
            public int ContentType { get { return Get<int>("ContentType"); } set { Set("ContentType", value); } }
        }

        /// <summary>
        /// One question of a quiz: text, category, type code, weight, Include flag, formatting and
        /// layout options, remark, timeout and HTML. Type and TextFormat are short codes whose
        /// values are interpreted outside this class.
        /// </summary>
        public class QuestionsRow : TypedRow
        {
            internal QuestionsRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            /// <summary>
            /// short, like the question number and question count passed to SlideDlg.Init.
            /// </summary>
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public string CategoryName { get { return Get<string>("CategoryName"); } set { Set("CategoryName", value); } }
            public string TextQuestion { get { return Get<string>("TextQuestion"); } set { Set("TextQuestion", value); } }
            public short Type { get { return Get<short>("Type"); } set { Set("Type", value); } }
            public int Weight { get { return Get<int>("Weight"); } set { Set("Weight", value); } }
            /// <summary>
            /// The same Include flag that IsIncluded reads on Question when choosing questions to
            /// import or export.
            /// </summary>
            public bool Include { get { return Get<bool>("Include"); } set { Set("Include", value); } }
            /// <summary>
            /// TextFormat is repeated as a short column in Questions, ChoiceAnswerItems,
            /// BooleanAnswerItems, FillGapAnswers, PairNames and Slides. Each text-bearing row
            /// therefore records the format of its own text.
            /// </summary>
            public short TextFormat { get { return Get<short>("TextFormat"); } set { Set("TextFormat", value); } }
            public bool SortAnswers { get { return Get<bool>("SortAnswers"); } set { Set("SortAnswers", value); } }
            public bool PutSeparator { get { return Get<bool>("PutSeparator"); } set { Set("PutSeparator", value); } }
            public string TextAbove { get { return Get<string>("TextAbove"); } set { Set("TextAbove", value); } }
            public string TextBelow { get { return Get<string>("TextBelow"); } set { Set("TextBelow", value); } }
            public string Remark { get { return Get<string>("Remark"); } set { Set("Remark", value); } }
            public int Timeout { get { return Get<int>("Timeout"); } set { Set("Timeout", value); } }
            /// <summary>
            /// Html is present in Questions, ChoiceAnswerItems, BooleanAnswerItems, FillGapAnswers
            /// and PairNames. Slides has no Html column, only HtmlFileName.
            /// </summary>
            public string Html { get { return Get<string>("Html"); } set { Set("Html", value); } }
        }

        /// <summary>
        /// Question-level settings of a choice question: SingleAns and a short TypeOfAns code. The
        /// answers themselves are in ChoiceAnswerItemsRow.
        /// </summary>
        public class ChoiceAnswersRow : TypedRow
        {
            internal ChoiceAnswersRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public bool SingleAns { get { return Get<bool>("SingleAns"); } set { Set("SingleAns", value); } }
            public short TypeOfAns { get { return Get<short>("TypeOfAns"); } set { Set("TypeOfAns", value); } }
        }

        /// <summary>
        /// One answer of a choice question, at position ItemNum. Besides the answer text, it has a
        /// hint, a remark, a RightAns flag and two integer point values, PointsIn and PointsOut.
        /// </summary>
        public class ChoiceAnswerItemsRow : TypedRow
        {
            internal ChoiceAnswerItemsRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public short ItemNum { get { return Get<short>("ItemNum"); } set { Set("ItemNum", value); } }
            public string Ans { get { return Get<string>("Ans"); } set { Set("Ans", value); } }
            public string Hint { get { return Get<string>("Hint"); } set { Set("Hint", value); } }
            public string Rem { get { return Get<string>("Rem"); } set { Set("Rem", value); } }
            public bool RightAns { get { return Get<bool>("RightAns"); } set { Set("RightAns", value); } }
            public int PointsIn { get { return Get<int>("PointsIn"); } set { Set("PointsIn", value); } }
            public int PointsOut { get { return Get<int>("PointsOut"); } set { Set("PointsOut", value); } }
            public short TextFormat { get { return Get<short>("TextFormat"); } set { Set("TextFormat", value); } }
            public string Html { get { return Get<string>("Html"); } set { Set("Html", value); } }
        }

        /// <summary>
        /// One true/false statement, at position ItemNum, with its expected value in TrueAns.
        /// </summary>
        public class BooleanAnswerItemsRow : TypedRow
        {
            internal BooleanAnswerItemsRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public short ItemNum { get { return Get<short>("ItemNum"); } set { Set("ItemNum", value); } }
            public string Sentence { get { return Get<string>("Sentence"); } set { Set("Sentence", value); } }
            public bool TrueAns { get { return Get<bool>("TrueAns"); } set { Set("TrueAns", value); } }
            public short TextFormat { get { return Get<short>("TextFormat"); } set { Set("TextFormat", value); } }
            public string Html { get { return Get<string>("Html"); } set { Set("Html", value); } }
        }

        /// <summary>
        /// Value of one custom parameter for one question. It is matched to its declaration in
        /// CustomParametersRow by CustomName and ParamName.
        /// </summary>
        public class CustomAnswersRow : TypedRow
        {
            internal CustomAnswersRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public string CustomName { get { return Get<string>("CustomName"); } set { Set("CustomName", value); } }
            public string ParamName { get { return Get<string>("ParamName"); } set { Set("ParamName", value); } }
            public string ParamValue { get { return Get<string>("ParamValue"); } set { Set("ParamValue", value); } }
        }

        /// <summary>
        /// The phrase of a fill-in-the-gap question with a short Type code, stored once per
        /// question with no item column.
        /// </summary>
        public class FillGapAnswersRow : TypedRow
        {
            internal FillGapAnswersRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public string Phrase { get { return Get<string>("Phrase"); } set { Set("Phrase", value); } }
            public short Type { get { return Get<short>("Type"); } set { Set("Type", value); } }
            public short TextFormat { get { return Get<short>("TextFormat"); } set { Set("TextFormat", value); } }
            public string Html { get { return Get<string>("Html"); } set { Set("Html", value); } }
        }

        /// <summary>
        /// Only a short Type code is stored at question level. The pairs are in PairNamesRow.
        /// </summary>
        public class MatchingAnswersRow : TypedRow
        {
            internal MatchingAnswersRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public short Type { get { return Get<short>("Type"); } set { Set("Type", value); } }
        }

        /// <summary>
        /// One pair of a matching question, at position ItemNum, with its left and right texts in
        /// separate columns.
        /// </summary>
        public class PairNamesRow : TypedRow
        {
            internal PairNamesRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public short ItemNum { get { return Get<short>("ItemNum"); } set { Set("ItemNum", value); } }
            public string LeftItem { get { return Get<string>("LeftItem"); } set { Set("LeftItem", value); } }
            public string RightItem { get { return Get<string>("RightItem"); } set { Set("RightItem", value); } }
            public short TextFormat { get { return Get<short>("TextFormat"); } set { Set("TextFormat", value); } }
            public string Html { get { return Get<string>("Html"); } set { Set("Html", value); } }
        }

        /// <summary>
        /// One slide of a question. Its columns line up by name with the Slide fields edited in
        /// SlideDlg: Content matches Text and BeforeQst matches BeforeQuest. Timeout, IsExternal,
        /// HtmlFileName, SpeechFileName and TextFormat carry the same names.
        /// </summary>
        public class SlidesRow : TypedRow
        {
            internal SlidesRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public string SlideName { get { return Get<string>("SlideName"); } set { Set("SlideName", value); } }
            public string Content { get { return Get<string>("Content"); } set { Set("Content", value); } }
            public short TextFormat { get { return Get<short>("TextFormat"); } set { Set("TextFormat", value); } }
            public bool BeforeQst { get { return Get<bool>("BeforeQst"); } set { Set("BeforeQst", value); } }
            /// <summary>
            /// When IsExternal is set, HtmlFileName names the content. SlideDlg rejects an external
            /// slide with a blank HtmlFileName before saving.
            /// </summary>
            public bool IsExternal { get { return Get<bool>("IsExternal"); } set { Set("IsExternal", value); } }
            public string HtmlFileName { get { return Get<string>("HtmlFileName"); } set { Set("HtmlFileName", value); } }
            public string SpeechFileName { get { return Get<string>("SpeechFileName"); } set { Set("SpeechFileName", value); } }
            public int Timeout { get { return Get<int>("Timeout"); } set { Set("Timeout", value); } }
        }

        /// <summary>
        /// Linked documents of a slide. DocFileName and LinkName match the Doc fields edited in
        /// SlideDlg. Because DocFileName is among this table's listed names, one slide is not
        /// limited to a single row here.
        /// </summary>
        public class SlideDocsRow : TypedRow
        {
            internal SlideDocsRow(DataRowBuilder builder) : base(builder) { }

            public int QZ_ID { get { return Get<int>("QZ_ID"); } set { Set("QZ_ID", value); } }
            public short QuestNum { get { return Get<short>("QuestNum"); } set { Set("QuestNum", value); } }
            public string SlideName { get { return Get<string>("SlideName"); } set { Set("SlideName", value); } }
            public string DocFileName { get { return Get<string>("DocFileName"); } set { Set("DocFileName", value); } }
            /// <summary>
            /// LinkName is stored as plain text next to the file name, with no format column.
            /// </summary>
            public string LinkName { get { return Get<string>("LinkName"); } set { Set("LinkName", value); } }
        }
    }
}
