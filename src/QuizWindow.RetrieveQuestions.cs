/*
 * Loads one quiz question of the current paper from a local SQLite file and fills the quiz window
 * with it: question text and images, explanation text and image, correct-answer text, and up to
 * thirteen options. RetrieveQuestions runs two parameterised queries on one connection, first
 * against Questions and then against Answers. Between them it turns the correct-answer text into a
 * numbered list. Whether that text contains a comma decides if the options go into the checkbox
 * grid or the radio-button grid. Image paths stored in the text columns are sent to image helpers
 * of the window, and failures are logged rather than shown.
 */
using BespokeFusion;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Text.RegularExpressions;
using System.Windows.Media.Animation;
using System.Drawing;
using System.Drawing.Imaging;

namespace JalraTro
{
    /// <summary>
    /// Interaction logic for QuizWindow.xaml
    /// </summary>
    public partial class QuizWindow : Window
    {
        /// <summary>
        /// Shows question Qid of the paper in HelperVariables.PaperID by overwriting the window's
        /// controls in place. If a query returns no row, the controls keep what the previous
        /// question left in them; if it returns several rows, the last row wins. Any exception
        /// skips the remaining steps, including the final AnswerExists call, and is only logged.
        /// </summary>
        private void RetrieveQuestions(int Qid)
        {
            // Starts as null so the finally block can tell whether the connection was ever
            // created, for example when DoTreeViewerSelection throws first.
            SQLiteConnection sqlite_conn = null;
            try
            {
                // Runs before any database work, so it has already run even when the queries below
                // fail.
                DoTreeViewerSelection(Qid);

                // Shared counter reused by the three loops below that split and rejoin lines.
                int i;

                // Opens the database file vegito.sqlite by a relative path, so it resolves against
                // the process's current directory; the SQLite rollback journal is switched off.
                sqlite_conn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                sqlite_conn.Open();

                // Column ordinals 0 to 4 are read below by position, so the order of this select
                // list must not change.
                SQLiteCommand sqlite_cmd = new SQLiteCommand("select [Question],IsExplanation,CorrectAnswer,CorrectAnswerOpt,IsImage from Questions where QuestionId=@Qid AND PaperId=@Pid", sqlite_conn);
                sqlite_cmd.Parameters.AddWithValue("@Qid", Qid);
                // The paper id comes from shared state, so the same Qid can name different
                // questions in different papers.
                sqlite_cmd.Parameters.AddWithValue("@Pid", HelperVariables.PaperID);

                SQLiteDataReader DataReader1 = sqlite_cmd.ExecuteReader();
                string answer = "";

                // Every field below is filled from the current row, so with several matching rows
                // only the last one stays visible.
                while (DataReader1.Read())
                {
                    // The question text has each instance of the character shown replaced by an
                    // apostrophe; the same replacement is applied to every text column read in
                    // this method.
                    Question_TextBlock.Text = DataReader1.GetString(0).Replace("�", "'");
                    // The literal "NA" in the image column means the question has no image; any
                    // other value is read as a '|'-separated list of file paths. A value without
                    // '|', such as the empty list of a question whose images are not .jpg, is one
                    // segment.
                    if (!DataReader1.GetString(4).Equals("NA"))
                    {
                        // The viewer is made visible before any file is checked, so it stays
                        // visible even when none of the listed files exist.
                        Question_ImageViewer.Visibility = Visibility.Visible;
                        string ImageList = DataReader1.GetString(4) ?? "";
                        // Defaults to a one-element array, so a value without '|' is still handled
                        // as one path by the loop below.
                        string[] ImageFile = { ImageList };
                        if (ImageList.Contains('|'))
                        {
                            ImageFile = ImageList.Split('|');
                        }

                        // Files that do not exist are skipped with no message, unlike the
                        // explanation and option images, which show "Image Not Found!".
                        for (int j = 0; j < ImageFile.Length; j++)
                        {
                            if (File.Exists(ImageFile[j].Replace("|", "")))
                            {
                                // The second argument is the segment index minus one, so the first
                                // path is passed -1, the second 0, and so on.
                                SetImage(ImageFile[j].ToString(), j - 1);
                            }
                        }
                    }
                    else
                    {
                        Question_ImageViewer.Visibility = Visibility.Collapsed;
                    }

                    // Normalises the question text: "<br>" becomes a newline, each line is
                    // trimmed, and each line ends with "\n". For example, "A <br> B" becomes "A \n
                    // B", splits into "A " and " B", and is rebuilt as "A\nB\n".
                    string replaceStr = Question_TextBlock.Text.ToString().Replace("<br>", "\n");

                    string questionText = string.Empty;

                    string[] paragraphs = replaceStr.Split(new[] { '\n' });
                    for (i = 0; i < paragraphs.Length; ++i)
                    {
                        questionText += paragraphs[i].Trim() + "\n";
                    }

                    Question_TextBlock.Text = questionText;

                    // Explanation_Text serves as scratch space here. It is cleared, loaded with
                    // the raw explanation, read back for splitting, and cleared again before the
                    // final text is built.
                    Explanation_Text.Text = "";

                    string explanationText = string.Empty;

                    // Column 1 (IsExplanation) is used as the explanation text itself, with the
                    // same apostrophe replacement as the question.
                    Explanation_Text.Text = DataReader1.GetString(1).Replace("�", "'");
                    // Same normalisation as the question text: "<br>" to newline, each line
                    // trimmed, and each line ending with "\n".
                    string[] explanationLines = Explanation_Text.Text.ToString().Replace("<br>", "\n").Split(new[] { '\n' });
                    for (i = 0; i < explanationLines.Length; ++i)
                    {
                        explanationText += explanationLines[i].Trim() + "\n";
                    }

                    // Stays empty unless a '|' segment names an image, and that emptiness decides
                    // whether the explanation image is cleared below.
                    string ExplanationImageList = string.Empty;
                    Explanation_Text.Text = "";
                    // A '|' in the explanation marks an embedded image path. Segments containing
                    // ".jpg" or ".jpeg" (case-sensitive) are taken as the image and the rest are
                    // joined with no separator. For example, "Intro|pic.jpg|More\n" gives the text
                    // "IntroMore\n" and the image "pic.jpg". If several segments match, the last
                    // one wins. The image is trimmed of the "\n" that ends the last segment.
                    if (explanationText.Contains("|"))
                    {
                        // Any exception while splitting is swallowed, so Explanation_Text keeps
                        // whatever segments were appended before it.
                        try
                        {
                            string[] explanationParts = explanationText.Split(new[] { '|' });
                            for (int k = 0; k < explanationParts.Length; k++)
                            {
                                if (explanationParts[k].ToString().Contains(".jpg") || explanationParts[k].ToString().Contains(".jpeg"))
                                {
                                    ExplanationImageList = explanationParts[k].ToString().Trim();
                                }
                                else
                                {
                                    // Non-image segments are appended with no separator, so text
                                    // on either side of an image path runs together.
                                    Explanation_Text.Text += explanationParts[k].ToString();
                                }
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        Explanation_Text.Text = explanationText;
                    }

                    // Three outcomes follow. A path to an existing file is loaded into Exp_img. A
                    // path to a missing file leaves Exp_img as it was and adds a note to the text.
                    // No path at all clears Exp_img.
                    if (!string.IsNullOrEmpty(ExplanationImageList))
                    {
                        if (File.Exists(ExplanationImageList.ToString()))
                        {
                            SetExpImage(ExplanationImageList.ToString());
                        }
                        else
                        {
                            // The note goes after the explanation text, which already ends in
                            // "\n", so it appears as a new line.
                            Explanation_Text.Text += "\n Image Not Found!";
                        }
                    }
                    else
                    {
                        // Clearing the source here stops the previous question's explanation image
                        // from staying on screen.
                        Exp_img.Source = null;
                    }

                    Correct_Answer_TextBlock.Text = "";
                    Correct_Answer_TextBlock.Text = "";
                    Global_Correct_Answer_Text = "";
                    // The visible block and the local answer take column 3 (CorrectAnswerOpt),
                    // while Global_Correct_Answer_Text takes column 2 (CorrectAnswer), so the two
                    // hold different columns.
                    Correct_Answer_TextBlock.Text = DataReader1.GetString(3);
                    Global_Correct_Answer_Text = DataReader1.GetString(2).Replace("�", "'");
                    // The global holds the CorrectAnswer column with each run of whitespace
                    // collapsed to one space.
                    Global_Correct_Answer_Text = Regex.Replace(Global_Correct_Answer_Text, @"\s+", " ");
                    // Kept after the reader loop because the options query uses it to choose
                    // between the checkbox and radio-button layouts.
                    answer = Correct_Answer_TextBlock.Text;
                }

                // Runs after the reader loop, on whatever the block holds, so with no matching row
                // it reformats the previous question's text. A comma marks several correct
                // answers, and they are rewritten as a numbered list.
                if (Correct_Answer_TextBlock.Text.ToString().Contains(','))
                {
                    string numberedAnswers = "";
                    // Empty segments are dropped, but numbering follows the segment position.
                    // "A,C," gives "1)A\n2)C\n", and "A,,C" gives "1)A\n3)C\n".
                    string[] answerParts = Correct_Answer_TextBlock.Text.ToString().Split(',');
                    for (i = 0; i < answerParts.Length; i++)
                    {
                        if (i >= 0 && answerParts[i] != "")
                            numberedAnswers += (i + 1) + ")" + answerParts[i] + "\n";
                    }
                    Correct_Answer_TextBlock.Text = numberedAnswers;
                }

                // The question reader is closed before the Answers command runs on the same
                // connection.
                DataReader1.Close();

                // The thirteen option columns OptionA to OptionM are read by ordinals 0 to 12,
                // which map in order to the controls for options A to M in both grids.
                SQLiteCommand sqlite_cmd1 = new SQLiteCommand("select [OptionA],[OptionB],[OptionC],[OptionD],[OptionE],[OptionF],[OptionG],[OptionH],[OptionI],[OptionJ],[OptionK],[OptionL],[OptionM] from Answers where QuestionId=@Qid AND PaperId=@Pid", sqlite_conn);
                sqlite_cmd1.Parameters.AddWithValue("@Qid", Qid);
                sqlite_cmd1.Parameters.AddWithValue("@Pid", HelperVariables.PaperID);

                // Each row overwrites the option controls, so with no matching row they keep the
                // previous question's options.
                SQLiteDataReader DataReader = sqlite_cmd1.ExecuteReader();

                while (DataReader.Read())
                {
                    // CheckBox Type MCQ Type Options Are Below.

                    if (answer.ToString().Contains(','))
                    {
                        // SelectedGrid stores as a string which grid is showing; the radio branch
                        // sets "RadioButton".
                        SelectedGrid = "CheckBox";
                        Options_Grid_CheckBox.Visibility = Visibility.Visible;
                        Options_Grid.Visibility = Visibility.Collapsed;
                        // Each option follows the same rule. If its text, lower-cased, contains
                        // ".jpg" or ".jpeg", it is treated as an image path. An existing file is
                        // passed to SetAnswersImage and the text is cleared. A missing file
                        // replaces the text with "Image Not Found!".
                        Option_A_CheckBox_button1_Content.Text = DataReader.GetString(0).Replace("�", "'");
                        // The extension match ignores case, but File.Exists and SetAnswersImage
                        // receive the text with its original casing.
                        if (Option_A_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_A_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_A_CheckBox_button1_Content.Text.ToString()))
                            {
                                // The second argument tags the target slot as "C" plus the option
                                // letter; the radio branch uses "R" plus the letter.
                                SetAnswersImage(Option_A_CheckBox_button1_Content.Text.ToString(), "CA");
                                // The text is cleared only after the path has been handed over, so
                                // the option shows the image and no path text.
                                Option_A_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_A_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }
                        Option_B_CheckBox_button1_Content.Text = DataReader.GetString(1).Replace("�", "'");
                        if (Option_B_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_B_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_B_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_B_CheckBox_button1_Content.Text.ToString(), "CB");
                                Option_B_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_B_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }
                        // Options C to M are all assigned before any of them is checked. A and B
                        // are checked straight after assignment. This does not change the result,
                        // because each check reads only its own control.
                        Option_C_CheckBox_button1_Content.Text = DataReader.GetString(2).Replace("�", "'");
                        Option_D_CheckBox_button1_Content.Text = DataReader.GetString(3).Replace("�", "'");
                        Option_E_CheckBox_button1_Content.Text = DataReader.GetString(4).Replace("�", "'");
                        Option_F_CheckBox_button1_Content.Text = DataReader.GetString(5).Replace("�", "'");
                        Option_G_CheckBox_button1_Content.Text = DataReader.GetString(6).Replace("�", "'");
                        Option_H_CheckBox_button1_Content.Text = DataReader.GetString(7).Replace("�", "'");
                        Option_I_CheckBox_button1_Content.Text = DataReader.GetString(8).Replace("�", "'");
                        Option_J_CheckBox_button1_Content.Text = DataReader.GetString(9).Replace("�", "'");
                        Option_K_CheckBox_button1_Content.Text = DataReader.GetString(10).Replace("�", "'");
                        Option_L_CheckBox_button1_Content.Text = DataReader.GetString(11).Replace("�", "'");
                        Option_M_CheckBox_button1_Content.Text = DataReader.GetString(12).Replace("�", "'");

                        // Same image rule as options A and B, applied to option C with tag "CC";
                        // options D to M below repeat it with tags "CD" to "CM".
                        if (Option_C_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_C_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_C_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_C_CheckBox_button1_Content.Text.ToString(), "CC");
                                Option_C_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_C_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_D_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_D_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_D_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_D_CheckBox_button1_Content.Text.ToString(), "CD");
                                Option_D_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_D_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_E_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_E_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_E_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_E_CheckBox_button1_Content.Text.ToString(), "CE");
                                Option_E_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_E_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_F_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_F_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_F_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_F_CheckBox_button1_Content.Text.ToString(), "CF");
                                Option_F_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_F_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_G_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_G_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_G_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_G_CheckBox_button1_Content.Text.ToString(), "CG");
                                Option_G_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_G_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_H_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_H_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_H_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_H_CheckBox_button1_Content.Text.ToString(), "CH");
                                Option_H_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_H_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_I_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_I_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_I_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_I_CheckBox_button1_Content.Text.ToString(), "CI");
                                Option_I_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_I_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_J_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_J_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_J_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_J_CheckBox_button1_Content.Text.ToString(), "CJ");
                                Option_J_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_J_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_K_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_K_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_K_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_K_CheckBox_button1_Content.Text.ToString(), "CK");
                                Option_K_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_K_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_L_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_L_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_L_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_L_CheckBox_button1_Content.Text.ToString(), "CL");
                                Option_L_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_L_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_M_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpg") || Option_M_CheckBox_button1_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_M_CheckBox_button1_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_M_CheckBox_button1_Content.Text.ToString(), "CM");
                                Option_M_CheckBox_button1_Content.Text = "";
                            }
                            else
                            {
                                Option_M_CheckBox_button1_Content.Text = "Image Not Found!";
                            }
                        }

                        // An option whose text is exactly "NA" has its whole checkbox collapsed.
                        // Image options have already had their text replaced by "" or "Image Not
                        // Found!", so they never match here.
                        if (Option_A_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            // Only the checkbox itself is collapsed; its content text block keeps
                            // the "NA" text.
                            Option_A_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_B_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_B_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_C_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_C_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_D_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_D_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_E_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_E_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_F_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_F_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_G_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_G_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_H_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_H_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_I_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_I_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_J_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_J_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_K_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_K_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_L_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_L_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                        if (Option_M_CheckBox_button1_Content.Text.ToString() == "NA")
                        {
                            Option_M_CheckBox_button1.Visibility = Visibility.Collapsed;
                        }
                    }
                    else
                    {
                        // Reached when answer has no comma, including when the question query
                        // returned no row and answer is still "". The radio grid is swapped in and
                        // the checkbox grid hidden.
                        Options_Grid_CheckBox.Visibility = Visibility.Collapsed;
                        Options_Grid.Visibility = Visibility.Visible;
                        SelectedGrid = "RadioButton";
                        // All thirteen radio option texts are assigned before the image checks,
                        // with the same apostrophe replacement as the checkbox branch.
                        Option_A_Radio_button_Content.Text = DataReader.GetString(0).Replace("�", "'");

                        Option_B_Radio_button_Content.Text = DataReader.GetString(1).Replace("�", "'");

                        Option_C_Radio_button_Content.Text = DataReader.GetString(2).Replace("�", "'");
                        Option_D_Radio_button_Content.Text = DataReader.GetString(3).Replace("�", "'");

                        Option_E_Radio_button_Content.Text = DataReader.GetString(4).Replace("�", "'");

                        Option_F_Radio_button_Content.Text = DataReader.GetString(5).Replace("�", "'");
                        Option_G_Radio_button_Content.Text = DataReader.GetString(6).Replace("�", "'");
                        Option_H_Radio_button_Content.Text = DataReader.GetString(7).Replace("�", "'");
                        Option_I_Radio_button_Content.Text = DataReader.GetString(8).Replace("�", "'");
                        Option_J_Radio_button_Content.Text = DataReader.GetString(9).Replace("�", "'");
                        Option_K_Radio_button_Content.Text = DataReader.GetString(10).Replace("�", "'");
                        Option_L_Radio_button_Content.Text = DataReader.GetString(11).Replace("�", "'");
                        Option_M_Radio_button_Content.Text = DataReader.GetString(12).Replace("�", "'");

                        // RadioButton Type MCQ Options Are Below AND PLEASE NOTE THIS UPPER OPTION SECTION IS OF CHECKBOX TYPE MCQ.

                        if (Option_A_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_A_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            // Same image rule as the checkbox branch: existing file to
                            // SetAnswersImage with tag "RA", missing file to "Image Not Found!".
                            if (File.Exists(Option_A_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_A_Radio_button_Content.Text.ToString(), "RA");
                                Option_A_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_A_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        // Options B to M repeat the image rule with tags "RB" to "RM"; each check
                        // reads only its own control, so their order does not matter.
                        if (Option_B_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_B_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_B_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_B_Radio_button_Content.Text.ToString(), "RB");
                                Option_B_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_B_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_C_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_C_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_C_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_C_Radio_button_Content.Text.ToString(), "RC");
                                Option_C_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_C_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_D_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_D_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_D_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_D_Radio_button_Content.Text.ToString(), "RD");
                                Option_D_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_D_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_E_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_E_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_E_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_E_Radio_button_Content.Text.ToString(), "RE");
                                Option_E_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_E_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_F_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_F_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_F_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_F_Radio_button_Content.Text.ToString(), "RF");
                                Option_F_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_F_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_G_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_G_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_G_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_G_Radio_button_Content.Text.ToString(), "RG");
                                Option_G_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_G_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_H_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_H_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_H_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_H_Radio_button_Content.Text.ToString(), "RH");
                                Option_H_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_H_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_I_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_I_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_I_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_I_Radio_button_Content.Text.ToString(), "RI");
                                Option_I_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_I_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_J_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_J_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_J_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_J_Radio_button_Content.Text.ToString(), "RJ");
                                Option_J_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_J_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_K_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_K_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_K_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_K_Radio_button_Content.Text.ToString(), "RK");
                                Option_K_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_K_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_L_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_L_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_L_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_L_Radio_button_Content.Text.ToString(), "RL");
                                Option_L_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_L_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        if (Option_M_Radio_button_Content.Text.ToString().ToLower().Contains(".jpg") || Option_M_Radio_button_Content.Text.ToString().ToLower().Contains(".jpeg"))
                        {
                            if (File.Exists(Option_M_Radio_button_Content.Text.ToString()))
                            {
                                SetAnswersImage(Option_M_Radio_button_Content.Text.ToString(), "RM");
                                Option_M_Radio_button_Content.Text = "";
                            }
                            else
                            {
                                Option_M_Radio_button_Content.Text = "Image Not Found!";
                            }
                        }

                        // "NA" collapses the radio button for that option, matching the checkbox
                        // branch; exact, case-sensitive comparison.
                        if (Option_A_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_A_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_B_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_B_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_C_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_C_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_D_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_D_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_E_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_E_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_F_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_F_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_G_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_G_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_H_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_H_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_I_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_I_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_J_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_J_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_K_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_K_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_L_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_L_Radio_button.Visibility = Visibility.Collapsed;
                        }
                        if (Option_M_Radio_button_Content.Text.ToString() == "NA")
                        {
                            Option_M_Radio_button.Visibility = Visibility.Collapsed;
                        }
                    }
                }

                // Both readers are closed before the connection; after an exception above, the
                // finally below closes the connection, which resets the command of a reader left
                // open, so the reader no longer holds the database.
                DataReader.Close();
                // Closed here on success; the finally block calls Close again, and closing an
                // already closed ADO.NET connection does nothing.
                sqlite_conn.Close();

                // Called only after both queries and all control updates succeed, and after the
                // connection is closed, so a failure anywhere above skips it.
                AnswerExists(Qid);
            }
            catch (Exception error)
            {
                // Concatenating the exception writes its full text, message and stack trace, into
                // the log; the user sees nothing, and the window keeps whatever was filled before
                // the failure.
                Logger.WriteLog("Getting Question On NextButton Exception Occur { " + error + "  }");
            }
            finally
            {
                // The null-conditional call covers the case where an exception occurred before the
                // connection was constructed.
                sqlite_conn?.Close();
            }
        }

        /// <summary>
        /// Shows the image at Path in the explanation image control by building its source with
        /// ImageSource_FromFile. Callers here check File.Exists first.
        /// </summary>
        public void SetExpImage(string Path)
        {
            Exp_img.Source = ImageSource_FromFile(Path);
        }
    }
}
