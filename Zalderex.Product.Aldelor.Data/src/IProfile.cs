/*
 * Settable profile fields: names, gender, a Phones list, home and work phone strings, a
 * System.Drawing photo, web and messaging contacts, organization and position, IAddress values for
 * work and home, birthday, SSN and notes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Zalderex.Product.Aldelor.Data
{
	public interface IProfile
	{
		long OwnerHID { get; set; }
		string NickName { get; set; }
		string Name { get; set; }
		string Gender { get; set; }
		IList Phones { get; set; }
		string HomePhone { get; set; }
		string WorkPhone { get; set; }
		System.Drawing.Image Photo { get; set; }
		string Website { get; set; }
		string Email { get; set; }
		string Msn { get; set; }
		string Qq { get; set; }
		string Organization { get; set; }
		string Position { get; set; }
		IAddress WorkAddress { get; set; }
		DateTime Birthday { get; set; }
		IAddress HomeAddress { get; set; }
		string SSN { get; set; }
		string Notes { get; set; }
	}
}
