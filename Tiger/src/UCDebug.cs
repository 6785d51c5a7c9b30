/*
 * Shows each trace message raised through Global._TEvent as a line in a read-only text box,
 * stamped with the local time. It subscribes in the constructor and unsubscribes on dispose.
 */
using System;
using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// Lists the program's trace messages (Global._TEvent) as they are raised.
	/// </summary>
	public class UCDebug : UserControl
	{
		private TextBox textMessages;

		public UCDebug()
		{
			textMessages = new TextBox();
			textMessages.Dock = DockStyle.Fill;
			textMessages.Multiline = true;
			textMessages.ReadOnly = true;
			textMessages.ScrollBars = ScrollBars.Both;
			Controls.Add(textMessages);
			Global._TEvent.Raised += new EventHandler<TEventArgs>(TEvent_Raised);
		}

		private void TEvent_Raised(object sender, TEventArgs e)
		{
			// The event may be raised on another thread, so BeginInvoke queues this same handler
			// on the control's thread without blocking the thread that raised it.
			if (InvokeRequired)
			{
				BeginInvoke(new EventHandler<TEventArgs>(TEvent_Raised), new object[] { sender, e });
				return;
			}
			textMessages.AppendText($"{DateTime.Now.ToLongTimeString()} {e.Text}{Environment.NewLine}");
		}

		protected override void Dispose(bool disposing)
		{
			// A new delegate on the same method and target compares equal, so this removes the
			// handler added in the constructor.
			Global._TEvent.Raised -= new EventHandler<TEventArgs>(TEvent_Raised);
			base.Dispose(disposing);
		}
	}
}
