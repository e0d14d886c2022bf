/*
 * Contacts as a get-only untyped list, plus settable version and timestamp.
 */
using System;
using System.Collections;

namespace Zalderex.Product.Aldelor.Data
{
	public interface IPhonebook
	{
		IList Contacts { get; }
		int Version { get; set; }
		DateTime Timestamp { get; set; }
	}
}
