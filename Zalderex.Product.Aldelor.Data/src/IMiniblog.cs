/*
 * Settable message text, serial number and timestamp of one miniblog entry.
 */
using System;

namespace Zalderex.Product.Aldelor.Data
{
	public interface IMiniblog
	{
		long MiniblogSN { get; set; }
		string Message { get; set; }
		DateTime Timestamp { get; set; }
	}
}
