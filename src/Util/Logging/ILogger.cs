/*
 * Declares five logging calls, one per severity level, each taking a message.
 */
namespace Veltevik.Util.Logging
{
	public interface ILogger 
	{
		void Dev(string msg);
		void Debug(string msg);
		void Info(string msg);
		void Warning(string msg);
		void Error(string msg);
	}
}
