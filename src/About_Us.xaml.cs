namespace JalraTro
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;
	
	
	/// <summary>
	/// About_Us
	/// </summary>
	public partial class About_Us : System.Windows.Window
	{
		
		/// <summary>
		/// About_Us
		/// </summary>
		public About_Us()
		{
			// InitializeComponent builds the window from its XAML markup; this class holds no
			// other logic.
			this.InitializeComponent();
		}
    }
}
