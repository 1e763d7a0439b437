using System;
using UnityEngine;

/// <summary>
/// Does the host's part that Unity would: makes the scenes' objects, then plays as a player, printing a line
/// for each step and what the scripts made of it.
/// </summary>
public static class Program {
	static Kitchen kitchen;

	static void Say(string step) { Console.WriteLine("> " + step); }

	static string Stages(Component thing) { return "stage " + thing.GetComponent<Animator>().GetInteger("stage"); }

	public static void Main() {
		Scenes.Kept();
		Host.Level("Loading", Scenes.Loading);
		Host.Level("Play", () => kitchen = new Kitchen());
		GameObject replay = new GameObject("Replay");
		replay.AddComponent<BoxCollider2D>();
		replay.AddComponent<ReplayGameButton>();
		Host.Frame();

		Host.Click(replay);
		Say("click on the replay button: level " + Application.loadedLevelName + ", next level " + GameManager.nextLevelname);
		for (int i = 0; i < 200 && Application.loadedLevelName != "Play"; i++)
			Host.Frame();
		Say("at " + Time.time + " s: level " + Application.loadedLevelName + ", interstitials shown " + MyAdsManager.GetNumAdsShow());

		for (int i = 0; i < 3; i++) {
			Host.Click(kitchen.tray.gameObject);
			Say("click on the tray: " + kitchen.Doughs().Length + " dough in play");
		}
		foreach (GameObject d in kitchen.Doughs())
			d.GetComponent<AnimationSetValue>().setStageValue(2);
		GameObject dough = kitchen.Doughs()[0];
		Say("the doughs' animation event: " + Stages(dough.transform));

		Bep oven = kitchen.oven1;
		Host.Mouse(dough.transform.position, true);
		Host.Frame();
		Host.Mouse(oven.transform.position, true);
		Host.Frame(2);
		Say("the mouse drags a dough onto " + oven.name + ": oven " + Stages(oven));
		Host.Mouse(oven.transform.position, false);
		Host.Frame();
		Say("let go: the oven holds " + oven.banhTrongBep.name + ", oven " + Stages(oven) + ", dough " + Stages(dough.transform)
			+ ", dough shown " + dough.activeSelf + ", " + kitchen.Doughs().Length + " dough on the tray");

		oven.GetComponent<AnimationSetValue>().setStageValue(3);
		Say("the oven's animation event: oven " + Stages(oven));
		Host.Click(oven.gameObject);
		Say("tap on the oven: cake shown " + dough.activeSelf + " at " + dough.transform.position + ", cake " + Stages(dough.transform)
			+ ", oven " + Stages(oven));

		Host.Mouse(dough.transform.position, true);
		Host.Frame();
		Host.Mouse(kitchen.bin.transform.position, true);
		Host.Frame();
		Host.Mouse(kitchen.bin.transform.position, false);
		Host.Frame(2);
		Say("the mouse drags the cake into the bin: cake gone " + (dough == null) + ", sounds " + string.Join(", ", Host.Sounds));
	}
}
