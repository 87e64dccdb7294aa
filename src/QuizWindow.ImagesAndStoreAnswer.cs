/*
 * Handles part of the quiz window's interaction: clicking an option's text selects its radio
 * button, the review box can push the quiz to the next question, question and option pictures are
 * loaded from disk into fixed image controls, and the current answer is saved when moving on.
 * SetImage and SetAnswersImage route a file path to one image control, chosen by an index or a
 * short code, and both build the bitmap through ImageSource_FromFile.
 * NextButtonLogicForTreeViewNavigation reads either the checkbox grid or the radio buttons, as
 * chosen by SelectedGrid. It turns the selection into answer strings for StoreResult, and into a
 * marked entry for StoreMarkedQuestions when the review box is ticked. It shares
 * Questions_Counter, Marked_Questions, Retrieve_Question_Initials and
 * IsComingBack_FromMarkedReview_Questions with the rest of the class, and it reads the on-screen
 * controls, so it must run while they still show the question being left.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.Data.SQLite;
using System.Media;
using System.Runtime.Serialization.Formatters.Binary;
using BespokeFusion;
using System.Windows.Media.Imaging;//needed to load images

namespace JalraTro
{
    /// <summary>
    /// Interaction logic for QuizWindow.xaml
    /// </summary>
    public partial class QuizWindow : System.Windows.Window
    {
        /// <summary>
        /// Lets a click on an option's text select the matching radio button for options E to M.
        /// The letter is found by searching the sender's Name for each capital letter in turn,
        /// case-sensitively. The tests are not chained with else, so a name holding several of
        /// those capitals sets each matching button, in E-to-M order.
        /// </summary>
        private void opt_M_down(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // A sender that is not a TextBlock leaves clickedText null, so reading Name throws
                // before any button is set, and the empty catch below absorbs that exception.
                TextBlock clickedText = sender as TextBlock;
                if (clickedText.Name.Contains("E"))
                {
                    Option_E_Radio_button.IsChecked = true;
                }
                if (clickedText.Name.Contains("F"))
                {
                    Option_F_Radio_button.IsChecked = true;
                }
                if (clickedText.Name.Contains("G"))
                {
                    Option_G_Radio_button.IsChecked = true;
                }
                if (clickedText.Name.Contains("H"))
                {
                    Option_H_Radio_button.IsChecked = true;
                }
                if (clickedText.Name.Contains("I"))
                {
                    Option_I_Radio_button.IsChecked = true;
                }
                if (clickedText.Name.Contains("J"))
                {
                    Option_J_Radio_button.IsChecked = true;
                }
                if (clickedText.Name.Contains("K"))
                {
                    Option_K_Radio_button.IsChecked = true;
                }
                if (clickedText.Name.Contains("L"))
                {
                    Option_L_Radio_button.IsChecked = true;
                }
                if (clickedText.Name.Contains("M"))
                {
                    Option_M_Radio_button.IsChecked = true;
                }
            }
            catch { }
        }


        private void opt_E_down(object sender, MouseButtonEventArgs e)
        {
            
        }

        private void Mark_Review_Check_Changed(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// When this handler runs and the review box is not cleared, it forwards its own sender and
        /// args to Next_Button_Click. The test is != false, so an indeterminate (null) box advances
        /// just as a ticked one does.
        /// </summary>
        private void Mark_Review_Check_Box_Check_Change_Event(object sender, RoutedEventArgs e)
        {
            if (Mark_for_review_check_box.IsChecked != false)
                Next_Button_Click(sender, e);
        }

        private void Mark_For_Review_Check_Change_Event(object sender, RoutedEventArgs e)
        {
            
        }

        #region Images path index 

        /// <summary>
        /// Shows a question picture in one of ten viewers, chosen by a zero-based index. Index 0
        /// fills Question_ImageViewer, 1 fills Question_ImageViewer2, and so on up to 9 for
        /// Question_ImageViewer10; for example, SetImage(p, 3) sets Question_ImageViewer4. An index
        /// outside 0 to 9 matches no branch and changes nothing. Each call builds a fresh bitmap
        /// through ImageSource_FromFile.
        /// </summary>
        public void SetImage(string Path, int index)
        {
            if (index == 0)
            {
                Question_ImageViewer.Source = (ImageSource_FromFile(Path));

            }
            if (index == 1)
            {
                Question_ImageViewer2.Source = (ImageSource_FromFile(Path));
            }
            if (index == 2)
            {
                Question_ImageViewer3.Source = (ImageSource_FromFile(Path));
            }
            if (index == 3)
            {
                Question_ImageViewer4.Source = (ImageSource_FromFile(Path));
            }
            if (index == 4)
            {
                Question_ImageViewer5.Source = (ImageSource_FromFile(Path));
            }
            if (index == 5)
            {
                Question_ImageViewer6.Source = (ImageSource_FromFile(Path));
            }
            if (index == 6)
            {
                Question_ImageViewer7.Source = (ImageSource_FromFile(Path));
            }
            if (index == 7)
            {
                Question_ImageViewer8.Source = (ImageSource_FromFile(Path));
            }
            if (index == 8)
            {
                Question_ImageViewer9.Source = (ImageSource_FromFile(Path));
            }
            if (index == 9)
            {
                Question_ImageViewer10.Source = (ImageSource_FromFile(Path));
            }

        }

        /// <summary>
        /// Shows an option picture, picking the control by a two-letter code: R plus a letter
        /// targets the radio-option images, C plus a letter targets the checkbox-option images.
        /// Matching uses string.Equals, so it is exact and case-sensitive. An unknown code changes
        /// nothing, and a null opt throws on the first Equals call before any image is set.
        /// </summary>
        public void SetAnswersImage(string path, string opt)
        {
            if (opt.Equals("RA"))
            {
                // Radio codes RA to RM map to option positions 1 to 13 in alphabet order, so RF
                // sets Opt6_Img and RM sets Opt13_Img.
                Opt1_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RB"))
            {
                Opt2_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RC"))
            {
                Opt3_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RD"))
            {
                Opt4_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RE"))
            {
                Opt5_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RF"))
            {
                Opt6_Img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RG"))
            {
                Opt7_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RH"))
            {
                Opt8_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RI"))
            {
                Opt9_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RJ"))
            {
                Opt10_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RK"))
            {
                Opt11_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("RL"))
            {
                Opt12_img.Source = ImageSource_FromFile(path);
            }

            if (opt.Equals("RM"))
            {
                Opt13_Img.Source = ImageSource_FromFile(path);
            }
            #region CheckBox
            // Checkbox codes map letter to letter, so CE sets OptionE_img, while the radio codes
            // map a letter to its position number.
            if (opt.Equals("CA"))
            {
                OptionA_Img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CB"))
            {
                OptionB_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CC"))
            {
                OptionC_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CD"))
            {
                OptionD_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CE"))
            {
                OptionE_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CF"))
            {
                OptionF_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CG"))
            {
                OptionG_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CH"))
            {
                OptionH_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CI"))
            {
                OptionI_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CJ"))
            {
                OptionJ_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CK"))
            {
                OptionK_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CL"))
            {
                OptionL_img.Source = ImageSource_FromFile(path);
            }
            if (opt.Equals("CM"))
            {
                OptionM_img.Source = ImageSource_FromFile(path);
            }
            #endregion
        }

        public System.Windows.Media.ImageSource ImageSource_FromFile(string strFullyQualifiedFilename)
        {
            BitmapImage bmp = new BitmapImage();
            // UriSource is set inside the BeginInit/EndInit pair, which is how BitmapImage takes
            // its initialization properties; EndInit completes the setup with the URI given.
            bmp.BeginInit();
            bmp.UriSource = new Uri(@"file:///" + strFullyQualifiedFilename.Replace(@"\", @"/"));
            bmp.EndInit();
            return bmp;
        }

        #endregion

        #region NextButtonLogicForTreeViewNavigation
        /// <summary>
        /// Saves the answer for the question at Questions_Counter before moving on. Only the exact
        /// value "CheckBox" in SelectedGrid reads the thirteen checkboxes as a multi-answer; any
        /// other value reads the thirteen radio buttons as a single answer. Every path calls
        /// StoreResult once with the counter, an answer string and a second string. That second
        /// string carries a :M suffix when the review box is ticked, and ticked questions also go
        /// to StoreMarkedQuestions.
        /// </summary>
        private void NextButtonLogicForTreeViewNavigation()
        {
            // When Retrieve_Question_Initials is true and the box is cleared,
            // IsComingBack_FromMarkedReview_Questions is set to 1. The block at the end then drops
            // the question from the marked list.
            if (Retrieve_Question_Initials == true)
            {
                // Only a box that is exactly false sets the flag; an indeterminate box leaves the
                // flag at its current value.
                if (Mark_for_review_check_box.IsChecked == false )
                {   
                    IsComingBack_FromMarkedReview_Questions = 1;
                }

            }

            if (SelectedGrid.Equals("CheckBox"))
            {
                // IsChecked must be exactly true, so an indeterminate review box stores the
                // question as unmarked in the else branch.
                if (Mark_for_review_check_box.IsChecked == true)
                {
                    // The answer is built as a comma-terminated list of the ticked letters in
                    // A-to-M order, so A, C and F ticked give "A,C,F,". check records whether any
                    // box was ticked.
                    string Answer = "";
                    int check = 0;
                    if (Option_A_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "A,";
                        check = 1;
                    }
                    if (Option_B_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "B,";
                        check = 1;
                    }
                    if (Option_C_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "C,";
                        check = 1;
                    }
                    if (Option_D_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "D,";
                        check = 1;
                    }
                    if (Option_E_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "E,";
                        check = 1;
                    }
                    if (Option_F_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "F,";
                        check = 1;
                    }
                    if (Option_G_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "G,";
                        check = 1;
                    }
                    if (Option_H_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "H,";
                        check = 1;
                    }
                    if (Option_I_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "I,";
                        check = 1;
                    }
                    if (Option_J_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "J,";
                        check = 1;
                    }
                    if (Option_K_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "K,";
                        check = 1;
                    }
                    if (Option_L_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "L,";
                        check = 1;
                    }
                    if (Option_M_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "M,";
                        check = 1;
                    }
                    // With nothing ticked the list would be empty, so "00" stands for no answer
                    // and is passed to both store calls.
                    if (check != 1)
                    {
                        Answer = "00";
                    }
                    // StoreMarkedQuestions runs before StoreResult. The marked list gets the plain
                    // answer, while the third StoreResult argument adds :M, so A and C ticked give
                    // "A,C," and "A,C,:M".
                    StoreMarkedQuestions(Questions_Counter, Answer);
                    StoreResult(Questions_Counter, Answer, Answer + ":M");
                }
                else
                {
                    // Builds the same letter list as the marked branch, but nothing is added to
                    // the marked list.
                    int check = 0;
                    string Answer = "";
                    if (Option_A_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "A,";
                        check = 1;
                    }
                    if (Option_B_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "B,";
                        check = 1;
                    }
                    if (Option_C_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "C,";
                        check = 1;
                    }
                    if (Option_D_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "D,";
                        check = 1;
                    }
                    if (Option_E_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "E,";
                        check = 1;
                    }
                    if (Option_F_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "F,";
                        check = 1;
                    }
                    if (Option_G_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "G,";
                        check = 1;
                    }
                    if (Option_H_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "H,";
                        check = 1;
                    }
                    if (Option_I_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "I,";
                        check = 1;
                    }
                    if (Option_J_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "J,";
                        check = 1;
                    }
                    if (Option_K_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "K,";
                        check = 1;
                    }
                    if (Option_L_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "L,";
                        check = 1;
                    }
                    if (Option_M_CheckBox_button1.IsChecked == true)
                    {
                        Answer += "M,";
                        check = 1;
                    }
                    if (check != 1)
                    {
                        Answer = "00";
                    }
                    // Both answer arguments are identical and carry no suffix; for example, B and
                    // M ticked store "B,M," twice.
                    StoreResult(Questions_Counter, Answer, Answer);
                }
            }
            else
            {

                // Radio options are tested in an else-if chain from A to M, so only the first
                // checked button counts. For example, B checked sends "B" to the marked list, and
                // "B" with "B:M" to StoreResult.
                if (Mark_for_review_check_box.IsChecked == true)
                {
                    if (Option_A_Radio_button.IsChecked == true)
                    {
                        StoreMarkedQuestions(Questions_Counter, "A");
                        StoreResult(Questions_Counter, "A", "A:M");

                    }
                    else
                        if (Option_B_Radio_button.IsChecked == true)
                        {
                            StoreMarkedQuestions(Questions_Counter, "B");
                            StoreResult(Questions_Counter, "B", "B:M");

                        }
                        else
                            if (Option_C_Radio_button.IsChecked == true)
                            {
                                StoreMarkedQuestions(Questions_Counter, "C");
                                StoreResult(Questions_Counter, "C", "C:M");
                            }
                            else
                                if (Option_D_Radio_button.IsChecked == true)
                                {
                                    StoreMarkedQuestions(Questions_Counter, "D");
                                    StoreResult(Questions_Counter, "D", "D:M");
                                }
                                else
                                    if (Option_E_Radio_button.IsChecked == true)
                                    {
                                        StoreMarkedQuestions(Questions_Counter, "E");
                                        StoreResult(Questions_Counter, "E", "E:M");
                                    }
                                    else
                                        if (Option_F_Radio_button.IsChecked == true)
                                        {
                                            StoreMarkedQuestions(Questions_Counter, "F");
                                            StoreResult(Questions_Counter, "F", "F:M");
                                        }
                                        else
                                            if (Option_G_Radio_button.IsChecked == true)
                                            {
                                                StoreMarkedQuestions(Questions_Counter, "G");
                                                StoreResult(Questions_Counter, "G", "G:M");
                                            }
                                            else
                                                if (Option_H_Radio_button.IsChecked == true)
                                                {
                                                    StoreMarkedQuestions(Questions_Counter, "H");
                                                    StoreResult(Questions_Counter, "H", "H:M");
                                                }
                                                else
                                                    if (Option_I_Radio_button.IsChecked == true)
                                                    {
                                                        StoreMarkedQuestions(Questions_Counter, "I");
                                                        StoreResult(Questions_Counter, "I", "I:M");
                                                    }
                                                    else
                                                        if (Option_J_Radio_button.IsChecked == true)
                                                        {
                                                            StoreMarkedQuestions(Questions_Counter, "J");
                                                            StoreResult(Questions_Counter, "J", "J:M");
                                                        }
                                                        else
                                                            if (Option_K_Radio_button.IsChecked == true)
                                                            {
                                                                StoreMarkedQuestions(Questions_Counter, "K");
                                                                StoreResult(Questions_Counter, "K", "K:M");
                                                            }

                                                            else
                                                                if (Option_L_Radio_button.IsChecked == true)
                                                                {
                                                                    StoreMarkedQuestions(Questions_Counter, "L");
                                                                    StoreResult(Questions_Counter, "L", "L:M");
                                                                }
                                                                else
                                                                    if (Option_M_Radio_button.IsChecked == true)
                                                                    {
                                                                        StoreMarkedQuestions(Questions_Counter, "M");
                                                                        StoreResult(Questions_Counter, "M", "M:M");
                                                                    }
                                                                    else
                                                                    {
                                                                        // With no option chosen, the marked list gets "00"
                                                                        // and StoreResult gets "MARKED" and "00:M", so a
                                                                        // marked blank differs from an unmarked blank in its
                                                                        // answer argument.
                                                                        StoreMarkedQuestions(Questions_Counter, "00");
                                                                        StoreResult(Questions_Counter, "MARKED", "00:M");
                                                                    }
                }
                else
                {

                    // Unmarked answers pass the letter twice, so D checked calls
                    // StoreResult(counter, "D", "D"), and nothing touches the marked list.
                    if (Option_A_Radio_button.IsChecked == true)
                    {
                        StoreResult(Questions_Counter, "A", "A");
                    }
                    else
                        if (Option_B_Radio_button.IsChecked == true)
                        {
                            StoreResult(Questions_Counter, "B", "B");
                        }
                        else
                            if (Option_C_Radio_button.IsChecked == true)
                            {
                                StoreResult(Questions_Counter, "C", "C");
                            }
                            else
                                if (Option_D_Radio_button.IsChecked == true)
                                {
                                    StoreResult(Questions_Counter, "D", "D");
                                }
                                else
                                    if (Option_E_Radio_button.IsChecked == true)
                                    {
                                        StoreResult(Questions_Counter, "E", "E");
                                    }
                                    else
                                        if (Option_F_Radio_button.IsChecked == true)
                                        {
                                            StoreResult(Questions_Counter, "F", "F");
                                        }
                                        else
                                            if (Option_G_Radio_button.IsChecked == true)
                                            {
                                                StoreResult(Questions_Counter, "G", "G");
                                            }
                                            else
                                                if (Option_H_Radio_button.IsChecked == true)
                                                {
                                                    StoreResult(Questions_Counter, "H", "H");
                                                }
                                                else
                                                    if (Option_I_Radio_button.IsChecked == true)
                                                    {
                                                        StoreResult(Questions_Counter, "I", "I");
                                                    }
                                                    else
                                                        if (Option_J_Radio_button.IsChecked == true)
                                                        {
                                                            StoreResult(Questions_Counter, "J", "J");
                                                        }
                                                        else
                                                            if (Option_K_Radio_button.IsChecked == true)
                                                            {
                                                                StoreResult(Questions_Counter, "K", "K");
                                                            }
                                                            else
                                                                if (Option_L_Radio_button.IsChecked == true)
                                                                {
                                                                    StoreResult(Questions_Counter, "L", "L");
                                                                }
                                                                else
                                                                    if (Option_M_Radio_button.IsChecked == true)
                                                                    {
                                                                        StoreResult(Questions_Counter, "M", "M");
                                                                    }
                                                                    else
                                                                    {
                                                                        // An unmarked question with no option chosen stores
                                                                        // "0" as the answer and "00" as the second value.
                                                                        // The checkbox path uses "00" for both.
                                                                        StoreResult(Questions_Counter, "0", "00");
                                                                    }
                }
            }

            // Covers the review path where Retrieve_Question_Initials is true. Once the flag is
            // set at the top and the box stays cleared, the question is removed from the marked
            // list here.
            if (IsComingBack_FromMarkedReview_Questions == 1)
            {
                // The box is tested again here, so a flag left at 1 by an earlier pass does
                // nothing while the box is ticked; the flag then stays set for a later call.
                if (Mark_for_review_check_box.IsChecked == false)
                {
                    // RemoveMarkedQuestionOnceItReview gets the same Questions_Counter used by the
                    // store calls above, so it acts on the question just saved.
                    RemoveMarkedQuestionOnceItReview(Questions_Counter);
                    RemoveMarkedQuestionOnceItReview(Questions_Counter);
                    // This lowers the count by one and never leaves it below zero.
                    Marked_Questions = Marked_Questions > 0 ? --Marked_Questions : 0;
                    // The question is no longer marked, so storing it again without a reload (Back
                    // from Review Marked, then Next) does not lower the count a second time.
                    Retrieve_Question_Initials = false;
                    // With the flag back at 0, this block runs again only if the check at the top
                    // of the method sets it anew.
                    IsComingBack_FromMarkedReview_Questions = 0;
                }
            }
        }
        #endregion
    }

}
