/*
 * Saves a candidate's answers for the quiz window to a local SQLite file, reloads them, builds the
 * question navigation tree and records the final score. Answers go through StoreResult or
 * UpdateStoreResult into the Result table with a "True", "False" or "Marked" verdict.
 * Retrieve_Previous_Questions_With_Option_Selected reads the question, its options and the saved
 * OPT back into the controls, and GetResult counts Result rows for the score. Tree clicks set
 * IsTreeViewItemClick, and TreeView_SelectionChanged navigates only while that flag is set,
 * reading the number from the "Question n" header. Each method opens and closes its own
 * connection, and failures are logged or swallowed so the window keeps running.
 */
using BespokeFusion;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Effects;
namespace JalraTro
{
    public partial class QuizWindow : Window
    {
         /// <summary>
         /// Inserts or updates the Result row for question Qid. An opt containing ":" is saved as a
         /// mark with no scoring. Any other opt is scored against the question's CorrectAnswerOpt
         /// for the current paper.
         /// </summary>
         private void StoreResult(int Qid, string SelectAnswer, string opt)
          {
              String IsCorrectAns = "";
              String IsCorrect = String.Empty;
              int Flag = 0;
              try
              {
                  SQLiteConnection con = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                  con.Open();

                  // Flag chooses between insert and update. This check matches on QuestionId
                  // alone, while the update below also filters on PaperId.
                  SQLiteDataAdapter DataTableAdapter = new SQLiteDataAdapter("Select QuestionId from Result where QuestionId='" + Qid + "'", con);
                  DataTable Result_DataTable = new DataTable();

                  DataTableAdapter.Fill(Result_DataTable);
                  if (Result_DataTable.Rows.Count > 0)
                      Flag = 1;
                  else
                      Flag = 0;

                  // Only the text before the first colon is kept, so opt "C:x" is stored as "C"
                  // with the verdict "Marked", and the Questions table is not read.
                  if (opt.Contains(":"))
                  {
                      IsCorrect = "Marked";
                      opt = opt.Split(':')[0];
                  }
                  else
                  {
                      SQLiteCommand ComAn = new SQLiteCommand("select [CorrectAnswerOpt] from Questions where QuestionId=@Qid AND PaperId=@Pid", con);
                      ComAn.Parameters.AddWithValue("@Qid", Qid);
                      ComAn.Parameters.AddWithValue("@Pid", HelperVariables.PaperID);
                      SQLiteDataReader Re = ComAn.ExecuteReader();
                      // If several rows match, the last one wins. If none match, IsCorrectAns
                      // stays "", so only a blank selection scores "True". A NULL column makes
                      // GetString throw, and the answer is then not saved.
                      while (Re.Read())
                          IsCorrectAns = Re.GetString(0).ToString();
                      // Runs of whitespace collapse to a single space on both sides, so "A,   C,"
                      // becomes "A, C," before the trimmed comparison.
                      IsCorrectAns = Regex.Replace(IsCorrectAns, @"\s+", " ");
                      SelectAnswer = Regex.Replace(SelectAnswer, @"\s+", " ");
                      Re.Close();
                      // Scoring compares whitespace-collapsed, trimmed text for equality. Both
                      // sides are one letter, or letters in A to M order each followed by a comma,
                      // so for the answer "A,C," only the selection "A,C," is correct.
                      if (IsCorrectAns.Trim().Equals(SelectAnswer.Trim()))
                      {
                          IsCorrect = "True";
                      }
                      else
                      {
                          IsCorrect = "False";
                      }
                  
                  }

                  SQLiteCommand Sql_Update_Answer;
                  // The insert binds its values by position, so their order must follow the Result
                  // table's column order. The update names its columns instead.
                  if (Flag == 0)
                  {
                      Sql_Update_Answer = new SQLiteCommand("insert into Result Values(@pid,@qid,@select,@correct,@opt)", con);
                      // In the insert, PaperId and QuestionId are bound as strings. The update
                      // below binds them as their own values.
                      Sql_Update_Answer.Parameters.AddWithValue("@pid", Convert.ToString(HelperVariables.PaperID));
                      Sql_Update_Answer.Parameters.AddWithValue("@qid", Qid.ToString());
                      Sql_Update_Answer.Parameters.AddWithValue("@select", SelectAnswer);
                      Sql_Update_Answer.Parameters.AddWithValue("@correct", IsCorrect);
                      Sql_Update_Answer.Parameters.AddWithValue("@opt", opt);
                      // ExecuteReader runs a statement that returns no rows. Closing the reader at
                      // once ends the statement before the connection closes.
                      SQLiteDataReader reader = Sql_Update_Answer.ExecuteReader();
                      reader.Close();
                  }
                  else
                  {
                      Sql_Update_Answer = new SQLiteCommand("Update Result Set SelectAnswer=@select,IsCorrect=@correct,OPT=@opt where PaperId=@pid AND QuestionId=@qid", con);
                      Sql_Update_Answer.Parameters.AddWithValue("@select", SelectAnswer);
                      Sql_Update_Answer.Parameters.AddWithValue("@correct", IsCorrect);
                      Sql_Update_Answer.Parameters.AddWithValue("@opt", opt);
                      Sql_Update_Answer.Parameters.AddWithValue("@pid", HelperVariables.PaperID);
                      Sql_Update_Answer.Parameters.AddWithValue("@qid", Qid);
                      SQLiteDataReader reader = Sql_Update_Answer.ExecuteReader();
                      reader.Close();
                  }
                  con.Close();
                  Flag = 0;
              }
              catch (Exception ex)
              {
                  // Any failure, including open, read or a NULL column, is logged and the answer
                  // is left unsaved. The caller gets no signal.
                  Logger.WriteLog("Exception in StoreResult .. { " + ex + " }");
              }
          }
          /// <summary>
          /// Re-scores a question and rewrites its existing Result row. It never inserts, so a
          /// question with no row stays unchanged. Unlike StoreResult, it strips commas from the
          /// stored correct answer, so "A,C," compares as "AC" and the selection must use that
          /// form. The colon marking is not handled here.
          /// </summary>
          private void UpdateStoreResult(int Qid, string SelectAnswer, string opt)
          {
              String IsCorrectAns = "";
              String IsCorrect = string.Empty;
              try
              {
                  SQLiteConnection con = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                  con.Open();
                  SQLiteCommand ComAn = new SQLiteCommand("select [CorrectAnswerOpt] from Questions where QuestionId=@Qid AND PaperId=@Pid", con);
                  ComAn.Parameters.AddWithValue("@Qid", Qid);
                  ComAn.Parameters.AddWithValue("@Pid", HelperVariables.PaperID);
                  SQLiteDataReader Re = ComAn.ExecuteReader();
                  while (Re.Read())
                      IsCorrectAns = Re.GetString(0).ToString().Replace(",", "");
                  IsCorrectAns = Regex.Replace(IsCorrectAns, @"\s+", " ");
                  SelectAnswer = Regex.Replace(SelectAnswer, @"\s+", " ");
                  Re.Close();
                  if (IsCorrectAns.Trim().Equals(SelectAnswer.Trim())) { IsCorrect = "True"; }
                  else
                  {
                      IsCorrect = "False";
                  }
                  // The update matches both PaperId and QuestionId. If no row matches, it changes
                  // nothing and raises no error.
                  SQLiteCommand Sql_Update_Answer = new SQLiteCommand("Update Result Set SelectAnswer=@select,IsCorrect=@correct,OPT=@opt where PaperId=@pid AND QuestionId=@qid", con);
                  Sql_Update_Answer.Parameters.AddWithValue("@select", SelectAnswer);
                  Sql_Update_Answer.Parameters.AddWithValue("@correct", IsCorrect);
                  Sql_Update_Answer.Parameters.AddWithValue("@opt", opt);
                  Sql_Update_Answer.Parameters.AddWithValue("@pid", HelperVariables.PaperID);
                  Sql_Update_Answer.Parameters.AddWithValue("@qid", Qid);
                  SQLiteDataReader reader = Sql_Update_Answer.ExecuteReader();
                  reader.Close();
                  con.Close();
              }
              catch (Exception ex)
              {
                  // Failures are logged under the same StoreResult label as the method above, so
                  // the log line alone doesn't say which method failed.
                  Logger.WriteLog("Exception in StoreResult .. { " + ex + " }");
              }

          }
      

           /// <summary>
           /// Fills the question view for Qid. It reads the question, explanation and answers, then
           /// picks the checkbox grid when CorrectAnswerOpt has a comma and the radio grid
           /// otherwise. Last, it ticks whatever letters the saved Result.OPT contains.
           /// </summary>
           private void Retrieve_Previous_Questions_With_Option_Selected(int Qid)
          {
              try
              {

                  // The default "00" contains no letter from A to M, so a question with no Result
                  // row ends with nothing ticked.
                  string opt = "00";
                  SQLiteConnection con = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                  con.Open();
                  SQLiteCommand Com = new SQLiteCommand("select [Question],IsExplanation,CorrectAnswer,CorrectAnswerOpt from Questions where QuestionId=@Qid AND PaperId=@Pid", con);
                  Com.Parameters.AddWithValue("@Qid", Qid);
                  Com.Parameters.AddWithValue("@Pid", HelperVariables.PaperID);
                  SQLiteDataReader Re = Com.ExecuteReader();
                  string Options = "";
                  while (Re.Read())
                  {
                      // Replacing "&#39" turns that stored fragment into an apostrophe. Any
                      // trailing ";" left after it is kept as is.
                      Question_TextBlock.Text = Re.GetString(0).ToString().Replace("&#39", "'");

                      Explanation_Text.Text = "";
                      Explanation_Text.Text = Re.GetString(1).ToString().Replace("&#39", "'");

                      Correct_Answer_TextBlock.Text = "";
                      Global_Correct_Answer_Text = "";
                      // The answer box shows CorrectAnswerOpt (column 3), while
                      // Global_Correct_Answer_Text takes CorrectAnswer (column 2) with "&#39"
                      // replaced and whitespace collapsed.
                      Correct_Answer_TextBlock.Text = Re.GetString(3);
                      Global_Correct_Answer_Text = Re.GetString(2).ToString().Replace("&#39", "'");
                      Global_Correct_Answer_Text = Regex.Replace(Global_Correct_Answer_Text, @"\s+", " ");

                      // Options keeps the raw CorrectAnswerOpt before the answer box is
                      // reformatted below, and the grid choice tests this raw copy.
                      Options = Correct_Answer_TextBlock.Text;
                  }
                  // For example, "A,C," splits into "A", "C" and "", giving "1)A\n2)C\n". Empty
                  // pieces are skipped, but numbering follows the split index, so ",A" would give
                  // "2)A".
                  if (Correct_Answer_TextBlock.Text.ToString().Contains(','))
                  {
                      string CorrectMultipleAns = "";
                      string[] MainAns = Correct_Answer_TextBlock.Text.ToString().Split(',');
                      for (int z = 0; z < MainAns.Length; z++)
                      {
                          if (z >= 0)
                          {
                              if (MainAns[z] != "")
                              {
                                  CorrectMultipleAns = CorrectMultipleAns + (z + 1) + ")" + MainAns[z] + "\n";
                              }
                          }
                      }

                      Correct_Answer_TextBlock.Text = CorrectMultipleAns;

                  }
                  Re.Close();

                  // Adjust Chekcbox and Radio button with default state 
                  SQLiteCommand Com1 = new SQLiteCommand("select [OptionA],[OptionB],[OptionC],[OptionD],[OptionE],[OptionF],[OptionG],[OptionH],[OptionI],[OptionJ],[OptionK],[OptionL],[OptionM] from Answers where QuestionId=@Qid AND PaperId=@Pid", con);
                  Com1.Parameters.AddWithValue("@Qid", Qid);
                  Com1.Parameters.AddWithValue("@Pid", HelperVariables.PaperID);
                  SQLiteDataReader Re1 = Com1.ExecuteReader();
                  // With no Answers row, neither grid's visibility or text changes from the
                  // previous question.
                  while (Re1.Read())
                  {

                      // Multiple choce ..apply checkbox 
                      if (Options.ToString().Contains(','))
                      {
                          Options_Grid_CheckBox.Visibility = Visibility.Visible;
                          Options_Grid.Visibility = Visibility.Hidden;
                          Option_A_CheckBox_button1_Content.Text = Re1.GetString(0).ToString().Replace("&#39", "'");
                          Option_B_CheckBox_button1_Content.Text = Re1.GetString(1).ToString().Replace("&#39", "'");
                          Option_C_CheckBox_button1_Content.Text = Re1.GetString(2).ToString().Replace("&#39", "'");
                          Option_D_CheckBox_button1_Content.Text = Re1.GetString(3).ToString().Replace("&#39", "'");
                          Option_E_CheckBox_button1_Content.Text = Re1.GetString(4).ToString().Replace("&#39", "'");
                          Option_F_CheckBox_button1_Content.Text = Re1.GetString(5).ToString().Replace("&#39", "'");
                          Option_G_CheckBox_button1_Content.Text = Re1.GetString(6).ToString().Replace("&#39", "'");
                          Option_H_CheckBox_button1_Content.Text = Re1.GetString(7).ToString().Replace("&#39", "'");
                          Option_I_CheckBox_button1_Content.Text = Re1.GetString(8).ToString().Replace("&#39", "'");
                          Option_J_CheckBox_button1_Content.Text = Re1.GetString(9).ToString().Replace("&#39", "'");
                          Option_K_CheckBox_button1_Content.Text = Re1.GetString(10).ToString().Replace("&#39", "'");
                          Option_L_CheckBox_button1_Content.Text = Re1.GetString(11).ToString().Replace("&#39", "'");
                          Option_M_CheckBox_button1_Content.Text = Re1.GetString(12).ToString().Replace("&#39", "'");
                          // The text "NA" means the option is not used, and its checkbox is
                          // hidden. Nothing in this method makes a hidden option visible again.
                          if (Option_A_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_A_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_B_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_B_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_C_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_C_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_D_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_D_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_E_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_E_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_F_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_F_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_G_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_G_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_H_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_H_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_I_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_I_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_J_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_J_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_K_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_K_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_L_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_L_CheckBox_button1.Visibility = Visibility.Hidden;
                          if (Option_M_CheckBox_button1_Content.Text.ToString() == "NA")
                              Option_M_CheckBox_button1.Visibility = Visibility.Hidden;
                      }
                      // Single Chocie Apply Radio Button 
                      else
                      {
                          // Same fill for the radio grid: column i goes to option letter A+i, and
                          // "NA" hides that radio button.
                          Options_Grid_CheckBox.Visibility = Visibility.Hidden;
                          Options_Grid.Visibility = Visibility.Visible;

                          Option_A_Radio_button_Content.Text = Re1.GetString(0).ToString().Replace("&#39", "'");
                          Option_B_Radio_button_Content.Text = Re1.GetString(1).ToString().Replace("&#39", "'");
                          Option_C_Radio_button_Content.Text = Re1.GetString(2).ToString().Replace("&#39", "'");
                          Option_D_Radio_button_Content.Text = Re1.GetString(3).ToString().Replace("&#39", "'");
                          Option_E_Radio_button_Content.Text = Re1.GetString(4).ToString().Replace("&#39", "'");
                          Option_F_Radio_button_Content.Text = Re1.GetString(5).ToString().Replace("&#39", "'");
                          Option_G_Radio_button_Content.Text = Re1.GetString(6).ToString().Replace("&#39", "'");
                          Option_H_Radio_button_Content.Text = Re1.GetString(7).ToString().Replace("&#39", "'");
                          Option_I_Radio_button_Content.Text = Re1.GetString(8).ToString().Replace("&#39", "'");
                          Option_J_Radio_button_Content.Text = Re1.GetString(9).ToString().Replace("&#39", "'");
                          Option_K_Radio_button_Content.Text = Re1.GetString(10).ToString().Replace("&#39", "'");
                          Option_L_Radio_button_Content.Text = Re1.GetString(11).ToString().Replace("&#39", "'");
                          Option_M_Radio_button_Content.Text = Re1.GetString(12).ToString().Replace("&#39", "'");
                          if (Option_A_Radio_button_Content.Text.ToString() == "NA")
                              Option_A_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_B_Radio_button_Content.Text.ToString() == "NA")
                              Option_B_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_C_Radio_button_Content.Text.ToString() == "NA")
                              Option_C_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_D_Radio_button_Content.Text.ToString() == "NA")
                              Option_D_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_E_Radio_button_Content.Text.ToString() == "NA")
                              Option_E_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_F_Radio_button_Content.Text.ToString() == "NA")
                              Option_F_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_G_Radio_button_Content.Text.ToString() == "NA")
                              Option_G_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_H_Radio_button_Content.Text.ToString() == "NA")
                              Option_H_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_I_Radio_button_Content.Text.ToString() == "NA")
                              Option_I_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_J_Radio_button_Content.Text.ToString() == "NA")
                              Option_J_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_K_Radio_button_Content.Text.ToString() == "NA")
                              Option_K_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_L_Radio_button_Content.Text.ToString() == "NA")
                              Option_L_Radio_button.Visibility = Visibility.Hidden;
                          if (Option_M_Radio_button_Content.Text.ToString() == "NA")
                              Option_M_Radio_button.Visibility = Visibility.Hidden;
                      }

                  }
                  Re1.Close();
                  // Questions_Counter is used as the number shown to the candidate.
                  Question_No_TextBlock.Text = "Q " + Questions_Counter + ")";
                  // If more than one Result row has this QuestionId, the last OPT read wins.
                  SQLiteCommand Sql1 = new SQLiteCommand("select OPT from Result where QuestionId=@qid", con);
                  // The OPT lookup uses the id that StoreResult and UpdateStoreResult write. It has
                  // no PaperId filter: Result holds only the current exam's rows.
                  Sql1.Parameters.AddWithValue("@qid", Qid);
                  SQLiteDataReader Sql_Res = Sql1.ExecuteReader();
                  while (Sql_Res.Read())
                  {
                      opt = Sql_Res.GetString(0);
                  }
                  Sql_Res.Close();
                  con.Close();
                  // Each letter is tested with Contains on the whole OPT string, so "AC" ticks A
                  // and C. Both the radio and the checkbox control for a letter are set, whichever
                  // grid is visible.
                  if (opt.Contains("A"))
                  {
                      Option_A_Radio_button.IsChecked = true;
                      Option_A_CheckBox_button1.IsChecked = true;
                  }

                  if (opt.Contains("B"))
                  {
                      Option_B_Radio_button.IsChecked = true;
                      Option_B_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("C"))
                  {
                      Option_C_Radio_button.IsChecked = true;
                      Option_C_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("D"))
                  {
                      Option_D_Radio_button.IsChecked = true;
                      Option_D_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("E"))
                  {
                      Option_E_Radio_button.IsChecked = true;
                      Option_E_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("F"))
                  {
                      Option_F_Radio_button.IsChecked = true;
                      Option_F_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("G"))
                  {
                      Option_G_Radio_button.IsChecked = true;
                      Option_G_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("H"))
                  {
                      Option_H_Radio_button.IsChecked = true;
                      Option_H_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("I"))
                  {
                      Option_I_Radio_button.IsChecked = true;
                      Option_I_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("J"))
                  {
                      Option_J_Radio_button.IsChecked = true;
                      Option_J_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("K"))
                  {
                      Option_K_Radio_button.IsChecked = true;
                      Option_K_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("L"))
                  {
                      Option_L_Radio_button.IsChecked = true;
                      Option_L_CheckBox_button1.IsChecked = true;
                  }
                  if (opt.Contains("M"))
                  {
                      Option_M_Radio_button.IsChecked = true;
                      Option_M_CheckBox_button1.IsChecked = true;
                  }
              }

              catch (Exception ex)
              {
                  // Any failure leaves the controls in whatever state they had reached and is only
                  // logged.
                  Logger.WriteLog(ex.ToString());
              }
          }
          /// <summary>
          /// Fills GetResults.CorrectAnswer and GetResults.AttemptAnswered from the Result table.
          /// Neither count filters by PaperId.
          /// </summary>
          private void GetResult()
          {
              // Calculate Examination Score  .. 
              try
              {

                  String IsCorrectAns = "True";
                  SQLiteConnection con = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                  con.Open();
                  // Only rows whose verdict is exactly "True" count as correct, as StoreResult
                  // writes it, so "Marked" and "False" rows add nothing.
                  SQLiteCommand Sql1 = new SQLiteCommand("select Count(IsCorrect) from Result where IsCorrect='" + IsCorrectAns + "'", con);
                  SQLiteDataReader Sql_Res = Sql1.ExecuteReader();
                  while (Sql_Res.Read())
                      GetResults.CorrectAnswer = Sql_Res.GetInt32(0);
                  Sql_Res.Close();

                  // COUNT(SelectAnswer) skips NULLs, and the filter drops rows whose selection
                  // compares equal to 0.
                  SQLiteCommand Sql2 = new SQLiteCommand("select Count(SelectAnswer) from Result where SelectAnswer!=0", con);
                  SQLiteDataReader Sql_Res1 = Sql2.ExecuteReader();
                  while (Sql_Res1.Read())
                      GetResults.AttemptAnswered = Sql_Res1.GetInt32(0);
                  Sql_Res1.Close();
                  con.Close();
              }
              catch (Exception ex)
              {
                  // On failure the GetResults fields keep their earlier values.
                  Logger.WriteLog("Exception in GetResult .. { " + ex + " }");
              }

          }
          /// <summary>
          /// Rebuilds the tree as one root holding TotalQuestions children headed "Question 1" to
          /// "Question n". TreeView_SelectionChanged parses these headers, so their format must
          /// stay "Question &lt;number&gt;".
          /// </summary>
          private void InitializeTreeViewer(int TotalQuestions, string PaperName)
          {
              try
              {
                  // _ChildItems is 0-based, while question numbers start at 1.
                  // DoTreeViewerSelection subtracts 1 to bridge the two. A negative count throws
                  // here, the error is swallowed, and the old tree remains.
                  _ChildItems = new TreeViewItem[TotalQuestions];
                  TreeViewItem item = new TreeViewItem();
                  // The question items get this window's own mouse handlers through their style.
                  item.ItemContainerStyle = CreateTreeViewItemStyle();
                  string[] separator = { " - " };
                  int count = 0;
                  // A name such as "Paper - Title" shows only "Paper" on the root. A name with no
                  // "-" shows in full.
                  item.Header = (HelperVariables.PaperName.Contains("-")) ? HelperVariables.PaperName.Split(separator, StringSplitOptions.None)[0].ToString() : HelperVariables.PaperName;

                  for (int i = 0; i < _ChildItems.Length; i++)
                  {
                      count = i + 1;
                      _ChildItems[i] = new TreeViewItem();
                      _ChildItems[i].Header = "Question " + count;
                      item.Items.Add(_ChildItems[i]);
                  }
                  // Clearing first keeps only one root even when the tree is rebuilt.
                  TreeViewer.Items.Clear();
                  TreeViewer.Items.Add(item);
              }
              catch (Exception)
              {
              }
          }
          /// <summary>
          /// Selects the tree item for 1-based question Qid, so Qid 3 selects _ChildItems[2]. An
          /// out-of-range Qid, or a tree not yet built, is ignored silently.
          /// </summary>
          private void DoTreeViewerSelection(int Qid)
          {
              try
              {
                  // Setting IsSelected raises SelectionChanged, which navigates only if
                  // IsTreeViewItemClick is set at that moment.
                  _ChildItems[Qid - 1].IsSelected = true;
              }
              catch (Exception)
              {
              }
          }

          /// <summary>
          /// Turns a newly selected item into a question number and, only for a mouse-driven
          /// selection, navigates to it.
          /// </summary>
          private void TreeView_SelectionChanged(System.Object sender, System.Windows.RoutedPropertyChangedEventArgs<System.Object> e)
          {
              try
              {
                  string header = (e.NewValue as TreeViewItem).Header.ToString();
                  // "Question 7" splits on spaces, and element 1 gives 7. For the root, a paper
                  // name with no space throws and a non-number word fails to convert. Both are
                  // swallowed, and TreeView_Selected_Index keeps its old value.
                  TreeView_Selected_Index = Convert.ToInt32(header.Split(' ')[1]);

                  // Selections made from code, such as DoTreeViewerSelection, leave the flag
                  // false. They update the index without moving to a new question.
                  if (IsTreeViewItemClick == true)
                  {
                      TreeViewMouseLeftDownClickOnce = 0;
                      NextButtonLogicForTreeViewNavigation();
                      InvokeNextButtonLogics(TreeView_Selected_Index);
                      RetrieveQuestions(TreeView_Selected_Index);
                      // Clearing the flag after navigating keeps later selections made from code
                      // from navigating again.
                      IsTreeViewItemClick = false;
                  }
              }
              catch (Exception)
              {
              }
          }
          /// <summary>
          /// Moves the window to question Qid. It updates the counter labels, resets the buttons,
          /// reloads the question, and enables Previous only past the first question.
          /// </summary>
          private void InvokeNextButtonLogics(int Qid)
          {
              // With 20 questions and 3 marked, the label reads "Of   20  Marked  3".
              total_Question_Label.Text = "Of   " + Total_Question_TextBlock.Text.ToString() + "  Marked  " + Marked_Questions.ToString();
              Display_Counter = Qid;
              // Both setting values assign Qid, so Questions_Counter and Display_Counter end up
              // equal either way.
              if (JalraTro.Properties.Settings.Default.IsRnadom.Equals("1"))
              {
                  Questions_Counter = Qid;
              }
              else
              {
                  Questions_Counter = Qid;
              }

              Current_Question_Label.Text = Display_Counter.ToString();
              Question_No_TextBlock.Text = "Q " + Display_Counter + ")";
              Reset_Buttons();
              RetrieveQuestions(Questions_Counter);
              RetrieveQuestions(Questions_Counter);
              // Qid 1 disables Previous, and any higher number enables it.
              if (Display_Counter > 1)
                  Previous_Button.IsEnabled = true;
              else
                  Previous_Button.IsEnabled = false;
          }

          /// <summary>
          /// Sets the click flag on release and marks the event handled, so it does not bubble to
          /// the root item's own handler.
          /// </summary>
          private void treeViewItem_MouseLeftButtonUp(System.Object sender, System.Windows.Input.MouseButtonEventArgs e)
          {
              // sender contains reference to item which is clicked by the user.
              try
              {
                  TreeViewItem tvItem = (TreeViewItem)sender;
                  e.Handled = true;
                  IsTreeViewItemClick = true;

              }
              catch { }
          }
          /// <summary>
          /// Only items whose header contains "Question " react, so the root paper item is normally
          /// ignored.
          /// </summary>
          private void treeViewItem_MouseLeftButtonDown(System.Object sender, System.Windows.Input.MouseButtonEventArgs e)
          {
              // sender contains reference to item which is clicked by the user.
              try
              {
                  TreeViewItem tvItem = (sender as TreeViewItem);
                  if (tvItem.Header.ToString().Contains("Question "))
                  {
                      // The flag is raised before IsSelected changes, so the SelectionChanged
                      // raised by that change sees a click and navigates.
                      IsTreeViewItemClick = true;
                      tvItem.IsSelected = true;
                      // The item is made focusable just long enough to take focus, then set back
                      // so keyboard focus cannot land on it again.
                      tvItem.Focusable = true;
                      tvItem.Focus();
                      tvItem.Focusable = false;
                      e.Handled = true;
                      // Selecting the item already selected raises no SelectionChanged, so the flag
                      // is cleared here too: left set, it made the next selection from code (Next,
                      // Previous) store an empty answer over the question it moved to.
                      IsTreeViewItemClick = false;
                  }
              }
              catch { }
          }
          /// <summary>
          /// Runs on the tunnelling preview event and calls the down handler directly. Because that
          /// handler marks the event handled, the bubbling MouseLeftButtonDown reaches no normal
          /// handlers afterwards.
          /// </summary>
          private void treeViewItem_PreviewMouseLeftButtonDown(System.Object sender, System.Windows.Input.MouseButtonEventArgs e)
          {
              // sender contains reference to item which is clicked by the user.

              try
              {
                  IsTreeViewItemClick = true;
                  treeViewItem_MouseLeftButtonDown(sender, e);
              }
              catch { }
          }

          /// <summary>
          /// Splits a "Name - Title" paper name into the name and title labels once the window
          /// loads, then removes the window's system menu.
          /// </summary>
          private void Quiz_Window_Loaded(object sender, RoutedEventArgs e)
          {
              try
              {
                  try
                  {
                      string[] separator = { " - " };
                      Exam_Sub_Header.Text = HelperVariables.PaperName;
                      Paper_Name.Text = HelperVariables.PaperName;
                      TreeViewer.Visibility = Visibility.Hidden;
                      Result_Paper_Name.Text = HelperVariables.PaperName;
                      // A name such as "A-B" has a "-" but no " - ". Split returns one element, so
                      // the name stays "A-B". The next line's [1] then throws, and the catch shows
                      // "A-B" as the title too.
                      Paper_Name.Text = (HelperVariables.PaperName.Contains("-")) ? HelperVariables.PaperName.Split(separator, StringSplitOptions.None)[0].ToString() : HelperVariables.PaperName;
                      txttitle.Text = (HelperVariables.PaperName.Contains("-")) ? HelperVariables.PaperName.Split(separator, StringSplitOptions.None)[1].ToString() : HelperVariables.PaperName;
                  }
                  catch (Exception)
                  {
                      txttitle.Text = HelperVariables.PaperName;
                  }

              }
              finally
              {

                  // The finally block runs on both paths, so the headers always use whatever name
                  // and title the lines above left behind.
                  _Paper_Name = Paper_Name.Text;
                  _Paper_Title = txttitle.Text;
                  Exam_header.Content = _Paper_Name + "    Title : " + txttitle.Text;
                  Exam_Sub_Header.Text = "Exam : " + _Paper_Name + "\nTitle   : " + txttitle.Text + "\n";

              }
              // The window has its handle once loaded. Without the system menu it has no close box.
              IntPtr handle = new System.Windows.Interop.WindowInteropHelper(this).Handle;
              // WS_SYSMENU is cleared from the window's existing style bits. All other style bits
              // are kept unchanged.
              SetWindowLong(handle, GWL_STYLE, GetWindowLong(handle, GWL_STYLE) & ~WS_SYSMENU);
          }

          /// <summary>
          /// Records the finished exam in ResultHistory from the values shown on the result screen
          /// and GetResults, clears the temporary tables, and returns to a new MainScreen.
          /// </summary>
          private void Result_Grid_Exit_Click(object sender, RoutedEventArgs e)
          {
              Button_Exit = true;

              // The history row is read from the labels' current Content, so they must already
              // hold the final result when Exit is clicked.
              StoreResultHistory(JalraTro.Properties.Settings.Default.Candidate_Name, Result_Date.Content.ToString(), HelperVariables.PaperName, Exam_Time.Content.ToString(), Exam_Elapsed_Time.Content.ToString(), Passing_Score.Content.ToString(), Your_Score_Textblock.Content.ToString(), Grade_TextBlock.Content.ToString(), GetResults.TotalQuestion.ToString(), GetResults.CorrectAnswer.ToString(), GetResults.WrongAnswer.ToString(), GetResults.AttemptAnswered.ToString());

              DeleteTemporaryTables();
              MainScreen Home = new MainScreen();

              this.Close();
              Home.Show();

          }






          /// <summary>
          /// Inserts or updates the MarkedAnswers row for Qid, storing IsOptionMarked joined to the
          /// current display number, for example "1/5" at question 5.
          /// </summary>
          private void StoreMarkedQuestions(int Qid, string IsOptionMarked)
          {
              try
              {

                  SQLiteCommand _SqlMarked;
                  Boolean Flag = false;
                  SQLiteConnection con = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                  con.Open();
                  // First Check If There is any marked question already exists or not 
                  SQLiteCommand _SqlMarkedQuestionReader = new SQLiteCommand("select * from MarkedAnswers where QuestionId=@qid", con);
                  _SqlMarkedQuestionReader.Parameters.AddWithValue("@qid", Qid);
                  SQLiteDataReader SqlResult1 = _SqlMarkedQuestionReader.ExecuteReader();
                  // Any matching row sets Flag, so a second mark on the same question becomes an
                  // update.
                  while (SqlResult1.Read())
                      Flag = true;
                  SqlResult1.Close();

                  // if result already exists.. update it .. else insert it into db 
                  if (Flag)
                  {
                      _SqlMarked = new SQLiteCommand("update MarkedAnswers set QuestionId=@qid,IsOptMarked=@opt where QuestionId=@qid", con);
                      _SqlMarked.Parameters.AddWithValue("@qid", Qid);
                      _SqlMarked.Parameters.AddWithValue("@opt", IsOptionMarked + "/" + Display_Counter);
                      SQLiteDataReader Re1 = _SqlMarked.ExecuteReader();
                      Re1.Close();
                  }
                  else
                  {
                      _SqlMarked = new SQLiteCommand("insert into MarkedAnswers Values(@qid,@opt)", con);
                      _SqlMarked.Parameters.AddWithValue("@qid", Qid.ToString());
                      _SqlMarked.Parameters.AddWithValue("@opt", IsOptionMarked + "/" + Display_Counter);
                      SQLiteDataReader Re2 = _SqlMarked.ExecuteReader();
                      Re2.Close();
                      // Marked_Questions grows only on insert, so marking one question twice
                      // counts once. If the insert throws, the count is left unchanged.
                      Marked_Questions += 1;
                  }
                  con.Close();
              }
              catch (Exception)
              {

              }
          }
          /// <summary>
          /// Appends one ResultHistory row with twelve values bound by position. Their order must
          /// match the table's column order.
          /// </summary>
          private void StoreResultHistory(string candidateName, string examDate, string paperName, string examTime, string elapsedTime, string passingScore, string score, string grade, string totalQuestions, string correct, string incorrect, string attempted)
          {
              try
              {
                  SQLiteConnection con = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                  con.Open();

                  SQLiteCommand Sql_Insert_Result_History = new SQLiteCommand("insert into ResultHistory Values(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12)", con);
                  // Null arguments are stored as empty text, so the insert never binds a NULL.
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p1", candidateName ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p2", examDate ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p3", paperName ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p4", examTime ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p5", elapsedTime ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p6", passingScore ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p7", score ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p8", grade ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p9", totalQuestions ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p10", correct ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p11", incorrect ?? "");
                  Sql_Insert_Result_History.Parameters.AddWithValue("@p12", attempted ?? "");
                  SQLiteDataReader reader = Sql_Insert_Result_History.ExecuteReader();
                  reader.Close();
                  con.Close();
              }
              catch (Exception ex)
              {
                  // Failures are logged under the StoreResult label, and the history row is then
                  // missing while the exit flow continues.
                  Logger.WriteLog("Exception in StoreResult .. { " + ex + " }");
              }
          }


    }
}
