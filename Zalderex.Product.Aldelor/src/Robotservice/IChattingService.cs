using Zalderex.Product.Aldelor.Data;
using Zalderex.Hessian.Client;
using Zalderex.Product.Aldelor.Data.Robot;
namespace Zalderex.Product.Aldelor.Robotservice
{
	/// <summary>
	/// <para>This interface declare the chatting <c>Robotservice</c>.</para>
	/// </summary>
	public interface IChattingService
	{
		/// <summary>
		/// <para>Chats with the robotservice.</para>
		/// </summary>
		/// <param name="chattingInfo">A specified <c>IChattingInfo</c> to chat with the robotservice.</param>
		/// <returns>A <c>IChattingInfo</c>.</returns>
		IChattingInfo Chat(IChattingInfo chattingInfo);
		
		/// <summary>
		/// <para>Gets notices of updating software and so on from the robotservice.</para>
		/// </summary>
		/// <returns> A <c>IChattingInfo</c> containing notices.</returns>
		IChattingInfo GetNotices();
	}
}
