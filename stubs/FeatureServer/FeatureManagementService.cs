// Stand-in for the maker's feature-management server, which can't be had here. It refuses every
// sign-in, so no feature licence is ever handed out through it.
namespace Tiger
{
	/// <summary>
	/// Signs a user in to manage the features of one instrument.
	/// </summary>
	public class FeatureManagementService
	{
		/// <summary>
		/// True when the server accepts the login for the instrument; this stand-in never does.
		/// </summary>
		public bool SignIn(string serialNo, string login, string password)
		{
			return false;
		}
	}
}
