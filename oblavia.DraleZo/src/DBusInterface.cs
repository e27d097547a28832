/*
 * Declares a D-Bus contract for requesting supply information strings and receiving update events
 * carrying them.
 */
namespace oblavia.DraleZo
{
	[DBus.Interface("local.godex_driver")]
	public interface DBusSupplyInformation
	{
		event SupplyResponseHandler SI_Update;

		void update_req();

		string SIRequest();
	}

	public delegate void SupplyResponseHandler(string supplyInfo);
}
