namespace Drariza.Threading {
	public delegate void StatusTickHandler(StatusTickArgs args);
}
