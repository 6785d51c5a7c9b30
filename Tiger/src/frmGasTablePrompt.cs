using System.Windows.Forms;

namespace Tiger
{
	/// <summary>
	/// Asks, during a read, whether a newer shipped gas table should go into the instrument.
	/// </summary>
	public static class frmGasTablePrompt
	{
		public static DialogResult UpdateGasTable()
		{
			return CubMessageBox.Show(Global.Main, Language.A_newer_gas_table_is_available, Language.Update, MessageBoxButtons.YesNo, false);
		}
	}
}
