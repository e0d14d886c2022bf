/*
 * Lists the Hessian 1.0 tag characters as enum values, so a tag read from or written to a stream
 * converts to a member by a cast: (HessianConverter)'N' is HessianNull.
 */
namespace Zalderex.Hessian.Client.Serialization
{
	/// <summary>
	/// The Hessian 1.0 tag characters, the same letters HessianArchivation writes.
	/// </summary>
	public enum HessianConverter
	{
		HessianNull = 'N',
		HessianTrue = 'T',
		HessianFalse = 'F',
		HessianInteger = 'I',
		HessianLong = 'L',
		HessianDouble = 'D',
		HessianDate = 'd',
		HessianString = 'S',
		HessianChunkString = 's',
		HessianBinary = 'B',
		HessianChunkBinary = 'b',
		HessianList = 'V',
		HessianMap = 'M',
		HessianType = 't',
		HessianLength = 'l',
		HessianEnd = 'z',
		HessianMethodCall = 'c',
		HessianMethod = 'm',
		HessianReply = 'r',
		HessianFault = 'f'
	}
}
