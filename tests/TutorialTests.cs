/*
 * Checks the tutorial managers. A saved step from PlayerPrefs resumes at the start of its group,
 * and the current step's overlay is shown. The button that a step points at is raised to a set
 * sprite depth. Clicking the fire button moves TutorialManager.TutorialIndex on and stores it.
 * TutorialManager1, from the alternative scene, uses its own lower depths. Tests set TutorialIndex
 * and activate UI panels by hand, then step one frame so the manager reacts.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
	/// <summary>
	/// Saved 10, 4, 7 and 15 resume at 9, 3, 5 and 13. Only saved 4 resets Data.descCount to 0.
	/// </summary>
	[Theory]
	[InlineData(10, 9, 1)]
	[InlineData(4, 3, 0)]
	[InlineData(7, 5, 1)]
	[InlineData(15, 13, 1)]
	public void SavedStepResumesAtTheStartOfItsGroup(int saved, int resumed, int descCount)
	{
		// Set to 1 first, so the test can tell whether loading the saved step cleared it.
		Data.descCount = 1;
		Play.Load(savedTutorial: saved);
		Assert.Equal(resumed, TutorialManager.TutorialIndex);
		Assert.Equal(descCount, Data.descCount);
	}

	[Fact]
	public void StepsShowTheirOverlayAndLiftTheirButton()
	{
		TutorialManager manager = Play.Load().tutorial.GetComponent<TutorialManager>();
		Data.descCount = 0;
		UIMapSelect._instance.MapUI.SetActive(true);
		Engine.Frame(1 / 30f);
		Assert.True(manager.Tutorials[0].activeSelf);
		// Step 0 raises the mode button to depth 54 and its label to 55.
		Assert.Equal(54, manager.SelectMode.GetComponent<UISprite>().depth);
		Assert.Equal(55, manager.SelectMode.transform.FindChild("tileLabel").GetComponent<UISprite>().depth);

		TutorialManager.TutorialIndex = 6;
		UIGameIn.instance.GameInUI.SetActive(true);
		UIGameIn.instance.SimpleTutorial.SetActive(true);
		manager.Tutorials[5].SetActive(true);
		manager.FireBtn.GetComponent<UIButton>().isEnabled = false;
		Engine.Frame(1 / 30f);
		Assert.True(manager.Tutorials[6].activeSelf);
		Assert.False(manager.Tutorials[5].activeSelf);
		// Step 6 hides step 5's overlay, raises FireBtn to 53 and enables it again.
		Assert.Equal(53, manager.FireBtn.GetComponent<UISprite>().depth);
		Assert.True(manager.FireBtn.GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void GrenadeStepOnLevel2LiftsTheGrenadeButtonAlone()
	{
		TutorialManager manager = Play.Load(2).tutorial.GetComponent<TutorialManager>();
		TutorialManager.TutorialIndex = 13;
		UIGameIn.instance.GameInUI.SetActive(true);
		UIGameIn.instance.SimpleTutorial.SetActive(true);
		Engine.Frame(1 / 30f);
		Assert.True(manager.Tutorials[13].activeSelf);
		Assert.Equal(54, manager.GrenadeBtn.GetComponent<UISprite>().depth);
		// On level 2, step 13 raises only GrenadeBtn, to 54; FireBtn keeps depth 11.
		Assert.Equal(11, manager.FireBtn.GetComponent<UISprite>().depth);
	}

	[Fact]
	public void LifeIsHeldAt60InTheEarlyStepsAndTheTutorialEndsAtGameOver()
	{
		Scene scene = Play.Start(1);
		// Step 8 still counts as early, so life is held at 60, shown as "60/100" and as a slider
		// value of 0.6.
		TutorialManager.TutorialIndex = 8;
		Engine.Frame(1 / 30f);
		Assert.Equal(60, Player.CurLifeValue);
		Assert.Equal("60/100", scene.tutorial.GetComponent<TutorialManager>().BloodValue.text);
		Assert.Equal(0.6f, UIGameIn.instance.BloodSlider.value);

		// A showGameOver broadcast deactivates the tutorial object on the next frame.
		Messenger<bool>.Broadcast("showGameOver", false);
		Engine.Frame(1 / 30f);
		Assert.False(scene.tutorial.activeSelf);
	}

	[Fact]
	public void AlternativeTutorialLiftsButtonsToItsOwnDepths()
	{
		Scene scene = Play.Load(alternativeTutorial: true);
		TutorialManager1 manager = scene.tutorial.GetComponent<TutorialManager1>();
		Data.descCount = 0;
		UIMapSelect._instance.MapUI.SetActive(true);
		Engine.Frame(1 / 30f);
		Assert.True(manager.Tutorials[0].activeSelf);
		// The alternative tutorial raises the mode button only to 11, with its label at 12.
		Assert.Equal(11, manager.SelectMode.GetComponent<UISprite>().depth);
		Assert.Equal(12, manager.SelectMode.transform.FindChild("tileLabel").GetComponent<UISprite>().depth);

		TutorialManager1.TutorialIndex = 6;
		UIMapSelect._instance.MapUI.SetActive(false);
		UIGameIn.instance.GameInUI.SetActive(true);
		Engine.Frame(1 / 30f);
		Assert.True(manager.Tutorials[6].activeSelf);
		Assert.Equal(11, manager.FireBtn.GetComponent<UISprite>().depth);
	}

	[Fact]
	public void FireButtonPressWarnsWithoutBulletsAndClicksAdvanceTheTutorial()
	{
		Scene scene = Play.Start(1);
		// With Data.DanHeShangXian[0] at 0, a press sets the "No Bullets" warning; at 30 the press
		// leaves the label empty.
		Data.DanHeShangXian[0] = 0;
		scene.fireBtn.SendMessage("OnPress", true);
		Assert.True(Player.isPressedFire);
		Assert.StartsWith("No Bullets", UIGameIn.instance.MsgLabel.text);
		Data.DanHeShangXian[0] = 30;
		UIGameIn.instance.MsgLabel.text = "";
		scene.fireBtn.SendMessage("OnPress", true);
		Assert.Equal("", UIGameIn.instance.MsgLabel.text);

		TutorialManager.TutorialIndex = 6;
		// The click at step 6 does not advance while SimpleTutorial is inactive. Once it is
		// active, the click moves to 7 and saves 7.
		scene.fireBtn.SendMessage("OnClick");
		Assert.False(Player.isPressedFire);
		Assert.Equal(6, TutorialManager.TutorialIndex);
		UIGameIn.instance.SimpleTutorial.SetActive(true);
		scene.fireBtn.SendMessage("OnClick");
		Assert.Equal(7, TutorialManager.TutorialIndex);
		Assert.Equal(7, PlayerPrefs.GetInt("TUTORIAL"));

		// Step 12 advances to 13 as well. Step 15 advances and saves 16.
		TutorialManager.TutorialIndex = 12;
		scene.fireBtn.SendMessage("OnClick");
		Assert.Equal(13, TutorialManager.TutorialIndex);
		TutorialManager.TutorialIndex = 15;
		scene.fireBtn.SendMessage("OnClick");
		Assert.Equal(16, PlayerPrefs.GetInt("TUTORIAL"));
	}
}
