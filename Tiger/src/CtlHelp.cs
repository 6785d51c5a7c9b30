using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The help page: what each part of the navigator holds.
	/// </summary>
	public class CtlHelp : UserControl
	{
		public CtlHelp()
		{
			CtlHeader ctlHeader = new CtlHeader();
			ctlHeader.Dock = DockStyle.Top;
			ctlHeader.Init(Language.Help, "");
			TextBox textHelp = new TextBox();
			textHelp.Dock = DockStyle.Fill;
			textHelp.Multiline = true;
			textHelp.ReadOnly = true;
			textHelp.ScrollBars = ScrollBars.Vertical;
			textHelp.Text = Language.Help_text.Replace("\n", System.Environment.NewLine);
			Controls.Add(textHelp);
			Controls.Add(ctlHeader);
		}
	}
}
