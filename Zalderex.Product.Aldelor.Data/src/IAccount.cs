/*
 * OwnerHID and Activated are read-only; the four login fields are settable.
 */
namespace Zalderex.Product.Aldelor.Data
{
	public interface IAccount
	{
		long OwnerHID { get; }
		string LoginOption { get; set; }
		string PhoneNumber { get; set; }
		string Username { get; set; }
		string Password { get; set; }
		bool Activated { get; }
	}
}
