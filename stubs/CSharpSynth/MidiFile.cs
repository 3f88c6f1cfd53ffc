// Stand-in for CSharpSynth's MidiFile: the loaded song's tempo, and a tempo that can override the file's.
namespace CSharpSynth.Midi
{
	public class MidiFile
	{
		public static bool BPM_CONST;
		public static uint BPM;

		public uint BeatsPerMinute = 120;
	}
}
