/*
 * Runs the end of an exam and its review screens inside the quiz window. One part removes a
 * question's mark from the MarkedAnswers table and captures a grid as a JPEG that is saved under
 * Results and sent to a printer. The other part fills the marked-question, summary and
 * result-review data grids from vegito.sqlite and loads a question back into the quiz view when a
 * row is clicked. The grid builders and the row handlers share list fields such as
 * QuestionsArrayList, AnswerArrayList and SummaryQid, so ShowSummary has to fill SummaryQid before
 * the summary grid's selection handler can look a row up. Small handlers cover pausing the timer,
 * the question-count boxes, option clicks and the close prompt, which chooses between building the
 * summary and going straight back to MainScreen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Media;
using System.Data.SQLite;
using BespokeFusion;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Drawing.Printing;
using System.Drawing;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Text;
using System.Media;
using Control = System.Windows.Controls.Control;

namespace JalraTro
{
    public partial class QuizWindow : Window
    {
        /// <summary>
        /// Removes the marked Question after Review
        /// </summary>
        void RemoveMarkedQuestionOnceItReview(int Questions_Counter)
        {
            // Each call opens its own connection with the same connection string the grid builders
            // use, so nothing is shared between calls.
            try
            {
                // The boolean argument makes the connection parse the string as a DataSource-style
                // connection string.
                SQLiteConnection sqliteConnection = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                sqliteConnection.Open();


                // Every MarkedAnswers row with this QuestionId is deleted. If no row matches,
                // nothing changes and no error is raised.
                SQLiteCommand command = new SQLiteCommand("delete from MarkedAnswers where QuestionId=@qid", sqliteConnection);
                command.Parameters.AddWithValue("@qid", Questions_Counter);
                // ExecuteReader runs the DELETE. The reader it returns has no rows and is closed
                // at once, before the connection.
                SQLiteDataReader sqlite_datareader = command.ExecuteReader();
                sqlite_datareader.Close();
                sqliteConnection.Close();

                
            }
            catch (Exception ex)
            {


                // Failures are only logged, so the caller cannot tell whether the mark was
                // removed.
                Logger.WriteLog("Exception in StoreResult .. { " + ex + " }");
            }
        }


        /// <summary>
        /// Print Result of Exam Result on Print Click Event
        /// </summary>
             private void Result_Grid_Print_Click(object sender, RoutedEventArgs e)
        {
            // Any exception from capturing, saving or printing the image is logged, and the user
            // sees one generic error box.
            try
            {
                // Grid_For_Printing is the element that is captured and printed.
                PrintCharts(Grid_For_Printing);
            }
            catch (Exception Ex)
            {
                Logger.WriteLog("Error in Printing { " + Ex + " }");
                MaterialMessageBox.ShowError("Printing Failed!");

            }
        }



        public void PrintFunction()
        {
    }
        /// <summary>
        /// Helper function to print charts in a separate grid
        /// </summary>
        private void PrintCharts(Grid grid)
        {
            // The folder is Results under the application's base directory. The trailing backslash
            // is harmless because Path.Combine adds the file name after it.
            string path = System.IO.Path.Combine(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory)) + "\\Results\\";

            // Check directory exists
            if (!File.Exists(path))
            {
                // Directory.CreateDirectory returns without error when the folder already exists.
                Directory.CreateDirectory(path);
            }

            // Every print uses the same file name, so each run replaces the previous capture.
            string filename = System.IO.Path.Combine(path, "ExamResult.jpg");

            // Get byte[] from your Grid object
            var screenShotsource = GetScreenShot(grid, scale: 1, quality: 90);
            // FileMode.Create truncates an existing ExamResult.jpg before the new bytes are
            // written.
            var fs = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
            var bw = new BinaryWriter(fs);
            bw.Write(screenShotsource);
            // Closing the writer also closes the FileStream, so the file is complete and unlocked
            // before Image.FromFile opens it in the page handler.
            bw.Close();

            PrintDocument printDocument = new PrintDocument();

            // The handler runs once for each page printed. It never sets HasMorePages, so the job
            // is a single page with the image at its top-left corner.
            printDocument.PrintPage += (printSender, printE) =>
            {


                // The image is read back from disk rather than from the byte array, and it is
                // disposed as soon as it has been drawn.
                using (System.Drawing.Image img = System.Drawing.Image.FromFile(filename))
                {
                    printE.Graphics.DrawImageUnscaled(img, new System.Drawing.Point(0, 0));
                }
            };


            // The printer chosen in the WPF dialog is passed on to the PrintDocument.
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            // ShowDialog returns a nullable bool. Cancel or closing the dialog gives false, so
            // nothing is printed, but the JPEG has already been written.
            if (printDialog.ShowDialog() == true)
            {
                // The full name of the print queue chosen in the WPF dialog is used as the
                // System.Drawing printer name.
                printDocument.PrinterSettings.PrinterName = printDialog.PrintQueue.FullName;
                printDocument.Print();
            }
        }
        /// <summary>
        /// Renders the element at its current RenderSize, multiplied by scale, into a 96 DPI
        /// Pbgra32 bitmap and returns it JPEG-encoded at the given quality. For example, an 800 by
        /// 600 grid at scale 0.5 gives a 400 by 300 image. The element must already be laid out. A
        /// zero width or height produces a zero-sized bitmap, which RenderTargetBitmap rejects, and
        /// the exception reaches the caller's catch.
        /// </summary>
        public byte[] GetScreenShot(UIElement source, double scale, int quality)
        {
            double actualHeight = source.RenderSize.Height;
            double actualWidth = source.RenderSize.Width;

            double renderHeight = actualHeight * scale;
            double renderWidth = actualWidth * scale;

            // The casts to int drop fractions, so a width of 800.6 becomes an 800-pixel bitmap.
            RenderTargetBitmap renderTarget = new RenderTargetBitmap((int)renderWidth, (int)renderHeight, 96, 96, PixelFormats.Pbgra32);
            // Painting through a VisualBrush onto a fresh DrawingVisual draws the element at the
            // origin, whatever its position in the window.
            VisualBrush sourceBrush = new VisualBrush(source);

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            using (drawingContext)
            {
                // The scale is pushed before drawing, so the rectangle can be given in unscaled
                // element units and still fill the scaled bitmap.
                drawingContext.PushTransform(new ScaleTransform(scale, scale));
                drawingContext.DrawRectangle(sourceBrush, null, new Rect(new System.Windows.Point(0, 0), new System.Windows.Point(actualWidth, actualHeight)));
            }
            // Rendering happens after the using block has closed the DrawingContext, because the
            // drawing content is only committed when the context closes.
            renderTarget.Render(drawingVisual);



            JpegBitmapEncoder jpgEncoder = new JpegBitmapEncoder();
            // JpegBitmapEncoder accepts quality levels from 1 to 100.
            jpgEncoder.QualityLevel = quality;
            jpgEncoder.Frames.Add(BitmapFrame.Create(renderTarget));

            Byte[] _imageArray;

            using (MemoryStream outputStream = new MemoryStream())
            {
                // Encoding goes to a MemoryStream, so the caller receives the bytes and decides
                // where they are written.
                jpgEncoder.Save(outputStream);
                _imageArray = outputStream.ToArray();
            }

            return _imageArray;
        }



        /// <summary>
        /// Shows the Questions that are marked for Review
        /// </summary>
        private void ReviewMarked_Button_Click(object sender, RoutedEventArgs e)
        {
            // A row loads another question, so the answer on screen is stored first.
            NextButtonLogicForTreeViewNavigation();
            // Clearing DataContext drops the old binding before the marked list is rebuilt.
            DataGrid_MarkedQuestions.DataContext = null;
            DataGrid_MarkedQuestions.DataContext = null;
            DataGrid_MarkedQuestions.DataContext = null;
            DataGrid_MarkedQuestions.DataContext = null;

            // The question tree is hidden while the marked list is shown, and the Go and Back
            // handlers show it again.
            TreeViewer.Visibility = Visibility.Hidden;
            
            // ShowMarkedQuestions runs before the panel becomes visible, so the grid is already
            // bound when it appears.
            ShowMarkedQuestions();
            ShowMarkedQuestions();
            MarkedQuestionGrid.Visibility = Visibility.Visible;
        }

        //////*********** MARKED GRID CLOSE BUTTON *********///////
        private void MarkedGridGoButton_Event(object sender, RoutedEventArgs e)
        {
            
            // Closes the marked list without loading a question and returns to the question tree.
            MarkedQuestionGrid.Visibility = Visibility.Hidden;
            TreeViewer.Visibility = Visibility.Visible;


        }


        /// <summary>
        /// Same visibility switch as the Go handler: the marked list is hidden and the question
        /// tree shown again.
        /// </summary>
        private void MarkedGridbackButton_Event(object sender, RoutedEventArgs e)
        {

            MarkedQuestionGrid.Visibility = Visibility.Hidden;
            TreeViewer.Visibility = Visibility.Visible;



        }


        /// <summary>
        /// Clicking Marked for Review Answers Grid
        /// </summary>
        private void DataGrid_Marked_For_Review_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Loads the clicked marked question into the quiz view. The selected row index looks
            // up both lists: Indexes gives the number shown to the user and RealQNo the QuestionId
            // to load, so both must be in the grid's row order. For example, if row 2 has
            // Indexes[2] = 7, the label shows "Q 7)".
            try
            {
                var selectedItem = DataGrid_MarkedQuestions.SelectedItem;
                var cell1 = DataGrid_MarkedQuestions.SelectedCells[0];
                // The grid's column order is assumed: cell 0 holds the question id and cell 2 the
                // question text. SelectedCells is empty when the selection is cleared, for example
                // after the DataContext reset, and the resulting exception is caught and logged
                // before the reset below touches the question on screen.
                qid = ((cell1.Column.GetCellContent(selectedItem) as TextBlock).Text);

                var cell2 = DataGrid_MarkedQuestions.SelectedCells[2];
                  var Questions = ((cell2.Column.GetCellContent(selectedItem) as TextBlock).Text);
                // Reset_Buttons clears the state of the previous question before the new one is
                // set up.
                Reset_Buttons();
                           
                int index = DataGrid_MarkedQuestions.SelectedIndex;
                    
                    Display_Counter = Indexes[index];
                    Current_Question_Label.Text = Display_Counter.ToString();
                    Question_No_TextBlock.Text = "Q " + Display_Counter + ")";

                    // Previous is disabled only when the displayed number is 1, so there is
                    // nothing before the first question.
                    if (Current_Question_Label.Text.ToString().Equals("1"))
                    {
                        Previous_Button.IsEnabled = false;
                    }
                    else
                    {
                        Previous_Button.IsEnabled = true;
                    }


                    IsComingBack_FromMarkedReview_Questions = 1;

                    // Questions opened from this list come from the marked set, so the review box
                    // is ticked before the question loads.
                    Mark_for_review_check_box.IsChecked = true;
                    // The question is loaded before Questions_Counter is updated, so
                    // RetrieveQuestions gets its id from the argument rather than from the field.
                    RetrieveQuestions(RealQNo[index]);
                    Questions_Counter = RealQNo[index];
                    // After a successful load the list closes and the tree shows again. If an
                    // exception occurs earlier, the list stays open.
                    MarkedQuestionGrid.Visibility = Visibility.Hidden;
                    TreeViewer.Visibility = Visibility.Visible;

            }
            catch (Exception Ex)
            {
                Logger.WriteLog("Exception in Getting values from DatagRID MarkedReviewGrid  { " + Ex + " }");

            }
        }

        private void pause_button_click(object sender, MouseButtonEventArgs e)
        {
            // Pause_Play toggles between 1 (paused) and 0 (running). A click on a paused exam
            // restarts the timer, shows the pause icon and hides the overlay. Otherwise it stops
            // the timer, shows the play icon and covers the quiz with PauseGrid. Any exception is
            // swallowed, and the flag then keeps its old value.
            try
            {

                if (Pause_Play == 1)
                {

                    dispatcherTimer.Start();

                    // The icon URI is relative, so it is resolved against the application's
                    // resources.
                    Pause_Button.Source = new BitmapImage(new Uri(@"/Pics/Pause.png", UriKind.Relative));
                    PauseGrid.Visibility = Visibility.Hidden;
                    Pause_Play = 0;
                }
                else
                {
                    dispatcherTimer.Stop();
                    Pause_Button.Source = new BitmapImage(new Uri(@"/Pics/play.png", UriKind.Relative));
                    PauseGrid.Visibility = Visibility.Visible;
                    Pause_Play = 1;

                }
            }
            catch (Exception)
            {

            }
        }


        private void ranges_cehck_chekd(object sender, RoutedEventArgs e)
        {
            // Choosing a range enables both bound boxes and disables the total box, so only one
            // way of picking questions can be edited at a time.
            Question_Range1_Textbox.IsEnabled = true;
            Question_Range2_Textbox.IsEnabled = true;
            Total_Quesiton_Textbox.IsEnabled = false;
        }
        private void TotalQuestionChecked(object sender, RoutedEventArgs e)
        {
          
        }
        /// <summary>
        /// Closing without a prompt happens when either setup screen has loaded, since both screen
        /// flags must be false for the prompt path. The window then closes and a new MainScreen is
        /// shown. During the exam, if Button_Exit is false, the timer stops and the user is asked
        /// to confirm. When Button_Exit is true, the close goes ahead with no prompt and no new
        /// MainScreen.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (FirstScreen_Check == false && Second_Screen_Check==false)
            {
                if (Button_Exit == false)
                {
                    dispatcherTimer.Stop();
                    // The result is compared by its string form, so only a result whose text is
                    // "OK" counts as confirmation.
                    var result = BespokeFusion.MaterialMessageBox.ShowWithCancel("Are you sure you want to exit?", "JalraTro");

                    if (result.ToString().Equals("OK"))
                    {
                        // On OK the summary is built into this window just before it closes. The
                        // main screen that started the exam stays hidden, so a new one is shown.
                        ShowSummary();
                        e.Cancel = false;
                        new MainScreen().Show();

                        
                    }
                    else
                    {
                        // When the user backs out, the timer is restarted and the close is
                        // cancelled, so the exam continues where it stopped.
                        dispatcherTimer.Start();
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                e.Cancel = false;
                new MainScreen().Show();




            }



        }

        private void Take_Question_From_Range_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking the range option switches back to the total count: the total box is
            // enabled and both bounds are disabled.
            Total_Quesiton_Textbox.IsEnabled = true;
            Question_Range1_Textbox.IsEnabled = false;
            Question_Range2_Textbox.IsEnabled = false;
        }

        private void Take_Question_From_Entire_Exam_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking the whole-exam option enables the range bounds and disables the total
            // box, the same as checking the range option.
            Question_Range1_Textbox.IsEnabled = true;
            Question_Range2_Textbox.IsEnabled = true;
            Total_Quesiton_Textbox.IsEnabled = false;
        }

        private void total_Question_Text_Changin(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Every edit clamps the values to the paper's question count. The total must be
                // from 1 to that count, and range bounds must be from 0 to that count. A box with
                // empty or non-numeric text is skipped, and the others are still checked.
                if (int.TryParse(Total_Quesiton_Textbox.Text, out int total) && (total > TotalQuestionInPaper || total <= 0))
                {
                    // With a 50-question paper, typing 75 or 0 into the total box sets it to 50.
                    // Setting Text raises this handler again, but 50 passes the check, so it stops
                    // there.
                    Total_Quesiton_Textbox.Text = (TotalQuestionInPaper).ToString();
                }
                if (int.TryParse(Question_Range1_Textbox.Text, out int range1) && (range1 > TotalQuestionInPaper || range1 < 0))
                {
                    // An out-of-range bound is replaced with the paper's question count, not with
                    // 0, so a bound above the count becomes the last question.
                    Question_Range1_Textbox.Text = (TotalQuestionInPaper).ToString();
                }
                if (int.TryParse(Question_Range2_Textbox.Text, out int range2) && (range2 > TotalQuestionInPaper || range2 < 0))
                {
                    Question_Range2_Textbox.Text = (TotalQuestionInPaper).ToString();
                }
            }
            catch (Exception)
            { }
        }

        private void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {
            // This is a PreviewTextInput handler. Marking the event handled rejects any typed text
            // that contains a character other than 0–9, so "5" gets through and "a" or "-" does
            // not.
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
        }


        private void CorrectAnswerExpanded(object sender, RoutedEventArgs e)
        {
            // Opening one expander collapses the other, so the correct answer and the explanation
            // are never open together.
            Correct_Answer_Grid.IsExpanded = true;
            Explaination_Grid.IsExpanded = false;
        }

        private void ShowAnswer_Expended(object sender, RoutedEventArgs e)
        {
            Correct_Answer_Grid.IsExpanded = false;
            Explaination_Grid.IsExpanded = true;
        }
        //----****** OPTION 1 CLICK ***---------//
        private void opt_1_down(object sender, MouseButtonEventArgs e)
        {
            // A click anywhere on option A's area selects its radio button, not just a click on
            // the button itself. The other three handlers do the same for B, C and D.
            Option_A_Radio_button.IsChecked = true;


        }

        //----****** OPTION 2 CLICK ***---------//
        private void opt_2_down(object sender, MouseButtonEventArgs e)
        {
            Option_B_Radio_button.IsChecked = true;


        }

        //----****** OPTION 3 CLICK ***---------//
        private void opt_3_down(object sender, MouseButtonEventArgs e)
        {
            Option_C_Radio_button.IsChecked = true;


        }

        //----****** OPTION 4 CLICK ***---------//
        private void opt_4_down(object sender, MouseButtonEventArgs e)
        {
            Option_D_Radio_button.IsChecked = true;


        }

        //----****** OPTION 1 CLICK ***---------//
        private void opt_1C_down(object sender, MouseButtonEventArgs e)
        {
            // A click on option A's area toggles its checkbox. Only a value of true counts as
            // ticked, so an unticked or indeterminate box becomes ticked. The B, C and D handlers
            // below work the same way.
            try
            {


                if (Option_A_CheckBox_button1.IsChecked == true)
                {
                    Option_A_CheckBox_button1.IsChecked = false;
                }
                else
                {
                    Option_A_CheckBox_button1.IsChecked = true;
                }
            }
            catch
            {

            }

        }

        //----****** OPTION 2 CLICK ***---------//
        private void opt_2C_down(object sender, MouseButtonEventArgs e)
        {
            try
            {

                if (Option_B_CheckBox_button1.IsChecked == true)
                {
                    Option_B_CheckBox_button1.IsChecked = false;
                }
                else
                {
                    Option_B_CheckBox_button1.IsChecked = true;
                }
            }
            catch
            {

            }

        }

        //----****** OPTION 3 CLICK ***---------//
        private void opt_3C_down(object sender, MouseButtonEventArgs e)
        {
            try

            {

                if (Option_C_CheckBox_button1.IsChecked == true)
                {
                    Option_C_CheckBox_button1.IsChecked = false;
                }
                else
                {
                    Option_C_CheckBox_button1.IsChecked = true;
                }
            }
            catch
            {

            }

        }

        //----****** OPTION 4 CLICK ***---------//
        private void opt_4C_down(object sender, MouseButtonEventArgs e)
        {
            try
            {

                if (Option_D_CheckBox_button1.IsChecked == true)
                {
                    Option_D_CheckBox_button1.IsChecked = false;
                }
                else
                {
                    Option_D_CheckBox_button1.IsChecked = true;
                }
            }
            catch
            {

            }

        }


        private void First_Screen_Radio_Buttons(object sender, RoutedEventArgs e)
        {

            // Next on the first screen stays disabled until one of its radio buttons is checked.
            Next_Button_First_Screen.IsEnabled = true;
        }
     


        private void Review_Grid_Print_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the binding first means the grid shows nothing rather than old rows if
            // ShowOverAllResult fails before it rebinds.
            ReviewDataGrid_Questions.DataContext = null;
            ShowOverAllResult();

        }
        void ShowOverAllResult()
        {
            SQLiteConnection sqliteConnection = null;
            // Builds the result review table. The first query reads the id, text and correct
            // option of each answered question on the current paper. The second reads the stored
            // answers from Result. The rows are joined by position into a four-column DataTable
            // bound to ReviewDataGrid_Questions, and the connection is closed in the finally block
            // even if an exception occurs.
            try
            {
                Timer_TextBlock.Visibility = Visibility.Hidden;
                QidArrayList.Clear();
                QuestionsArrayList.Clear();
                CorrectAnswersArray.Clear();
                sqliteConnection = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                sqliteConnection.Open();

                // Only questions that have a Result row and belong to HelperVariables.PaperID are
                // listed.
                SQLiteCommand cmd = new SQLiteCommand("select Questions.QuestionId,Question,CorrectAnswerOpt from Questions where QuestionId in (Select QuestionId from Result) and Paperid=@PID", sqliteConnection);
                cmd.Parameters.AddWithValue("@PID", HelperVariables.PaperID);
                SQLiteDataReader reader = cmd.ExecuteReader();
                string MyOptions = "";
                while (reader.Read())
                {

                    QidArrayList.Add(reader.GetInt32(0).ToString());
                    // Each Ç in the stored text is turned back into an apostrophe before display.
                    // The option and answer text elsewhere in this file is handled the same way.
                    QuestionsArrayList.Add(reader.GetString(1).Replace("Ç", "'"));
                    MyOptions = reader.GetString(2).Replace("Ç", "'");
                    if (MyOptions.ToString().Contains(','))
                    {
                        string s = "";
                        // A multi-answer key is shown one option per line: "A,C" becomes "A\nC\n",
                        // with a trailing newline.
                        string[] splits = MyOptions.ToString().Split(',');
                        for (int hh = 0; hh < splits.Length; hh++)
                        {
                            s = s + splits[hh] + "\n";
                        }
                        // CorrectAnswersArray is cleared above, so row i reads this run's values.
                        CorrectAnswersArray.Add(s);
                    }
                    else
                    {
                        CorrectAnswersArray.Add(MyOptions);
                    }
                }
                reader.Close();

                AnswerArrayList.Clear();

                SQLiteCommand sqlite_cmd2;
                sqlite_cmd2 = sqliteConnection.CreateCommand();
                // Every Result row is read, ordered by QuestionId, with no paper filter.
                sqlite_cmd2.CommandText = "select SelectAnswer from Result order by QuestionId";
                SQLiteDataReader sqlite_datareader2;
                sqlite_datareader2 = sqlite_cmd2.ExecuteReader();

                string selectedAnswer = string.Empty;
                while (sqlite_datareader2.Read())
                {
                  
                    // A stored "0" or "00" means the question was left unanswered. Only other
                    // values are reformatted.
                    if (sqlite_datareader2.GetString(0).Equals("00") || sqlite_datareader2.GetString(0).Equals("0"))
                    {
                        AnswerArrayList.Add("Not Answered");
                    }
                    else
                    {
                        selectedAnswer = sqlite_datareader2.GetString(0);

                        if (selectedAnswer.ToString().Contains(','))
                        {
                            string s = "";
                            // Selected answers get the same treatment as correct answers, so "B,D"
                            // becomes "B\nD\n".
                            string[] splits = selectedAnswer.ToString().Split(',');
                            for (int hh = 0; hh < splits.Length; hh++)
                            {
                                s = s + splits[hh] + "\n";
                            }
                            selectedAnswer = s;
                        }
                        AnswerArrayList.Add(selectedAnswer);
                        }
                    }
                sqlite_datareader2.Close();

                System.Data.DataTable table = new System.Data.DataTable();
                table.Columns.Add("No");
                table.Columns.Add("Questions");
                table.Columns.Add("Selected Answer");
                table.Columns.Add("Correct Answer");
                for (int i = 0; i < QuestionsArrayList.Count; i++)
                {
                    // Rows pair by position: question i from the first query, answer i from the
                    // ordered Result read and CorrectAnswersArray[i]. The first query has no ORDER
                    // BY and is filtered by PaperId, while the Result read is ordered by
                    // QuestionId and not filtered, so the lists line up only when both come back
                    // in the same QuestionId order and hold the same count. A shorter answer or
                    // correct-answer list throws here, and the catch below logs it and leaves the
                    // grid empty.
                    object[] row = { (i + 1).ToString(), QuestionsArrayList[i].ToString().Replace("<br>", "\n"), AnswerArrayList[i].ToString().Trim(','),CorrectAnswersArray[i].ToString()};
                    table.Rows.Add(row);
                }
                // Binding the DefaultView lets the grid auto-generate one column per table column,
                // and result_review_auto_generated_columns then styles them.
                ReviewDataGrid_Questions.DataContext = table.DefaultView;
                // The DataTable already holds the row values, so the shared lists can be cleared
                // for the next builder.
                AnswerArrayList.Clear();
                QuestionsArrayList.Clear();
                QidArrayList.Clear();
                IsTrue_False.Clear();
                // On success the review panel replaces both the tree and the result grid. On
                // failure the visibility stays as it was.
                Result_Review_Quesitons.Visibility = Visibility.Visible;


                TreeViewer.Visibility = Visibility.Hidden;
                Examination_Result_Grid.Visibility = Visibility.Hidden;



            }
            catch (Exception Ex)
            {
                Logger.WriteLog("Exception in Showing Result Review { " + Ex + " }");

            }
            finally
            {
                sqliteConnection?.Close();
            }

        }



        /// <summary>
        /// Returns the stored text of the options named by letter in the options string, for this
        /// question on the current paper. The connection passed in must already be open. Letters A
        /// to M map to columns 0 to 12. A comma-separated string such as "A,C" gives
        /// ":textA:textC", with each match prefixed by a colon and appended in A–M order. A single
        /// letter such as "B" gives the bare text of option B. If no Answers row matches, the empty
        /// string is returned.
        /// </summary>
        public string AnswersOnTheBasisOptions(string options, SQLiteConnection con,int Qid)
        {
            string myoptions = "";
            SQLiteCommand cmd = new SQLiteCommand("select [OptionA],[OptionB],[OptionC],[OptionD],[OptionE],[OptionF],[OptionG],[OptionH],[OptionI],[OptionJ],[OptionK],[OptionL],[OptionM] from Answers where QuestionId=@Qid AND PaperId=@Pid", con);
            cmd.Parameters.AddWithValue("@Qid", Qid);
            cmd.Parameters.AddWithValue("@Pid", HelperVariables.PaperID);
            SQLiteDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // The test is Contains on the whole string, so any letter that appears anywhere in
                // options selects its column.
                if (options.ToString().Contains(',')){
                    if (options.Contains("A"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(0).Replace("Ç", "'");
                    }
                    if (options.Contains("B"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(1).Replace("Ç", "'");
                    }
                    if (options.Contains("C"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(2).Replace("Ç", "'");
                    }
                    if (options.Contains("D"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(3).Replace("Ç", "'");
                    }
                    if (options.Contains("E"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(4).Replace("Ç", "'");
                    }
                    if (options.Contains("F"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(5).Replace("Ç", "'");
                    }
                    if (options.Contains("G"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(6).Replace("Ç", "'");
                    }
                    if (options.Contains("H"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(7).Replace("Ç", "'");
                    }
                    if (options.Contains("I"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(8).Replace("Ç", "'");
                    }
                    if (options.Contains("J"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(9).Replace("Ç", "'");
                    }
                    if (options.Contains("K"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(10).Replace("Ç", "'");
                    }
                    if (options.Contains("L"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(11).Replace("Ç", "'");
                    }
                    if (options.Contains("M"))
                    {
                        myoptions = myoptions + ":" + reader.GetString(12).Replace("Ç", "'");
                    }
                }
                else
                {
                    // In the single-option branch each match overwrites the result, so if several
                    // letters appear, the last one in A–M order wins.
                    if (options.Contains("A"))
                    {
                        myoptions = reader.GetString(0).Replace("Ç", "'");
                    }
                    if (options.Contains("B"))
                    {
                        myoptions = reader.GetString(1).Replace("Ç", "'");
                    }
                    if (options.Contains("C"))
                    {
                        myoptions = reader.GetString(2).Replace("Ç", "'");
                    }
                    if (options.Contains("D"))
                    {
                        myoptions = reader.GetString(3).Replace("Ç", "'");
                    }
                    if (options.Contains("E"))
                    {
                        myoptions = reader.GetString(4).Replace("Ç", "'");
                    }
                    if (options.Contains("F"))
                    {
                        myoptions = reader.GetString(5).Replace("Ç", "'");
                    }
                    if (options.Contains("G"))
                    {
                        myoptions = reader.GetString(6).Replace("Ç", "'");
                    }
                    if (options.Contains("H"))
                    {
                        myoptions = reader.GetString(7).Replace("Ç", "'");
                    }
                    if (options.Contains("I"))
                    {
                        myoptions = reader.GetString(8).Replace("Ç", "'");
                    }
                    if (options.Contains("J"))
                    {
                        myoptions = reader.GetString(9).Replace("Ç", "'");
                    }
                    if (options.Contains("K"))
                    {
                        myoptions = reader.GetString(10).Replace("Ç", "'");
                    }
                    if (options.Contains("L"))
                    {
                        myoptions = reader.GetString(11).Replace("Ç", "'");
                    }
                    if (options.Contains("M"))
                    {
                        myoptions = reader.GetString(12).Replace("Ç", "'");
                    }


                }

            }
                    return myoptions;

        }

        private void ReviewGridbackButton_Event(object sender, RoutedEventArgs e)
        {

            // Returns from the result review to the examination result grid.
            Result_Review_Quesitons.Visibility = Visibility.Hidden;

            Examination_Result_Grid.Visibility = Visibility.Visible;

        }

        private void data_grid_auto_generated_columns(object sender, EventArgs e)
        {
            // Called after the marked grid generates its columns. Each text column gets the
            // dataGridStyle resource. If that key is missing, the `as` cast yields null and the
            // column keeps no element style.
            foreach (DataGridColumn column in DataGrid_MarkedQuestions.Columns)
            {
                if (column is DataGridTextColumn)
                {
                    DataGridTextColumn col = column as DataGridTextColumn;
                    col.ElementStyle = DataGrid_MarkedQuestions.Resources["dataGridStyle"] as Style;
                }
            }
        }
        private void result_review_auto_generated_columns(object sender, EventArgs e)
        {
            // Same styling step for the review grid, using the dataGridStyle1 resource.
            foreach (DataGridColumn column in ReviewDataGrid_Questions.Columns)
            {
                if (column is DataGridTextColumn)
                {
                    DataGridTextColumn col = column as DataGridTextColumn;
                    col.ElementStyle = ReviewDataGrid_Questions.Resources["dataGridStyle1"] as Style;
                }
            }
        }



        /// <summary>
        /// Summary Grid
        /// </summary>
        private void Summary_DataGrid_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            // Loads the clicked summary question into the quiz view. SummaryQid, filled by
            // ShowSummary in the same row order as the table, supplies the QuestionId. The Marked
            // column decides whether the review box is ticked.
            try
            {
                var selectedItem = Summary_DataGrid_MarkedQuestions.SelectedItem;
                // Cells 0, 2 and 3 are taken to be No, Questions and Marked. That matches ShowSummary
                // only if a selection covers all the row's cells. A bad index, as when ShowSummary
                // rebinds the grid and no cell is selected, is caught and logged.
                var cell = Summary_DataGrid_MarkedQuestions.SelectedCells[0];
                var qid = ((cell.Column.GetCellContent(selectedItem) as TextBlock).Text);

                var cell2 = Summary_DataGrid_MarkedQuestions.SelectedCells[2];
                var Questions = ((cell2.Column.GetCellContent(selectedItem) as TextBlock).Text);

                var cell3 = Summary_DataGrid_MarkedQuestions.SelectedCells[3];
                var MarkedForReview = ((cell3.Column.GetCellContent(selectedItem) as TextBlock).Text);
                // The question shown before leaves no ticks or hidden options on the one loaded.
                Reset_Buttons();

                if (MarkedForReview.Equals("Marked"))
                {
                    Mark_for_review_check_box.IsChecked = true;
                }
                else
                {
                    Mark_for_review_check_box.IsChecked = false;
                }
                // The No column holds the 1-based row position, so selecting the fourth row (index
                // 3) shows "Q 4)".
                Display_Counter = Convert.ToInt32(qid);
                Current_Question_Label.Text = Display_Counter.ToString(); ;
                Question_No_TextBlock.Text = "Q " + Display_Counter + ")";

                int index = Summary_DataGrid_MarkedQuestions.SelectedIndex;

                // Here Questions_Counter is set before RetrieveQuestions is called, while the
                // marked-list handler sets it afterwards.
                Questions_Counter = SummaryQid[index];
                RetrieveQuestions(SummaryQid[index]);
                // The summary closes and both the quiz and the question tree are shown, since
                // ShowSummary hid both.
                SummaryDataGrid.Visibility = Visibility.Hidden;
                Quiz_Grid.Visibility = Visibility.Visible;
                TreeViewer.Visibility = Visibility.Visible;
            }
            catch (Exception Ex)
            {
                Logger.WriteLog("Exception in Getting values from Summary DataGrid  { " + Ex + " }");
            }
        }
        private void Summary_data_grid_auto_generated_columns(object sender, EventArgs e)
        {
            // Applies the SummaryDataGridStyle resource to each generated text column of the
            // summary grid.
            foreach (DataGridColumn column in Summary_DataGrid_MarkedQuestions.Columns)
            {
                if (column is DataGridTextColumn)
                {
                    DataGridTextColumn col = column as DataGridTextColumn;
                    col.ElementStyle = Summary_DataGrid_MarkedQuestions.Resources["SummaryDataGridStyle"] as Style;
                }
            }
        }


        /// <summary>
        /// Builds the end-of-exam summary. Answered questions on the current paper are read with
        /// their ids, then every Result row ordered by QuestionId. The rows are paired into a No,
        /// Questions, Answered and Marked table. Unlike ShowOverAllResult, the connection is closed
        /// only on the success path.
        /// </summary>
        void ShowSummary()
        {
            try
            {

                QidArrayList.Clear();
                QuestionsArrayList.Clear();
                SummaryQid.Clear();
                SQLiteConnection sqliteConnection = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                sqliteConnection.Open();

                SQLiteCommand cmd = new SQLiteCommand("select Questions.QuestionId,Question from Questions where QuestionId in (Select QuestionId from Result) and Paperid=@PID  ", sqliteConnection);
                cmd.Parameters.AddWithValue("@PID", HelperVariables.PaperID);

                SQLiteDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    QidArrayList.Add(reader.GetInt32(0).ToString());

                    QuestionsArrayList.Add(reader.GetString(1).Replace("Ç", "'"));
                    // SummaryQid is cleared above, so the selection handler's lookup by grid row
                    // matches the table built here.
                    SummaryQid.Add(reader.GetInt32(0));
                }
                reader.Close();

                AnswerArrayList.Clear();

                SQLiteCommand sqlite_cmd2;
                sqlite_cmd2 = sqliteConnection.CreateCommand();
                // A Result row counts as marked only when IsCorrect is exactly "Marked". OPT holds
                // the stored answer.
                sqlite_cmd2.CommandText = "select IsCorrect,OPT from Result ORDER BY QuestionId";
                SQLiteDataReader sqlite_datareader2;
                sqlite_datareader2 = sqlite_cmd2.ExecuteReader();

                List<string> markedreview = new List<string>();
                while (sqlite_datareader2.Read())
                {
                    if (sqlite_datareader2.GetString(0).ToString().Equals("Marked"))
                    {
                        // As in the review table, "0" and "00" are shown as Not Answered, and any
                        // other OPT value is shown unchanged.
                        if (sqlite_datareader2.GetString(1).Equals("00") || sqlite_datareader2.GetString(1).Equals("0"))
                        {
                            AnswerArrayList.Add("Not Answered");
                        }
                        else
                        {
                            AnswerArrayList.Add(sqlite_datareader2.GetString(1));
                        }
                        markedreview.Add("Marked");

                    }
                    else
                    {
                        if (sqlite_datareader2.GetString(1).Equals("00") || sqlite_datareader2.GetString(1).Equals("0"))
                        {
                            AnswerArrayList.Add("Not Answered");
                        }
                        else
                        {
                            AnswerArrayList.Add(sqlite_datareader2.GetString(1));
                        }

                        // Unmarked rows get a single space, which the selection handler compares
                        // against "Marked".
                        markedreview.Add(" ");
                    }
                }
                sqlite_datareader2.Close();
                sqliteConnection.Close();



                System.Data.DataTable table = new System.Data.DataTable();
                table.Columns.Add("No");
                table.Columns.Add("Questions");
                table.Columns.Add("Answered");
                table.Columns.Add("Marked");


                for (int i = 0; i < QuestionsArrayList.Count; i++)
                {
                    // Rows pair by index across QuestionsArrayList, AnswerArrayList and
                    // markedreview. This holds only if the questions query returns rows in the
                    // same QuestionId order as the Result read, which is ordered. Fewer Result
                    // rows than questions throws out of range, and the catch then logs it and
                    // skips the visibility switch and End_Exam_Confirmed.
                    object[] row = { (i + 1).ToString(), QuestionsArrayList[i].ToString().Replace("<br>", ""), AnswerArrayList[i].ToString().Replace("<br>", "").Trim(','),markedreview[i].ToString()};
                    table.Rows.Add(row);
                }
                Summary_DataGrid_MarkedQuestions.DataContext = table.DefaultView;
                AnswerArrayList.Clear();
                QuestionsArrayList.Clear();
                QidArrayList.Clear();
                IsTrue_False.Clear();
                SummaryDataGrid.Visibility = Visibility.Visible;
                Quiz_Grid.Visibility = Visibility.Hidden;
                TreeViewer.Visibility = Visibility.Hidden;
                // End_Exam_Confirmed is set only after the whole table has been built and shown.
                End_Exam_Confirmed = true;
            }
            catch (Exception Ex)
            {
                Logger.WriteLog("Exception in Showing Summary { " + Ex + " }");

            }

        }


        /// <summary>
        /// Show Result based on summary
        /// </summary>
        private void Summary_End_Click(object sender, RoutedEventArgs e)
        {

            // GetFinalizeResult runs before the result grid is shown, so its work is done before
            // the grid appears.
            GetFinalizeResult();
            SummaryDataGrid.Visibility = Visibility.Hidden;
            Examination_Result_Grid.Visibility = Visibility.Visible;
        }

        private void FirstScreenLoaded(object sender, RoutedEventArgs e)
        {
            // Once set, this flag makes OnClosing skip the exit prompt. No code here resets it.
            FirstScreen_Check = true;


        }

        private void SecondScreenLoaded(object sender, RoutedEventArgs e)
        {
            // Like FirstScreen_Check, this flag switches OnClosing to closing straight away and
            // showing MainScreen.
            Second_Screen_Check = true;

        }
    }
}
