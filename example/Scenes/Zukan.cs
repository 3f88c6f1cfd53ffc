// Placeholder: the builder for this scene is being written.
static partial class Scenes {
	static void IkuseiZukan() {}
}
