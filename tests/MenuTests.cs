/*
 * Tests the quit dialogs, the sound button, the music, the image slides, the store links and the
 * close buttons, on top of the kept scenes. Dialog builds a quit dialog out of plain GameObjects
 * by reflection, so its layout can be checked without a prefab. Escape sends one key press and
 * runs one frame. Several values, such as time scale, audio pause, banner state and UI root state,
 * are compared as one tuple, so a pause and its undo are each checked as a whole.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The quit dialog, the sound, links and buttons.</summary>
public class MenuTests : GameTest {
	public MenuTests() { Scenes.Kept(); }

	/// <summary>
	/// FullScreen is looked up on the CamLanscape object of the kept scenes.
	/// </summary>
	static FullScreen Screen() { return GameObject.Find("CamLanscape").GetComponent<FullScreen>(); }

	/// <summary>An inactive quit dialog, each part of it a child, the two ad images with their ad zones.</summary>
	static DialogQuit Dialog() {
		GameObject root = new GameObject("QuitDialog");
		// The root stays inactive while its parts are attached, so the dialog lays itself out only
		// when a test sets it active.
		root.SetActive(false);
		DialogQuit dialog = root.AddComponent<DialogQuit>();
		// Every public GameObject field of DialogQuit gets a child named after it, so fields like
		// img1 and bg2 are never null.
		foreach (FieldInfo f in typeof(DialogQuit).GetFields().Where(f => f.FieldType == typeof(GameObject))) {
			GameObject part = new GameObject(f.Name);
			part.transform.parent = root.transform;
			f.SetValue(dialog, part);
		}
		dialog.img1.AddComponent<AppInAppAdsZoneB>();
		dialog.img2.AddComponent<AppInAppAdsZoneB>();
		return dialog;
	}

	static void Escape() {
		Host.Key(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void EscapeClosesThePopupsInOrderThenTogglesTheQuitDialog() {
		FullScreen screen = Screen();
		screen.DialogQuit = Dialog().gameObject;
		screen.Uiroot = new GameObject("UI Root");
		screen.EnableBanner = true;
		// The popups must close one per Escape, in array order.
		GameObject[] popups = { Make<TermOfUse>("TermOfUse2").gameObject, Make<TermOfUse>("TermOfUse1").gameObject, new GameObject("xmlTems") };
		Host.Frame();
		Assert.True(Banner().IsShown);
		for (int i = 0; i < popups.Length; i++) {
			Escape();
			// j > i gives the expected active flags after each press: for i = 0 that is false,
			// true, true.
			Assert.Equal(popups.Select((p, j) => j > i), popups.Select(p => p.activeSelf));
		}
		Assert.False(screen.DialogQuit.activeSelf);
		Escape();
		Assert.True(screen.DialogQuit.activeSelf);
		// Opening the quit dialog pauses time and audio and hides both the banner and the UI root.
		// The next Escape undoes all four.
		Assert.Equal((0f, true, false, false), (Time.timeScale, AudioListener.pause, Banner().IsShown, screen.Uiroot.activeSelf));
		Escape();
		Assert.False(screen.DialogQuit.activeSelf);
		Assert.Equal((1f, false, true, true), (Time.timeScale, AudioListener.pause, Banner().IsShown, screen.Uiroot.activeSelf));
	}

	[Fact]
	public void QuitDialogLaysItselfOutOnlineOrOfflineEachTimeItOpens() {
		DialogQuit dialog = Dialog();
		// Online, the dialog uses bg1, rateButt and yes1, with img1 showing its ad zone.
		dialog.gameObject.SetActive(true);
		Assert.True(dialog.bg1.activeSelf && dialog.rateButt.activeSelf && dialog.yes1.activeSelf && !dialog.yes2.activeSelf && !dialog.bg2.activeSelf);
		Assert.True(dialog.img1.activeSelf && dialog.img1.GetComponent<AppInAppAdsZoneB>().showing);
		dialog.gameObject.SetActive(false);
		// After the connection is turned off, reopening must switch to bg2 and no2 and leave img2
		// hidden with its zone not showing.
		GameObject.Find("LoadAdsApp").GetComponent<TestConnect>().Connected = false;
		dialog.gameObject.SetActive(true);
		Assert.True(dialog.bg2.activeSelf && dialog.no2.activeSelf && !dialog.rateButt.activeSelf && !dialog.no1.activeSelf && !dialog.bg1.activeSelf);
		Assert.False(dialog.img2.activeSelf || dialog.img2.GetComponent<AppInAppAdsZoneB>().showing);
	}

	[Fact]
	public void QuitDialogButtonsContinueQuitAndOpenTheStore() {
		Screen().EnableBanner = true;
		DialogQuit dialog = Dialog();
		dialog.Uiroot = new GameObject("UI Root");
		// The dialog starts paused, with the banner and the UI root hidden, so ContinueGame has
		// all of these to undo.
		dialog.Uiroot.SetActive(false);
		Host.Frame();
		dialog.gameObject.SetActive(true);
		MyAdsManager.HideBanner();
		Time.timeScale = 0;
		AudioListener.pause = true;
		dialog.ContinueGame();
		Assert.Equal((false, 1f, false, true, true), (dialog.gameObject.activeSelf, Time.timeScale, AudioListener.pause, Banner().IsShown, dialog.Uiroot.activeSelf));

		dialog.gameObject.SetActive(true);
		// disableA is expected to switch to bg2 and yes2 and hide frames, while img1 stays active.
		dialog.disableA();
		Assert.True(dialog.bg2.activeSelf && dialog.yes2.activeSelf && !dialog.frames.activeSelf && dialog.img1.activeSelf);
		Time.timeScale = 0;
		// QuitGame must ask to quit and also put the time scale back to 1.
		dialog.QuitGame();
		Assert.True(Host.QuitAsked);
		Assert.Equal(1f, Time.timeScale);
		dialog.MoreGame();
		// MoreGame opens the store link built from DialogQuit.myURL.
		Assert.Equal("market://details?id=" + DialogQuit.myURL, Host.Urls.Last());
	}

	[Fact]
	public void DialogExitAddonPausesAndHidesTheUiRootsUntilEscapeClosesIt() {
		Make<BannerControl>("BannerControl").showBanner = true;
		UIRoot root = Make<UIRoot>("UI Root");
		GraphicRaycaster canvas = Make<GraphicRaycaster>("Canvas");
		Host.Frame();
		GameObject dialog = Make<DialogExitAddon>("ExitDialog").gameObject;
		Host.Frame();
		// Once a DialogExitAddon exists, time and audio are paused, the banner and the UIRoot are
		// hidden, and the canvas blocks all raycasts.
		Assert.Equal((0f, true, false, false), (Time.timeScale, AudioListener.pause, Banner().IsShown, root.gameObject.activeSelf));
		Assert.Equal(GraphicRaycaster.BlockingObjects.All, canvas.blockingObjects);
		// Escape must destroy the dialog and restore time, audio, the banner and the root.
		Escape();
		Assert.True(dialog == null);
		Assert.Equal((1f, false, true, true), (Time.timeScale, AudioListener.pause, Banner().IsShown, root.gameObject.activeSelf));
	}

	[Fact]
	public void GameManagerMakesOneQuitDialogAtATime() {
		GameManager manager = Object.FindObjectOfType<GameManager>();
		manager.QuitDialog = Host.Prefab("QuitDialog");
		manager.QuitDialog.AddComponent<DialogExitAddon>();
		// The second call, made while a dialog is open, must not make another one. After Escape
		// removes the dialog, the next call makes one again.
		manager.showQuitDialog();
		manager.showQuitDialog();
		Host.Frame();
		Assert.Single(Object.FindObjectsOfType(typeof(DialogExitAddon)));
		Escape();
		Assert.Empty(Object.FindObjectsOfType(typeof(DialogExitAddon)));
		manager.showQuitDialog();
		Assert.Single(Object.FindObjectsOfType(typeof(DialogExitAddon)));
	}

	static SoundButtonScript SoundButton() {
		SoundButtonScript button = Clickable<SoundButtonScript>("Sound");
		button.gameObject.AddComponent<SpriteRenderer>();
		// The sprites are named on and off, so Shown can tell which state the button displays.
		button.next = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
		Host.Frame();
		return button;
	}

	static string Shown(Component c) { return c.GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void SoundButtonStartsTheMusicAndAClickTogglesTheSound() {
		SoundButtonScript button = SoundButton();
		Assert.True(Object.FindObjectOfType<GameManager>().audio.isPlaying);
		Assert.Equal(("on", 1f), (Shown(button), AudioListener.volume));
		Host.Click(button.gameObject);
		Assert.Equal(("off", 0f, 1), (Shown(button), AudioListener.volume, PlayerPrefs.GetInt("Sound")));
		Host.Click(button.gameObject);
		Assert.Equal(("on", 1f, 0), (Shown(button), AudioListener.volume, PlayerPrefs.GetInt("Sound")));
	}

	[Fact]
	public void SavedSoundOffIsAppliedOnANewStart() {
		// A saved Sound of 1 must start the button off and muted.
		PlayerPrefs.SetInt("Sound", 1);
		Assert.Equal(("off", 0f), (Shown(SoundButton()), AudioListener.volume));
	}

	[Fact]
	public void MusicIsChosenByIndexAndAClickPlaysAClip() {
		GameManager manager = Object.FindObjectOfType<GameManager>();
		manager.backMusic = new[] { new AudioClip { name = "day" }, new AudioClip { name = "night" } };
		// Index 1 picks the night clip, sets it on the manager's source and plays it.
		manager.changeBackGround(1);
		Assert.Equal("night", manager.audio.clip.name);
		Assert.Equal("night", Host.Sounds.Last().name);
		PlaySoundOnClick button = Clickable<PlaySoundOnClick>("Button");
		button.au = new AudioClip { name = "click" };
		Host.Click(button.gameObject);
		Assert.Equal("click", Host.Sounds.Last().name);
	}

	[Fact]
	public void SlidesShowARandomSlideChangeItOnEscapeAndOpenItsLink() {
		// Sprites are named 0 to 4 and links link0 to link4, so the link a click must open follows
		// from the shown sprite: showing 3 opens link3. The slider has only two sprites, so each
		// Escape must switch it to the other one.
		Sprite[] sprites = Enumerable.Range(0, 5).Select(i => new Sprite { name = "" + i }).ToArray();
		string[] links = Enumerable.Range(0, 5).Select(i => "link" + i).ToArray();
		ImageSlides slides = Clickable<ImageSlides>("Slides", -3);
		slides.pics = sprites;
		slides.url = links;
		SliderScripts slider = Clickable<SliderScripts>("Slider", 3);
		slider.img = sprites.Take(2).ToArray();
		slider.link = links;
		foreach (Component c in new Component[] { slides, slider })
			c.gameObject.AddComponent<SpriteRenderer>();
		Host.Frame();
		for (int i = 0; i < 10; i++) {
			string[] before = { Shown(slides), Shown(slider) };
			Escape();
			Assert.True(Shown(slides) != before[0] && Shown(slider) != before[1]);
		}
		foreach (Component c in new Component[] { slides, slider }) {
			Host.Click(c.gameObject);
			Assert.Equal("link" + Shown(c), Host.Urls.Last());
		}
	}

	[Fact]
	public void StoreButtonsOpenTheirLinks() {
		Host.Click(Clickable<OpenUrl>("MoreGames").gameObject);
		Assert.Equal(GameManager.myURL, Host.Urls.Last());
		MyAdsManager.ShowMoreGame();
		Assert.Equal(MyAdsManager.myURL, Host.Urls.Last());
	}

	[Fact]
	public void CloseAndQuitButtons() {
		Host.Click(Clickable<ExitClick>("Exit").gameObject);
		Assert.True(Host.QuitAsked);
		Host.QuitAsked = false;
		Host.Click(Clickable<QuitButton>("Quit", 3).gameObject);
		Assert.True(Host.QuitAsked);
		ExitOnClick close = Clickable<ExitOnClick>("Close", -3);
		close.thing2Del = new GameObject("Popup");
		CoutineButton resume = Clickable<CoutineButton>("Continue", 0, 3);
		GameObject dialog = Point("Dialog", 0, 0).gameObject;
		resume.transform.parent = dialog.transform;
		Host.Click(close.gameObject);
		Host.Click(resume.gameObject);
		Assert.True(close.thing2Del == null && dialog == null && resume == null && close != null);
	}
}
