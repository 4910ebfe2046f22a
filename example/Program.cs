// The example: builds the scene, plays each thing the scripts do once and prints what came of it.
// Lines that start with "label" are what the scripts' OnGUI would draw on that frame.
using UnityEngine;

// Plays one fixed run through the scene Host builds and prints what came of each part. The first
// Frame runs every Start; after that each key or wheel value lasts a single frame. All parts share
// one scene and one clock, so each part begins where the last one left the metal, the hatch and
// the time.
Host.Build();
Host.Frame();
Gauge("start");
// From the tests, force and range start at 1.0 with index 9, and one notch up gives force 1.1,
// range 0.9 and index 8.
Host.Frame(wheel: 1);
Gauge("wheel up");
Host.Frame(wheel: -1);
Host.Frame(wheel: -1);
Gauge("wheel down twice");
Host.Frame("e");
Gauge("key e");
Host.Frame("q");
Gauge("key q");
// The gauge stays drawn for about half a second after an input, so the frame after this pause
// prints no gauge label.
Host.Run(0.5f);
Say("half a second on, a frame with no gauge drawn:");
Host.Frame();
Say($"hatch start point {(Host.hatch.GetComponent("escotilha") as escotilha).posiInicial}");

Metal("metal before the wave");
// Aimed right from (0, 0.5) with maxHits 1: the right wall is its first hit, and the left wall,
// its second, removes it.
GameObject w = Host.bruno.create_wave(0, 0, 0.5f, 20, 1);
Say($"wave fired at {w.transform.position}, angle {w.transform.rotation.eulerAngles.z}, maxHits {(w.GetComponent("wave") as wave).maxHits}");
Host.Run(1);
Say($"wave after 1 s at {w.transform.position}, oscila {(w.GetComponent("wave") as wave).oscila}, effects left {System.Array.FindAll(GameObject.Live(), g => g.name == "effect(Clone)").Length}");
Host.RunUntilHit(w, Host.rightWall);
Say($"wave hit the right wall at {w.transform.position}, new angle {w.transform.rotation.eulerAngles.z}");
Host.RunUntilHit(w, Host.leftWall);
Say($"wave hit the left wall, one hit past maxHits: still there? {Host.Alive(w)}");
Metal("metal after the wave");

// Straight up from (1, 0) toward the top wall at y 4, so it anchors within 5 of the hatch at (3,
// 3).
GameObject m = Host.bruno.create_magnet(90, 1, 0);
Host.Run(0.25f);
Say($"magnet flying at {m.transform.position}, image turned {m.transform.Find("image").rotation.eulerAngles.z}");
Host.RunUntilHit(m, Host.topWall);
Say($"magnet anchored on the top wall at {m.transform.position}");
Host.Run(1);
Say($"magnet 1 s later at {m.transform.position}, particle scale {m.transform.Find("particle").Find("glow").localScale}");
Say($"hatch turned to {Host.hatch.transform.rotation.eulerAngles}");
Metal("metal after the magnet");

GameObject down = Host.bruno.create_wave(270, 0, 0, 10, 1);
Host.RunUntilHit(down, Host.panel);
Say($"a wave hit the door panel: closed {Host.door.transform.Find("closed").gameObject.active}, opened {Host.door.transform.Find("opened").gameObject.active}");

Say("the player enters the sign:");
Host.Trigger(Host.sign, "OnTriggerStay2D", Host.player);
Host.Frame();
Say("the player leaves it:");
Host.Trigger(Host.sign, "OnTriggerExit2D", Host.player);
Host.Frame();

static void Say (string line)
{
	System.Console.WriteLine(line);
}

static void Gauge (string step)
{
	Say($"{step}: force {Host.bruno.force:0.0}, range {Host.bruno.range:0.0}, gauge index {Host.bar.index}");
}

static void Metal (string when)
{
	Say($"{when}: metalp {Host.metalp.transform.position}, metaln {Host.metaln.transform.position}, key {Host.chave.transform.position}");
}
