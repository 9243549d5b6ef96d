-- Tabelle del database di QuizFaber (MariaDB/MySQL): i quiz (QmakeDBManager) e i risultati dei quiz
-- mysql --user=... --password -e "CREATE DATABASE IF NOT EXISTS quizfaber; USE quizfaber; SOURCE DB_QF_CreateTables.MySQL.sql;"

CREATE TABLE IF NOT EXISTS Quizzes (
  QZ_ID INT NOT NULL,
  Title VARCHAR(255),
  IntroText MEDIUMTEXT,
  EpiText MEDIUMTEXT,
  NumQuestions INT,
  Author VARCHAR(255),
  Argument VARCHAR(255),
  Season VARCHAR(255),
  Quizname VARCHAR(255),
  DateCreated DATETIME,
  DateModified DATETIME,
  PRIMARY KEY (QZ_ID)
);

CREATE TABLE IF NOT EXISTS Categories (
  QZ_ID INT NOT NULL,
  CategoryName VARCHAR(255) NOT NULL,
  Description VARCHAR(255),
  MaxQuestForQuiz INT,
  IsRandom BOOLEAN,
  PRIMARY KEY (QZ_ID, CategoryName)
);

CREATE TABLE IF NOT EXISTS CustomQuestionTypes (
  QZ_ID INT NOT NULL,
  CustomName VARCHAR(255) NOT NULL,
  Description VARCHAR(255),
  Version INT,
  Subversion INT,
  IconData MEDIUMTEXT,
  IncludeConfirmButton BOOLEAN,
  ValuateRightWrong BOOLEAN,
  MaxScore INT,
  MinScore INT,
  JscriptCode MEDIUMTEXT,
  HtmlCode MEDIUMTEXT,
  PRIMARY KEY (QZ_ID, CustomName)
);

CREATE TABLE IF NOT EXISTS CustomParameters (
  QZ_ID INT NOT NULL,
  CustomName VARCHAR(255) NOT NULL,
  ParamName VARCHAR(255) NOT NULL,
  IsEncrypt BOOLEAN,
  Type INT,
  DefValue MEDIUMTEXT,
  PRIMARY KEY (QZ_ID, CustomName, ParamName)
);

CREATE TABLE IF NOT EXISTS CustomHeadTags (
  QZ_ID INT NOT NULL,
  CustomName VARCHAR(255) NOT NULL,
  FileName VARCHAR(255) NOT NULL,
  Content MEDIUMTEXT,
  ContentType INT,
  PRIMARY KEY (QZ_ID, CustomName, FileName)
);

CREATE TABLE IF NOT EXISTS Questions (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  CategoryName VARCHAR(255),
  TextQuestion MEDIUMTEXT,
  Type SMALLINT,
  Weight INT,
  Include BOOLEAN,
  TextFormat SMALLINT,
  SortAnswers BOOLEAN,
  PutSeparator BOOLEAN,
  TextAbove MEDIUMTEXT,
  TextBelow MEDIUMTEXT,
  Remark MEDIUMTEXT,
  Timeout INT,
  Html MEDIUMTEXT,
  PRIMARY KEY (QZ_ID, QuestNum)
);

CREATE TABLE IF NOT EXISTS ChoiceAnswers (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  SingleAns BOOLEAN,
  TypeOfAns SMALLINT,
  PRIMARY KEY (QZ_ID, QuestNum)
);

CREATE TABLE IF NOT EXISTS ChoiceAnswerItems (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  ItemNum SMALLINT NOT NULL,
  Ans MEDIUMTEXT,
  Hint MEDIUMTEXT,
  Rem MEDIUMTEXT,
  RightAns BOOLEAN,
  PointsIn INT,
  PointsOut INT,
  TextFormat SMALLINT,
  Html MEDIUMTEXT,
  PRIMARY KEY (QZ_ID, QuestNum, ItemNum)
);

CREATE TABLE IF NOT EXISTS BooleanAnswerItems (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  ItemNum SMALLINT NOT NULL,
  Sentence MEDIUMTEXT,
  TrueAns BOOLEAN,
  TextFormat SMALLINT,
  Html MEDIUMTEXT,
  PRIMARY KEY (QZ_ID, QuestNum, ItemNum)
);

CREATE TABLE IF NOT EXISTS CustomAnswers (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  CustomName VARCHAR(255),
  ParamName VARCHAR(255) NOT NULL,
  ParamValue MEDIUMTEXT,
  PRIMARY KEY (QZ_ID, QuestNum, ParamName)
);

CREATE TABLE IF NOT EXISTS FillGapAnswers (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  Phrase MEDIUMTEXT,
  Type SMALLINT,
  TextFormat SMALLINT,
  Html MEDIUMTEXT,
  PRIMARY KEY (QZ_ID, QuestNum)
);

CREATE TABLE IF NOT EXISTS MatchingAnswers (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  Type SMALLINT,
  PRIMARY KEY (QZ_ID, QuestNum)
);

CREATE TABLE IF NOT EXISTS PairNames (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  ItemNum SMALLINT NOT NULL,
  LeftItem MEDIUMTEXT,
  RightItem MEDIUMTEXT,
  TextFormat SMALLINT,
  Html MEDIUMTEXT,
  PRIMARY KEY (QZ_ID, QuestNum, ItemNum)
);

CREATE TABLE IF NOT EXISTS Slides (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  SlideName VARCHAR(255) NOT NULL,
  Content MEDIUMTEXT,
  TextFormat SMALLINT,
  BeforeQst BOOLEAN,
  IsExternal BOOLEAN,
  HtmlFileName VARCHAR(255),
  SpeechFileName VARCHAR(255),
  Timeout INT,
  PRIMARY KEY (QZ_ID, QuestNum, SlideName)
);

CREATE TABLE IF NOT EXISTS SlideDocs (
  QZ_ID INT NOT NULL,
  QuestNum SMALLINT NOT NULL,
  SlideName VARCHAR(255) NOT NULL,
  DocFileName VARCHAR(255) NOT NULL,
  LinkName VARCHAR(255),
  PRIMARY KEY (QZ_ID, QuestNum, SlideName, DocFileName)
);

CREATE TABLE IF NOT EXISTS QuizResults (
  RS_ID INT NOT NULL AUTO_INCREMENT,
  QuizName VARCHAR(255),
  Title VARCHAR(255),
  UserName VARCHAR(255),
  UserLogin VARCHAR(255),
  UserInfo MEDIUMTEXT,
  DateCompleted DATETIME,
  DateReceived DATETIME,
  ElapsedTime INT,
  FinalMark DOUBLE,
  FinalPoints DOUBLE,
  NumCorrectAnswers INT,
  NumWrongAnswers INT,
  NumNotValutated INT,
  NumNotAnswered INT,
  Answers MEDIUMTEXT,
  PRIMARY KEY (RS_ID)
);

-- Cio' che il server locale dei risultati (stubs/QuizFaberServer) tiene di un risultato inviato dal quiz oltre a
-- QuizResults: intestazione, voti minimo e massimo, ripetizioni e la pagina dei risultati (QmakePageRevision, JSON)
CREATE TABLE IF NOT EXISTS QuizResultsInfo (
  RS_ID INT NOT NULL,
  Author VARCHAR(255),
  Argument VARCHAR(255),
  NumOfQuestions INT,
  Duration INT,
  HighestMark INT,
  LowestMark INT,
  NumOfRetake INT,
  Revision MEDIUMTEXT,
  PRIMARY KEY (RS_ID)
);
