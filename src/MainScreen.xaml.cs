/*
 * Lets the user import encrypted exam papers, list and delete them, and start an exam, with every
 * paper kept in the SQLite file vegito.sqlite. An import runs Add_Button_Click, then DecryptFile,
 * which writes the decrypted XML into the raw folder beside the executable, then a duplicate-title
 * check against the grid, then StorePaper, which inserts the Paper row and sets
 * HelperVariables.PaperID, and last XMLParser, which hands the parsed document to a
 * BackgroundWorker. worker_DoWork stores one Questions row and one Answers row for each
 * /PAPER/EXAM node under that PaperID, and worker_RunWorkerCompleted reloads the grid through
 * ShowIfAnyPapers. Selecting a grid row sets Selected_Paper, HelperVariables.PaperName and
 * HelperVariables.PaperID, which Start and Remove then depend on.
 */
using BespokeFusion;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml;
using System.Xml.Serialization;
using JalraTro.Properties;
using Environment = System.Environment;

namespace JalraTro
{
    /// <summary>
    /// Interaction logic for MainScreen.xaml
    /// </summary>
    public partial class MainScreen : Window
    {
        /// <summary>
        /// Parsed XML of the paper being imported. XMLParser assigns it on the UI thread before
        /// starting the worker, and worker_DoWork reads it from the worker thread.
        /// </summary>
        XmlDocument doc;
        /// <summary>
        /// Text of the "No" cell of the selected grid row. Null or empty means nothing is selected,
        /// and Start and Remove then stop with a message. ShowIfAnyPapers sets it back to null on
        /// every refresh.
        /// </summary>
        string Selected_Paper;
        /// <summary>
        /// EXAMTITLE of the most recently opened paper, or the fallback title when the element is
        /// missing. It is the value compared against existing titles and stored in the Paper table.
        /// </summary>
        string PaperTitle = "";
        /// <summary>
        /// Path of the decrypted XML of the last accepted import. It is set in Add_Button_Click.
        /// </summary>
        public string filetoDelete = "";
        Randoms Rand;
        BackgroundWorker worker = new BackgroundWorker();
        Loader l = new Loader();
        List<string> al = new List<string>();
        /// <summary>
        /// Import failure flag: DecryptFile sets it to 1 on any error, Add_Button_Click sets it to
        /// 0 before each attempt and goes on only while it is still 0.
        /// </summary>
        int file_format_is_in_correct;
        int file_already_Exsists;
        RSACryptoServiceProvider rsa;
        StackPanel stackPanel;
        /// <summary>
        /// Titles read from the Paper table by ShowIfAnyPapers. Its count decides whether the
        /// Remove menu item is enabled.
        /// </summary>
        List<string> Paper_ListView = new List<string>();

        public MainScreen()
        {
            Rand = new Randoms();
            InitializeComponent();
        }
        /// <summary>
        /// Asks for confirmation before closing. On OK it kills the helper processes and ends the
        /// whole process; on anything else it cancels the close and the window stays open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            var result = MaterialMessageBox.ShowWithCancel("Are you sure you want to exit?", "JalraTro");

            // The result is compared through its string form, so only a value whose name is "OK"
            // counts as confirmation; Cancel or dismissing the box leaves the window open.
            if(result.ToString()== "OK")
            {
                try
                {
                    CloseAllWindows();
                    // Ends the process outright, so any hidden or dialog windows the program still
                    // has open go with it.
                    Environment.Exit(0);
                }
                catch (Exception)
                {

                }
            }
            else
            {
                // Cancelling here keeps the main window open after the user declines.
                e.Cancel = true;
            }

        }

        /// <summary>
        /// Kills every running process named "Alarm" other than this one, so nothing started
        /// alongside the exam outlives the program.
        /// </summary>
        private void CloseAllWindows()
        {
            var currentProcess = Process.GetCurrentProcess();
            foreach (var process in Process.GetProcesses())
            {
                // The name test is an exact string comparison, and skipping the current process id
                // keeps this program from killing itself before Environment.Exit runs.
                if (process.Id != currentProcess.Id && process.ProcessName == "Alarm")
                    process.Kill();
            }
        }

        /// <summary>
        /// Clears the Result and MarkedAnswers tables first, so a new exam never sees answers from
        /// an earlier one. The clearing happens even when no paper is selected. Exceptions from any
        /// step are swallowed.
        /// </summary>
        private void Start_Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //delete all previous temporary saved stuffs
                DeleteTemporaryTables();


                // The quiz reads the paper chosen through HelperVariables, so without a selected
                // row there is nothing to run.
                if (Selected_Paper == null || Selected_Paper == "")
                {
                    MaterialMessageBox.Show("Select Paper from given list or Add new", "Info");

                }
                else
                {
                    worker.Dispose();
                    var show = new QuizWindow();
                    // The main window is hidden and the quiz is shown modally, so this call blocks
                    // until the quiz window closes; nothing here shows the main window again.
                    this.Hide();
                    show.ShowDialog();
                    
                }

            }
            catch (Exception)
            {

                
            }
        }

        private void Paper_List_Box_Mouse_Left_Button_Down(object sender, MouseButtonEventArgs e)
        {
            
        }
        private void Properties_Button_Click(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// Opened modeless with Show, so the main window stays usable and several history windows
        /// can be open at once.
        /// </summary>
        private void History_Button_Click(object sender, RoutedEventArgs e)
        {
            History history = new History();
            history.Show();
        }

        /// <summary>
        /// Deletes the selected paper after confirmation. The title used for the delete comes from
        /// HelperVariables.PaperName, set when the row was selected.
        /// </summary>
        private void Remove_Button_Click(object sender, RoutedEventArgs e)
        {

            if (Selected_Paper == null || Selected_Paper == "")
            {
                MaterialMessageBox.Show("Select Paper from given list", "Info");
                return;
            }
            var result = MaterialMessageBox.ShowWithCancel("Are you sure you want to Delete ?", "JalraTro");


            if (result.ToString() == "OK")
            {

                // Emptied here, and refilled when DeletePaper calls ShowIfAnyPapers.
                Paper_ListView.Clear();

                // The raw folder holds every decrypted XML, so the recursive delete removes the
                // decrypted files of all papers, not only this one.
                if (Directory.Exists(Folder_To_Delete))
                {
                    Directory.Delete(Folder_To_Delete, true);
                }
                 DeletePaper();
                // Forces a fresh selection before another Remove or Start.
                Selected_Paper = null;


            }
           
        }
        private void Rename_Button_Click(object sender, RoutedEventArgs e)
        {
            
        }
        public void Decrypter()
        {
        }

        /// <summary>
        /// Folder of the chosen encrypted file, set in Add_Button_Click.
        /// </summary>
        string EncrFolder = "";
        /// <summary>
        /// Folder that receives decrypted XML files. Path.Combine with one argument returns it
        /// unchanged, and the trailing separator lets a file name be appended directly.
        /// </summary>
        private string DecrFolder = Path.Combine(@System.AppDomain.CurrentDomain.BaseDirectory) +"\\raw\\";
        /// <summary>
        /// The same raw folder without the trailing separator. It is deleted recursively at load
        /// and on Remove, and DecryptFile creates it again when needed.
        /// </summary>
        static string Folder_To_Delete = Path.Combine(@System.AppDomain.CurrentDomain.BaseDirectory) + "\\raw";
      
        CspParameters cspp = new CspParameters();
        /// <summary>
        /// Passed as the key argument to Crypto.Decrypt for every file.
        /// </summary>
        string keyName = "YOUR_PAPER_DECRYPTION_KEY";
        /// <summary>
        /// Set to the title of the last accepted import.
        /// </summary>
        string GlobalFileName ="";
        /// <summary>
        /// Reads the whole encrypted file as text, decrypts it with Crypto.Decrypt, and writes the
        /// UTF-8 bytes of the result to raw\&lt;name&gt;.xml. It returns nothing; the caller
        /// rebuilds the same path from the file name. Any exception only sets
        /// file_format_is_in_correct to 1, which the caller checks.
        /// </summary>
        private void DecryptFile(string inFile)
        {
            try
            {

                FileInfo temp = new FileInfo(inFile);
                // FileInfo.Name is the file name without its folder, for example "Exam1.ck".
                string outFile = temp.Name;
                string file_content =   File.ReadAllText(inFile);

                Crypto crypto = new Crypto();

           
                var t = crypto.Decrypt(file_content,keyName);
                // GetBytes writes no byte-order mark, whatever the constructor flag, so the file
                // holds just the text's bytes. A null decrypt result makes GetBytes throw, and the
                // catch below then sets the flag.
                byte[] data = new UTF8Encoding(true).GetBytes(t);
                if (data == null)
                {
                    file_format_is_in_correct = 1;

                }
                else
                {

                    //extract file name from infile path
                    var indexOfLastSlash = outFile.LastIndexOf("\\") + 1;

                    // Needed because load and Remove delete this folder.
                    if (!System.IO.Directory.Exists(DecrFolder))
                    {
                        System.IO.Directory.CreateDirectory(DecrFolder);
                    }

                    // For "Exam1.ck": indexOfLastSlash is 0 (no backslash, -1 + 1),
                    // LastIndexOf(".") is 5, so Substring(0, 5) gives "Exam1" and the output is
                    // raw\Exam1.xml. A name with no dot gives a negative length, the Substring
                    // throws, and the flag is set.
                    string outputfile = DecrFolder + outFile.Substring(indexOfLastSlash, outFile.LastIndexOf(".") - indexOfLastSlash) + ".xml";

                    // An earlier import left this file hidden, and File.Create refuses a hidden file.
                    File.Delete(outputfile);
                    // File.Create makes a new file or truncates an existing one, so the bytes
                    // written are the whole decrypted content.
                    FileStream fout = File.Create(outputfile);
                    fout.Write(data, 0, data.Length);
                    fout.Close();
                }

            }

            catch (Exception)
            {
                

                // Any failure, whether decryption, folder creation or writing, leaves the flag at
                // 1 and Add_Button_Click stops without touching the database.
                file_format_is_in_correct = 1;
            }


        }

       
        /// <summary>
        /// The QuestionId worker_DoWork gives each question. It starts at 1 for every import, so a
        /// paper's questions are numbered 1 to its count, as the exam looks them up.
        /// </summary>
        private int count = 1;
        
        /// <summary>
        /// Imports one encrypted paper. Each step feeds the next: decrypt to XML, read the title,
        /// refuse a title already in the grid, insert the Paper row, then parse questions in the
        /// background. XML errors and all other errors are reported with different messages and
        /// logged.
        /// </summary>
        private void Add_Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cleared so a failure from an earlier attempt does not block this one.
                file_format_is_in_correct = 0;


                // Refilled by ShowIfAnyPapers when the background parse completes.
                Paper_ListView.Clear();
                var ofd = new OpenFileDialog()
                {
                    DefaultExt = ".CK",
                    Title = "JalraTro",
                    Multiselect = false,
                    Tag= "Velratix",
                    Filter= "JalraTro (*.ck)|*.CK"

                };
      
                // ShowDialog returns a nullable bool; only an explicit true continues, and a
                // cancelled dialog does nothing.
                if (ofd.ShowDialog() == true)
                {

                    bool match_found = false;

                    var FileLocation = ofd.FileName;
                    var CKFileName = ofd.SafeFileName;
                    // GetImgPath later strips this name from the full path to get the paper's
                    // folder, against which image sources are resolved.
                    HelperVariables.CKFilePath =  FileLocation;
                    HelperVariables.CkFileName = CKFileName;
                    var CheckFileFormat = CKFileName.Split('.');
                    // "Exam1.ck" splits into 2 parts and passes; "Exam.v2.ck" gives 3 and is
                    // refused. The XML path below is rebuilt from the text before the first dot,
                    // while DecryptFile cuts at the last dot, and the two agree only when there is
                    // a single dot.
                    if (CheckFileFormat.Length >2)
                    {
                        MaterialMessageBox.ShowError("Please make sure file name does not contain any dot ( . )");
                        return;
                    }
                    
                    var newinfo = new System.IO.FileInfo(FileLocation);
                    // FileInfo.ToString returns the path it was built from, so this is the folder
                    // of the chosen file.
                    EncrFolder = Path.GetDirectoryName(newinfo.ToString());

                    var fileName = newinfo.Name;
                  
                  

                        // Folder and name together give back the chosen file's path.
                        DecryptFile(EncrFolder +"\\"+ fileName);


                        // Continue only when DecryptFile wrote the XML without error.
                        if (file_format_is_in_correct == 0)
                        {
                            //Parse Xml

                            var nameParts = ofd.SafeFileName.ToString().Split('.');
                            // "Exam1.ck" gives raw\Exam1.xml, the same file DecryptFile wrote.
                            FileLocation = DecrFolder + nameParts[0].ToString() + ".xml";

                            string fileContent = System.IO.File.ReadAllText(FileLocation);
                            doc = new XmlDocument();
                            // This parse is only used to read the title; XMLParser parses the file
                            // again for the worker. Malformed XML throws XmlException, which the
                            // first catch below reports.
                            doc.LoadXml(fileContent);




                           
                            XmlElement root = doc.DocumentElement;
                            try
                            {
                                // SelectSingleNode returns null when there is no /PAPER/EXAMTITLE,
                                // so reading InnerText throws and the catch supplies the default
                                // title.
                                XmlNode title = root.SelectSingleNode("/PAPER/EXAMTITLE");
                                PaperTitle = title.InnerText;
                            }
                            catch (Exception)
                            {

                                PaperTitle = "JalraTro Paper";
                            }

                            // Marks the decrypted XML hidden, which is why DecryptFile deletes an
                            // existing output file before creating it.
                            File.SetAttributes(FileLocation, File.GetAttributes(FileLocation) | FileAttributes.Hidden);
                            // Column 1 of each grid row is "Paper Name". The check is a
                            // case-sensitive comparison of trimmed titles, and an error box
                            // appears for each matching row.
                            foreach (DataRowView item in DataGrid_MarkedQuestions.ItemsSource)
                            {

                                if (item[1].ToString().Trim().Equals(PaperTitle.Trim()))
                                {
                                    MaterialMessageBox.ShowError("Paper Already Exists");
                                    match_found = true;
                                }

                            }

                            if (!match_found)
                            {
                                // StorePaper must run before XMLParser: it sets
                                // HelperVariables.PaperID, which the worker writes into every
                                // question and answer row. If StorePaper throws, parsing never
                                // starts and the general catch below reports it.
                                filetoDelete = FileLocation;
                                GlobalFileName = PaperTitle;
                            
                             StorePaper(PaperTitle);
                             XMLParser(FileLocation);

                             }

                            match_found = false;


                        }
                }
            }
                catch (XmlException pe)
                {
                
                    // Reached when LoadXml meets malformed decrypted text.
                    MaterialMessageBox.ShowError("File Format is Incorrect.");

                Logger.WriteLog($"Exception During Adding File With Exception {{ {pe} }}");
                }

                catch (Exception ex)
                {

                // Every other exception ends here, including a database failure rethrown by
                // StorePaper, and all of them get this message.
                MaterialMessageBox.ShowError("File Already Exists!");

                Logger.WriteLog($"Exception During Adding File With Exception {{ {ex} }}");
                }
            
        }
        /// <summary>
        /// Runs when the window loads: resets the randomization and question-range settings, fills
        /// the paper grid, sets the menu items, and removes decrypted files and temporary exam data
        /// from earlier runs.
        /// </summary>
        private void MainMenu_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {

                //making sure that randomization is turned off
                Settings.Default.IsRnadom = "0";
                // No Save call follows here, so these values change the running settings object
                // only.
                Settings.Default.Question_Range1 = 0;
                Settings.Default.Question_Range2 = 0;
                Settings.Default.TotalQuestion_to_be_Taken = 0;

                ShowIfAnyPapers();
                if (Paper_ListView.Count <= 0)
                {
                    Remove_Exam_Menu.IsEnabled = false;
                }
                // Selected_Paper is still null at this point, since ShowIfAnyPapers has just reset
                // it, so Start stays disabled until a row is picked.
                if (Selected_Paper == null)
                {
                    
                    Start_Exam_Menu_Items.IsEnabled = false;
                }
                // Decrypted XML from an earlier run is removed at startup, so it does not stay on
                // disk between sessions.
                if (Directory.Exists(Folder_To_Delete))
                {
                    Directory.Delete(Folder_To_Delete, true);
                }
                 DeleteTemporaryTables();
               
            }
            catch (Exception ex)
            {
               Logger.WriteLog($"{ ex }");
            }
            
        }

        /// <summary>
        /// Parses the file into doc for the worker, shows the loader, disables the four buttons so
        /// no second import or exam can start mid-parse, and starts the background work. Exceptions
        /// are only logged.
        /// </summary>
        private void XMLParser(string Location)
        {
            try
            {

                //Read Xml
                var fileContent = File.ReadAllText(Location);
                doc = new XmlDocument();

                doc.LoadXml(fileContent);
                LoaderGrid.Visibility = Visibility.Visible;
                Start_Button.IsEnabled = false;
                History_Button.IsEnabled = false;
                Add_Button.IsEnabled = false;
                Remove_Button.IsEnabled = false;
                worker.DoWork -= worker_DoWork;
                // Removing the handler before adding it keeps exactly one subscription; otherwise
                // the nth import would run worker_DoWork n times.
                worker.DoWork += worker_DoWork;
                // Running the worker again while it is busy throws InvalidOperationException,
                // which the disabled buttons prevent from the button side.
                worker.RunWorkerAsync();
                worker.WorkerSupportsCancellation = true;
                worker.RunWorkerCompleted -= worker_RunWorkerCompleted;
                // Attaching after RunWorkerAsync still works: the completed event is posted to
                // this UI thread and cannot run until this method has returned.
                worker.RunWorkerCompleted += worker_RunWorkerCompleted;


              
            }
            catch (Exception ex)
            {
               Logger.WriteLog($"Exception Parsing XML IN BACKGROUND_WORKER {{ { ex } }}");
            }       


        }

        /// <summary>
        /// Runs on the UI thread once worker_DoWork returns. It hides the loader, enables the
        /// buttons again, and reloads the grid so the new paper appears.
        /// </summary>
        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LoaderGrid.Visibility = Visibility.Hidden;
            Start_Button.IsEnabled = true;
            History_Button.IsEnabled = true;
            Remove_Button.IsEnabled = true;
            Add_Button.IsEnabled = true;
            ShowIfAnyPapers();
        }

        /// <summary>
        /// Correct-answer text for the question being built. It is a field, so it is cleared after
        /// each question is stored; otherwise multi-answer text would keep growing across
        /// questions.
        /// </summary>
        string _CorrectAnswerInnerText = string.Empty;
        int Q = 1;
        /// <summary>
        /// Runs on the worker thread. For each /PAPER/EXAM node it builds the question text, image
        /// paths, options A to M, correct answer text and letters, and explanation, then stores
        /// them under QuestionId count. StoreQuestions and StoreOptions log their own failures, so
        /// one bad insert does not stop the loop, but an exception in this method ends the import
        /// at that node.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
            // Restarted for every import, so each paper's question ids run 1, 2, 3 in node order.
            count = 1;

              
            // "NA" marks an option the node does not have, and it is stored as that text.
            string OPTA = "NA";
            string OPTB = "NA";
            string OPTC = "NA";
            string OPTD = "NA";
            string OPTE = "NA";
            string OPTF = "NA";
            string OPTG = "NA";
            string OPTH = "NA";
            string OPTI = "NA";
            string OPTJ = "NA";
            string OPTK = "NA";
            string OPTL = "NA";
            string OPTM = "NA";
            string explanation="";
            string question="";
            string is_Correct = "NA";
            string qImages = "NA";
            string correctoptions="";
            // Only nodeList, the /PAPER/EXAM elements, drives the import.
            XmlElement root = doc.DocumentElement;
            // An absolute path: only EXAM elements directly under a root named PAPER are read. Any
            // other root gives an empty list, and the paper row stays with no questions.
            XmlNodeList nodeList = root.SelectNodes("/PAPER/EXAM");
            foreach (XmlNode node in nodeList)
                {

                    // The checks for "<img" and "<br>" look at the element's text, so markup must
                    // arrive as escaped text or CDATA; real XML child elements lose their tags in
                    // InnerText.
                    if (node["QUESTION"] != null)
                    {
                        var QText = node["QUESTION"].InnerText;
                        if (QText.Contains("<img"))
                        {
                            qImages = GetQuestionImages(QText);
                        }
                        question = QText;
                        string[] lineBreak = { "<br>" };
                        string finalString = "";
                        var chkImage = question.Split(lineBreak, StringSplitOptions.None);
                        for (int i = 0; i < chkImage.Length; i++)
                        {
                            // Pieces that lack ".jpg" or that contain ".jpeg" are kept, each
                            // prefixed with "<br> ". For "What is X?<br><img src=\"p.jpg\">" only
                            // the first piece survives, giving "<br> What is X?". Image pieces are
                            // dropped because their paths are already in qImages.
                            if (!chkImage[i].ToString().Contains(".jpg") || chkImage[i].ToString().Contains(".jpeg"))
                            {
                                finalString += "<br> " + chkImage[i].ToString();
                            }

                        }
                        question = finalString;
                     
                        // Collapses every run of whitespace, newlines included, to one space.
                        question = Regex.Replace(question, @"\s+", " ");

                    }
                    // The same three steps apply to every option A to M: strip "<br>", then either
                    // replace the whole text with the resolved path of its first image or collapse
                    // whitespace. An option with an image therefore stores only the path, and any
                    // text beside the image is lost.
                    if (node["OPTA"] != null)
                    {
                        OPTA = node["OPTA"].InnerText.ToString().Replace("<br>", "");
                      
                        if (OPTA.Contains("<img"))
                        {
                            OPTA = GetImgPath(OPTA);
                        }
                        else
                        {
                            OPTA = Regex.Replace(OPTA, @"\s+", " ");
                        }
                    }
                    if (node["OPTB"] != null)
                    {
                        OPTB= node["OPTB"].InnerText.ToString().Replace("<br>", ""); ;
            
                        if (OPTB.Contains("<img"))
                        {
                            OPTB = GetImgPath(OPTB);
                        }
                        else
                        {
                            OPTB = Regex.Replace(OPTB, @"\s+", " ");
                        }

                    }
                    if (node["OPTC"] != null)
                    {
                        OPTC= node["OPTC"].InnerText.ToString().Replace("<br>", ""); 
                       
                        if (OPTC.Contains("<img"))
                        {
                            OPTC = GetImgPath(OPTC);
                        }
                        else {
                            OPTC = Regex.Replace(OPTC, @"\s+", " ");
                        }
                      
                    }
                    if (node["OPTD"] != null)
                    {
                        OPTD= node["OPTD"].InnerText.ToString().Replace("<br>", ""); 
                     
                        if (OPTD.Contains("<img"))
                        {
                            OPTD = GetImgPath(OPTD);
                        }
                        else
                        {
                            OPTD = Regex.Replace(OPTD, @"\s+", " ");
                        }
                    }
                    if (node["OPTE"] != null)
                    {
                        OPTE= node["OPTE"].InnerText.ToString().Replace("<br>", ""); 
                      
                        if (OPTE.Contains("<img"))
                        {
                            OPTE = GetImgPath(OPTE);
                        }
                        else {
                            OPTE = Regex.Replace(OPTE, @"\s+", " ");
                        }
                    }
                    if (node["OPTF"] != null)
                    {
                        OPTF= node["OPTF"].InnerText.ToString().Replace("<br>", ""); 
                       
                        if (OPTF.Contains("<img"))
                        {
                            OPTF = GetImgPath(OPTF);
                        }
                        else {
                            OPTF = Regex.Replace(OPTF, @"\s+", " ");
                        }
                    }
                    if (node["OPTG"] != null)
                    {
                        OPTG= node["OPTG"].InnerText.ToString().Replace("<br>", "");
                      
                        if (OPTG.Contains("<img"))
                        {
                            OPTG = GetImgPath(OPTG);
                        }
                        else
                        {
                            OPTG = Regex.Replace(OPTG, @"\s+", " ");
                        }
                    }
                    if (node["OPTH"] != null)
                    {
                        OPTH = node["OPTH"].InnerText.ToString().Replace("<br>", ""); 
                    
                        if (OPTH.Contains("<img"))
                        {
                            OPTH = GetImgPath(OPTH);
                        }
                        else
                        {
                            OPTH = Regex.Replace(OPTH, @"\s+", " ");
                        }
                    }
                    if (node["OPTI"] != null)
                    {
                        OPTI= node["OPTI"].InnerText.ToString().Replace("<br>", ""); 
                  
                        if (OPTI.Contains("<img"))
                        {
                            OPTI = GetImgPath(OPTI);
                        }
                        else
                        {
                            OPTI = Regex.Replace(OPTI, @"\s+", " ");
                        }
                    }
                    if (node["OPTJ"] != null)
                    {
                        OPTJ= node["OPTJ"].InnerText.ToString().Replace("<br>", ""); 
                        
                        if (OPTJ.Contains("<img"))
                        {
                            OPTJ = GetImgPath(OPTJ);
                        }
                        else
                        {
                            OPTJ = Regex.Replace(OPTJ, @"\s+", " ");
                        }
                    }
                    if (node["OPTK"] != null)
                    {
                        OPTK= node["OPTK"].InnerText.ToString().Replace("<br>", "");
                     
                        if (OPTK.Contains("<img"))
                        {
                            OPTK = GetImgPath(OPTK);
                        }
                        else
                        {
                            OPTK = Regex.Replace(OPTK, @"\s+", " ");
                        }
                    }
                    if (node["OPTL"] != null)
                    {
                        OPTL= node["OPTL"].InnerText.ToString().Replace("<br>", ""); 
                      
                        if (OPTL.Contains("<img"))
                        {
                            OPTL = GetImgPath(OPTL);
                        }
                        else
                        {
                            OPTL = Regex.Replace(OPTL, @"\s+", " ");
                        }
                    }
                    if (node["OPTM"] != null)
                    {
                        OPTM= node["OPTM"].InnerText.ToString().Replace("<br>", "");

                        if (OPTM.Contains("<img"))
                        {
                            OPTM = GetImgPath(OPTM);
                        }
                        else
                        {
                            OPTM = Regex.Replace(OPTM, @"\s+", " ");
                        }
                     
                    }
                    // CORRECT gives the answer letters. Only uppercase A to M are recognised,
                    // because Contains is case-sensitive.
                    if (node["CORRECT"] != null)
                    {
                        var correctAns = node["CORRECT"].InnerText;
                        is_Correct = correctAns.Replace("<br>", "");
                        
                        is_Correct = Regex.Replace(is_Correct, @"\s+", " ");



                        // With commas each piece is tested against every letter and the matches
                        // are appended. "A, C" gives ":<OPTA text>:<OPTC text>" and "A,C,". The
                        // raw InnerText is used, not the cleaned option. A letter naming an option
                        // the node lacks throws on the null element and ends the import through
                        // the catch below.
                        if (is_Correct.Contains(','))
                        {
                            //multiple answers
                            var multipleAnswers = is_Correct.Split(',');
                            
                            for (int i = 0; i < multipleAnswers.Length; i++)
                            {
                           
                                if (multipleAnswers[i].Contains("A"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTA"].InnerText;
                                    correctoptions += "A,";
                                }
                                if (multipleAnswers[i].Contains("B"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTB"].InnerText;
                                    correctoptions += "B,";
                                }
                                if (multipleAnswers[i].Contains("C"))
                                {
                                    _CorrectAnswerInnerText+=  ":"+node["OPTC"].InnerText;
                                    correctoptions += "C,";
                                }
                                if (multipleAnswers[i].Contains("D"))
                                {
                                    _CorrectAnswerInnerText += ":"+node["OPTD"].InnerText;
                                    correctoptions += "D,";
                                }
                                if (multipleAnswers[i].Contains("E"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTE"].InnerText;
                                    correctoptions += "E,";
                                }
                                if (multipleAnswers[i].Contains("F"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTF"].InnerText;
                                    correctoptions += "F,";
                                }

                                if (multipleAnswers[i].Contains("G"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTG"].InnerText;
                                    correctoptions += "G,";
                                }
                                if (multipleAnswers[i].Contains("H"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTH"].InnerText;
                                    correctoptions += "H,";
                                }
                                if (multipleAnswers[i].Contains("I"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTI"].InnerText;
                                    correctoptions += "I,";
                                }
                                if (multipleAnswers[i].Contains("J"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTJ"].InnerText;
                                    correctoptions += "J,";
                                }
                                if (multipleAnswers[i].Contains("K"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTK"].InnerText;
                                    correctoptions += "K,";
                                }
                                if (multipleAnswers[i].Contains("L"))
                                {
                                    _CorrectAnswerInnerText +=  ":"+node["OPTL"].InnerText;
                                    correctoptions += "L,";
                                }
                                if (multipleAnswers[i].Contains("M"))
                                {
                                    _CorrectAnswerInnerText += ":"+node["OPTM"].InnerText;
                                    correctoptions += "M,";
                                }

                            }
                        }


                        else
                        {
                          // Without a comma every matching letter overwrites the previous one, so
                          // the last match in A-to-M order wins: "A B" stores B.
                          if (is_Correct.Contains("A"))
                        {
                            _CorrectAnswerInnerText = node["OPTA"].InnerText;
                            correctoptions = "A";
                        }
                        if (is_Correct.Contains("B"))
                        {
                            _CorrectAnswerInnerText = node["OPTB"].InnerText;
                                correctoptions = "B";
                        }
                        if (is_Correct.Contains("C"))
                        {
                            _CorrectAnswerInnerText = node["OPTC"].InnerText;
                                correctoptions = "C";
                        }
                        if (is_Correct.Contains("D"))
                        {
                            _CorrectAnswerInnerText = node["OPTD"].InnerText;
                                correctoptions = "D";
                        }
                        if (is_Correct.Contains("E"))
                        {
                            _CorrectAnswerInnerText = node["OPTE"].InnerText;
                                correctoptions = "E";
                        }
                        if (is_Correct.Contains("F"))
                        {
                            _CorrectAnswerInnerText = node["OPTF"].InnerText;
                                correctoptions = "F";
                            }

                        if (is_Correct.Contains("G"))
                        {
                            _CorrectAnswerInnerText = node["OPTG"].InnerText;
                                correctoptions = "G";
                            }
                        if (is_Correct.Contains("H"))
                        {
                            _CorrectAnswerInnerText = node["OPTH"].InnerText;
                                correctoptions = "H";
                            }
                        if (is_Correct.Contains("I"))
                        {
                            _CorrectAnswerInnerText = node["OPTI"].InnerText;
                                correctoptions = "I";
                            }
                        if (is_Correct.Contains("J"))
                        {
                            _CorrectAnswerInnerText = node["OPTJ"].InnerText;
                                correctoptions = "J";
                            }
                        if (is_Correct.Contains("K"))
                        {
                            _CorrectAnswerInnerText = node["OPTK"].InnerText;
                                correctoptions = "K";
                            }
                        if (is_Correct.Contains("L"))
                        {
                            _CorrectAnswerInnerText = node["OPTL"].InnerText;
                                correctoptions = "L";
                            }
                        if (is_Correct.Contains("M"))
                        {
                            _CorrectAnswerInnerText = node["OPTM"].InnerText;
                                correctoptions = "M";
                            }

                      }

                    // With an image, "<br>" pieces containing "jpg" are dropped and the rest are
                    // joined with no separator, then "|" and the image paths are appended. "See
                    // fig<br><img src=\"...b.jpg\">" gives "See fig||<path>", two bars because
                    // GetQuestionImages starts each path with one. Without an image only
                    // whitespace is collapsed.
                    if (node["EXPLANATION"] != null)
                    {
                           
                            
                            var QText = node["EXPLANATION"].InnerText;
                            explanation = QText;
                            string detectExp = "";
                            string[] lineBreak = { "<br>"};
                                if (explanation.Contains("<img src="))
                                {
                                    var chkImage = explanation.Split(lineBreak, StringSplitOptions.None);
                                    for (int i = 0; i < chkImage.Length; i++)
                                    {
                                        if (!chkImage[i].Contains("jpg"))
                                        {
                                            detectExp += chkImage[i].ToString();
                                        }

                                    }
                                    detectExp = detectExp + "|" + GetQuestionImages(QText);
                                }
                                else
                                {
                                    detectExp = Regex.Replace(explanation, @"\s+", " ");
                                }
                            explanation = detectExp;
                    }
                    



                        // StoreQuestions trims the question and explanation and takes the paper id
                        // from HelperVariables.PaperID, which StorePaper set before the worker
                        // started.
                        StoreQuestions(HelperVariables.PaperID, count, question, qImages, explanation,
                            _CorrectAnswerInnerText.Replace("<br>", ""),correctoptions);

                     
                        
                        // The Answers row is linked to its question only by PaperID and the same
                        // count value.
                        StoreOptions(count, OPTA, OPTB, OPTC, OPTD, OPTE, OPTF, OPTG, OPTH, OPTI, OPTJ, OPTK, OPTL, OPTM);

                     
                        

                       
                            // Every per-question value goes back to its default so the next node,
                            // if it lacks an element, does not inherit this node's value.
                            _CorrectAnswerInnerText = "";
                           
                            // Incremented only after both rows are written, so ids follow node
                            // order with no gaps.
                            count++;
                            OPTA = "NA";
                            OPTB = "NA";
                            OPTC = "NA";
                            OPTD = "NA";
                            OPTE = "NA";
                            OPTF = "NA";
                            OPTG = "NA";
                            OPTH = "NA";
                            OPTI = "NA";
                            OPTJ = "NA";
                            OPTK = "NA";
                            OPTL = "NA";
                            OPTM = "NA";
                            explanation = "N/A";
                            qImages = "NA";
                            correctoptions = "";
                            is_Correct="";
                            explanation = "";
                            question = "";

                    }
                   
                }
             }
             catch(Exception ex)
             {
                
                // This runs on the worker thread. The exception ends the loop, so any questions
                // already stored stay in the database. A window can be opened only on the UI
                // thread, so the message is shown there.
                Dispatcher.Invoke(() => MaterialMessageBox.ShowError("File Format is InCorrect"));
               
                // The full exception, stack included, goes to the log; the user sees only the
                // generic message.
                Logger.WriteLog($"Exception During Parsing Process  Exception {{ { ex } }}");


             }

        }

       
        /// <summary>
        /// Takes the first double-quoted src value in the text, drops its first seven characters,
        /// and prefixes the folder of the encrypted file. With CKFilePath "C:\Papers\Exam1.ck" and
        /// CkFileName "Exam1.ck" the folder is "C:\Papers\", so src "0123456img.jpg" becomes
        /// "C:\Papers\img.jpg". No src, or a value under seven characters, makes Substring throw.
        /// </summary>
        private string GetImgPath(string text)
        {
            string RegexPattern = "src=\"([^\"]*)\"";

            string CompleteSource = Regex.Match(text, RegexPattern).Groups[1].Value.ToString().Substring(7);
            // Removing the file name leaves the folder with its trailing separator, so the source
            // can be appended directly.
            var fileLocation =HelperVariables.CKFilePath.Replace(HelperVariables.CkFileName ?? "","");
            var finalPath = fileLocation + CompleteSource;

            return finalPath;
        }

        /// <summary>
        /// Splitting on '&lt;' and '&gt;' leaves each tag's inside as a separate piece, and every
        /// piece containing ".jpg" is resolved. The result is "|path1|path2", with a leading bar,
        /// or an empty string when there is no match. ".jpeg" pieces are not matched.
        /// </summary>
        private string GetQuestionImages(string text)
        {
            var ImagesPath =  string.Empty;
            var cleanText = text.Split('<', '>');
            for (int i = 0; i < cleanText.Length; i++)
            {
                if (cleanText[i].Contains(".jpg"))
                {
                    ImagesPath = ImagesPath + "|" + GetImgPath(cleanText[i]);
                }
            }
            

            return ImagesPath;

        }

        /// <summary>
        /// Inserts the paper title and reads the new row id in the same command, storing it in
        /// HelperVariables.PaperID for the rows the worker writes. It then enables Remove. It runs
        /// on the UI thread and rethrows every failure.
        /// </summary>
        private void StorePaper(string title)
        {
            //storing   paper in Database
            try
            {
                // Every database method opens its own connection with this same string, with the
                // journal turned off, and closes it before returning.
                SQLiteConnection cnn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                cnn.Open();
                // The command returns the result of the SELECT, so the loop reads a single row
                // holding the id just inserted on this connection.
                SQLiteCommand command = new SQLiteCommand("insert into paper (Title) values(@title);  SELECT last_insert_rowid();", cnn);
                // A null title is stored as an empty string.
                command.Parameters.AddWithValue("@title", title ?? "");
                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    //returning paper id
                    HelperVariables.PaperID = reader.GetInt32(0);

                }

                reader.Close();
                cnn.Close();
                Remove_Exam_Menu.IsEnabled = true;

            }
            catch (Exception)
            {
                // PaperID still holds an earlier paper's id, so the import must not go on:
                // Add_Button_Click reports and logs the failure.
                throw;
            }
        }

        /// <summary>
        /// Inserts one Questions row. Single quotes are removed from the question, explanation and
        /// correct answer before binding, while every value still goes in as a parameter. Failures
        /// are logged and swallowed so the worker goes on with the next question.
        /// </summary>
        private void StoreQuestions(int PaperID, int Questionid, string Question, string IsImage, string Explanation,
         string CorrectAnswer,string CorrectOption)
        {
            try
            {
                SQLiteConnection cnn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                cnn.Open();
                SQLiteCommand command = new SQLiteCommand("insert into Questions (Paperid,QuestionId,Question,IsImage,IsExplanation,CorrectAnswer,CorrectAnswerOpt) values(@paperid,@questionid,@question,@isimage,@explanation,@correctanswer,@correctoption)", cnn);
                command.Parameters.AddWithValue("@paperid", HelperVariables.PaperID.ToString());
                command.Parameters.AddWithValue("@questionid", Questionid.ToString());
                command.Parameters.AddWithValue("@question", Question.Trim().Replace("'", ""));
                command.Parameters.AddWithValue("@isimage", IsImage ?? "");
                command.Parameters.AddWithValue("@explanation", Explanation.Trim().Replace("'", ""));
                command.Parameters.AddWithValue("@correctanswer", CorrectAnswer.Replace("'", ""));
                command.Parameters.AddWithValue("@correctoption", CorrectOption ?? "");
                // The insert is run through ExecuteReader, and the reader is closed at once
                // because there is nothing to read.
                SQLiteDataReader reader = command.ExecuteReader();
                reader.Close();

                cnn.Close();
                return;

            }
            catch (Exception ex)
            {
                Logger.WriteLog($"Exception in StoreQuestionMethod( )   With Exception {{ { ex } }}");

            }
        }
        /// <summary>
        /// Inserts one Answers row holding all thirteen option columns for the question, with "NA"
        /// for absent options and single quotes removed. It is keyed by HelperVariables.PaperID and
        /// the question id, and failures are only logged.
        /// </summary>
        private void StoreOptions(int Questionid, string OPTA, string OPTB, string OPTC, string OPTD, string OPTE, string OPTF, string OPTG, string OPTH, string OPTI,string OPTJ, string OPTK, string OPTL, string OPTM)
        {


            try
            {

                SQLiteConnection cnn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                cnn.Open();
                SQLiteCommand command = new SQLiteCommand("insert into Answers (Paperid,QuestionId,OptionA,OptionB,OptionC,OptionD,OptionE,OptionF,OptionG,OptionH,OptionI,OptionJ,OptionK,OptionL,OptionM) values(@paperid,@questionid,@opta,@optb,@optc,@optd,@opte,@optf,@optg,@opth,@opti,@optj,@optk,@optl,@optm)", cnn);
                command.Parameters.AddWithValue("@paperid", HelperVariables.PaperID.ToString());
                command.Parameters.AddWithValue("@questionid", Questionid.ToString());
                command.Parameters.AddWithValue("@opta", OPTA.Replace("'", ""));
                command.Parameters.AddWithValue("@optb", OPTB.Replace("'", ""));
                command.Parameters.AddWithValue("@optc", OPTC.Replace("'", ""));
                command.Parameters.AddWithValue("@optd", OPTD.Replace("'", ""));
                command.Parameters.AddWithValue("@opte", OPTE.Replace("'", ""));
                command.Parameters.AddWithValue("@optf", OPTF.Replace("'", ""));
                command.Parameters.AddWithValue("@optg", OPTG.Replace("'", ""));
                command.Parameters.AddWithValue("@opth", OPTH.Replace("'", ""));
                command.Parameters.AddWithValue("@opti", OPTI.Replace("'", ""));
                command.Parameters.AddWithValue("@optj", OPTJ.Replace("'", ""));
                command.Parameters.AddWithValue("@optk", OPTK.Replace("'", ""));
                command.Parameters.AddWithValue("@optl", OPTL.Replace("'", ""));
                command.Parameters.AddWithValue("@optm", OPTM.Replace("'", ""));



                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();

                cnn.Close();
                return;

            }
            catch (Exception ex)
            {
                Logger.WriteLog($"Exception in StoreOptionMethod( )  With Exception {{ { ex } }}");

            }



        }
        /// <summary>
        /// Inserts an Answers row that fills only the columns for options A to E, under the current
        /// HelperVariables.PaperID, logging any failure.
        /// </summary>
        private void StoreOptionsAToE(int Questionid, string OPTA, string OPTB, string OPTC, string OPTD, string OPTE)
        {


            try
            {

                SQLiteConnection cnn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                cnn.Open();
                SQLiteCommand command = new SQLiteCommand("insert into Answers (Paperid,QuestionId,OptionA,OptionB,OptionC,OptionD,OptionE) values(@paperid,@questionid,@opta,@optb,@optc,@optd,@opte)", cnn);
                command.Parameters.AddWithValue("@paperid", HelperVariables.PaperID.ToString());
                command.Parameters.AddWithValue("@questionid", Questionid.ToString());
                command.Parameters.AddWithValue("@opta", OPTA.Replace("'", ""));
                command.Parameters.AddWithValue("@optb", OPTB.Replace("'", ""));
                command.Parameters.AddWithValue("@optc", OPTC.Replace("'", ""));
                command.Parameters.AddWithValue("@optd", OPTD.Replace("'", ""));
                command.Parameters.AddWithValue("@opte", OPTE.Replace("'", ""));


                SQLiteDataReader reader = command.ExecuteReader();

                reader.Close();

                cnn.Close();
                return;

            }
            catch (Exception ex)
            {
                Logger.WriteLog($"Exception in CorrectAnswerMethod( )  With Exception {{ { ex } }}");

            }



        }
        private void Decrypted()
        {
        }

        /// <summary>
        /// Rebuilds the grid from the Paper table: "No" is a running 1-based number and "Paper
        /// Name" is the second column of each row. It also refills Paper_ListView, enables Remove
        /// only when papers exist, clears the selection and disables Start. Any exception is logged
        /// and leaves the grid cleared.
        /// </summary>
        void ShowIfAnyPapers()
        { 
            //Fetch All Papers From DATABASE FOR IF PAPER EXSISTS

            try
            {
                SQLiteConnection cnn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
            cnn.Open();
            SQLiteCommand command = new SQLiteCommand("Select * from Paper", cnn);
            SQLiteDataReader reader = command.ExecuteReader();
            DataGrid_MarkedQuestions.DataContext = null;
            DataTable table = new DataTable();
            table.Columns.Add("No");
            table.Columns.Add("Paper Name");
            Paper_ListView.Clear();
            int value = 0;
            while (reader.Read())
            {
                    // With three papers the numbers are "1", "2", "3" whatever their ids, so a
                    // paper's id has to be looked up again from its title on selection.
                    value = value + 1;
                Paper_ListView.Add(reader.GetString(1));
                table.Rows.Add( value + "", reader.GetString(1));
            }
            reader.Close();
            cnn.Close();

            if (Paper_ListView.Count <= 0)
            {
                Remove_Exam_Menu.IsEnabled = false;
            }
            else
            {
                    Remove_Exam_Menu.IsEnabled = true;
                }

                // Each refresh drops the selection, so Start needs a fresh pick after an import or
                // delete.
                Selected_Paper = null;
                Start_Exam_Menu_Items.IsEnabled = false;
           
                DataGrid_MarkedQuestions.DataContext = table.DefaultView;

            }

            catch(Exception ex)
            {
                Logger.WriteLog($"Exception in ShowIfAnyPapersAlreadyAdded( )   With Exception {{ { ex } }}");
            }

        }


        /// <summary>
        /// Empties Result and MarkedAnswers for all papers, with no filter. It is called at load
        /// and before each exam start.
        /// </summary>
        void DeleteTemporaryTables()
        {

            try
            {
                SQLiteConnection cnn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                cnn.Open();
                SQLiteCommand command = new SQLiteCommand("delete from Result", cnn);
                SQLiteDataReader reader = command.ExecuteReader();
                reader.Close();
               
                SQLiteCommand command1 = new SQLiteCommand("delete from MarkedAnswers", cnn);
            SQLiteDataReader reader1 = command1.ExecuteReader();
            reader1.Close();
                cnn.Close();

            }
            catch(Exception ex)
            {
                Logger.WriteLog($"Exception {ex}");
            }


        }
        /// <summary>
        /// Looks up the id of the paper titled HelperVariables.PaperName, keeping the last match,
        /// then deletes the Paper, Answers and Questions rows for that id in that order, each as a
        /// separate statement, and refreshes the grid. Failures are logged without a message.
        /// </summary>
        void DeletePaper()
        {

            try
            {
                DataGrid_MarkedQuestions.DataContext = null;
                SQLiteConnection cnn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
                cnn.Open();
                SQLiteCommand command = new SQLiteCommand("select PaperId from Paper where Title=@title", cnn);
                command.Parameters.AddWithValue("@title", HelperVariables.PaperName);
                SQLiteDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    HelperVariables.PaperID = reader.GetInt32(0);
                }
                reader.Close();

                //delete paper row
                SQLiteCommand command1 = new SQLiteCommand("delete from Paper where PaperId=@pid", cnn);
                command1.Parameters.AddWithValue("@pid", HelperVariables.PaperID);
                SQLiteDataReader reader1 = command1.ExecuteReader();
                reader1.Close();

                //delete  answers regarding current paper id
                SQLiteCommand command2 = new SQLiteCommand("delete from Answers where PaperId=@pid", cnn);
                command2.Parameters.AddWithValue("@pid", HelperVariables.PaperID);
                SQLiteDataReader reader2 = command2.ExecuteReader();
                reader2.Close();

                //delete questions regarding current paper id
                SQLiteCommand command3 = new SQLiteCommand("delete from Questions where PaperId=@pid", cnn);
                command3.Parameters.AddWithValue("@pid", HelperVariables.PaperID);
                SQLiteDataReader reader3 = command3.ExecuteReader();
                reader3.Close();

                

                cnn.Close();
                // The refresh rebuilds the grid without the deleted paper and resets the
                // selection.
                ShowIfAnyPapers(); //refresh
                MaterialMessageBox.Show("Paper has been deleted Successfully!", "Info");

            }
            catch (Exception ex)
            {
                Logger.WriteLog($"Exception {ex}");
            }
        }


        /// <summary>
        /// Reads the selected row's "No" and "Paper Name" cells, sets the shared selection state
        /// and enables Start. Any exception is swallowed, for example when the grid is emptied and
        /// no cells are selected.
        /// </summary>
        private void DataGrid_Marked_For_Review_Selection_Changed(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var item = DataGrid_MarkedQuestions.SelectedItem;
                Selected_Paper = ((DataGrid_MarkedQuestions.SelectedCells[0].Column.GetCellContent(item) as TextBlock).Text); //gets the value of the selected cell
                // PaperID is set here from the row number and then replaced on the next line with
                // the id looked up by title.
                HelperVariables.PaperID = Convert.ToInt32(Selected_Paper);
                HelperVariables.PaperName = ((DataGrid_MarkedQuestions.SelectedCells[1].Column.GetCellContent(item) as TextBlock).Text); //gets the value of the selected cell
                // For a row "2", "Math Test": Selected_Paper becomes "2", PaperName becomes "Math
                // Test", and PaperID becomes the id of the Paper row with that title.
                HelperVariables.PaperID = GetPaperId(HelperVariables.PaperName);
                Start_Exam_Menu_Items.IsEnabled = true;
            }
            catch
            {

            }

          

        }

        /// <summary>
        /// Returns 0 when no paper has this title, and the last id when several do.
        /// </summary>
        public int GetPaperId(string title)
        {
            // No exception is caught here; the selection handler's catch swallows any that occur
            // on that path.
            SQLiteConnection cnn = new SQLiteConnection("Data Source=vegito.sqlite; version=3 ; Journal Mode=off", true);
            cnn.Open();
            int id = 0;
            SQLiteCommand command1 = new SQLiteCommand("select PaperId from Paper where Title=@title", cnn);
            command1.Parameters.AddWithValue("@title", title);

            SQLiteDataReader reader1 = command1.ExecuteReader();
            while (reader1.Read())
            {
                id = reader1.GetInt32(0);
            }
            reader1.Close();
            cnn.Close();

            return id;
        }

        private void HelpManual(object sender, RoutedEventArgs e)
        {
            // The path is relative, so it is resolved against the current working directory.
            Process.Start(@"HelpManual\ckHelp.chm");

        }

        /// <summary>
        /// Opened modeless, so the main window stays usable.
        /// </summary>
        private void About(object sender, RoutedEventArgs e)
        {
            About_Us show = new About_Us();
            show.Show();
        }

        /// <summary>
        /// The menu handlers forward to the matching button handlers, so menu and buttons share the
        /// same checks and confirmations.
        /// </summary>
        private void Start_Exam_Menu(object sender, RoutedEventArgs e)
        {
            Start_Button_Click(sender, e);
        }

        private void History_Click_Menu(object sender, RoutedEventArgs e)
        {
            History_Button_Click(sender, e);
        }

        private void Add_Exam_Menu(object sender, RoutedEventArgs e)
        {
            Add_Button_Click(sender, e);
        }

        private void Remove_Exam_Click(object sender, RoutedEventArgs e)
        {
            Remove_Button_Click(sender, e);
        }

        /// <summary>
        /// Same confirmation and shutdown as OnClosing; choosing Cancel here simply does nothing.
        /// </summary>
        private void Exit_Menu_Click(object sender, RoutedEventArgs e)
        {
            var result = MaterialMessageBox.ShowWithCancel("Are you sure you want to exit?", "JalraTro");

            if (result.ToString() == "OK")
            {
                try
                {
                    CloseAllWindows();
                    Environment.Exit(0);
                }
                catch (Exception)
                {

                }

            }
        }
    }





}
