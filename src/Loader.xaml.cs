namespace JalraTro
{
	using System.Windows;
	using System.Windows.Markup;
	
	
	/// <summary>
	/// Loader
	/// </summary>
	public partial class Loader : System.Windows.Window
	{
		
		/// <summary>
		/// Loader
		/// </summary>
		public Loader()
		{
			this.InitializeComponent();
		}
    }
}
