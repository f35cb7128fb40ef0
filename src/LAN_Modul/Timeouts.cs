namespace LAN_Modul
{
	/// <summary>
	/// Wartezeiten in Millisekunden.
	/// </summary>
	public class Timeouts
	{
		public const int tBusCmdWait = 10000;
		public const int tBusSeriunumWait = 10000;
		/// <summary>
		/// Wait for an XPort answer: 500 ms.
		/// </summary>
		public const int tXportAnswer = 500;

		public Timeouts()
		{
		}
	}
}
