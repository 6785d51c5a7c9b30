using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The start page: the program's name and version and how to begin.
	/// </summary>
	public class CtlHome : UserControl
	{
		public CtlHome()
		{
			CtlHeader ctlHeader = new CtlHeader();
			ctlHeader.Dock = DockStyle.Top;
			ctlHeader.Init(Language.Home, "");
			Label labelText = new Label();
			labelText.Dock = DockStyle.Fill;
			labelText.Padding = new Padding(8);
			labelText.Text = $"{Application.ProductName} {Application.ProductVersion}{System.Environment.NewLine}{System.Environment.NewLine}{Language.Home_text}";
			Controls.Add(labelText);
			Controls.Add(ctlHeader);
		}
	}
}
