// Stand-in for BespokeFusion.MaterialMessageBox (the MaterialMessageBox package, which is not
// served here): only the members the program calls, each showing a plain System.Windows.MessageBox.
using System.Windows;

namespace BespokeFusion
{
    public static class MaterialMessageBox
    {
        public static void Show(string message)
        {
            MessageBox.Show(message);
        }

        public static void Show(string message, string title)
        {
            MessageBox.Show(message, title);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult ShowWithCancel(string message, string title)
        {
            return MessageBox.Show(message, title, MessageBoxButton.OKCancel);
        }
    }
}
