using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The logo view: the start-up logo read from the instrument (logo.bmp), as the instrument
	/// shows it.
	/// </summary>
	public class CtlLogo : UserControl
	{
		private CtlHeader ctlHeader;
		private PictureBox pictureBoxLogo;

		public CtlLogo()
		{
			pictureBoxLogo = new PictureBox();
			// The logo at its own size, framed, as a blank logo would not show otherwise.
			pictureBoxLogo.Location = new Point(12, 52);
			pictureBoxLogo.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBoxLogo.BorderStyle = BorderStyle.FixedSingle;
			ctlHeader = new CtlHeader();
			ctlHeader.Dock = DockStyle.Top;
			ctlHeader.Init(Language.Logo, "");
			Controls.Add(pictureBoxLogo);
			Controls.Add(ctlHeader);
			BackColor = SystemColors.Window;
		}

		/// <summary>
		/// Shows no logo until LoadFromFile.
		/// </summary>
		public void Init(string serial)
		{
			ctlHeader.Init(Language.Logo, serial);
			SetImage(null);
		}

		/// <summary>
		/// Shows the bitmap in the file; none when there is no file. The file is read at once and
		/// not held open, so its folder can be deleted while the logo shows.
		/// </summary>
		public void LoadFromFile(bool online, string path)
		{
			Image image = null;
			if (File.Exists(path))
			{
				using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
				using (Image read = Image.FromStream(stream))
				{
					image = new Bitmap(read);
				}
			}
			SetImage(image);
		}

		/// <summary>
		/// The view only shows the logo, so the PC lock changes nothing here.
		/// </summary>
		public void LockChanged()
		{
		}

		private void SetImage(Image image)
		{
			Image old = pictureBoxLogo.Image;
			pictureBoxLogo.Image = image;
			if (old != null)
			{
				old.Dispose();
			}
		}
	}
}
