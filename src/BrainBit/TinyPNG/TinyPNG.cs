/*
 * Declares two callback types: one takes no arguments and the other receives a TinyPngThread.
 */
namespace BrainBit.TinyPNG
{
	public delegate void TinyPNGCallback();

	public delegate void TinyPNGThreadCallback(TinyPngThread thread);
}
