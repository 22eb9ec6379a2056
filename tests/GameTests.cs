/*
 * Drives the host example as a player would, through Program.Command, and checks what Console
 * printed and the state of the active scene objects. The constructor sends Console output to a
 * fresh StringWriter, resets the time scale, mute and quit flags, and restarts at the main menu;
 * it does not reset Enemy.health or Move1.score. Tests run one at a time because they share
 * Console and this static state. Screen point (640 + 100x, 360 + 100y) lands on world point (x,
 * y), which Kill relies on.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>Plays the jobs of ../shared/JOBS.md through the host example, as a player types them.</summary>
public class GameTests {

	StringWriter output = new StringWriter();

	public GameTests () {
		Console.SetOut( output );
		Time.timeScale = 1;
		AudioListener.pause = false;
		Engine.quit = false;
		Program.Start();
	}

	/// <summary>Runs the commands and gives what they printed.</summary>
	string Run( params string[] commands ) {
		// Taking the length first makes Run return only what these commands printed.
		int start = output.ToString().Length;
		foreach( var command in commands ) Program.Command( command );
		return output.ToString().Substring( start );
	}

	/// <summary>From the main menu, Play, a swipe left per level past the first, Play.</summary>
	void Enter( int level ) {
		Run( "click Play" );
		// Moving from 900 to 500 is a 400-pixel move left, past SwipeControl's 50-pixel minimum,
		// so each swipe steps the choice up by one.
		for( int i = 1; i < level; i++ ) Run( "down 900 300", "up 500 300" );
		Run( "click Play" );
	}

	string Tap( float x, float y ) { return Run( $"down {x} {y}", $"up {x} {y}" ); }

	string Kill( string enemy ) {
		var p = Find( enemy ).transform.position;
		// Enemy0 at (-4, -1) gives a tap at (240, 260), the point other tests aim at.
		return Tap( 640 + 100 * p.x, 360 + 100 * p.y );
	}

	static GameObject Find( string name ) { return Engine.scene.Find( o => o.activeSelf && o.name == name ); }
	static string Text( string name ) { return Find( name ).GetComponent<GUIText>().text; }
	static string Texture( string name ) { return Find( name ).GetComponent<GUITexture>().texture.name; }
	static Move1 Gun() { return Find( "Gun" ).GetComponent<Move1>(); }

	[Fact]
	public void PlayClicksShowsPressedAndLoadsSceneSelectionWhileEscapeQuits () {
		Find( "Play" ).SendMessage( "OnMouseDown" );
		Assert.Equal( "PlayPressed", Texture( "Play" ) );
		Assert.Contains( "sound click\nLoadLevel SceneSelection", Run( "click Play" ) );
		Assert.NotNull( Find( "Play" ).GetComponent<ScenePlay>() );
		// Returns to the main menu, since the click above left for scene selection.
		Program.Start();
		Assert.Contains( "Quit", Run( "key Escape" ) );
		Assert.True( Engine.quit );
	}

	[Fact]
	public void SwipesChooseTheLevelThatPlayLoads () {
		// Two left swipes and then a right one leave the choice one step up, which Play loads as
		// level2.
		Run( "click Play", "down 900 300", "up 500 300", "down 900 300", "up 500 300", "down 500 300", "up 900 300" );
		Assert.Contains( "LoadLevel level2", Run( "click Play" ) );
	}

	[Fact]
	public void GunAndCrosshairFollowTheHeldPointerWithinTheirClamps () {
		Enter( 1 );
		// Screen centre; the rows below put the pointer at the bottom and near the top to reach
		// the clamps.
		Run( "down 640 360" );
		Assert.Equal( 0.58f, Find( "Gun" ).transform.position.x, 3 );
		Assert.Equal( 460f / 720, Find( "Gun" ).transform.position.y, 3 );
		Assert.Equal( 0.5f, Find( "Crosshair" ).transform.position.y, 3 );
		Run( "down 640 0" );
		Assert.Equal( 0.09f, Find( "Crosshair" ).transform.position.y, 3 );
		Run( "down 640 700" );
		Assert.Equal( 0.7f, Find( "Gun" ).transform.position.y, 3 );
		Assert.Equal( 0.94f, Find( "Crosshair" ).transform.position.y, 3 );
	}

	[Fact]
	public void ATapOnAnEnemyFiresHurtsItAndScores () {
		Enter( 1 );
		// The shot and the death sound both come from the single frame of the down command; the up
		// then restores the gun texture.
		Assert.Contains( "sound shot\nsound death", Run( "down 240 260" ) );
		Assert.Equal( "shootGun", Texture( "Gun" ) );
		Run( "up 240 260" );
		Assert.Equal( "gun", Texture( "Gun" ) );
		Assert.Equal( new[]{ "100", "1", "1", "100", "14" }, new[]{ "score", "kills", "shots", "accuracy", "bullets" }.Select( Text ) );
	}

	[Fact]
	public void AMissCountsTheShotOnlyAndAccuracyIsTheIntegerPercentage () {
		Enter( 1 );
		Tap( 240, 260 );
		Assert.DoesNotContain( "death", Tap( 10, 10 ) + Tap( 10, 10 ) );
		// One hit in three shots gives 33, the percentage cut to an integer.
		Assert.Equal( new[]{ "100", "1", "3", "33" }, new[]{ "score", "kills", "shots", "accuracy" }.Select( Text ) );
	}

	[Fact]
	public void After15ShotsTheGunReloadsAndFiresNothingUntilTheClipIsFull () {
		Enter( 1 );
		for( int i = 0; i < 14; i++ ) Tap( 10, 10 );
		// The fifteenth shot empties the clip and starts the reload.
		Assert.Contains( "sound reload", Tap( 10, 10 ) );
		Assert.Equal( "reload1", Texture( "Gun" ) );
		Assert.DoesNotContain( "shot", Tap( 10, 10 ) );
		// After 0.2 s the clip is back at 15.
		Run( "wait 0.2" );
		Assert.Equal( 15, Gun().bullets );
		Assert.Contains( "sound shot", Tap( 10, 10 ) );
	}

	[Fact]
	public void TheBestScoreOfALevelStaysAndEscapeGoesBack () {
		// Level 5 is odd, so it is a single-enemy level, and its best score is kept under
		// highScore5.
		Enter( 5 );
		Tap( 240, 260 );
		Run( "click Replay" );
		Tap( 10, 10 );
		Assert.Equal( 0, Move1.score );
		Assert.Equal( "100", Text( "highScore" ) );
		Assert.Equal( 100, PlayerPrefs.GetInt( "highScore5" ) );
		Assert.Contains( "LoadLevel SceneSelection", Run( "key Escape" ) );
	}

	[Fact]
	public void AKilledEnemyDiesAndTheNextOfThePatternComesAtItsPlace () {
		Enter( 1 );
		Assert.Contains( "sound death", Kill( "Enemy0" ) );
		Assert.Null( Find( "Enemy0" ) );
		// Enemy2's place is entry 2 of the pattern, (0, -1).
		Assert.Equal( 0f, Find( "Enemy2" ).transform.position.x );
		Assert.Equal( -1f, Find( "Enemy2" ).transform.position.y );
	}

	[Fact]
	public void EveryPatternEntrySpawnsBeforeThePatternStartsAgain () {
		Enter( 3 );
		// Each of the 37 kills is followed by 0.2 s for the controller to bring in the next enemy.
		var spawned = Enumerable.Range( 0, 37 ).Select( i => {
			Kill( Engine.scene.Single( o => o.activeSelf && o.tag == "Enemy" ).name );
			Run( "wait 0.2" );
			return Engine.scene.Single( o => o.activeSelf && o.tag == "Enemy" ).name;
		} ).ToList();
		Assert.Equal( new[]{ "Enemy1", "Enemy2" }, spawned.Skip( 35 ) );
	}

	[Fact]
	public void ADualWaveComesOnlyAfterBothEnemiesAreKilled () {
		// Level 2 is even, so it uses the dual types with two enemies at once.
		Enter( 2 );
		Kill( "Enemy0" );
		Run( "wait 0.1" );
		Assert.NotNull( Find( "Enemy1" ) );
		Assert.Null( Find( "Enemy2" ) );
		Kill( "Enemy1" );
		Assert.NotNull( Find( "Enemy2" ) );
		Assert.NotNull( Find( "Enemy4" ) );
	}

	[Fact]
	public void EnemyFireCostsHealthUntilTheGameIsOver () {
		Enter( 1 );
		// The first enemy shot comes after 2 s of game time and takes 5 of 100; 40 s more covers
		// the nineteen further shots that reach 0.
		Assert.Contains( "sound fire", Run( "wait 2.1" ) );
		Assert.Equal( "95", Text( "health" ) );
		Assert.Contains( "sound gameOver", Run( "wait 40" ) );
		Assert.Equal( "gameOver", Texture( "GameOver" ) );
		Assert.Null( Find( "Gun" ) );
		Assert.Null( Find( "Crosshair" ) );
		Assert.Equal( 0, Time.timeScale );
	}

	[Fact]
	public void TheGameOverPanelShowsTheClearTextureAbove700 () {
		Enter( 2 );
		// Above 700, which turns the game-over panel to the clear texture.
		Move1.score = 701;
		EnemyDual.health = 10;
		Run( "wait 2.1" );
		Assert.Equal( "clear", Texture( "GameOver" ) );
	}

	[Fact]
	public void MenuUnfreezesTimeAndLoadsTheMainMenu () {
		Enter( 1 );
		// Five health leaves room for one shot, so the wait below ends the game and freezes time.
		Enemy.health = 5;
		Run( "wait 2.1" );
		Assert.Contains( "sound click\nIn on mouse up\nLoadLevel MainMenu", Run( "click Menu" ) );
		Assert.Equal( 1, Time.timeScale );
	}

	[Fact]
	public void ReplayResetsHealthAndScoreAndLoadsTheSameLevel () {
		Enter( 3 );
		Kill( "Enemy0" );
		Enemy.health = 5;
		Run( "wait 2.1" );
		Assert.Contains( "LoadLevel level3", Run( "click Replay" ) );
		Assert.Equal( 1, Time.timeScale );
		Assert.Equal( 100, Enemy.health );
		Assert.Equal( 0, Move1.score );
	}

	[Fact]
	public void SoundButtonMutesEverySoundAndItsIconMatchesOnSceneStart () {
		Run( "click Sound" );
		Assert.True( AudioListener.pause );
		// With the listener paused, every PlayOneShot prints nothing across both scene loads and
		// the return to the menu, where the icon shows MUTE again.
		Assert.DoesNotContain( "sound", Run( "click Play", "click Play", "down 240 260", "click Menu" ) );
		Assert.Equal( "MUTE", Texture( "Sound" ) );
		Run( "click Sound" );
		Assert.Equal( "SPEAKER", Texture( "Sound" ) );
		Assert.Contains( "sound click", Run( "click Rate" ) );
	}

	[Fact]
	public void RateAndMoreOpenTheirStoreAddresses () {
		Assert.Contains( "OpenURL https://play.google.com/store/apps/details?id=com.example.americansniper", Run( "click Rate" ) );
		Assert.Contains( "OpenURL https://play.google.com/store/apps/developer?id=Example+Developer", Run( "click More" ) );
		Assert.Equal( "More", Texture( "More" ) );
	}

	[Fact]
	public void ThePromoOpensItsAddressAndGivesWayToTheAdmobObject () {
		Assert.Contains( "OpenURL https://play.google.com/store/apps/details?id=com.example.football", Run( "click Ad" ) );
		// Clicking Ad deactivates the promo and activates admob.
		Assert.Null( Find( "Ad" ) );
		Assert.NotNull( Find( "admob" ) );
	}
}
