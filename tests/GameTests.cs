/*
 * xUnit tests that play the example game through its scenes with the Game helpers: they tap
 * buttons drawn in the last frame, press named objects, let simulated time pass, then check scene
 * names, saved PlayerPrefs, drawn labels, object positions and the lines recorded in Player.said.
 * Each test opens with Start or a To* helper, which deletes the save file unless fresh is false,
 * so Start(fresh: false) checks what survives a restart. The tests run one at a time because they
 * share statics such as PlayerPrefs.path, GUI.drawn and the bike speeds.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class GameTests
{
    [Fact]
    public void Terms_lay_out_by_orientation_link_agree_and_disagree()
    {
        // A 720x1280 screen is portrait and picks the portrait sprite and layout, and declining
        // the terms sets Player.quit.
        Start(720, 1280);
        Run("wait 0.1");
        Assert.Equal("portrait", Find<Image>("Canvas").sprite.name);
        Assert.Equal(0.5363997f, Find<RectTransform>("iAgreeButton").anchorMin.x);
        Run("press noThanksButton");
        Assert.True(Player.quit);

        // Start() deletes the save, so the terms come up again, now in the default 1280x720
        // landscape layout.
        Start();
        Run("wait 0.1");
        Assert.Equal("landscape", Find<Image>("Canvas").sprite.name);
        Assert.Equal(new Vector2(0.8558591f, 0.5f), Find<RectTransform>("link").anchorMax);
        Run("press link", "press iAgreeButton");
        Assert.Contains("url http://www.app-site.example/privacy-policy.php", Player.said);
        Assert.Equal("menu", Application.loadedLevelName);

        // The save is kept this time, so the stored terms flag of 1 sends the game straight to the
        // menu.
        Start(fresh: false);
        Run("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("terms"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void Menu_shows_reset_only_with_a_career_and_reset_deletes_it()
    {
        ToMenu();
        // The score is set after the menu is already open, and the 0.02 s wait lets one frame
        // draw, which shows that a score alone does not bring up the reset button.
        PlayerPrefs.SetInt("score", 500);
        Run("wait 0.02");
        Assert.True(Drawn("title"));
        Assert.False(Drawn("reset"));
        Assert.False(Drawn("cash: 0"));
        Tap("more");
        Assert.Contains("url market://search?q=pub:Example+Games", Player.said);

        // With all five keys set, reset appears after one frame, and tapping it removes every one
        // of them.
        var keys = new[] { "car", "cash", "movie", "xp", "score" };
        foreach (var key in keys) PlayerPrefs.SetInt(key, 1);
        Run("wait 0.02");
        Tap("reset");
        Assert.DoesNotContain(keys, PlayerPrefs.HasKey);
        Assert.False(Drawn("reset"));
        Tap("career");
        Assert.True(Drawn("load"));
    }

    [Fact]
    public void First_career_plays_the_intro_then_the_garage_and_a_second_skips_it()
    {
        // ToMenu never sets the movie flag, so the first career tap loads the intro and saves the
        // flag at once.
        ToMenu();
        Tap("career");
        Assert.Equal("movie", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("movie"));
        // The waits add up to a timeline: text1 at 10 s, text2 and camera1 at 12.5 s, camera2 and
        // the smoke at 15 s, all four sounds by 18.9 s, and the garage between 18.9 and 19.1 s.
        Run("wait 10");
        Assert.True(Drawn("text1"));
        Run("wait 2.5");
        Assert.True(Drawn("text2"));
        Assert.Equal(GameObject.Find("camera1").transform.position, GameObject.Find("Main Camera").transform.position);
        Run("wait 2.5");
        Assert.Equal(GameObject.Find("camera2").transform.position, GameObject.Find("Main Camera").transform.position);
        Assert.True(Find<ParticleSystem>("fum").isPlaying);
        Run("wait 3.9");
        Assert.Equal(new[] { "sound getin", "sound usa", "sound start", "sound engine" }, Player.said.Where(s => s.StartsWith("sound")));
        Assert.Equal("movie", Application.loadedLevelName);
        Run("wait 0.2");
        Assert.Equal("garage", Application.loadedLevelName);

        // The kept movie flag makes the second career tap skip the intro.
        Start(fresh: false);
        Run("wait 0.1");
        Tap("career");
        Assert.Equal("garage", Application.loadedLevelName);
    }

    [Fact]
    public void First_garage_visit_saves_the_defaults_and_the_status_bar_shows_them()
    {
        // The status bar is the first four items drawn, in this order.
        ToGarage();
        Assert.Equal(new[] { "cash: 10000", "xp: 0", "bike: N/A", "score: 10000" }, GUI.drawn.Take(4).Select(d => d.label));

        // Start without a wait only resets the statics and leaves the file, so these are the
        // values the garage saved.
        Start(fresh: false);
        Assert.Equal((10000, 0, "N/A", 10000), (PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("xp"), PlayerPrefs.GetString("car"), PlayerPrefs.GetInt("score")));
    }

    [Fact]
    public void A_bike_taken_in_the_garage_is_the_one_that_races()
    {
        // Only the bike taken leaves the start line at z -119 within 1 s of the starter scene
        // loading.
        ToMap(bike: "raven");
        Assert.True(Drawn("bike: raven"));
        Tap("dk");
        Tap("race");
        Run("wait 9.6");
        Assert.Equal("starter", Application.loadedLevelName);
        Run("wait 1");
        Assert.True(GameObject.Find("raven").transform.position.z > -119);
        Assert.Equal(-119f, GameObject.Find("falcon").transform.position.z);
    }

    [Fact]
    public void Map_picks_a_race_and_starts_it_only_with_a_bike()
    {
        // The carbon strip scales with height: for 720 it starts at y -720/3.15 ≈ -228.6, is
        // 720/1.7 ≈ 423.5 tall and is 10 px wider than the screen.
        ToMap(bike: "none");
        Assert.Equal(new Rect(-5, -720 / 3.15f, 1290, 720 / 1.7f), Find<GUITexture>("carbon").pixelInset);
        Assert.False(Drawn("race"));
        // The tick follows the chosen race at that fraction of the width, e.g. dk gives 1280 ×
        // 0.52 = 665.6.
        foreach (var (race, text, tickX) in new[] { ("ks", " Boardwalk Ave. Race", 0.18f), ("dm", " Kentucky Ave. Race", 0.82f), ("dk", " Vegas Ave. Race", 0.52f) })
        {
            Tap(race);
            Assert.True(Drawn(text));
            Assert.Equal(1280 * tickX, GUI.drawn.Single(d => d.label == "bifat").rect.x, 0.01);
        }
        // Without a bike, race shows the nocar notice, which is still there at 1.9 s and gone by
        // 2.1 s.
        Tap("race");
        Assert.True(Drawn("nocar"));
        Run("wait 1.9");
        Assert.True(Drawn("nocar"));
        Run("wait 0.2");
        Assert.False(Drawn("nocar"));

        Tap("showroom");
        Assert.Equal("garage", Application.loadedLevelName);
        Run("press falcon", "wait 0.1", "press map", "wait 0.1");
        // With a bike, race shows the load screen and engine sound, and the starter scene opens
        // between 9.3 and 9.6 s.
        Tap("race");
        Assert.True(Drawn("load"));
        Assert.Contains("sound enginesound", Player.said);
        Run("wait 9.3");
        Assert.Equal("map", Application.loadedLevelName);
        Run("wait 0.3");
        Assert.Equal("starter", Application.loadedLevelName);
    }

    [Fact]
    public void Shifting_at_each_top_speed_wins_the_race()
    {
        ToRace();
        var bike = GameObject.Find("falcon").transform;
        var lever = Find<Gears>("Gars");
        var line = Find<finish>("finish");
        var hints = new System.Collections.Generic.HashSet<string>();
        float lifted = 0;
        while (line.stat == null)
        {
            // The bike shifts on reaching gear × 8, e.g. at speed 8 in gear 1 and 16 in gear 2;
            // otherwise the loop steps 0.02 s until the finish line records an outcome.
            Run(carGo.sped >= lever.gear * 8 ? "click 150 600" : "wait 0.02");
            hints.Add(Find<Text>("change").text);
            lifted = System.Math.Max(lifted, bike.localEulerAngles.x);
        }
        Assert.Equal("winner", line.stat);
        // The rival ends up no more than 20 units behind.
        Assert.InRange(GameObject.Find("enemy").transform.position.z, bike.position.z - 20, bike.position.z);
        Assert.Equal(new[] { "", "GET READY", "SHIFT NOW" }, hints.OrderBy(h => h));
        Assert.True(lifted > 270);
        // The camera trails by distance: with the bike at z 482 it sits at 482 + 20 − 600 × 25 /
        // 600 = 477.
        Assert.Equal(bike.position.z + 20 - (bike.position.z + 118) * 25 / 600, GameObject.Find("Main Camera").transform.position.z, 0.1);
        Assert.Equal((0f, 0.9f), (Find<Image>("light1").color.a, Find<Image>("light28").color.a));
        Assert.NotEqual(-242f, GameObject.Find("road1").transform.position.z);
        // Four more clicks leave the lever in gear 6 and clear the hint text.
        Run("click 150 600", "click 150 600", "click 150 600", "click 150 600", "wait 0.02");
        Assert.Equal((6, ""), (lever.gear, Find<Text>("change").text));
        Run("wait 1.5");
        Assert.Equal("afterraace", Application.loadedLevelName);
        // Loading the results scene sets these statics back, with carGo.sped ending at 1 rather
        // than the 0 that Start sets.
        Assert.Equal((1, 1.5f, 1, 1f), (EnemyBehaviour.gear, EnemyBehaviour.sped, carGo.gear, carGo.sped));
    }

    [Fact]
    public void Never_shifting_loses_and_the_results_come_1_5_s_after_the_line()
    {
        ToRace();
        var line = Find<finish>("finish");
        while (line.stat == null) Run("wait 0.02");
        // The results load between 1.48 and 1.52 s after the line, and the lost dk race pays 3 xp
        // and 50 cash on top of the garage's 10000.
        Assert.Equal("loser", line.stat);
        Run("wait 1.48");
        Assert.Equal("starter", Application.loadedLevelName);
        Run("wait 0.04");
        Assert.Equal("afterraace", Application.loadedLevelName);
        Run("wait 0.02");
        Assert.Equal("lost", Find<Renderer>("rezultat").material.mainTexture.name);
        Assert.Equal((3, 10050), (PlayerPrefs.GetInt("xp"), PlayerPrefs.GetInt("cash")));
    }

    [Theory]
    [InlineData("ks", "winner", 5, 1500, "win")]
    [InlineData("dk", "winner", 10, 2000, "win")]
    [InlineData("dm", "winner", 15, 5000, "win")]
    [InlineData("ks", "loser", 2, 25, "lost")]
    [InlineData("dk", "loser", 3, 50, "lost")]
    [InlineData("dm", "loser", 4, 75, "lost")]
    public void Results_pay_by_race_and_outcome_once_a_visit(string race, string outcome, int xp, int cash, string shown)
    {
        // ToMenu never reaches the garage, so cash and score start at 0 and each visit adds the
        // payout once; a dk win gives 20 xp and 4000 cash and score on the second visit.
        ToMenu();
        var activity = Find<activity>("activity");
        for (int visit = 1; visit <= 2; visit++)
        {
            (activity.arata, activity.stat) = (race, outcome);
            Application.LoadLevel("afterraace");
            Run("wait 0.1", "wait 0.1");
            Assert.Equal((visit * xp, visit * cash, visit * cash), (PlayerPrefs.GetInt("xp"), PlayerPrefs.GetInt("cash"), PlayerPrefs.GetInt("score")));
            Assert.Equal(shown, Find<Renderer>("rezultat").material.mainTexture.name);
            Tap("done");
            Assert.Equal("map", Application.loadedLevelName);
            Run("wait 0.02");
        }
    }

    [Fact]
    public void Escape_pauses_hides_the_gauge_and_hint_no_resumes_and_yes_quits()
    {
        ToRace();
        var gauge = GameObject.Find("turometru").transform;
        var hint = GameObject.Find("change").transform;
        // Pausing stops time and moves the gauge and hint 12800 units along x, off screen; no
        // restores them after a frame, while exit pauses again and yes quits.
        Run("key escape");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal((12800f, 12800.5f), (gauge.position.x, hint.position.x));
        Assert.False(Drawn("score: 10000"));
        Tap("no");
        Run("wait 0.02");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal((0f, 0.5f), (gauge.position.x, hint.position.x));
        Tap("exit");
        Assert.Equal(0, Time.timeScale);
        Tap("yes");
        Assert.True(Player.quit);
    }

    [Fact]
    public void Ad_panel_shows_the_served_ad_and_opens_its_market_link()
    {
        // The ad images come from the ads process that Game's static constructor starts and points
        // http_proxy at.
        Start();
        Run("wait 0.1");
        var link = "market://details?id=YOUR_MARKET_ID";
        Assert.Equal(link, Find<ExitScript>("ExitCanvas").link);
        foreach (var image in new[] { "SageataImage", "newGameExit" })
            Assert.Equal((64, 32), (Find<Image>(image).sprite.texture.width, Find<Image>(image).sprite.texture.height));
        var panel = GameObject.Find("SageataBackground").transform;
        Assert.Equal(1920, panel.position.x, 0.5);
        // The panel slides in to x 640 and pauses time, and the right arrow slides it back and
        // resumes.
        Run("press SageataLeft", "wait 0.2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(640, panel.position.x, 0.5);
        Run("press SageataRight", "wait 0.2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1920, panel.position.x, 0.5);
        // Both the ad image and the exit button open the same market link.
        Run("press SageataImage", "press newGameExit");
        Assert.Equal(2, Player.said.Count(s => s == "url " + link));
        Run("press iAgreeButton", "wait 0.02");
        Assert.Equal(1, Find<Canvas>("ExitCanvas").sortingOrder);
    }

    [Fact]
    public void Gauges_cork_status_and_carbon_fit_the_screen()
    {
        // On a 1000x500 screen the status bar sits at y 465, 40 px tall, and the 300 px tachometer
        // is centred, since 350 + 150 = 500, with its two side gauges at x 200 and 500.
        ToRace(1000, 500);
        Assert.Equal(new Rect(0, 465, 1000, 40), Find<GUITexture>("status").pixelInset);
        Assert.Equal(new Rect(350, -25, 300, 300), Find<GUITexture>("turometru").pixelInset);
        Assert.Equal(new Rect(200, -110, 300, 300), Find<GUITexture>("turometruS").pixelInset);
        Assert.Equal(new Rect(500, -110, 300, 300), Find<GUITexture>("turometruD").pixelInset);
        Assert.Equal(new Rect(50, -75, 200, 300), Find<GUITexture>("Gars").pixelInset);
        ToMap(1000, 500);
        Assert.Equal(new Rect(0, 0, 1000, 460), Find<GUITexture>("cork").pixelInset);
        // The carbon strip uses the same ratios as on the map test: y -500/3.15 ≈ -158.7 and
        // height 500/1.7 ≈ 294.1.
        Assert.Equal(new Rect(-5, -500 / 3.15f, 1010, 500 / 1.7f), Find<GUITexture>("carbon").pixelInset);
    }
}
