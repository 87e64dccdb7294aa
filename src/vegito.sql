-- Schema of vegito.sqlite, the database shipped beside the exe. Columns stand in the order the
-- code reads by index and inserts by position. Rebuild: sqlite3 vegito.sqlite < vegito.sql
CREATE TABLE Paper(PaperId INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT);
CREATE TABLE Questions(PaperId INTEGER, QuestionId INTEGER, Question TEXT, IsImage TEXT, IsExplanation TEXT, CorrectAnswer TEXT, CorrectAnswerOpt TEXT);
CREATE TABLE Answers(PaperId INTEGER, QuestionId INTEGER, OptionA TEXT, OptionB TEXT, OptionC TEXT, OptionD TEXT, OptionE TEXT, OptionF TEXT, OptionG TEXT, OptionH TEXT, OptionI TEXT, OptionJ TEXT, OptionK TEXT, OptionL TEXT, OptionM TEXT);
CREATE TABLE Result(PaperId INTEGER, QuestionId INTEGER, SelectAnswer TEXT, IsCorrect TEXT, OPT TEXT);
CREATE TABLE MarkedAnswers(QuestionId INTEGER, IsOptMarked TEXT);
CREATE TABLE ResultHistory(CandidateName TEXT, ExamDate TEXT, PaperName TEXT, ExamTime TEXT, ElapsedTime TEXT, PassingScore TEXT, Score TEXT, Grade TEXT, TotalQuestions TEXT, Correct TEXT, Incorrect TEXT, Attempted TEXT);
