/*
 * Drives the menu and game scenes through scenes.command and the base class's helpers. It checks
 * with regular expressions what the ad client and the Facebook calls printed, and in what order.
 * It also checks the values held in c and those saved by SandRLocalData. A test that exits more
 * than once starts each exit from Engine.Reset, and printed empties the captured output after each
 * read.
 */
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ads_tests : scene_test {

	string printed(){
		var text = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return text;
	}

	/// <summary>
	/// c.timer = 1 followed by 2.1 s, which Engine.Run turns into 105 frames, must end with the
	/// game-over popup on screen.
	/// </summary>
	static void gameOver(){
		c.timer = 1;
		Engine.Run (2.1f);
		Assert.True (shown ("gameoverPopup"));
	}

	[Fact]
	public void banner_is_loaded_and_shown_with_the_menu_and_a_run_and_put_away_on_leaving(){
		load ("menuScreen");
		// (.|\n)* lets each pattern span lines, so this checks that the banner was created, then
		// loaded, then shown, in that order.
		Assert.Matches ("banner .* created(.|\n)*banner .* loading for test devices YOUR_TEST_DEVICE_ID(.|\n)*banner .* shown", printed ());
		scenes.command ("play");
		Engine.Run (1);
		Assert.Contains ("banner YOUR_BANNER_AD_UNIT_ID shown", printed ());
		gameOver ();
		scenes.command ("again");
		Assert.Matches ("banner .* hidden(.|\n)*banner .* shown", printed ());
		gameOver ();
		scenes.command ("home");
		Assert.Matches ("banner .* hidden(.|\n)*banner .* destroyed(.|\n)*banner .* created", printed ());
	}

	static void exitGame(){
		// Reset comes first because one test exits twice, and the second exit must start without
		// the first one's objects.
		Engine.Reset ();
		load ("menuScreen");
		scenes.command ("exit");
		scenes.command ("exitYes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void exit_quits_at_once_when_ads_are_off_or_the_device_is_offline(){
		PlayerPrefs.SetString ("Ads", "false");
		c.isInternet = true;
		exitGame ();
		Assert.DoesNotContain ("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loading", printed ());

		PlayerPrefs.SetString ("Ads", "true");
		c.isInternet = false;
		exitGame ();
		Assert.DoesNotContain ("interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loading", printed ());
	}

	[Fact]
	public void exit_online_with_ads_shows_the_interstitial_and_quits_when_it_closes_or_fails(){
		c.isInternet = true;
		exitGame ();
		Assert.Matches ("banner .* hidden(.|\n)*banner .* destroyed(.|\n)*interstitial .* loading(.|\n)*interstitial .* shown, then closed", printed ());
		Assert.False (adsScript.interstitial.IsLoaded ());
		// The handlers are added once, not once a frame.
		var closed = (System.Delegate) typeof(InterstitialAd).GetField ("AdClosed", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (adsScript.interstitial);
		Assert.Single (closed.GetInvocationList ());

		// failure is static, so every later load in this test fails; the exit must still quit, as
		// exitGame asserts.
		AdNetworkClient.failure = "no fill";
		exitGame ();
		Assert.DoesNotContain ("shown, then closed", printed ());
	}

	[Fact]
	public void game_over_buttons_start_again_go_home_and_share_the_score(){
		startGame ();
		c.currentScore = 4880;
		c.level = 2;
		gameOver ();
		scenes.command ("share");
		Assert.True (FB.IsLoggedIn);
		// The picture may be any of share1 to share4.
		Assert.Matches ("facebook: logged in(.|\n)*facebook feed: .*I just made 4880 scores with 1 levels.* \\[http://images.example/share[1-4].png\\]", printed ());

		scenes.command ("again");
		Engine.Run (0.1f);
		Assert.True (c.level == 1 && c.timer > 59.8f && !c.timeUp && !shown ("gameoverPopup"));
		gameOver ();
		scenes.command ("home");
		Assert.Equal ("menuScreen", Application.loadedLevelName);
	}

	[Fact]
	public void saved_data_reads_back_the_highs_and_the_ads_flag(){
		SandRLocalData.retrieveData ();
		SandRLocalData.retrieveAdsInfo ();
		Assert.True (c.highScore == 0 && c.highLevel == 1 && c.ads == "true");

		c.highScore = c.currentScore = 4880;
		c.highLevel = c.level = 2;
		c.ads = "false";
		SandRLocalData.saveData ();
		SandRLocalData.saveAdsInfo ();
		resetState ();
		SandRLocalData.retrieveData ();
		SandRLocalData.retrieveAdsInfo ();
		Assert.True (c.highScore == 4880 && c.highLevel == 2 && c.ads == "false");
	}
}
