/// <summary>
/// Sound effects SEManager can play; each has a clip under Resources/Audio/SE.
/// </summary>
public enum SEType {
	cancel6,
	costume_drama1,
	dondonpafupafu1,
	drum_japanese1,
	kotsudumi1,
	magic_cure4,
	mens_ou1,
	nyu1,
	nyu3,
	shrink1,
	switch1,
	tickle1,
	tin1,
	trumpet1,
	Result,
	EFFECT_003,
	EFFECT_008,
}
