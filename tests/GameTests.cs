// One test for each thing the scripts do, then the rules they rest on, each in a fresh scene that the example builds.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance per test, so the scene is rebuilt each time; Host and the scene are
/// static, hence the attribute above that stops tests running in parallel.
/// </summary>
public class GameTests
{
	public GameTests ()
	{
		Host.Build();
		Host.Frame();
	}

	/// <summary>
	/// The labels that OnGUI draws in one frame with that input.
	/// </summary>
	static string Drawn (string key = null, float wheel = 0)
	{
		// The stub's GUI.Label writes to Console.Out, so swapping the writer for one frame
		// captures just that frame's labels.
		TextWriter console = Console.Out;
		StringWriter drawn = new StringWriter();
		Console.SetOut(drawn);
		Host.Frame(key, wheel);
		Console.SetOut(console);
		return drawn.ToString();
	}

	static string Gauge ()
	{
		return $"{Host.bruno.force:0.0} {Host.bruno.range:0.0} {Host.bar.index}";
	}

	/// <summary>
	/// One input once the gauge of the last has gone: what is drawn, then force, range and index.
	/// </summary>
	static string Step (string key = null, float wheel = 0)
	{
		// The pause lets the last input's gauge stop being drawn, so only this input's label is
		// captured.
		Host.Run(0.5f);
		return Drawn(key, wheel) + Gauge();
	}

	static string Metal ()
	{
		return $"{Host.metalp.transform.position} {Host.metaln.transform.position} {Host.chave.transform.position}";
	}

	[Fact]
	public void WheelTradesRangeAgainstForceAndKeysStepTheGauge ()
	{
		// From force 1.0, range 1.0, index 9: a notch up gives 1.1, 0.9 and index 8, a notch down
		// undoes it, and e and q only move the index down or up by one.
		Assert.Equal("label (4, 0, 160, 160): bar8\n1.1 0.9 8", Step(wheel: 1));
		Assert.Equal("label (4, 0, 160, 160): bar9\n1.0 1.0 9", Step(wheel: -1));
		Assert.Equal("label (4, 0, 160, 160): bar8\n1.0 1.0 8", Step("e"));
		Assert.Equal("label (4, 0, 160, 160): bar9\n1.0 1.0 9", Step("q"));
	}

	[Fact]
	public void WheelAndKeysStopAtTheGaugeEnds ()
	{
		// Ten notches up from index 8 would give force 2.0 and index -2 but stop at 1.9 and 0;
		// nineteen down from index 1 stop at 0.1 and 18, the last of the 19 bars Host makes.
		Host.Frame("e");
		for (int i = 0; i < 10; i++)
			Host.Frame(wheel: 1);
		Host.Frame("e");
		Assert.Equal("1.9 0.1 0", Gauge());
		Host.Frame("q");
		for (int i = 0; i < 19; i++)
			Host.Frame(wheel: -1);
		Host.Frame("q");
		Assert.Equal("0.1 1.9 18", Gauge());
	}

	[Fact]
	public void GaugeIsDrawnForHalfASecondOnly ()
	{
		// The input frame plus eight more draw the gauge, 0.45 s at 0.05 s a frame; the tenth
		// draws nothing.
		Drawn(wheel: 1);
		for (int i = 0; i < 8; i++)
			Assert.Equal("label (4, 0, 160, 160): bar8\n", Drawn());
		Assert.Empty(Drawn());
	}

	[Fact]
	public void CreateWaveAimsAWaveThatLivesItsTime ()
	{
		// The last argument becomes maxHits; Run(0.9f) is eighteen frames, so the wave ends
		// between 0.9 and 1.1 s.
		GameObject w = Host.bruno.create_wave(30, 1, 2, 1, 3);
		wave script = w.GetComponent("wave") as wave;
		Assert.Equal("(1.00, 2.00, 0.00) 30 30 3 1 2", $"{w.transform.position} {w.transform.rotation.eulerAngles.z:0} {script.start_angle} {script.maxHits} {script.start_position.x} {script.start_position.y}");
		Host.Run(0.9f);
		Assert.True(Host.Alive(w));
		Host.Run(0.2f);
		Assert.False(Host.Alive(w));
	}

	[Fact]
	public void WaveFliesAlongItsAngleWobblingAndLeavesEffectsForASecond ()
	{
		// Sixty frames are three seconds, in which the upward wave climbs 3 units.
		GameObject w = Host.bruno.create_wave(90, 0, 0, 10, 1);
		int least = 0, most = 0;
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			least = Math.Min(least, (w.GetComponent("wave") as wave).oscila);
			most = Math.Max(most, (w.GetComponent("wave") as wave).oscila);
		}
		Assert.Equal((-11, 11), (least, most));
		Assert.Equal(3, w.transform.position.y, 3);
		Assert.NotEqual(0, w.transform.position.x, 3);
		Assert.InRange(Array.FindAll(GameObject.Live(), g => g.name == "effect(Clone)").Length, 9, 11);
	}

	[Fact]
	public void WaveMirrorsOffEachWallOrientationAndGoesOneHitPastMaxHits ()
	{
		// The tall right wall mirrors 30 to 150 (180 - 30), the wide top wall 150 to 210 (360 -
		// 150); with maxHits 1 that second hit removes the wave at once.
		GameObject w = Host.bruno.create_wave(30, 0, 0, 20, 1);
		Host.Hit(w, Host.rightWall, new Vector2(3.9f, 0));
		Assert.Equal(150, w.transform.rotation.eulerAngles.z, 3);
		Assert.True(Host.Alive(w));
		Host.Hit(w, Host.topWall, new Vector2(0, 3.9f));
		Assert.Equal(210, w.transform.rotation.eulerAngles.z, 3);
		Assert.False(Host.Alive(w));
	}

	[Fact]
	public void WavePullsMetalpByForceAndKeysAndPushesMetaln ()
	{
		// With force 2 and a still wave at (0, -1), one frame moves metalp and the key toward it
		// on both axes and metaln away, by 0.05 to 0.1.
		Host.bruno.force = 2;
		(Host.bruno.create_wave(0, 0, -1, 10, 1).GetComponent("wave") as wave).speed = 0;
		Host.Frame();
		Assert.Equal("(1.95, -1.40, 0.00) (-2.05, -1.60, 0.00) (0.45, -1.20, 0.00)", Metal());
	}

	[Fact]
	public void MetalOutOfReachIsLeftAlone ()
	{
		Host.bruno.range = 0.1;
		Host.bruno.create_wave(0, 0, 0, 10, 1);
		Host.bruno.create_magnet(0, 0, 0);
		string metal = Metal();
		Host.Frame();
		Assert.Equal(metal, Metal());
	}

	[Fact]
	public void DoorPanelOpensOnAWaveHitOnly ()
	{
		Host.Hit(Host.metalp, Host.panel, new Vector2(0, -3));
		Assert.Equal("True False", $"{Host.door.transform.Find("closed").gameObject.active} {Host.door.transform.Find("opened").gameObject.active}");
		Host.RunUntilHit(Host.bruno.create_wave(270, 0, 0, 10, 1), Host.panel);
		Assert.Equal("False True", $"{Host.door.transform.Find("closed").gameObject.active} {Host.door.transform.Find("opened").gameObject.active}");
	}

	[Fact]
	public void CreateMagnetAimsAMagnet ()
	{
		GameObject m = Host.bruno.create_magnet(45, 1, 2);
		magnet script = m.GetComponent("magnet") as magnet;
		Assert.Equal("(1.00, 2.00, 0.00) 45 45 1 2", $"{m.transform.position} {m.transform.rotation.eulerAngles.z:0} {script.start_angle} {script.start_position.x} {script.start_position.y}");
	}

	[Fact]
	public void MagnetFliesSpinningAndAnchorsOnAWall ()
	{
		GameObject m = Host.bruno.create_magnet(90, 1, 0);
		Host.Run(0.25f);
		// Five frames carry the magnet 1.5 up, 0.3 a frame.
		Assert.Equal("(1.00, 1.50, 0.00) 180", $"{m.transform.position} {m.transform.Find("image").rotation.eulerAngles.z:0}");
		Host.RunUntilHit(m, Host.topWall);
		Vector3 hit = m.transform.position;
		Host.Run(1);
		Assert.Equal(hit, m.transform.position);
	}

	[Fact]
	public void MagnetFliesOnPastOtherHitsAndHoldsOnAHatchAgainstPushes ()
	{
		// Once on the hatch the magnet goes back each frame to where it was when hit, (0.30,
		// 3.00), not to the contact point.
		GameObject m = Host.bruno.create_magnet(0, 0, 3);
		Host.Hit(m, Host.metalp, new Vector2(0.5f, 3));
		Host.Frame();
		Assert.Equal("(0.30, 3.00, 0.00)", m.transform.position.ToString());
		Host.Hit(m, Host.hatch, new Vector2(2.5f, 3));
		m.transform.position = new Vector3(0, 0, 0);
		Host.Frame();
		Assert.Equal("(0.30, 3.00, 0.00)", m.transform.position.ToString());
	}

	[Fact]
	public void AnchoredMagnetPullsMetalpAndPushesMetalnByForceAndScalesItsParticles ()
	{
		// metalp moves 0.1 toward the anchored magnet on each axis, metaln moves away, and the
		// key, unlike under a wave, stays put.
		Host.bruno.force = 2;
		Host.bruno.range = 1.5;
		GameObject m = Host.bruno.create_magnet(180, 0, -1);
		Host.Hit(m, Host.leftWall, new Vector2(-3.9f, -1));
		Host.Frame();
		Assert.Equal("(1.90, -1.40, 0.00) (-2.05, -1.60, 0.00) (0.50, -1.25, 0.00)", Metal());
		foreach (Transform child in m.transform.Find("particle"))
			Assert.Equal("(1.50, 1.50, 1.50)", child.localScale.ToString());
	}

	[Fact]
	public void HatchStartsOneScaleLeftAndTurnsAboutZTowardAMagnetWithin5Units ()
	{
		// posiInicial is the hatch's (3, 3) less its x scale of 1. The anchored magnet at (-3, 3)
		// is 6 away and leaves it unturned; the one at (1, 2), about 2.2 away, turns it about Z
		// alone.
		Assert.Equal("(2.00, 3.00, 0.00)", (Host.hatch.GetComponent("escotilha") as escotilha).posiInicial.ToString());
		Host.Hit(Host.bruno.create_magnet(0, -3, 3), Host.leftWall, new Vector2(-3.9f, 3));
		Host.Frame();
		Assert.Equal("(0.00, 0.00, 0.00)", Host.hatch.transform.rotation.eulerAngles.ToString());
		Host.bruno.create_magnet(0, 1, 2);
		Host.Frame();
		Assert.Equal("(0.00, 0.00, 210.47)", Host.hatch.transform.rotation.eulerAngles.ToString());
	}

	[Fact]
	public void SignShowsItsTextWhileThePlayerStays ()
	{
		// The label needs the player's stay and the next frame; the test expects an exit report,
		// even from metalp, to hide it again.
		Host.Trigger(Host.sign, "OnTriggerStay2D", Host.metalp);
		Assert.Empty(Drawn());
		Host.Trigger(Host.sign, "OnTriggerStay2D", Host.player);
		Assert.Equal("label (160, 180, 480, 300) font 20 UpperCenter: Roll the mouse wheel to trade range for force.\n", Drawn());
		Host.Trigger(Host.sign, "OnTriggerExit2D", Host.metalp);
		Assert.Empty(Drawn());
	}
}
