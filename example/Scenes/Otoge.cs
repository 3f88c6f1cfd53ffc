// The rhythm game's scene ("otoge-"): the orthographic camera, the Game with the prefabs it is handed
// (MIDI manager, score, background, the four keys, the star) and the fade cover. Sprites are blank
// placeholders sized so that the lanes are a quarter of the screen and keys can be tapped.
using System;
using UnityEngine;
using static Build;

static partial class Scenes {
	static void Otoge() {
		var camera = Obj("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		// An orthographic size of 5 shows 10 world units from the bottom of the screen to the top.
		camera.AddComponent<Camera>().orthographicSize = 5;
		camera.AddComponent<CameraRenderer>();

		var game = Obj("Game").AddComponent<Game>();
		// Enum.Parse throws when the option names no Game.MidiState member, and it matches
		// case-sensitively; the "song" option below works the same way.
		game.midiState = (Game.MidiState)Enum.Parse(typeof(Game.MidiState), Program.Option("state", "game"));
		game.midiSong = (Game.MidiSong)Enum.Parse(typeof(Game.MidiSong), Program.Option("song", "Song1"));
		// Any non-null value of "force" turns forcePlay on, even an empty one.
		game.forcePlay = Program.Option("force") != null;

		var midi = Prefab("MidiManager");
		midi.AddComponent<AudioSource>();
		var manager = midi.AddComponent<MidiManager>();
		manager.debugShow = Prefab("DebugShow");
		manager.debugShow.AddComponent<DebugShow>();
		game.midiControl = manager;

		var score = Prefab("ScoreController").AddComponent<ScoreController>();
		// Slot i holds the prefab for digit i, so the array must stay in order from 0 to 9.
		score.numberPrefabs = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			score.numberPrefabs[i] = Prefab(i.ToString());
			SpriteObj(score.numberPrefabs[i], Sprite("number_" + i, 0.5f, 0.7f));
		}
		game.scoreControl = score;

		var bg = Prefab("BGController").AddComponent<BGController>();
		bg.BGPrefab = Prefab("Background");
		SpriteObj(bg.BGPrefab, Sprite("background", 4.32f, 7.68f));
		bg.linesPrefab = Prefab("Lines");
		SpriteObj(bg.linesPrefab, Sprite("lines_0", 4.32f, 7.68f));
		// Entry 0 is the sprite already on linesPrefab, so the lines start on the first of the
		// three.
		bg.lineSprites = new[] { Sprite("lines_0", 4.32f, 7.68f), Sprite("lines_1", 4.32f, 7.68f), Sprite("lines_2", 4.32f, 7.68f) };
		game.bgControl = bg;

		game.keyPrefabs = new[] { Key<KeyController>("Key"), Key<KeyControlStart>("StartKey"), Key<KeyControlCoin>("CoinKey"), Key<KeyControlMiss>("MissKey") };

		game.starPrefab = Prefab("Star");
		SpriteObj(game.starPrefab, Sprite("star_0", 0.4f, 0.4f));
		game.starPrefab.AddComponent<StarController>().animationSprites = new[] { Sprite("star_0", 0.4f, 0.4f), Sprite("star_1", 0.4f, 0.4f), Sprite("star_2", 0.4f, 0.4f) };

		var fade = Obj("FadeInOut").AddComponent<FadeInOut>();
		fade.cover = Prefab("Cover");
		SpriteObj(fade.cover, Sprite("cover", 1, 1)).color = Color.black;
		Fade();
	}

	/// <summary>A key prefab: its body sprite, and its face, top, bottom and hold-bar parts, with the alive
	/// and dead sprites of each.</summary>
	static GameObject Key<T>(string name) where T : KeyController {
		var key = Prefab(name);
		SpriteObj(key, Sprite(name + "_body", 1, 1));
		var control = key.AddComponent<T>();
		// In each pair, index 0 is the alive sprite and index 1 the dead one. The body sprite set
		// above matches index 0, so a new key starts alive.
		control.keyBodyPrefab = new[] { Sprite(name + "_body", 1, 1), Sprite(name + "_body_dead", 1, 1) };
		control.keyFacePrefab = new[] { Sprite(name + "_face", 0.6f, 0.6f), Sprite(name + "_face_dead", 0.6f, 0.6f) };
		control.keyTopPrefab = new[] { Sprite(name + "_top", 1, 0.2f), Sprite(name + "_top_dead", 1, 0.2f) };
		control.keyFace = Part(name + "Face", 0.6f, 0.6f);
		control.keyTop = Part(name + "Top", 1, 0.2f);
		control.keyBottom = Part(name + "Bottom", 1, 0.2f);
		control.keyBody = Part(name + "Bar", 1, 1);
		return key;
	}

	static GameObject Part(string name, float width, float height) {
		var part = Prefab(name);
		SpriteObj(part, Sprite(name, width, height));
		return part;
	}

	static void Finish() {
		var finish = Obj("Finish").AddComponent<FinishScript>();
		finish.songNameLabel = Label("SongName", finish.transform, "", 0, 300);
		finish.scoreLabel = Label("Score", finish.transform, "", 0, 200);
		finish.coinsLabel = Label("Coins", finish.transform, "", 0, 150);
		finish.livesLabel = Label("Hearts", finish.transform, "", 0, 100);
		finish.stars = new GameObject[3];
		// Three 60 by 60 stars sit at x -80, 0 and 80, all at y 380.
		for (int i = 0; i < 3; i++) finish.stars[i] = Image("Star" + (i + 1), finish.transform, "star", 60, 60, -80 + 80 * i, 380).gameObject;
		finish.AdsButton = Button("AdButton", finish.transform, finish, "OnAdds", 0, -100);
		finish.tweetButton = Button("TweetButton", finish.transform, finish, "OnTweet", 0, -200).gameObject;
		Button("ReplayButton", finish.transform, finish, "OnOngaku", 0, -300);
		Dialogs();
		Fade();
	}

	static void DebugPanel() {
		var panel = Obj("Debug").AddComponent<DebugScript>();
		Set(panel, "Label", Label("Label", panel.transform, "", 0, 300));
		string[] handlers = { "OnCoinMinus1", "OnCoinMinus2", "OnCoinPlus1", "OnCoinPlus2", "OnHeartMinus1", "OnHeartMinus2", "OnHeartPlus1", "OnHeartPlus2", "OnHiryo", "OnTime", "OnShop", "OnStart" };
		// Even indices go to x -100 and odd ones to x 100, each pair 60 lower, so the twelve
		// buttons run from y 150 down to -150. Each button is named after its handler.
		for (int i = 0; i < handlers.Length; i++) Button(handlers[i], panel.transform, panel, handlers[i], i % 2 == 0 ? -100 : 100, 150 - 60 * (i / 2));
		Fade();
	}
}
