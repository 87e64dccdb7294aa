/*
 * Saves the answer on screen and moves the exam forward. It also handles the exam settings panel,
 * the switches between screens, quiz setup and the countdown clock. Next reads the mark-for-review
 * box and whichever option controls are in use, encodes the choice as text and passes it to
 * StoreResult, and also to StoreMarkedQuestions when the box is ticked. It then either opens the
 * summary or advances Display_Counter and Questions_Counter and loads the next question. The
 * settings handler writes the user's choices into Properties.Settings.Default, and InitializeQuiz
 * reads them back to fix the question range, question count, first question, seconds on the clock
 * and pause button. InitializeQuiz also wires the one-second dispatcherTimer, whose tick counts
 * time down, and End paper pauses that same timer while it asks for confirmation.
 */
using BespokeFusion;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Threading;
using System.Data.SQLite;
using System.Windows.Threading;

namespace JalraTro
{
    /// <summary>
    /// Interaction logic for QuizWindow.xaml
    /// </summary>
    public partial class QuizWindow : Window
    {
        //Shows the next Question When the next Button is clicked
        private void Next_Button_Click(object sender, RoutedEventArgs e)
        {
            //Reset Variable that indicates next Button is Down
            NEXT_BUTTON_DOWN = false;
            // When Retrieve_Question_Initials is set and the box is unticked, the flag raised here
            // makes the removal step further down take this question off the marked list and lower
            // the marked count.
            if (Retrieve_Question_Initials)
            {
                if (Mark_for_review_check_box.IsChecked == false)
                {
                    IsComingBack_FromMarkedReview_Questions = 1;//isCommingFromReview
                }
            }
            // A "CheckBox" grid means several options may be chosen, so every ticked box is
            // collected; any other grid uses radio buttons and only the first checked one,
            // scanning from A, is stored.
            if (SelectedGrid.Equals("CheckBox"))
            {
                // With the box ticked, the selection is recorded as a marked question and the
                // third argument to StoreResult gets the ":M" suffix, which tells it apart from an
                // unmarked answer.
                if (Mark_for_review_check_box.IsChecked == true)//storing result and mark for review true
                {
                    // Letters are appended in the fixed order A to M, each followed by a comma, so
                    // ticking D and B gives "B,D," whatever order they were clicked in.
                    String selected_result = "";
                    // check turns to 1 as soon as any box is ticked, and the empty case below
                    // depends on it.
                    int check = 0;
                    if (Option_A_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "A" + ",";
                        check = 1;
                    }
                    if (Option_B_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "B" + ",";
                        check = 1;
                    }
                    if (Option_C_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "C" + ",";
                        check = 1;
                    }
                    if (Option_D_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "D" + ",";
                        check = 1;
                    }
                    if (Option_E_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "E" + ",";
                        check = 1;
                    }
                    if (Option_F_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "F" + ",";
                        check = 1;
                    }
                    if (Option_G_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "G" + ",";
                        check = 1;
                    }
                    if (Option_H_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "H" + ",";
                        check = 1;
                    }
                    if (Option_I_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "I" + ",";
                        check = 1;
                    }
                    if (Option_J_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "J" + ",";
                        check = 1;
                    }
                    if (Option_K_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "K" + ",";
                        check = 1;
                    }
                    if (Option_L_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "L" + ",";
                        check = 1;
                    }
                    if (Option_M_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "M" + ",";
                        check = 1;
                    }
                    // No ticked box gives "00", with no trailing comma, in place of an empty
                    // string.
                    if (check != 1)
                    {
                        selected_result = "00";
                    }
                    // For B and D ticked, StoreMarkedQuestions receives "B,D," and StoreResult
                    // receives "B,D," and "B,D,:M".
                    StoreMarkedQuestions(Questions_Counter, selected_result);
                    StoreResult(Questions_Counter, selected_result, selected_result + ":M");

                }
                else
                {
                    // The unmarked branch builds the same comma-ended letter list, so a given set
                    // of ticks always encodes the same way whether or not it is marked.
                    int check = 0;
                    String selected_result = "";
                    if (Option_A_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "A" + ",";
                        check = 1;
                    }
                    if (Option_B_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "B" + ",";
                        check = 1;
                    }
                    if (Option_C_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "C" + ",";
                        check = 1;
                    }
                    if (Option_D_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "D" + ",";
                        check = 1;
                    }
                    if (Option_E_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "E" + ",";
                        check = 1;
                    }
                    if (Option_F_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "F" + ",";
                        check = 1;
                    }
                    if (Option_G_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "G" + ",";
                        check = 1;
                    }
                    if (Option_H_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "H" + ",";
                        check = 1;
                    }
                    if (Option_I_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "I" + ",";
                        check = 1;
                    }
                    if (Option_J_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "J" + ",";
                        check = 1;
                    }
                    if (Option_K_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "K" + ",";
                        check = 1;
                    }
                    if (Option_L_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "L" + ",";
                        check = 1;
                    }
                    if (Option_M_CheckBox_button1.IsChecked == true)
                    {
                        selected_result = selected_result + "M" + ",";
                        check = 1;
                    }
                    if (check != 1)
                    {
                        selected_result = "00";
                    }
                    // Without a mark the second and third arguments are identical, for example
                    // "A,C," and "A,C,".
                    StoreResult(Questions_Counter, selected_result, selected_result);
                }
            }
            else
            {
                // The else-if chain stops at the first checked radio button, so one letter at most
                // is stored, and a marked choice gets the letter plus ":M" as its third argument.
                if (Mark_for_review_check_box.IsChecked == true)//storing result and mark for review true
                {
                    if (Option_A_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "A");
                        StoreResult(Questions_Counter, "A", "A:M");
                    }
                    else if (Option_B_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "B");
                        StoreResult(Questions_Counter, "B", "B:M");
                    }
                    else if (Option_C_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "C");
                        StoreResult(Questions_Counter, "C", "C:M");
                    }
                    else if (Option_D_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "D");
                        StoreResult(Questions_Counter, "D", "D:M");
                    }
                    else if (Option_E_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "E");
                        StoreResult(Questions_Counter, "E", "E:M");
                    }
                    else if (Option_F_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "F");
                        StoreResult(Questions_Counter, "F", "F:M");
                    }
                    else if (Option_G_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "G");
                        StoreResult(Questions_Counter, "G", "G:M");
                    }
                    else if (Option_H_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "H");
                        StoreResult(Questions_Counter, "H", "H:M");
                    }
                    else if (Option_I_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "I");
                        StoreResult(Questions_Counter, "I", "I:M");
                    }
                    else if (Option_J_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "J");
                        StoreResult(Questions_Counter, "J", "J:M");
                    }
                    else if (Option_K_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "K");
                        StoreResult(Questions_Counter, "K", "K:M");
                    }
                    else if (Option_L_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "L");
                        StoreResult(Questions_Counter, "L", "L:M");
                    }
                    else if (Option_M_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "M");
                        StoreResult(Questions_Counter, "M", "M:M");
                    }
                    else
                    {
                        // A marked question with no option chosen is still kept in the marked list
                        // as "00", and its result is stored as "MARKED" with "00:M".
                        StoreMarkedQuestions(Questions_Counter, "00");
                        StoreResult(Questions_Counter, "MARKED", "00:M");
                    }
                }
                else
                {
                    // Unmarked radio answers pass the same letter twice; with nothing chosen the
                    // final else stores "0" and "00".
                    if (Option_A_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "A", "A");
                    }
                    else if (Option_B_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "B", "B");
                    }
                    else if (Option_C_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "C", "C");
                    }
                    else if (Option_D_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "D", "D");
                    }
                    else if (Option_E_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "E", "E");
                    }
                    else if (Option_F_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "F", "F");
                    }
                    else if (Option_G_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "G", "G");
                    }
                    else if (Option_H_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "H", "H");
                    }
                    else if (Option_I_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "I", "I");
                    }
                    else if (Option_J_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "J", "J");
                    }
                    else if (Option_K_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "K", "K");
                    }
                    else if (Option_L_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "L", "L");
                    }
                    else if (Option_M_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "M", "M");
                    }
                    else
                        StoreResult(Questions_Counter, "0", "00");
                }
            }

            // This handler only sets markPreviously to true when the box is ticked; it never
            // clears it here.
            if (Mark_for_review_check_box.IsChecked == true)
            {
                markPreviously = true;
            }

            if (Mark_for_review_check_box.IsChecked == true)
            {
                markPreviously = true;
            }

            // This runs only when the earlier flag was raised and the box is still unticked, that
            // is, for a question being left with its mark removed.
            if (IsComingBack_FromMarkedReview_Questions == 1)
            {
                if (Mark_for_review_check_box.IsChecked == false)
                {
                    RemoveMarkedQuestionOnceItReview(Questions_Counter);
                    RemoveMarkedQuestionOnceItReview(Questions_Counter);
                    // The count goes down by one but not below zero: 3 becomes 2, and 0 stays 0.
                    Marked_Questions = Marked_Questions > 0 ? --Marked_Questions : 0;
                }
            }
            // Labels are compared as text, so the summary opens when the shown question number
            // equals the total, unless Previous drives this handler only to store the answer.
            if (IsPreviousClicked == false && Current_Question_Label.Text.ToString().Equals(Total_Question_TextBlock.Text.ToString()))
            {
                ShowSummary();
                ShowSummary();
            }
            else if (IsPreviousClicked == false)
            {
                // An exam whose end was already confirmed goes back to the summary instead of
                // moving on to another question.
                if (End_Exam_Confirmed == true)
                {
                    ShowSummary();
                    ShowSummary();
                }
                else
                {
                    // The header shows the total and the marked count, for example "Of   20
                    // Marked  3".
                    total_Question_Label.Text = "Of   " + Total_Question_TextBlock.Text.ToString() + "  Marked  " + Marked_Questions;
                    // Display_Counter is the position shown to the candidate; in random mode it
                    // picks the next question, otherwise Questions_Counter simply increases by one.
                    Display_Counter = Display_Counter + 1;
                    if (Properties.Settings.Default.IsRnadom.Equals("1"))
                    {

                        // RandomOrder maps the display position to a question number, using the
                        // range that InitializeQuiz handed to Customize_Random.
                        Questions_Counter = RandomOrder.GetRandomValue(Display_Counter);
                    }
                    else
                    {
                        // In sequential mode the absolute number just steps up, so a range
                        // starting at 10 shows question 10, then 11, and so on.
                        Questions_Counter = Questions_Counter + 1;
                    }
                    // The labels use Display_Counter, so the candidate sees 1, 2, 3 even when the
                    // questions come from a random order or a range that starts further up.
                    Current_Question_Label.Text = Display_Counter.ToString();
                    Question_No_TextBlock.Text = "Q " + Display_Counter + ")";
                    // Options hidden for the previous question are restored before the question at
                    // Questions_Counter is loaded.
                    Reset_Buttons();
                    RetrieveQuestions(Questions_Counter);

                    RetrieveQuestions(Questions_Counter);
                    // Previous is enabled only from the second position onward, because position 1
                    // has nothing before it.
                    if (Display_Counter > 1)
                        Previous_Button.IsEnabled = true;
                    else
                    {
                        Previous_Button.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Asks before ending the paper, with the clock paused while the dialog is open so the
        /// candidate loses no time on it.
        /// </summary>
        private void End_Paper_Button_Click(object sender, RoutedEventArgs e)
        {

            // Stopping here freezes the countdown; every path below restarts it except the one
            // that finalizes the result.
            dispatcherTimer.Stop();
            // MaterialMessageBox returns a dialog result, and its text is compared with "OK"; any
            // other answer counts as cancel.
            if (MaterialMessageBox.ShowWithCancel("Are you sure you want to exit?", "JalraTro").ToString().Equals("OK"))
            {
                // The answer on screen is stored before the summary or the result reads Result.
                NextButtonLogicForTreeViewNavigation();
                // If the end was already confirmed on the summary, the result is finalized;
                // otherwise the clock resumes and the summary opens so that marked or skipped
                // questions can still be visited.
                if (End_Exam_Confirmed == true)
                {
                    GetFinalizeResult();
                }
                else
                {
                    dispatcherTimer.Start();
                    ShowSummary();
                }
            }
            else
            {
                dispatcherTimer.Start();
            }
        }

        /// <summary>
        /// Leaves the overview screen for the quiz, then calls the grid's load handler directly to
        /// set the quiz up.
        /// </summary>
        private void BeginScreen_NextButtonClick(object sender, RoutedEventArgs e)
        {
            Second_Screen_Check = false;
            Quiz_Grid.Visibility = Visibility.Visible;
            Exam_OverView_Grid.Visibility = Visibility.Hidden;

            TreeViewer.Visibility = Visibility.Visible;
            // Quiz_Grid is made visible before this call, because InitializeQuiz starts the timer
            // only while that grid is visible.
            Quiz_Grid_Loaded(sender, e);
        }

        /// <summary>
        /// Checks and saves the exam settings panel: pause button, candidate name, random or
        /// sequential order, time limit, and either a question count or a question range.
        /// </summary>
        private void Exam_Settings_Update_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Show_Pause_Button is inverted: 0 shows the pause button and 1 hides it, as
                // InitializeQuiz reads it.
                if (Pause_Button_Enabled.IsChecked == true)
                {
                    Show_Pause_Button = 0;

                }
                else
                {
                    Show_Pause_Button = 1;
                }
                // An empty name stops the update with the panel still open; the pause choice made
                // just above has already been applied by then.
                if (CandidateName_Textbox.Text.Equals(""))
                {
                    MaterialMessageBox.ShowError("Enter Your Name");
                    return;
                }
                Properties.Settings.Default.Candidate_Name = CandidateName_Textbox.Text;
                // The order is kept as the text "1" or "0", and Next and InitializeQuiz compare
                // against "1".
                if (Random_Quesiton_Radio_Button.IsChecked == true)
                {
                    Properties.Settings.Default.IsRnadom = "1";
                }
                else
                {
                    Properties.Settings.Default.IsRnadom = "0";
                }
                // Only the exact text "0" in all three boxes selects the default of 3600 seconds,
                // one hour; "00" goes through TimeSpan instead.
                if (Hours_Text_Box.Text.Equals("0") && Minute_Text_Box.Text.Equals("0") && Seconds_Text_Box.Text.Equals("0"))
                {
                    Properties.Settings.Default.Timer = 3600;
                }
                else
                {
                    // TimeSpan carries overflow into the next unit, so 1 h 60 min 60 s becomes
                    // 7260 seconds; text that is not a number throws, and the catch below logs it
                    // and tells the user.
                    TimeSpan t = new TimeSpan(Convert.ToInt32(Hours_Text_Box.Text), Convert.ToInt32(Minute_Text_Box.Text), Convert.ToInt32(Seconds_Text_Box.Text));
                    // TotalSeconds is a whole number here, so converting it to int loses nothing;
                    // for example 0 h 30 min 0 s stores 1800.
                    Properties.Settings.Default.Timer = Convert.ToInt32(t.TotalSeconds);
                }
                //Saving Question Set Properties
                if (Take_Question_From_Entire_Exam.IsChecked == true)
                {
                    // Entire-exam mode needs a count; the early return leaves the settings
                    // assigned above in place.
                    if (Total_Quesiton_Textbox.Text.Equals(""))
                    {
                        MaterialMessageBox.Show("Enter total no of Questions");
                        return;
                    }
                    else
                    {
                        // A count of zero or less is refused, and any positive count is accepted.
                        if (Convert.ToInt32(Total_Quesiton_Textbox.Text) <= 0)
                        {
                            MaterialMessageBox.Show("Minimum 2 Questions are Required");
                            return;
                        }
                    }

                    // A count of 25 stores 25 as the total and the range 1 to 25, so
                    // InitializeQuiz goes down its range path and works out 25 questions starting
                    // at question 1.
                    Properties.Settings.Default.TotalQuestion_to_be_Taken = Convert.ToInt32(Total_Quesiton_Textbox.Text);
                    Properties.Settings.Default.Question_Range1 = 1;
                    Properties.Settings.Default.Question_Range2 = Convert.ToInt32(Total_Quesiton_Textbox.Text);
                    // The panel closes only after every value has passed its checks.
                    Exams_Settings_Grid.Visibility = Visibility.Hidden;
                }
                else
                {
                    // Range mode needs both ends before it parses either of them.
                    if (Question_Range1_Textbox.Text.Equals("") || Question_Range2_Textbox.Text.Equals(""))
                    {
                        MaterialMessageBox.Show("Please Enter Range 1 and Range 2");
                        return;
                    }


                    // d must be positive, so Range2 must be larger than Range1: 10 and 10 is
                    // refused, while 10 and 11 is accepted and gives two questions.
                    int d = Convert.ToInt32(Question_Range2_Textbox.Text) - Convert.ToInt32(Question_Range1_Textbox.Text);
                    if (d <= 0)
                    {
                        MaterialMessageBox.Show("Range 2 Must be equal or greater than 10");
                        return;
                    }

                    Properties.Settings.Default.Question_Range1 = Convert.ToInt32(Question_Range1_Textbox.Text);
                    Properties.Settings.Default.Question_Range2 = Convert.ToInt32(Question_Range2_Textbox.Text);
                    // A value of 1 marks range mode; InitializeQuiz then takes the count from the
                    // range, not from this value.
                    Properties.Settings.Default.TotalQuestion_to_be_Taken = 1; //1=>true
                    Exams_Settings_Grid.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // Any value that is not a number ends up here; settings assigned before the
                // failing conversion keep their new values.
                Logger.WriteLog("Error During Update Exam Settings Error Msg { " + ex + " }");
                MaterialMessageBox.ShowError("Please Enter Numbers Only");
            }
        }

        /// <summary>
        /// Cancel only hides the panel; it does not undo settings that an earlier update already
        /// saved.
        /// </summary>
        private void Exam_Settings_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Exams_Settings_Grid.Visibility = Visibility.Hidden;
        }

        private void Exams_Settings_Question_Filter_Click(object sender, RoutedEventArgs e)
        {
            Exams_Settings_Grid.Visibility = Visibility.Visible;
        }

        private void Timer_Hour_MouseDown_Increment(object sender, MouseButtonEventArgs e)
        {
            // Hours are kept between 0 and 24; text that is not a number counts as 0.
            if (!int.TryParse(Hours_Text_Box.Text, out _)) Hours_Text_Box.Text = "0";
            // The value goes up by one and is capped at 24: "23" becomes "24", and "24" or "99"
            // becomes "24".
            Hours_Text_Box.Text = Convert.ToInt32(Hours_Text_Box.Text) + 1 <= 24 ? (Convert.ToInt32(Hours_Text_Box.Text) + 1).ToString() : (24).ToString();

        }

        private void Timer_Hour_MouseDown_Decrement(object sender, MouseButtonEventArgs e)
        {
            if (!int.TryParse(Hours_Text_Box.Text, out _)) Hours_Text_Box.Text = "0";
            // The value goes down by one and stops at 0: "1" and "0" both give "0", and "-5" also
            // becomes "0".
            Hours_Text_Box.Text = Convert.ToInt32(Hours_Text_Box.Text) - 1 <= 0 ? (0).ToString() : (Convert.ToInt32(Hours_Text_Box.Text) - 1).ToString();

        }

        private void Timer_Minute_MouseDown_Increment(object sender, MouseButtonEventArgs e)
        {
            if (!int.TryParse(Minute_Text_Box.Text, out _)) Minute_Text_Box.Text = "0";
            // Minutes are kept between 0 and 60; at update time a value of 60 is carried into the
            // hours by TimeSpan.
            Minute_Text_Box.Text = Convert.ToInt32(Minute_Text_Box.Text) + 1 <= 60 ? (Convert.ToInt32(Minute_Text_Box.Text) + 1).ToString() : (60).ToString();

        }

        private void Timer_Minute_MouseDown_Decrement(object sender, MouseButtonEventArgs e)
        {
            if (!int.TryParse(Minute_Text_Box.Text, out _)) Minute_Text_Box.Text = "0";
            // The same floor at 0 applies to minutes as to hours.
            Minute_Text_Box.Text = Convert.ToInt32(Minute_Text_Box.Text) - 1 <= 0 ? (0).ToString() : (Convert.ToInt32(Minute_Text_Box.Text) - 1).ToString();

        }

        private void Timer_Seconds_MouseDown_Decrement(object sender, MouseButtonEventArgs e)
        {
            if (!int.TryParse(Seconds_Text_Box.Text, out _)) Seconds_Text_Box.Text = "0";
            // Seconds go down by one and stop at 0; text that is not a number is first reset to
            // "0".
            Seconds_Text_Box.Text = Convert.ToInt32(Seconds_Text_Box.Text) - 1 <= 0 ? (0).ToString() : (Convert.ToInt32(Seconds_Text_Box.Text) - 1).ToString();

        }

        private void Timer_Seconds_MouseDown_Increment(object sender, MouseButtonEventArgs e)
        {
            if (!int.TryParse(Seconds_Text_Box.Text, out _)) Seconds_Text_Box.Text = "0";
            // Seconds are capped at 60, and TimeSpan turns 60 seconds into one more minute when
            // the settings are updated.
            Seconds_Text_Box.Text = Convert.ToInt32(Seconds_Text_Box.Text) + 1 <= 60 ? (Convert.ToInt32(Seconds_Text_Box.Text) + 1).ToString() : (60).ToString();

        }

        private void End_Exam_Button_First_Screen(object sender, RoutedEventArgs e)
        {
            Button_Exit = true;
            // The flag is set before closing so close handlers can tell this exit apart; OnClosing
            // opens the new main screen.
            this.Close();

        }

        private void Practice_Exam_Button_Clicl(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// Moves from the first screen to the overview in one of two modes: virtual hides the
        /// explanation and correct-answer panels, and practice shows them.
        /// </summary>
        private void Virtual_Exam_Button_Click(object sender, RoutedEventArgs e)
        {
            // This flag is cleared before the mode check, so it is cleared even when no exam type
            // is picked and the first screen stays up.
            FirstScreen_Check = false;


            if (Virtual_Radio_Button.IsChecked == true)
            {
                Exam_OverView_Grid.Visibility = Visibility.Visible;
                FirstScreen.Visibility = Visibility.Hidden;
                Explaination_Grid.Visibility = Visibility.Hidden;
                Correct_Answer_Grid.Visibility = Visibility.Hidden;
            }
            else if (Practice_Radio_Button.IsChecked == true)
            {
                Exam_OverView_Grid.Visibility = Visibility.Visible;
                FirstScreen.Visibility = Visibility.Hidden;
                Explaination_Grid.Visibility = Visibility.Visible;
                Correct_Answer_Grid.Visibility = Visibility.Visible;
            }
            else
            {
                // With neither radio button checked no grid changes, and the candidate stays on
                // the first screen.
                MaterialMessageBox.Show("Please Select Any Exam type", "Info");
            }
        }

        /// <summary>
        /// Sets up a run of the exam from the saved settings. It chooses the random range, the
        /// total and remaining counts and the first question to load, then resets the labels and
        /// tree and loads that first question. Last, it attaches the one-second timer, which starts
        /// only while the quiz grid is visible.
        /// </summary>
        public void InitializeQuiz()
        {


            // Show_Pause_Button is read the way the settings handler wrote it: 1 hides the pause
            // button.
            if (Show_Pause_Button == 1)
            {
                Pause_Button.Visibility = Visibility.Hidden;
            }
            else
            {
                Pause_Button.Visibility = Visibility.Visible;
            }


            Previous_Button.IsEnabled = false;
            // check holds the number of the first question to load in sequential mode; it stays 1
            // unless a range sets it.
            int check = 1;
            // Both ranges at 0 means no range was chosen, so the random order covers 1 up to the
            // current total_Question.
            if (Properties.Settings.Default.Question_Range1 == 0 && Properties.Settings.Default.Question_Range2 == 0)
            {
                HelperVariables.RandomMinRange = 1;
                HelperVariables.RandomMaxRange = total_Question;
                RandomOrder.Customize_Random(HelperVariables.RandomMinRange, HelperVariables.RandomMaxRange);
            }
            else
            {
                HelperVariables.RandomMinRange = Properties.Settings.Default.Question_Range1;
                HelperVariables.RandomMaxRange = Properties.Settings.Default.Question_Range2;
                // With a range, the first question in sequential order is Range1, for example 10
                // for the range 10 to 20.
                check = Properties.Settings.Default.Question_Range1;
                RandomOrder.Customize_Random(HelperVariables.RandomMinRange, HelperVariables.RandomMaxRange);
            }
            // time is the number of seconds left; each tick takes one off.
            time = Properties.Settings.Default.Timer;
            //This is used to set the total number of Question in a exam to be taken
            if (Properties.Settings.Default.TotalQuestion_to_be_Taken == 0)
            {
                //It will Set Questions From Entire Set
                GetQuestionCount();
                // One question is on screen, so 20 questions leave 19 remaining.
                rem_questions = total_Question - 1;
                Remaining_Questions_Text_block.Text = rem_questions.ToString();
            }
            else
            {
                // check is 0 only when Range1 is 0 while Range2 is not, because both at 0 leave it
                // at 1.
                if (check == 0)
                {
                    Total_Question_TextBlock.Text = Properties.Settings.Default.TotalQuestion_to_be_Taken.ToString();
                    total_Question = Properties.Settings.Default.TotalQuestion_to_be_Taken;
                    rem_questions = total_Question - 1;
                    Remaining_Questions_Text_block.Text = rem_questions.ToString();
                    // In this case the random order is rebuilt over 1 up to the count, replacing
                    // the range set above.
                    RandomOrder.Customize_Random(1, Properties.Settings.Default.TotalQuestion_to_be_Taken);
                }
                else
                {
                    // a is one less than the number of questions in the range: Range1 10 and
                    // Range2 20 give a = 10, and the label and total_Question hold 11.
                    int a = Properties.Settings.Default.Question_Range2 - Properties.Settings.Default.Question_Range1;
                    Total_Question_TextBlock.Text = (a + 1).ToString();
                    total_Question = a + 1;
                    rem_questions = total_Question - 1;
                    // Sequential mode starts counting from Range1, so Questions_Counter is an
                    // absolute question number rather than a position within the exam.
                    Questions_Counter = Properties.Settings.Default.Question_Range1;
                    Remaining_Questions_Text_block.Text = rem_questions.ToString();
                }
            }
            //To Reset Question count to 0
            total_Question_Label.Text = "Of   " + Total_Question_TextBlock.Text.ToString() + "  Marked  " + Marked_Questions;
            // The labels show whatever Display_Counter holds at this point, and Next raises it by
            // one per question.
            Current_Question_Label.Text = Display_Counter.ToString();
            Question_No_TextBlock.Text = "Q " + Display_Counter + ")";
            // The tree is built after every branch has fixed total_Question, so it gets the final
            // count.
            InitializeTreeViewer(total_Question, HelperVariables.PaperName);
            //Reset the Previous_Button Status;
            Previous_Button.IsEnabled = false;
            // Options that the question loaded at window load collapsed are shown again.
            Reset_Buttons();
            //Below two line are very necessary don't remove it.Otherwise exam won't started
            if (Properties.Settings.Default.IsRnadom.Equals("1"))
            {
                // Next stores answers under Questions_Counter, so it has to name the same question
                // that is loaded here from the current Display_Counter.
                RetrieveQuestions(RandomOrder.GetRandomValue(Display_Counter));
                Questions_Counter = RandomOrder.GetRandomValue(Display_Counter);
            }
            else
            {
                // In sequential mode the first question is check: 1, or Range1 when a range is
                // set.
                RetrieveQuestions(check);
            }
            //Here Starts the watch of time
            // Removing the handler before adding it keeps it attached once, although InitializeQuiz
            // runs at window load and again on Begin.
            dispatcherTimer.Tick -= dispatcherTimer_Tick;
            dispatcherTimer.Tick += dispatcherTimer_Tick;
            // A one-second interval makes each tick worth exactly one second of time.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            // Quiz_Grid is hidden at window load and shown by Begin, so the clock runs from Begin.
            if (Quiz_Grid.Visibility == Visibility.Visible)
                dispatcherTimer.Start();
        }


        //To Display Time in Timer_TextBlock
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // One second is taken off before splitting, so 3725 becomes 3724, shown as 1 hour, 2
            // minutes and 4 seconds, "01:02:04".
            time = time - 1; int hour;
            int min; int sec;
            hour = time / 3600;
            min = (time % 3600) / 60;
            sec = (time % 3600) % 60;
            // For the last nine seconds the clock text flashes, red on even seconds and white on
            // odd ones.
            if (time < 10)
            {
                if (time % 2 == 0)
                {

                    Timer_TextBlock.Foreground = Brushes.Red;
                }
                else
                {
                    Timer_TextBlock.Foreground = Brushes.White;
                }
            }
            // At zero the exam ends with no confirmation: the answer on screen is saved and the
            // result is finalized.
            if (time == 0)
            {
                // Stopped before the box: it is modal, and the timer would tick on below zero under it.
                dispatcherTimer.Stop();
                // The clock reads zero before GetFinalizeResult works out the time used from it.
                Timer_TextBlock.Text = "00:00:00";
                MaterialMessageBox.Show("Finished", "Time`s Up!");
                // The current answer goes through the same save path that End paper uses, before
                // the result is worked out.
                NextButtonLogicForTreeViewNavigation();
                GetFinalizeResult();
            }
            // Each part is padded to two digits, so 5 shows as "05"; hours of 100 or more show all
            // their digits.
            var Hours = (hour < 10) ? "0" + (hour).ToString() : (hour).ToString();
            var Minutes = (min < 10) ? "0" + (min).ToString() : (min).ToString();
            var Seconds = (sec < 10) ? "0" + (sec).ToString() : (sec).ToString();
            Timer_TextBlock.Text = Hours + ":" + Minutes + ":" + Seconds;


        }
    }
}
