using System;
using System.Windows;
using System.Windows.Controls;

/// <summary>
/// This will show my splash screen while loading the most 
/// important parts of the program
/// </summary>

namespace JalraTro
{
    public partial class Splash : Window
    {
        /// This is my timer
        /// <summary>
        /// Create an iniatial interval and add 2 seconds
        /// so the splach screen can loaded..
        /// </summary>
        int ticks;
        System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
        
        /// <summary>
        /// initalize splash screen
        /// </summary>
        public Splash()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// when the grid is loaded, the splash screen will appear
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            dispatcherTimer.Tick +=new EventHandler(dispatcherTimer_Tick);
            // One tick per second, so the main screen opens about two seconds after the grid
            // loads.
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }

        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            ticks++;
            // Only the second tick opens the main screen, and the timer is stopped there. No
            // further ticks can open a second main screen.
            if (ticks==2)
            {
                this.Hide();
                dispatcherTimer.Stop();
                MainScreen mainScreen = new MainScreen();
                mainScreen.Show();
            }
        }
    }
}
