/*
 * Drives the end of a quiz session and the per-question state of the quiz window against a local
 * SQLite file. Reset_Buttons returns every option control to a blank state, and AnswerExists then
 * re-checks the options and review mark saved in the Result table for one question; because
 * AnswerExists only sets checks and never clears them, the reset has to come first.
 * GetQuestionCount writes the paper's question count into Total_Question_TextBlock, which
 * GetFinalizeResult later parses together with the counts filled by GetResult to build the score
 * screen. ShowMarkedQuestions lists the MarkedAnswers rows in a grid, and DeleteTemporaryTables
 * empties both Result and MarkedAnswers.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using System.Windows.Interop;

using BespokeFusion;



using System.Runtime.Serialization.Json;

using Microsoft.Win32;


#endregion

namespace JalraTro
{
    /// <summary>
    /// Interaction logic for QuizWindow.xaml
    /// </summary>
    public partial class QuizWindow : Window
    {

        #region Reset Boxes To Initial State

        /// <summary>
        /// Brings the question area back to an unanswered state: it clears the selection and mark
        /// flags, blanks the 26 option images, unchecks and shows all 13 radio buttons and all 13
        /// check boxes for options A to M, and collapses the answer and explanation expanders.
        /// Nothing here hides an option, so every option is visible after this call until other
        /// code hides some.
        /// </summary>
        private void Reset_Buttons()
        {
            // The selected grid name and markPreviously are cleared so no choice from the previous
            // question carries over into the next one.
            SelectedGrid = "";
            /////// resetting all
            markPreviously = false;

            /// marked images source Clear
            Opt1_img.Source = null;
            Opt2_img.Source = null;
            Opt3_img.Source = null;
            Opt4_img.Source = null;
            Opt5_img.Source = null;
            Opt6_Img.Source = null;
            Opt7_img.Source = null;
            Opt8_img.Source = null;
            Opt9_img.Source = null;
            Opt10_img.Source = null;
            Opt11_img.Source = null;
            Opt12_img.Source = null;
            Opt13_Img.Source = null;
            OptionA_Img.Source = null;
            OptionB_img.Source = null;
            OptionC_img.Source = null;
            OptionD_img.Source = null;
            OptionE_img.Source = null;
            OptionF_img.Source = null;
            OptionG_img.Source = null;
            OptionH_img.Source = null;
            OptionI_img.Source = null;
            OptionJ_img.Source = null;
            OptionK_img.Source = null;
            OptionL_img.Source = null;
            OptionM_img.Source = null;


            // The counter goes back to 0 and the mark box is unchecked; AnswerExists checks the
            // box again only when the saved row says "Marked".
            IsComingBack_FromMarkedReview_Questions = 0;

            Mark_for_review_check_box.IsChecked = false;

            Option_A_Radio_button.IsChecked = false;
            Option_B_Radio_button.IsChecked = false;
            Option_C_Radio_button.IsChecked = false;
            Option_D_Radio_button.IsChecked = false;
            Option_E_Radio_button.IsChecked = false;
            Option_F_Radio_button.IsChecked = false;
            Option_G_Radio_button.IsChecked = false;
            Option_H_Radio_button.IsChecked = false;
            Option_I_Radio_button.IsChecked = false;
            Option_J_Radio_button.IsChecked = false;
            Option_K_Radio_button.IsChecked = false;
            Option_L_Radio_button.IsChecked = false;
            Option_M_Radio_button.IsChecked = false;
            /// Showing all buttons initially

            Option_A_Radio_button.Visibility = Visibility.Visible;
            Option_B_Radio_button.Visibility = Visibility.Visible;
            Option_C_Radio_button.Visibility = Visibility.Visible;
            Option_D_Radio_button.Visibility = Visibility.Visible;
            Option_E_Radio_button.Visibility = Visibility.Visible;
            Option_F_Radio_button.Visibility = Visibility.Visible;
            Option_G_Radio_button.Visibility = Visibility.Visible;
            Option_H_Radio_button.Visibility = Visibility.Visible;
            Option_I_Radio_button.Visibility = Visibility.Visible;
            Option_J_Radio_button.Visibility = Visibility.Visible;
            Option_K_Radio_button.Visibility = Visibility.Visible;
            Option_L_Radio_button.Visibility = Visibility.Visible;
            Option_M_Radio_button.Visibility = Visibility.Visible;

            // Both the radio set and the check box set are cleared because AnswerExists checks the
            // matching control in both sets, so leaving either set alone would show a choice from
            // the previous question.
            Option_A_CheckBox_button1.IsChecked = false;
            Option_B_CheckBox_button1.IsChecked = false;
            Option_C_CheckBox_button1.IsChecked = false;
            Option_D_CheckBox_button1.IsChecked = false;
            Option_E_CheckBox_button1.IsChecked = false;
            Option_F_CheckBox_button1.IsChecked = false;
            Option_G_CheckBox_button1.IsChecked = false;
            Option_H_CheckBox_button1.IsChecked = false;
            Option_I_CheckBox_button1.IsChecked = false;
            Option_J_CheckBox_button1.IsChecked = false;
            Option_K_CheckBox_button1.IsChecked = false;
            Option_L_CheckBox_button1.IsChecked = false;
            Option_M_CheckBox_button1.IsChecked = false;

            Option_A_CheckBox_button1.Visibility = Visibility.Visible;
            Option_B_CheckBox_button1.Visibility = Visibility.Visible;
            Option_C_CheckBox_button1.Visibility = Visibility.Visible;
            Option_D_CheckBox_button1.Visibility = Visibility.Visible;
            Option_E_CheckBox_button1.Visibility = Visibility.Visible;
            Option_F_CheckBox_button1.Visibility = Visibility.Visible;
            Option_G_CheckBox_button1.Visibility = Visibility.Visible;
            Option_H_CheckBox_button1.Visibility = Visibility.Visible;
            Option_I_CheckBox_button1.Visibility = Visibility.Visible;
            Option_J_CheckBox_button1.Visibility = Visibility.Visible;
            Option_K_CheckBox_button1.Visibility = Visibility.Visible;
            Option_L_CheckBox_button1.Visibility = Visibility.Visible;
            Option_M_CheckBox_button1.Visibility = Visibility.Visible;

            //explaination grid visibility

            Correct_Answer_Grid.IsExpanded = false;
            // Collapsing both expanders hides a correct answer or explanation left open on the
            // previous question.
            Explaination_Grid.IsExpanded = false;
        }

        #endregion

        #region Quiz_Grid_Loaded

        /// <summary>
        /// Keeps the first screen's Next button disabled and fills the name box with the saved
        /// candidate name unless it is still the default "User". It then calls InitializeQuiz.
        /// </summary>
        private void Quiz_Grid_Loaded(object sender, RoutedEventArgs e)
        {
            Next_Button_First_Screen.IsEnabled = false;
            if (Properties.Settings.Default.Candidate_Name != "User")
            {
                CandidateName_Textbox.Text = Properties.Settings.Default.Candidate_Name;
            }
            InitializeQuiz();

        }

        #endregion

        #region Get Finalized Result

        /// <summary>
        /// Builds the result screen once the quiz ends. It hides the navigation, timer and
        /// marked-question controls, calls GetResult to fill the GetResults counts, then derives
        /// the totals, percentage, times, passing score and grade. Any exception, such as a
        /// non-numeric question count or a timer text that is not three colon-separated numbers, is
        /// logged. Because the grids are switched only at the end, the quiz grid then stays visible
        /// with its controls already hidden.
        /// </summary>
        public void GetFinalizeResult()
        {
            try
            {
                ExplainationAndAnswerGrid.Visibility = System.Windows.Visibility.Collapsed;
                Next_Button.Visibility = System.Windows.Visibility.Collapsed;
                Previous_Button.Visibility = System.Windows.Visibility.Collapsed;
                ReviewMarkedButton.Visibility = System.Windows.Visibility.Collapsed;
                Pause_Button.Visibility = System.Windows.Visibility.Collapsed;
                EndPaperButton.Visibility = System.Windows.Visibility.Collapsed;
                QuizCounterGrid.Visibility = System.Windows.Visibility.Collapsed;
                Timer_TextBlock.Visibility = System.Windows.Visibility.Collapsed;
                MarkedQuestionGrid.Visibility = System.Windows.Visibility.Collapsed;

                GetResult();
                // The total is parsed from the text block that GetQuestionCount fills, so that
                // method must have run first, or Convert throws and the catch below logs it.
                GetResults.TotalQuestion = Convert.ToInt32(Total_Question_TextBlock.Text);
                GetResults.WrongAnswer = GetResults.TotalQuestion - GetResults.CorrectAnswer;
                
                // Incorrect is answered minus correct, while WrongAnswer above is total minus
                // correct and so also counts unanswered questions. Example: 40 questions, 30
                // answered, 25 correct gives 5 shown here and 15 stored.
                Total_InCorrect.Content = (GetResults.AttemptAnswered - GetResults.CorrectAnswer).ToString();
                Total_Correct.Content = GetResults.CorrectAnswer.ToString();
                Total_Answered.Content = GetResults.AttemptAnswered.ToString();

                // Double division makes 25 of 40 give 62.5. A total of 0 yields a non-finite
                // double rather than an exception, and the label shows the value rounded to two
                // places.
                GetResults.Correct_Answer_Percentage = Convert.ToDouble(GetResults.CorrectAnswer) / Convert.ToDouble(GetResults.TotalQuestion) * 100;
                
                Your_Percentage.Content = Math.Round(GetResults.Correct_Answer_Percentage, 2) + "%";
                User_Name_Result.Content = Properties.Settings.Default.Candidate_Name;
                Result_Date.Content = (DateTime.Now.ToShortDateString());

                // Settings Timer is the paper length in seconds, split into zero-padded hours,
                // minutes and seconds. For example, 5400 gives 1, 30 and 0, which is shown as
                // "01:30:00".
                int hours = Properties.Settings.Default.Timer / 3600;
                int temp = Properties.Settings.Default.Timer % 3600;
                int minutes = temp / 60;
                int seconds = temp % 60;

                //// normal time /////

                string hours_Str = (hours < 10) ? "0" + hours.ToString() : hours.ToString();
                string minutes_Str = (minutes < 10) ? "0" + minutes.ToString() : minutes.ToString();
                string seconds_Str = (seconds < 10) ? "0" + seconds.ToString() : seconds.ToString();
                Exam_Time.Content = hours_Str + ":" + minutes_Str + ":" + seconds_Str;
                
                TimeSpan total_paper_time = new TimeSpan(0, 0, Properties.Settings.Default.Timer);
                // Timer_TextBlock must hold at least three colon-separated integers read as hours,
                // minutes and seconds; fewer fields or non-numbers throw and are caught below.
                string[] timer_array = Timer_TextBlock.Text.ToString().Split(':');
                TimeSpan elapsed_time = new TimeSpan(Convert.ToInt32(timer_array[0]), Convert.ToInt32(timer_array[1]), Convert.ToInt32(timer_array[2]));
                // usedSeconds is the configured total minus the displayed clock, the time used. Example:
                // Timer 5400 and text "00:20:00" give usedSeconds and Exam_Elapsed_sec 4200.
                double usedSeconds=total_paper_time.TotalSeconds- elapsed_time.TotalSeconds;
                int Exam_Elapsed_sec = Convert.ToInt32(usedSeconds);
                // The used seconds go through the same split and padding as the paper length, and
                // padding only adds a leading zero to values below 10.
                int hours_elapsed = Exam_Elapsed_sec / 3600;
                int temp_elapsed = Exam_Elapsed_sec % 3600;
                int minutes_elapsed = temp_elapsed / 60;
                int seconds_elapsed = temp_elapsed % 60;

                string hours_Str_elapsed = (hours_elapsed < 10) ? "0" + hours_elapsed.ToString() : hours_elapsed.ToString();
                string minutes_Str_elapsed = (minutes_elapsed < 10) ? "0" + minutes_elapsed.ToString() : minutes_elapsed.ToString();
                string seconds_Str_elapsed = (seconds_elapsed < 10) ? "0" + seconds_elapsed.ToString() : seconds_elapsed.ToString();


                Exam_Elapsed_Time.Content = hours_Str_elapsed + ":" + minutes_Str_elapsed + ":" + seconds_Str_elapsed;

                Your_Score_Textblock.Content = GetResults.CorrectAnswer;
                // The passing score is 70 percent of the question count and is not rounded, so 40
                // questions give 28 and 45 give 31.5. The required percentage below is parsed back
                // from this label and comes to 70 for any nonzero count.
                Passing_Score.Content = (Convert.ToDouble(Total_Question_TextBlock.Text) * .70).ToString();
                double passing_Percent = (Convert.ToDouble(Passing_Score.Content) / Convert.ToDouble(GetResults.TotalQuestion) * 100);
                Require_Percentage_Copy.Content = Math.Round(passing_Percent, 2) + "%";
                Total_Question_In_Paper.Content = GetResults.TotalQuestion.ToString();

                // Both progress bars use the question count as their maximum, so with 40 questions
                // and 25 correct the required bar sits at 28 and the score bar at 25.
                Required_Score_Progressbar.Maximum = GetResults.TotalQuestion;
                Required_Score_Progressbar.Value = Convert.ToDouble(Total_Question_TextBlock.Text) * .70;
                Your_Score_Progressbar.Maximum = GetResults.TotalQuestion;
                Your_Score_Progressbar.Value = GetResults.CorrectAnswer;
                Result_Paper_Name.Text = _Paper_Name;
                Result_Paper_Title.Text = _Paper_Title;

                // Calculate and update grade

                double grade_Cal = (Convert.ToDouble(GetResults.CorrectAnswer) / Convert.ToDouble(GetResults.TotalQuestion)) * 100;
                // The grade bands use the correct percentage: 80 or more is A+, 70 up to 80 is A,
                // 60 up to 70 is B, 50 up to 60 is D and anything else is FAIL, so 62.5 gives B.
                // With 0 correct out of 0 the value is NaN, which fails every comparison and ends
                // at FAIL.
                if (grade_Cal >= 50 && grade_Cal < 60) { Grade_TextBlock.Content = "D"; }
                else if (grade_Cal >= 60 && grade_Cal < 70) { Grade_TextBlock.Content = "B"; }
                else if (grade_Cal >= 70 && grade_Cal < 80) { Grade_TextBlock.Content = "A"; }
                else if (grade_Cal >= 80) { Grade_TextBlock.Content = "A+"; }
                else { Grade_TextBlock.Content = "FAIL"; }

                // Swapping the grids and stopping dispatcherTimer come last, so they happen only
                // when every step above has succeeded.
                Examination_Result_Grid.Visibility = System.Windows.Visibility.Visible;
                Quiz_Grid.Visibility = System.Windows.Visibility.Collapsed;
                dispatcherTimer.Stop();
            }
            catch (Exception ex)
            {
                Logger.WriteLog("Exception Generating Results ... Exception { " + ex + " } ");
            }
        }

        /// <summary>
        /// Empties the Result and MarkedAnswers tables, which this file reads as saved answers and
        /// review marks. Each delete runs through ExecuteReader, and its reader is closed at once.
        /// On an error the rest is skipped and the exception is logged, so a failed first delete
        /// leaves both tables as they were.
        /// </summary>
        private void DeleteTemporaryTables()
        {
            try
            {
                SQLiteConnection myConnection = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                myConnection.Open();
                SQLiteCommand deleteCommand = new SQLiteCommand("delete from Result", myConnection);
                SQLiteDataReader deletereader = deleteCommand.ExecuteReader();
                deletereader.Close();
                SQLiteCommand deleteCommand1 = new SQLiteCommand("delete from MarkedAnswers", myConnection);
                SQLiteDataReader deletereader1 = deleteCommand1.ExecuteReader();
                deletereader1.Close();
                myConnection.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLog("Exception " + ex);
            }
        }

        #endregion

        #region Get Results

        /// <summary>
        /// Counts the questions of the current paper and stores the number in TotalQuestionInPaper,
        /// total_Question and two text controls. The count query returns a single row, so the loop
        /// body runs once. A paper with no questions gives 0 everywhere, and a database error is
        /// logged and leaves the old values in place.
        /// </summary>
        private void GetQuestionCount()
        {
            try
            {

                SQLiteConnection myConnection = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                myConnection.Open();
                SQLiteCommand cmd = new SQLiteCommand("select count(QuestionId) from Questions where PaperId=@PID", myConnection);
                cmd.Parameters.AddWithValue("@PID", Convert.ToString(HelperVariables.PaperID));

                SQLiteDataReader DataReader = cmd.ExecuteReader();

                while (DataReader.Read())
                {
                    TotalQuestionInPaper = DataReader.GetInt32(0);

                    Total_Question_TextBlock.Text = DataReader.GetInt32(0).ToString();
                    Total_Quesiton_Textbox.Text = DataReader.GetInt32(0).ToString();

                    total_Question = Convert.ToInt32(Total_Question_TextBlock.Text);

                }
                DataReader.Close();
                myConnection.Close();
            }
            catch (Exception ex)
            {
                Logger.WriteLog("Exception " + ex);
            }
        }

        #endregion

        #region Show Marked Questions

        /// <summary>
        /// Fills DataGrid_MarkedQuestions with one row per marked question, holding its number,
        /// question text and saved answer. Question texts come from one query and answers from a
        /// second over MarkedAnswers, and row i pairs the i-th result of each, so both must come
        /// back in matching order and count. Any exception, including an answer list shorter than
        /// the question list, is swallowed, and the grid keeps its previous contents.
        /// </summary>
        private void ShowMarkedQuestions()
        {
            try
            {
                // All five lists are cleared first so a repeated call does not append to the
                // previous listing. Indexes and RealQNo stay filled after the method, while the
                // other three are cleared again at the end.
                Indexes.Clear();
                RealQNo.Clear();
                QidArrayList.Clear();
                AnswerArrayList.Clear();
                QuestionsArrayList.Clear();

                SQLiteConnection myConnection = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                myConnection.Open();
                SQLiteCommand GetCommand = new SQLiteCommand("select Questions.QuestionId,Question from Questions where QuestionId in (Select QuestionId from MarkedAnswers) and Paperid=@PID", myConnection);
                GetCommand.Parameters.AddWithValue("@PID", HelperVariables.PaperID);

                SQLiteDataReader Getreader = GetCommand.ExecuteReader();
                while (Getreader.Read())
                {
                    RealQNo.Add(Getreader.GetInt32(0));
                    // The stored token "&sp4" is turned back into an apostrophe before display.
                    QuestionsArrayList.Add(Getreader.GetString(1).Replace("&sp4", "'"));
                }
                Getreader.Close();

                SQLiteCommand GetCommand1 = new SQLiteCommand("select IsOptMarked from MarkedAnswers ORDER BY QuestionId", myConnection);

                SQLiteDataReader Getreader1 = GetCommand1.ExecuteReader();
                while (Getreader1.Read())
                {
                    // IsOptMarked is split on '/': the first part holds the chosen letters and the
                    // second the number put in Indexes and the No column. For example, "A,C,/12"
                    // gives answer "A,C" and number 12, while "00/7" gives "Not Answered" and 7. A
                    // value without '/' throws on items[1].
                    string[] items = Getreader1.GetString(0).Split(new char[]
                        {
                            '/'
                        }
                        );
                    if (items[0].Equals("00"))
                        AnswerArrayList.Add("Not Answered");
                    else
                    AnswerArrayList.Add(items[0].Trim(",".ToCharArray()));

                    Indexes.Add(Convert.ToInt32(items[1]));
                    QidArrayList.Add(items[1].ToString());
                }
                Getreader1.Close();
                myConnection.Close();
                // The table copies the values as strings, so clearing the lists afterward leaves
                // the grid intact. "<br>" tags are stripped from question and answer text.
                DataTable dtable = new DataTable();
                dtable.Columns.Add("No");
                dtable.Columns.Add("Questions");
                dtable.Columns.Add("Answer");

                for (int i = 0; i < QuestionsArrayList.Count; i++)
                {
                    dtable.Rows.Add(QidArrayList[i].ToString(), QuestionsArrayList[i].ToString().Replace("<br>", ""), AnswerArrayList[i].ToString().Replace("<br>", ""));
                }
                DataGrid_MarkedQuestions.DataContext = dtable.DefaultView;
                DataGrid_MarkedQuestions.DataContext = dtable.DefaultView;

                AnswerArrayList.Clear();
                QuestionsArrayList.Clear();
                QidArrayList.Clear();
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region Questions Initialization

        /// <summary>
        /// Restores question qid from the Result table. It sets the review check box and
        /// Retrieve_Question_Initials from the IsCorrect column and checks each option whose letter
        /// appears in the OPT text. It has no try block, so an error opening or reading the
        /// database reaches the caller.
        /// </summary>
        public void AnswerExists(int qid)
        {
            /// Getting answer selected previously and restoring the review mark

            string str = "";

            SQLiteConnection myConnection = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
            myConnection.Open();
            string temp_IsCorrect = string.Empty;
            SQLiteCommand GetCommand = new SQLiteCommand("select OPT,IsCorrect from Result where QuestionId=@qid", myConnection);
            GetCommand.Parameters.AddWithValue("@qid", qid);

            SQLiteDataReader Getreader = GetCommand.ExecuteReader();
            // If there are several Result rows for qid, the last one wins for both the answer and
            // the mark; with no row, str stays empty, nothing is checked and the flag stays false.
            Retrieve_Question_Initials = false;
            while (Getreader.Read())
            {
                str = Getreader.GetString(0);

                temp_IsCorrect = Getreader.GetString(1);
                if (temp_IsCorrect.Equals("Marked")) //// check marked question
                               {
                    Mark_for_review_check_box.IsChecked = true;
                    Retrieve_Question_Initials = true;

                }  
                else
                {
                    Mark_for_review_check_box.IsChecked = false;
                    Retrieve_Question_Initials = false;
                }

            }
            Getreader.Close();
            myConnection.Close();

            // Each letter is matched anywhere in the saved text, so "A,C" checks A and C. Both the
            // radio button and the check box of a matched letter are set, so whichever set is
            // shown displays the choice. The match is case-sensitive, and a lowercase "a" checks
            // nothing.
            if (str.Contains("A"))
            {
                Option_A_Radio_button.IsChecked = true;
                Option_A_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("B"))
            {
                Option_B_Radio_button.IsChecked = true;
                Option_B_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("C"))
            {
                Option_C_Radio_button.IsChecked = true;
                Option_C_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("D"))
            {
                Option_D_Radio_button.IsChecked = true;
                Option_D_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("E"))
            {
                Option_E_Radio_button.IsChecked = true;
                Option_E_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("F"))
            {
                Option_F_Radio_button.IsChecked = true;
                Option_F_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("G"))
            {
                Option_G_Radio_button.IsChecked = true;
                Option_G_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("H"))
            {
                Option_H_Radio_button.IsChecked = true;
                Option_H_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("I"))
            {
                Option_I_Radio_button.IsChecked = true;
                Option_I_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("J"))
            {
                Option_J_Radio_button.IsChecked = true;
                Option_J_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("K"))
            {
                Option_K_Radio_button.IsChecked = true;
                Option_K_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("L"))
            {
                Option_L_Radio_button.IsChecked = true;
                Option_L_CheckBox_button1.IsChecked = true;
            }
            if (str.Contains("M"))
            {
                Option_M_Radio_button.IsChecked = true;
                Option_M_CheckBox_button1.IsChecked = true;
            }
        }

        #endregion

    }
}
