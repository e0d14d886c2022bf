/*
 * Contract for one contact entry whose members can all be read and set: OwnerHID, ContactSN and
 * ContactHID numbers, a Birthday date, a FriendShip flag, and strings for name, LastNamePy,
 * phones, email, messaging handles, organization, position and location.
 */
using System;

namespace Zalderex.Product.Aldelor.Data
{
	public interface IContactInfo
	{
		long OwnerHID { get; set; }
		long ContactSN { get; set; }
		long ContactHID { get; set; }
		string PhoneType { get; set; }
		string Position { get; set; }
		string Location { get; set; }
		string Organization { get; set; }
		string Constellation { get; set; }
		string Website { get; set; }
		string Email { get; set; }
		string Msn { get; set; }
		string Qq { get; set; }
		string WorkPhone { get; set; }
		string HomePhone { get; set; }
		string Phone { get; set; }
		string Name { get; set; }
		DateTime Birthday { get; set; }
		string LastNamePy { get; set; }
		bool FriendShip { get; set; }
	}
}
