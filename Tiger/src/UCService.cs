using System.Reflection;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// The service view: every value the instrument reported in its status, for a service
	/// engineer. Shown only under the software licence's Service feature.
	/// </summary>
	public class UCService : UserControl
	{
		private CtlHeader ctlHeader;
		private ListView listStatus;

		public UCService()
		{
			ctlHeader = new CtlHeader();
			ctlHeader.Dock = DockStyle.Top;
			listStatus = new ListView();
			listStatus.Dock = DockStyle.Fill;
			listStatus.View = View.Details;
			listStatus.Columns.Add(Language.Status, 200);
			listStatus.Columns.Add("", 300);
			Controls.Add(listStatus);
			Controls.Add(ctlHeader);
		}

		public void Init(Instrument instrument)
		{
			ctlHeader.Init(Language.Service, instrument.SerialNo);
			listStatus.Items.Clear();
			foreach (FieldInfo field in instrument.Status.GetType().GetFields())
			{
				listStatus.Items.Add(new ListViewItem(new string[] { field.Name, System.Convert.ToString(field.GetValue(instrument.Status)) }));
			}
		}
	}
}
