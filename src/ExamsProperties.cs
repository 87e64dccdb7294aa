namespace JalraTro
{
    /// <summary>
    /// Both values are shared by the whole program and stay 0 until they are set.
    /// </summary>
    public static class ExamsProperties
    {
        /// <summary>
        /// This used to saved the Questions/Exams properties which can be exchange by the trainers who want to
        /// make their exams different from others. They can just get the .exe then change the properties.
        /// 
        /// This has two property, the QuestionsLimits and the TimeInterval.
        /// 
        /// QuestionLimits is used how many the questions which will be displayed in the CorrectAnswer
        /// 
        /// TimeInterval is used to define the time to remaining per question.
        /// </summary>
        public static int QuestionsLimits { get; set; }
        public static int TimeInterval { get; set; }
    }
}
