/*
 * Runs a WPF quiz window that steps through questions, keeping the question number
 * (Questions_Counter) separate from the on-screen position (Display_Counter) so that random order
 * can map a position to a question. The Previous handler first calls the Next handler to record
 * the current answer. It then picks the earlier question, either one number back or from
 * RandomOrder for the previous position, loads it with RetrieveQuestions and refreshes the labels
 * and the Previous button. Flags such as NEXT_BUTTON_DOWN and IsPreviousClicked are state shared
 * between the handlers.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Windows;
using System.Drawing.Printing;
using System.Windows.Media.Animation;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using BespokeFusion;

namespace JalraTro
{
    public partial class QuizWindow : Window
    {
        [DllImport("user32.dll", SetLastError = true)]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        private int rem_questions = 1;

        /// <summary>
        /// Win32 index for reading or writing a window's style through GetWindowLong and
        /// SetWindowLong.
        /// </summary>
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Win32 style bit that gives a window its system menu in the title bar.
        /// </summary>
        private const int WS_SYSMENU = 0x80000;
        private int time;
        Randoms RandomOrder;
        /// <summary>
        /// DispatcherTimer ticks are raised on the UI thread, so a tick handler can touch controls
        /// directly.
        /// </summary>
        DispatcherTimer dispatcherTimer = new DispatcherTimer();
        List<string> QuestionsArrayList = new List<string>();
        List<string> QidArrayList = new List<string>();
        List<string> AnswerArrayList = new List<string>();
        List<string> CorrectAnswersArray = new List<string>();
        List<string> IsTrue_False = new List<string>();
        private string _Paper_Name = "";
        private string _Paper_Title = "";
        private int Questions_Counter = 1;
        private int Display_Counter = 1;
        private int Question_Of_Question = 1;
        private int total_Question;
        int backclick;
        int previous_Question_Counter;
        private List<int> Indexes = new List<int>();
        private List<int> RealQNo = new List<int>();
        private int Marked_Questions;

        private int IsComingBack_FromMarkedReview_Questions;
        /// <summary>
        /// Static, so one value is shared by every QuizWindow instance in the process.
        /// </summary>
        static int Show_Pause_Button;
        int TotalQuestionInPaper;
        private bool Button_Exit;
        private bool End_Exam_Confirmed;
        private bool NEXT_BUTTON_DOWN;
        private bool IsPreviousClicked;
        private string Global_Correct_Answer_Text = "";
        bool markPreviously;
        private bool Retrieve_Question_Initials;
        private int previous_Click_Checker;
        private string SelectedGrid = "";
        TreeViewItem[] _ChildItems;
        private int TreeView_Selected_Index;
        private bool Second_Screen_Check;
        private bool IsTreeViewItemClick;
        /// <summary>
        /// Matches a src="..." attribute and captures the text between the quotes in group 1.
        /// </summary>
        private string pattern = @"src=""([^""]*)""";
        private int TreeViewMouseLeftDownClickOnce;
        private string qid;
        private int Pause_Play;
        private int id;
        private List<int> SummaryQid = new List<int>();
        private bool FirstScreen_Check;

        public QuizWindow()
        {
            InitializeComponent();
            // Previous_Button_Click uses RandomOrder when random order is switched on.
            RandomOrder = new Randoms();

        }

       

        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {


        }

        private void Previous_Button_Click(object sender, RoutedEventArgs e)
        {
            NEXT_BUTTON_DOWN = true;
            // Once the exam end is confirmed, Previous only disables itself and loads nothing.
            if (End_Exam_Confirmed)
            {
                Previous_Button.IsEnabled = false;
            }
            else
            {
                IsPreviousClicked = true;
                // The Next handler runs first with IsPreviousClicked still true, so it stores the
                // answer without moving on or opening the summary, on the last question too.
                Next_Button_Click(sender, e);
                Reset_Buttons();

                // The setting holds text, so random order is on only when it is exactly "1".
                if (Properties.Settings.Default.IsRnadom.Equals("1"))
                {
                    Reset_Buttons();
                    // In random order, the question number comes from RandomOrder, keyed on the display
                    // position one step back.
                    Questions_Counter = RandomOrder.GetRandomValue(Display_Counter - 1);
                    RetrieveQuestions(Questions_Counter);
                }

                else
                {
                    // Clamps at the first question, so 1 stays 1 instead of becoming 0.
                    Questions_Counter = (Questions_Counter - 1) < 1 ? 1 : (Questions_Counter - 1);
                }
                RetrieveQuestions(Questions_Counter);
                // The checkbox now shows the newly loaded question's state, so this records that
                // the question was already marked.
                if (Mark_for_review_check_box.IsChecked == true)
                {
                    markPreviously = true;
                }
                // Same clamp for the on-screen position, so 3 becomes 2 and 1 stays 1.
                Display_Counter = (Display_Counter - 1) < 1 ? 1 : (Display_Counter - 1);
                Current_Question_Label.Text = Display_Counter.ToString();
                Question_No_TextBlock.Text = "Q " + Display_Counter + ")";
                // Previous stays usable only while there is an earlier position, so at position 1
                // it is disabled.
                if (Display_Counter > 1)
                {
                    Previous_Button.IsEnabled = true;
                }
                else
                {
                    Previous_Button.IsEnabled = false;
                }

            }
            // Cleared after both branches so later Next clicks advance normally.
            IsPreviousClicked = false;
        }
    }
}
