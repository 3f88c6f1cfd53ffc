// Stand-in for CSharpSynth's SynthHelper: converts a sample count to seconds.
namespace CSharpSynth.Synthesis
{
	public static class SynthHelper
	{
		public static float getTimeFromSample(int sampleRate, int samples)
		{
			return (float)samples / sampleRate;
		}
	}
}
