/*
 * Declares an empty event-argument type and a delegate that receives it.
 */
namespace Drariza.Threading {
	public class StatusTickArgs : System.EventArgs {
	}

	public delegate void StatusTickHandler(StatusTickArgs args);
}
