/*
 * Holds process-wide mutable values in static fields that any class can read or change. Nothing
 * here resets them, so each value lasts until some code assigns it again.
 */
using System.Collections.Generic;

namespace JalraTro
{
    public static class HelperVariables
    {

        public static int PaperID = 0;
        public static string PaperName = "JalraTro Paper";
        public static string paperTitle = "";
        public static string[] ImgTag = { "<img" };

        public static int QuestionsCount = 0;
        public static int RandomNumber = 0;
        public static int RandomMinRange = 0;
        public static int RandomMaxRange = 0;
        public static bool PreviousQuestion = false;
        public static List<int> RandomQuestionsStore = new List<int>();


        public static string CKFilePath = "";
        public static string CkFileName = "";
    }
}
