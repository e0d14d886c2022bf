using System;

namespace Zalderex.Application
{
	/// <summary>
	/// Executes the application.
	/// </summary>
	public sealed class Executor
	{
		/// <summary>Tick count of the program starting.</summary>
		static long s_startingTicks;

		/// <summary>
		/// User defined static constructor.
		/// </summary>
		static Executor()
		{
			// Runs on first use of Executor, not at process start, so Elapse counts from that
			// first use.
			s_startingTicks = DateTime.Now.Ticks;
		}

		/// <summary>
		/// Returns the elapse time starting from the program executed.
		/// </summary>
		/// <returns>Elapse time starting from the program executed.</returns>
		public static long Elapse()
		{
			// Ticks are 100 ns units.
			return DateTime.Now.Ticks - s_startingTicks;
		}

		/// <summary>
		/// Processes any events that have queued.
		/// </summary>
		/// <remarks>
		/// Use the DoEvents method when you perform a time consuming task in your code while
		/// processing a Windows Form. With the long-running code in a loop, call the DoEvents method
		/// periodically to give other events a chance to be processed.
		/// You will notice this method is calling precedure in the intrinsic WinForm class.
		/// </remarks>
		public static void ProcessEvents()
		{
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Begins running a standard application on the current thread and makes the specified form visible.
		/// </summary>
		/// <param name="mainframeForm">The form to make visible.</param>
		public static void Execute(System.Windows.Forms.Form mainframeForm)
		{
			// Blocks until the form closes or Exit is called.
			System.Windows.Forms.Application.Run(mainframeForm);
		}

		/// <summary>
		/// Informs all message pumps that they must terminate, and then closes all application
		/// windows after the messages have been processed.
		/// </summary>
		public static void Exit()
		{
			System.Windows.Forms.Application.Exit();
		}
	}
}
