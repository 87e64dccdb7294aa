/*
 * Shows a window listing past exam results from the ResultHistory table of a local SQLite file,
 * and lets the user open and print one. On load, ShowHistory copies every row into a DataTable
 * bound to the grid. Selecting a row fills the result panel from that row's cells by position and
 * computes the incorrect count, the percentage and the progress bars. Printing renders the panel
 * to a JPEG file through GetScreenShot, and the print handler draws that file at the page's
 * top-left corner.
 */
namespace JalraTro {
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using Image = System.Drawing.Image;


    /// <summary>
    /// Interaction logic for History.xaml
    /// </summary>
    public partial class History : Window {

        /// <summary>
        /// Hold the selected row's correct and answered counts as text between the cell reads and
        /// the subtraction.
        /// </summary>
        private string correct = "";
        private string incorrect = "";
        private string answered = "";


        /// <summary>
        /// History
        /// </summary>
        public History() {
            this.InitializeComponent();
        }

        private void close_button(object sender, RoutedEventArgs e) {
            Close();
        }

        private void HistoryGridLoaded(object sender, RoutedEventArgs e) {
            ShowHistory();
        }

        private void ShowHistory() {
            try {
                // The database file is resolved against the current working directory. Any open or
                // query error is only logged, and the grid stays empty.
                SQLiteConnection con = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                con.Open();
                var command = new SQLiteCommand("Select * from ResultHistory", con);
                var dataReader = command.ExecuteReader();
                DataTable dt = new DataTable();
                // The column order here fixes the cell positions that the selection handler reads
                // by index.
                dt.Columns.Add("Name");
                dt.Columns.Add("PaperName");
                dt.Columns.Add("Pasing Score");
                dt.Columns.Add("Your Score");
                dt.Columns.Add("TotalQuestions");
                dt.Columns.Add("Grade");
                dt.Columns.Add("Total Time");
                dt.Columns.Add("Elapsed Time");
                dt.Columns.Add("Date");
                dt.Columns.Add("Correct");
                dt.Columns.Add("Incorrect");
                dt.Columns.Add("Answered");

                while (dataReader.Read()) {
                    // Reader ordinals are remapped into grid order: ordinal 0 goes to Name, 2 to
                    // PaperName, 5 and 6 to the scores, 8 to TotalQuestions, 7 to Grade, 3 and 4
                    // to the times, and 1 to Date. Ordinals 9–11 keep their order.
                    dt.Rows.Add(dataReader.GetString(0) ?? "", dataReader.GetString(2) ?? "", dataReader.GetString(5), dataReader.GetString(6), dataReader.GetString(8), dataReader.GetString(7), dataReader.GetString(3), dataReader.GetString(4), dataReader.GetString(1), dataReader.GetString(9), dataReader.GetString(10), dataReader.GetString(11));
                }
                dataReader.Close();
                con.Close();
                // Clearing DataContext first makes the binding refresh even if it already held a
                // view.
                DataGrid_MarkedQuestions.DataContext = null;
                DataGrid_MarkedQuestions.DataContext = dt.DefaultView;
            }
            catch (Exception ex) {
                Logger.WriteLog("Exception in ShowIfAnyPapersAlreadyAdded( )   With Exception { " + ex + " }");

            }
        }

        private void DataGrid_Marked_For_Review_Selection_Changed(object sender, SelectionChangedEventArgs e) {
            try {
                Examination_Result_Grid.Visibility = Visibility.Visible;
                object item = DataGrid_MarkedQuestions.SelectedItem;
                // Cells are read by their index in SelectedCells, which matches the column order
                // added in ShowHistory when the whole row is selected.
                User_Name_Result.Content = (DataGrid_MarkedQuestions.SelectedCells[0].Column.GetCellContent(item) as TextBlock).Text;
                Result_Paper_Name.Content = (DataGrid_MarkedQuestions.SelectedCells[1].Column.GetCellContent(item) as TextBlock).Text;
                Passing_Score.Content = (DataGrid_MarkedQuestions.SelectedCells[2].Column.GetCellContent(item) as TextBlock).Text;
                Your_Score_Textblock.Content = (DataGrid_MarkedQuestions.SelectedCells[3].Column.GetCellContent(item) as TextBlock).Text;
                Grade_TextBlock.Content = (DataGrid_MarkedQuestions.SelectedCells[5].Column.GetCellContent(item) as TextBlock).Text;
                Exam_Time.Content = (DataGrid_MarkedQuestions.SelectedCells[6].Column.GetCellContent(item) as TextBlock).Text;
                Exam_Elapsed_Time.Content = (DataGrid_MarkedQuestions.SelectedCells[7].Column.GetCellContent(item) as TextBlock).Text;
                Result_Date.Content = (DataGrid_MarkedQuestions.SelectedCells[8].Column.GetCellContent(item) as TextBlock).Text;
                Total_Question_In_Paper.Content = (DataGrid_MarkedQuestions.SelectedCells[4].Column.GetCellContent(item) as TextBlock).Text;
                correct = (DataGrid_MarkedQuestions.SelectedCells[9].Column.GetCellContent(item) as TextBlock).Text;
                answered = (DataGrid_MarkedQuestions.SelectedCells[11].Column.GetCellContent(item) as TextBlock).Text;
                // The incorrect count is answered minus correct; for example, answered 8 and
                // correct 5 give 3. A non-numeric cell throws, and the outer catch only logs it.
                Total_InCorrect.Content = (Convert.ToInt32(answered) - Convert.ToInt32(correct)).ToString();
                Total_Correct.Content = correct;
                Total_Answered.Content = answered;
                Require_Percentage_Copy.Content = "70 %";
                // Score over total questions, as a percent rounded to 2 places: 14 of 20 gives 70.
                var percentage = Math.Round((Convert.ToDouble(Your_Score_Textblock.Content) / Convert.ToDouble(Total_Question_In_Paper.Content) * 100), 2);
                Your_Percentage.Content = percentage.ToString();
                Required_Score_Progressbar.Maximum = Convert.ToDouble(Total_Question_In_Paper.Content);
                // The required bar's marker sits at 70% of the question count: 20 questions put it
                // at 14 out of a maximum of 20.
                Required_Score_Progressbar.Value = Convert.ToDouble(Total_Question_In_Paper.Content) * 0.70;
                Your_Score_Progressbar.Maximum = 100;
                Your_Score_Progressbar.Value = percentage;
                string[] stringSeparators = new string[] { " - " };
                string p_name = (DataGrid_MarkedQuestions.SelectedCells[1].Column.GetCellContent(item) as TextBlock).Text;
                try {
                    Result_Paper_Name.Content = p_name;
                    // "Math - Algebra" splits into name "Math" and title "Algebra". "A-B" contains
                    // a dash but not " - ", so the split yields one element. The name stays "A-B",
                    // indexing [1] throws, and the catch sets the title to "A-B".
                    Result_Paper_Name.Content = p_name.Contains("-") ? p_name.Split(stringSeparators, StringSplitOptions.None)[0].ToString() : p_name;
                    Result_Paper_Title.Content = p_name.Contains("-") ? p_name.Split(stringSeparators, StringSplitOptions.None)[1].ToString() : p_name;
                }
                catch {

                    Result_Paper_Title.Content = p_name;
                }
            }
            catch (Exception ex) {
                Logger.WriteLog("Exception in History Result Grid " + ex);
            }
        }

        private void Result_Grid_Exit_Click(object sender, RoutedEventArgs e) {
            Examination_Result_Grid.Visibility = Visibility.Collapsed;
        }

        private void PrintCharts(Grid grid) {
            var savePath = Path.Combine(new[] {
            AppDomain.CurrentDomain.BaseDirectory
            }) + "\\Results\\";
            // CreateDirectory leaves an existing folder as it is, so calling it on every print is
            // harmless.
            if (!File.Exists(savePath))
                Directory.CreateDirectory(savePath);
            string filename = Path.Combine(savePath, "HistoryResul.jpg");
            byte[] bytes = GetScreenShot(grid, 1, 90);
            // FileMode.Create overwrites the previous print image, so each print uses only the
            // latest capture.
            FileStream file = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite);
            BinaryWriter binWriter = new BinaryWriter(file);
            binWriter.Write(bytes);
            binWriter.Close();
            PrintDocument pd = new PrintDocument();
            // The handler reloads the saved JPEG when the page is printed and draws it unscaled
            // from the top-left corner.
            pd.PrintPage += new PrintPageEventHandler((printSender, printE) => {
                using (Image image = Image.FromFile(filename)) {
                    printE.Graphics.DrawImageUnscaled(image, new System.Drawing.Point(0, 0));
                }
            });

            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() == true) {
                // The page goes to the printer chosen in the dialog, not the default one.
                pd.PrinterSettings.PrinterName = printDialog.PrintQueue.FullName;
                pd.Print();
            }
        }

        /// <summary>
        /// Captures any element as JPEG bytes. It paints the element through a VisualBrush into a
        /// 96-DPI bitmap sized to its render size times scale, so 800×600 at scale 2 gives
        /// 1600×1200.
        /// </summary>
        public byte[] GetScreenShot(UIElement source, double scale, int quality) {
            double actualHeight = source.RenderSize.Height;
            double actualWidth = source.RenderSize.Width;

            double renderHeight = actualHeight * scale;
            double renderWidth = actualWidth * scale;

            // The casts to int truncate, so fractional render sizes lose their remainder.
            RenderTargetBitmap renderTarget = new RenderTargetBitmap((int)renderWidth, (int)renderHeight, 96, 96, PixelFormats.Pbgra32);
            VisualBrush sourceBrush = new VisualBrush(source);

            DrawingVisual drawingVisual = new DrawingVisual();
            DrawingContext drawingContext = drawingVisual.RenderOpen();

            using (drawingContext) {
                drawingContext.PushTransform(new ScaleTransform(scale, scale));
                // The rectangle uses the unscaled size, and the pushed ScaleTransform enlarges it
                // to fill the bitmap.
                drawingContext.DrawRectangle(sourceBrush, null, new Rect(new System.Windows.Point(0, 0), new System.Windows.Point(actualWidth, actualHeight)));
            }
            renderTarget.Render(drawingVisual);


            JpegBitmapEncoder encoder = new JpegBitmapEncoder();

            // JpegBitmapEncoder takes quality in the range 1–100, and the print path passes 90.
            encoder.QualityLevel = quality;

            encoder.Frames.Add(BitmapFrame.Create(renderTarget));

            using (MemoryStream stream = new MemoryStream()) {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }

        private void Result_Grid_Print_Click(object sender, RoutedEventArgs e) {
            try {
                // Any failure while saving or printing is logged and reported to the user, and the
                // window stays open.
                PrintCharts(Grid_To_Print);

            }
            catch (Exception ex) {
                Logger.WriteLog("Error in Printing { " + ex + " }");
                BespokeFusion.MaterialMessageBox.ShowError("Printing Failed!");
            }
        }
    }
}
