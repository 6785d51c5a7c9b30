using System.Drawing;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The title band across the top of a view: the view's name and the instrument's serial number.
	/// </summary>
	public class CtlHeader : UserControl
	{
		private Label labelTitle;
		private Label labelSerial;

		public CtlHeader()
		{
			labelTitle = new Label();
			labelTitle.Dock = DockStyle.Fill;
			labelTitle.TextAlign = ContentAlignment.MiddleLeft;
			labelTitle.Font = new Font("Tahoma", 14F, FontStyle.Bold);
			labelSerial = new Label();
			labelSerial.Dock = DockStyle.Right;
			labelSerial.Width = 200;
			labelSerial.TextAlign = ContentAlignment.MiddleRight;
			labelSerial.Font = new Font("Tahoma", 10F);
			Controls.Add(labelTitle);
			Controls.Add(labelSerial);
			BackColor = Color.White;
			Height = 40;
		}

		public void Init(string title, string serial)
		{
			labelTitle.Text = title;
			labelSerial.Text = serial;
		}
	}
}
