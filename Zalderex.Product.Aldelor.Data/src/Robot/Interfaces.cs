/*
 * Read-only strings for a miniblog account and signature, a chat message with listener and talker,
 * and an account condition.
 */
namespace Zalderex.Product.Aldelor.Data.Robot
{
	public interface IMiniblogInfo
	{
		string AccountID { get;}
		string Signature { get;}
	}

	public interface IChattingInfo
	{
		string Listener { get;}
		string Talker { get;}
		string Message { get;}
	}

	public interface IConditionInfo
	{
		string AccountID { get;}
		string Condition { get;}
	}
}
