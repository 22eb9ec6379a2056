// The host example: does the engine's part for the scripts in src/. It builds the scenes out of the
// project's own components with blank placeholder art, runs the frames, passes the typed commands
// (down X Y, up X Y, click NAME, key Escape, wait S, show) and fires the enemies' animation events.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public static class Program {

	/// <summary>
	/// Seconds of game time per simulated frame. Every command ends with one frame of this length,
	/// and a click spends one more frame between mouse down and mouse up.
	/// </summary>
	public const float frame = 0.02f;
	/// <summary>
	/// Build starts this list anew and Obj adds to it, so Obj belongs inside Build.
	/// </summary>
	static List<GameObject> scene;
	static AudioClip click;

	/// <summary>
	/// Stops when standard input ends or when Application.Quit sets Engine.quit.
	/// </summary>
	public static void Main () {
		Start();
		string line;
		while( !Engine.quit && ( line = Console.ReadLine() ) != null )
			Command( line );
	}

	/// <summary>
	/// Index 0 is MainMenu, 1 is SceneSelection, and 2 to 16 are level1 to level15. LoadLevel only
	/// records the index and the following Frame builds the scene, so calling Start again restarts
	/// at the menu.
	/// </summary>
	public static void Start () {
		Engine.levels = new[]{ "MainMenu", "SceneSelection" }.Concat( Enumerable.Range( 1, 15 ).Select( n => "level" + n ) ).ToArray();
		Engine.build = Build;
		Application.LoadLevel( 0 );
		Engine.Frame( frame );
	}

	public static void Command( string line ) {
		// A missing argument throws IndexOutOfRangeException and a non-number throws
		// FormatException; an unknown first word only runs the final frame.
		var word = line.Split( ' ' );
		switch( word[0] ) {
		case "down":
		case "up":
			Input.mousePosition = new Vector3( float.Parse( word[1] ), float.Parse( word[2] ), 0 );
			// Engine.Frame clears pressed and released after its updates, so each edge lasts just
			// the frame that ends this command, while held stays until an up.
			Input.held = Input.pressed = word[0] == "down";
			Input.released = !Input.held;
			break;
		case "click":
			var o = Engine.scene.Find( g => g.activeSelf && g.name == word[1] );
			if( o == null ) { Console.WriteLine( "no " + word[1] ); break; }
			o.SendMessage( "OnMouseDown" );
			// One frame between the messages shows the pressed texture; the closing frame then
			// applies any level load that the mouse-up asked for.
			Engine.Frame( frame );
			o.SendMessage( "OnMouseUp" );
			break;
		case "key":
			Input.key = (KeyCode)Enum.Parse( typeof(KeyCode), word[1] );
			break;
		case "wait":
			// Starting at 1 leaves the last frame to the one that ends every command, so wait 2
			// runs about 100 frames of 0.02 s.
			for( int i = 1; i < float.Parse( word[1] ) / frame; i++ ) Engine.Frame( frame );
			break;
		case "show":
			foreach( var g in Engine.scene.Where( g => g.activeSelf ) ) {
				var p = g.transform.position;
				Console.WriteLine( $"{g.name} ({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) {g.GetComponent<GUIText>()?.text} {g.GetComponent<GUITexture>()?.texture?.name}" );
			}
			break;
		}
		Engine.Frame( frame );
	}

	/// <summary>
	/// Engine.Frame passes the build index and uses the returned list as its scene. Index 2 and
	/// above build level N with N one less, so index 2 is level1.
	/// </summary>
	static List<GameObject> Build( int level ) {
		scene = new List<GameObject>();
		click = Art<AudioClip>( "click" );
		GUITexture g;
		Texture2D[] t;
		if( level == 0 ) {
			var play = Button( "Play", out g, out t ).AddComponent<Play>(); play.play = g; play.play_tex = t; play.click = click;
			var rate = Button( "Rate", out g, out t ).AddComponent<Rate>(); rate.rate = g; rate.rate_tex = t; rate.click = click;
			var more = Button( "More", out g, out t ).AddComponent<More>(); more.more = g; more.more_tex = t; more.click = click;
			var sound = Button( "Sound", out g, out t ).AddComponent<Sound>(); sound.sound = g;
			sound.sound_tex = new[]{ Art<Texture2D>( "SPEAKER" ), Art<Texture2D>( "MUTE" ) };
			g.texture = sound.sound_tex[0];
			var ad = Button( "Ad", out g, out t ).AddComponent<OurAd>(); ad.ad = g; ad.ad_tex = t; ad.click = click;
			ad.admob = Obj( "admob" );
			ad.admob.SetActive( false );
		} else if( level == 1 ) {
			var o = Button( "Play", out g, out t );
			// Swipe values run from 0 to 14, one for each of the fifteen levels.
			o.AddComponent<SwipeControl>().maxValue = 14;
			var play = o.AddComponent<ScenePlay>(); play.play = g; play.play_tex = t; play.click = click;
		} else
			Level( level - 1 );
		return scene;
	}

	/// <summary>levelN: camera, gun, crosshair, five enemies and their controller, game-over panel, Menu and Replay.</summary>
	static void Level( int n ) {
		// ScreenToWorldPoint centres the screen on this camera, so screen (640, 360) maps to world
		// (0, 0).
		Obj( "Camera" ).AddComponent<Camera>().transform.position = new Vector3( 0, 0, -10 );
		var gun = Obj( "Gun" );
		var move = gun.AddComponent<Move1>();
		move.num = n;
		move.gun = Art<Texture2D>( "gun" );
		move.shootGun = Art<Texture2D>( "shootGun" );
		move.reload = new[]{ Art<Texture2D>( "reload1" ), Art<Texture2D>( "reload2" ), Art<Texture2D>( "reload3" ) };
		move.playerGun = gun.AddComponent<GUITexture>();
		move.playerGun.texture = move.gun;
		move.shootSound = Art<AudioClip>( "shot" );
		move.reloadSound = Art<AudioClip>( "reload" );
		move.scoreText = Text( "score" );
		move.bulletText = Text( "bullets" );
		move.highScoreText = Text( "highScore" );
		move.killsText = Text( "kills" );
		move.accuracyText = Text( "accuracy" );
		move.shotsText = Text( "shots" );
		var cursor = Obj( "Crosshair" );
		cursor.AddComponent<Move>();
		var panel = Obj( "GameOver" ).AddComponent<GUITexture>();
		panel.texture = Art<Texture2D>( "gameOver" );
		panel.gameObject.SetActive( false );
		var health = Text( "health" );
		// Odd levels use Enemy and EnemyController5, and even ones use the dual types.
		bool single = n % 2 == 1;
		var enemies = new GameObject[5];
		float[] xPos = { -4, -2, 0, 2, 4 }, yPos = { -1, 1, -1, 1, 0 };
		for( int i = 0; i < 5; i++ ) {
			var e = enemies[i] = Obj( "Enemy" + i );
			e.tag = "Enemy";
			e.transform.position = new Vector3( xPos[i], yPos[i], 0 );
			e.AddComponent<Collider2D>();
			e.AddComponent<Animator>();
			e.AddComponent<Clip>();
			// dynamic lets one set of assignments serve both classes; a field missing from either
			// class throws only when this line runs.
			dynamic enemy = single ? (Component)e.AddComponent<Enemy>() : e.AddComponent<EnemyDual>();
			enemy.fire = Art<AudioClip>( "fire" );
			enemy.death = Art<AudioClip>( "death" );
			enemy.gameOver = panel;
			enemy.gun = gun;
			enemy.healthText = health;
			enemy.cursor = cursor;
			enemy.gameOverSound = Art<AudioClip>( "gameOver" );
			enemy.eneymThreshold = 0.5f;
			enemy.gameClear = Art<Texture2D>( "clear" );
			// && binds before ||, so Enemy0 alone starts active in single levels, and Enemy0 and
			// Enemy1 start active in dual ones.
			e.SetActive( i == 0 || i == 1 && !single );
		}
		dynamic controller = single ? (Component)Obj( "Enemies" ).AddComponent<EnemyController5>() : Obj( "Enemies" ).AddComponent<EnemyController5Dual>();
		controller.enemy = enemies;
		controller.xPos = xPos;
		controller.yPos = yPos;
		var menu = Button( "Menu", out var g, out var t ).AddComponent<Menu>(); menu.menu = g; menu.menu_tex = t; menu.click = click;
		var replay = Button( "Replay", out g, out t ).AddComponent<Replay>(); replay.replay = g; replay.replay_tex = t; replay.click = click;
	}

	static GameObject Obj( string name ) {
		var o = new GameObject( name );
		// Each object gets an AudioSource so that audio is never null for its components.
		o.AddComponent<AudioSource>();
		scene.Add( o );
		return o;
	}

	static GUIText Text( string name ) { return Obj( name ).AddComponent<GUIText>(); }

	/// <summary>
	/// A blank object with only a name, which played sounds print and the tests compare.
	/// </summary>
	static T Art<T>( string name ) where T : UnityEngine.Object, new() { return new T { name = name }; }

	/// <summary>A GUI button with its normal and pressed textures, the normal one shown.</summary>
	static GameObject Button( string name, out GUITexture gui, out Texture2D[] textures ) {
		var o = Obj( name );
		textures = new[]{ Art<Texture2D>( name ), Art<Texture2D>( name + "Pressed" ) };
		gui = o.AddComponent<GUITexture>();
		gui.texture = textures[0];
		return o;
	}
}

/// <summary>Stands for an enemy's animation clips: when Hurt is 1 the hurt clip's events (SetXYPos,
/// DestroyObject), else the firing clip's ShootSound every 2 s of game time.</summary>
public class Clip : MonoBehaviour {

	float time;

	void Update () {
		var animator = GetComponent<Animator>();
		// Hurt set to 1 runs SetXYPos, which moves the enemy and plays its death sound, and then
		// DestroyObject; resetting Hurt to 0 makes this happen once per hurt.
		if( animator.GetInteger( "Hurt" ) == 1 ) {
			gameObject.SendMessage( "SetXYPos" );
			gameObject.SendMessage( "DestroyObject" );
			animator.SetInteger( "Hurt", 0 );
		} else if( ( time += Time.deltaTime ) >= 2 ) {
			time = 0;
			gameObject.SendMessage( "ShootSound" );
		}
	}
}
