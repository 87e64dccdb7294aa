using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


namespace JalraTro
{
    public partial class QuizWindow : Window
    {

        /// <summary>
        /// Style for the tree view items, wiring the mouse handlers of each item
        /// </summary>
        private Style CreateTreeViewItemStyle()
        {
            // TreeViewItem style that attaches both mouse handlers to every item it is applied to.
            Style style = new Style(typeof(TreeViewItem));
            style.Setters.Add(new EventSetter(UIElement.MouseLeftButtonDownEvent, new MouseButtonEventHandler(treeViewItem_MouseLeftButtonDown)));
            // The Preview handler runs before the MouseLeftButtonDown handler on each click,
            // because tunneling events are raised before bubbling ones.
            style.Setters.Add(new EventSetter(UIElement.PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(treeViewItem_PreviewMouseLeftButtonDown)));
            return style;
        }
       
        /// <summary>
        /// This is used to save the results of user who is using this software
        /// </summary>
        private static class GetResults
        {
            /// <summary>
            /// These totals are static, so every QuizWindow shares them and they keep their values
            /// until they are set again.
            /// </summary>
            public static int CorrectAnswer { get; set; }
            public static int WrongAnswer { get; set; }
            public static int AttemptAnswered { get; set; }
            public static double Correct_Answer_Percentage { get; set; }
            public static int IncorrectAnswer { get; set; }
            public static int TotalQuestion { get; set; }
        }
    }
}
