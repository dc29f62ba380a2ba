/*
 * Exercises the VR menu windows, cursor, racket animation, difficulty table, cardboard layout,
 * small status screens and UIRoot scaling. It drives them through the same Proc calls, collisions,
 * clicks and frames the game uses. Pick is the shared step for scroll windows: it activates a
 * window, returns its cursor to the top row and walks down to a row before selecting. Several
 * tests check the static values in Constants and PlayerPrefs that a selection changes. Others
 * check cursor positions, where each row sits ten units lower than the one above it.
 */
using System;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TableTests : GameTest
{
	/// <summary>
	/// Moving up at the top row is clamped, as M1 shows. Four ProcUp calls therefore reach row 0
	/// from any row of a window with up to five rows. Moving down is clamped as well, so
	/// Pick(window, 5) on a four-row window stops on the last row.
	/// </summary>
	private static void Pick(VRScrollWindow window, int row)
	{
		window.gameObject.SetActive(true);
		for (int i = 0; i < 4; i++) {
			window.ProcUp();
		}
		for (int i = 0; i < row; i++) {
			window.ProcDown();
		}
		window.ProcSelect();
	}

	[Fact]
	public void M1_MenuRowsOpenTheirWindowsAndBackWalksTheParentChain()
	{
		VRGUIManager manager = Manager();
		VRMenuWindow menu = Window<VRMenuWindow>(4);
		menu.manager = manager;
		menu.settings = Window<VRScrollWindow>(2);
		menu.scoreScrollView = Window<VRScrollWindow>(2);
		menu.shopScrollView = Window<VRShopScrollWindow>(3);
		menu.shopScrollView.buyer = Make<VRItemBuyer>();
		menu.settings.Parent = menu.scoreScrollView.Parent = menu;
		menu.gameObject.SetActive(true);
		Play(1);
		Transform cursor = menu.cursor.transform;
		// Row 0 sits at y 15 and each row is ten lower: 15, 5, -5, -15. Up at row 0 stays put, so
		// up then down lands on row 1 at y 5, which opens settings.
		Assert.Equal(15, cursor.localPosition.y);
		manager.focus = menu;
		manager.ProcUp();
		manager.ProcDown();
		Assert.Equal(5, cursor.localPosition.y);
		manager.ProcSelect();
		Assert.Same(menu.settings, manager.focus);
		Assert.True(menu.settings.gameObject.activeSelf && !menu.gameObject.activeSelf && manager.isWindowVisible);
		// ProcBack moves focus to the settings window's Parent and reactivates it.
		manager.ProcBack();
		Assert.Same(menu, manager.focus);
		Assert.True(menu.gameObject.activeSelf && !menu.settings.gameObject.activeSelf);

		// From row 1, one more step down reaches row 2, the score view. HideWindow then clears
		// focus and hides the windows and the main menu until ShowGUI.
		manager.ProcDown();
		manager.ProcSelect();
		Assert.Same(menu.scoreScrollView, manager.focus);
		manager.HideWindow();
		Assert.Null(manager.focus);
		Assert.False(menu.gameObject.activeSelf || menu.scoreScrollView.gameObject.activeSelf || manager.vrMainMenu.activeSelf || manager.isWindowVisible);
		manager.ShowGUI();
		Assert.True(manager.vrMainMenu.activeSelf);

		manager.focus = menu;
		// Five steps down are clamped to row 3 at y -15, which opens the shop; row 0 quits.
		Pick(menu, 5);
		Assert.Equal(-15, cursor.localPosition.y);
		Assert.True(menu.shopScrollView.gameObject.activeSelf);
		Pick(menu, 0);
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void M2_SettingsPickTheStageAndTheSpeed()
	{
		VRSettingWindow settings = Window<VRSettingWindow>(2);
		settings.guimanager = Manager();
		VRStageSelectScrollWindow stage = Window<VRStageSelectScrollWindow>(3);
		BackGroundSwitch bg = stage.backgroundSwitch = Make<BackGroundSwitch>();
		bg.gym = Child(bg);
		bg.forest = Child(bg);
		bg.ground = Child(bg);
		bg.cameraTransform = new GameObject("camera").transform;
		VRSpeedSelectScrollWindow speed = Window<VRSpeedSelectScrollWindow>(3);
		settings.stageSelect = stage;
		settings.speedSelect = speed;
		Make<GUI_Control>();
		Vector3[] cams = { Constants.CAM_POS_STAGE_1, Constants.CAM_POS_STAGE_2, Constants.CAM_POS_STAGE_3 };
		float[] gravities = { Constants.BALL_GRAVITY_STAGE_1, Constants.BALL_GRAVITY_STAGE_2, Constants.BALL_GRAVITY_STAGE_3 };
		int[] ratios = { Constants.enemyReceiveRatio1, Constants.enemyReceiveRatio2, Constants.enemyReceiveRatio3 };
		// Before any choice, the live values in Constants equal the stage-1 set.
		Assert.Equal(new[] { Constants.BALL_SCALE_STAGE_1, gravities[0], Constants.BALL_SRV_STAGE_1, ratios[0] }, new[] { Constants.BALL_SCALE_NORMAL, Constants.BALL_GRAVITY_NORMAL, Constants.BALL_SRV_NORMAL, Constants.enemyReveiveRatio });
		// Each pass picks stage row r through settings row 0 and speed row r through settings row
		// 1. The stage choice switches on the matching background, STAGE_NUM and camera position.
		// The speed choice sets gravity and the receive ratio, then closes the speed window.
		for (int row = 0; row < 3; row++) {
			Pick(settings, 0);
			Assert.True(stage.gameObject.activeSelf && !settings.gameObject.activeSelf);
			Pick(stage, row);
			Assert.Equal(new[] { row == 0, row == 1, row == 2 }, new[] { bg.gym.activeSelf, bg.forest.activeSelf, bg.ground.activeSelf });
			Assert.Equal(row, Constants.STAGE_NUM);
			Assert.Equal(cams[row], bg.cameraTransform.position);
			Pick(settings, 1);
			Pick(speed, row);
			Assert.Equal(gravities[row], Constants.BALL_GRAVITY_NORMAL);
			Assert.Equal(ratios[row], Constants.enemyReveiveRatio);
			Assert.False(speed.gameObject.activeSelf);
		}
		// After the last pass, row 2, the camera rotation, serve velocity, smash-return ratio and
		// vertical boost hold their stage-3 values.
		Assert.Equal(Constants.CAM_ROT_STAGE_3, bg.cameraTransform.rotation);
		Assert.Equal(Constants.BALL_SRV_STAGE_3, Constants.BALL_SRV_NORMAL);
		Assert.Equal(Constants.ENEMY_SMASH_RETURN_RATIO3, Constants.ENEMY_SMASH_RETURN_RATIO);
		Assert.Equal(Constants.BALL_VY_UP_3, Constants.BALL_VY_UP);
	}

	[Fact]
	public void M4_ShopShowsTheNoticeThenBuysTheRowsPackOnlyWhenPaid()
	{
		SoomlaStore.Initialize(new SmashItem());
		VRShopScrollWindow shop = Window<VRShopScrollWindow>(4);
		shop.buyer = Make<VRItemBuyer>();
		shop.buyer.pleaseRemove = Make<PleaseRemove>();
		shop.buyer.gameObject.SetActive(true);
		shop.gameObject.SetActive(true);
		Play(1);
		// Row 0 shows the PleaseRemove notice in place of the shop; the notice is gone after 31
		// frames and nothing has been bought.
		shop.ProcSelect();
		Assert.True(shop.buyer.pleaseRemove.gameObject.activeSelf && !shop.gameObject.activeSelf);
		shop.ProcDown();
		Assert.Equal(15, shop.cursor.transform.localPosition.y);
		Play(31);
		Assert.False(shop.buyer.pleaseRemove.gameObject.activeSelf);
		Assert.Equal(0, StoreInventory.GetItemBalance(SmashItem.SMASH_ITEM_ID));

		// With MarketPays on, the row selected here credits a 40-item pack between frame 29 and 31
		// after selection. It also copies the balance to the SmashRest preference. Selecting the
		// row two further down leaves the balance unchanged.
		StoreInventory.MarketPays = true;
		shop.ProcDown();
		shop.ProcSelect();
		Play(29);
		Assert.Equal(0, StoreInventory.GetItemBalance(SmashItem.SMASH_ITEM_ID));
		Play(2);
		Assert.Equal(40, StoreInventory.GetItemBalance(SmashItem.SMASH_ITEM_ID));
		Assert.Equal(40, PlayerPrefs.GetInt("SmashRest"));
		shop.ProcDown();
		shop.ProcDown();
		shop.ProcSelect();
		Play(31);
		Assert.Equal(40, StoreInventory.GetItemBalance(SmashItem.SMASH_ITEM_ID));
	}

	[Fact]
	public void M5_CursorMovesWithinItsLimitsAndClicksTheButtonItTouches()
	{
		VRCursorViewer cursor = Make<VRCursorViewer>();
		// Rect(-10, 10, 10, -10) has x -10, y 10, width 10 and height -10, and the asserts keep
		// positions within -10 to 10 on both axes. The second move fits a scale of one tenth: x 10
		// - 5.5 = 4.5, while y -10 + 30 = 20 is clamped to 10.
		cursor.moveLimit = new Rect(-10, 10, 10, -10);
		cursor.resetPosition = new Vector3(1, 2, 0);
		cursor.gameObject.SetActive(true);
		cursor.Move(500, -500);
		Assert.Equal(new Vector3(10, -10, 0), cursor.transform.localPosition);
		cursor.Move(-55, 300);
		Assert.Equal(new Vector3(4.5f, 10, 0), cursor.transform.localPosition);

		VRGUIManager manager = Manager();
		VRScoreButton score = Make<VRScoreButton>();
		score.manager = manager;
		score.scoreScrollView = Window<VRScrollWindow>(1);
		Image image = score.gameObject.AddComponent<Image>();
		score.onImage = new Sprite();
		score.gameObject.AddComponent<Button>().onClick.AddListener(score.OnClick);
		score.gameObject.SetActive(true);
		// A collision with an untagged object gives nothing to click. Once the object is tagged
		// VRButton, OnCollisionStay registers it, and the click opens the score view and swaps in
		// onImage.
		Collision touch = new Collision(score.gameObject.AddComponent<BoxCollider>());
		cursor.gameObject.SendMessage("OnCollisionEnter", touch);
		cursor.Click();
		Assert.Null(manager.focus);
		score.gameObject.tag = "VRButton";
		cursor.gameObject.SendMessage("OnCollisionStay", touch);
		cursor.Click();
		Assert.Same(score.scoreScrollView, manager.focus);
		Assert.Same(score.onImage, image.sprite);
		// After OnCollisionExit a click no longer changes the image; ShowOffImg applies the off
		// sprite, unset here, so the image becomes null.
		cursor.gameObject.SendMessage("OnCollisionExit", touch);
		cursor.Click();
		Assert.Same(score.onImage, image.sprite);
		score.ShowOffImg();
		Assert.Null(image.sprite);

		VRSettingsButton settings = Make<VRSettingsButton>();
		settings.manager = manager;
		settings.settingsScrollView = Window<VRScrollWindow>(1);
		settings.OnClick();
		Assert.Same(settings.settingsScrollView, manager.focus);
		VRShopButton shop = Make<VRShopButton>();
		shop.manager = manager;
		shop.shopScrollView = Window<VRShopScrollWindow>(1);
		shop.OnClick();
		Assert.True(shop.shopScrollView.gameObject.activeSelf);
		Make<VRBackButton>().OnClick();

		// While the cursor is active, Reset leaves y at 10; once it is hidden, Reset puts it back
		// at resetPosition.
		cursor.Reset();
		Assert.Equal(10, cursor.transform.localPosition.y);
		cursor.Hide();
		Assert.False(cursor.gameObject.activeSelf);
		cursor.Reset();
		Assert.Equal(cursor.resetPosition, cursor.transform.localPosition);
		// By the next frame the title level is loaded.
		Play(1);
		Assert.Equal("title", Application.loadedLevelName);
	}

	[Fact]
	public void M8_RacketSwingsRightOrLeftAndReturnsToWaiting()
	{
		Ball_Main ball = Make<Ball_Main>();
		ball.gameObject.tag = "BallObj";
		ball.gameObject.SetActive(true);
		Racket racket = Make<Racket>();
		Animation anim = racket.gameObject.AddComponent<Animation>();
		racket.gameObject.SetActive(true);
		// setupRacket starts Wait.R and sets Miss.L to play once.
		racket.setupRacket();
		Assert.True(anim.IsPlaying("Wait.R"));
		Assert.Equal(WrapMode.Once, anim["Miss.L"].wrapMode);
		// A left attack plays Shot.L and, after 12 frames, settles into Wait.L. miss(7) plays
		// Miss.R and, once it finishes, leaves neither the miss nor a wait running until wait is
		// called.
		racket.attack(Racket.DIR_ID_L);
		Assert.True(anim.IsPlaying("Shot.L") && !anim.IsPlaying("Wait.R"));
		Play(12);
		Assert.True(anim.IsPlaying("Wait.L") && !anim.IsPlaying("Shot.L"));
		racket.miss(7);
		Assert.True(anim.IsPlaying("Miss.R") && !anim.IsPlaying("Wait.L"));
		Play(12);
		Assert.False(anim.IsPlaying("Miss.R") || anim.IsPlaying("Wait.R"));
		racket.wait(Racket.DIR_ID_L);
		Assert.True(anim.IsPlaying("Wait.L"));
	}

	[Fact]
	public void M9_TwelveDifficultiesWithTheirIdsAndValuesWithinTenPercent()
	{
		DifficultyHolder holder = new DifficultyHolder();
		// There is one enemy name per difficulty, and each id equals its index from 0 to 11.
		Assert.Equal(DifficultyHolder.DIFF_MAX, EnemyName.names.Length);
		for (int i = 0; i < DifficultyHolder.DIFF_MAX; i++) {
			Assert.Equal(i, holder.getDifficulty(i).id);
		}
		Difficulty last = holder.getDifficulty(11);
		// The last level is checked within ten percent of 0.04 gravity, a receive ratio of 100, a
		// smash-return ratio of 50 and a vertical boost of 0.3, with serve velocity exactly 2.
		// Index 12 is past the end of the table.
		Assert.InRange(last.gravity, 0.036f, 0.044f);
		Assert.Equal(2f, last.servVelo);
		Assert.InRange(last.reveiveRatio, 90, 110);
		Assert.InRange(last.smashReturnRatio, 45, 55);
		Assert.InRange(last.vyUp, 0.27f, 0.33f);
		Assert.Throws<IndexOutOfRangeException>(() => holder.getDifficulty(12));
	}

	[Fact]
	public void M10_CardboardOffGivesTheFlatLayoutAndKeepsVRModeOff()
	{
		CardboardSetting setting = Make<CardboardSetting>();
		setting.spriteCardBoard = setting.gameObject.AddComponent<UISprite>();
		// The first toggle turns cardboard off, so the sprite shows cardboard_off and the flat
		// layout follows.
		setting.OnCardboardSetting();
		Assert.Equal("cardboard_off", setting.spriteCardBoard.spriteName);
		CanvasAdjuster flat = Make<CanvasAdjuster>();
		flat.canvas = flat.gameObject.AddComponent<Canvas>();
		flat.canvasPos = new Vector3(1, 2, 3);
		flat.canvasScale = 2;
		flat.renderTex = Child(flat);
		flat.renderTexScale = new Vector3(3, 3, 3);
		// In flat mode the canvas takes canvasPos and canvasScale and the render texture takes its
		// scale. VR mode forced on is switched off again within six frames.
		flat.gameObject.SetActive(true);
		VRGUIManager manager = Manager();
		Play(1);
		Assert.Equal(flat.canvasPos, flat.canvas.transform.localPosition);
		Assert.Equal(2, flat.canvas.scaleFactor);
		Assert.Equal(flat.renderTexScale, flat.renderTex.transform.localScale);
		Assert.False(manager.cardboard.VRModeEnabled);
		manager.cardboard.VRModeEnabled = true;
		Play(6);
		Assert.False(manager.cardboard.VRModeEnabled);

		// After toggling on, a new adjuster keeps scaleFactor 1 and ignores canvasScale.
		setting.OnCardboardSetting();
		Assert.Equal("cardboard_on", setting.spriteCardBoard.spriteName);
		CanvasAdjuster stereo = Make<CanvasAdjuster>();
		stereo.canvas = stereo.gameObject.AddComponent<Canvas>();
		stereo.canvasScale = 2;
		stereo.gameObject.SetActive(true);
		Play(1);
		Assert.Equal(1, stereo.canvas.scaleFactor);
	}

	[Fact]
	public void M11_SmallScreensShowOneThingAtATimeAndTheCongratsReloads()
	{
		ConnectionTexture tex = Make<ConnectionTexture>();
		tex.pleaseSelect = Child(tex);
		tex.connecting = Child(tex);
		tex.connectionError = Child(tex);
		// Each call shows exactly one of the three children; Hide clears all three.
		tex.ConnectionError();
		Assert.Equal(new[] { false, false, true }, new[] { tex.pleaseSelect.activeSelf, tex.connecting.activeSelf, tex.connectionError.activeSelf });
		tex.Connecting();
		Assert.Equal(new[] { false, true, false }, new[] { tex.pleaseSelect.activeSelf, tex.connecting.activeSelf, tex.connectionError.activeSelf });
		tex.Hide();
		Assert.False(tex.pleaseSelect.activeSelf || tex.connecting.activeSelf || tex.connectionError.activeSelf);
		ConnectionErrorDialog dialog = Make<ConnectionErrorDialog>();
		dialog.dialog = Child(dialog);
		dialog.SetEnable(true);
		Assert.True(dialog.enable && dialog.dialog.activeSelf);
		PleaseRemove notice = Make<PleaseRemove>();
		notice.Show();
		Assert.True(notice.gameObject.activeSelf);
		notice.Hide();
		Assert.False(notice.gameObject.activeSelf);

		PrefabHolder holder = Make<PrefabHolder>();
		holder.prefab3 = new GameObject("prefab3");
		holder.thread = new GameObject("thread");
		// Activating the holder copies its prefabs into the static fields.
		holder.gameObject.SetActive(true);
		CongratsDisp congrats = Make<CongratsDisp>();
		// With dispTime 1 the congratulation is still shown after nine frames. By twelve frames it
		// has loaded mainStage and been destroyed, while the holder survives the load.
		congrats.dispTime = 1;
		congrats.DispStart();
		Play(9);
		Assert.Same(holder.prefab3, PrefabHolder.st_prefab3);
		Assert.Same(holder.thread, PrefabHolder.st_thread);
		Assert.True(congrats.gameObject.activeSelf);
		Play(3);
		Assert.Equal("mainStage", Application.loadedLevelName);
		Assert.True(holder && !congrats);
	}

	[Fact]
	public void M12_UIRootKeepsItsHeightButGrowsForTallerScreens()
	{
		// At 2560×720 the manual height stays 720, and at 800×720 it grows to 1152. Both cases use
		// fixed-size scaling with a minimum of 1 and a maximum of int.MaxValue.
		foreach (int width in new[] { 2560, 800 }) {
			Screen.width = width;
			Screen.height = 720;
			UIRoot root = Make<UIRoot>();
			root.gameObject.AddComponent<NGUIUtilScalableUIRoot>();
			root.gameObject.SetActive(true);
			Play(1);
			Assert.Equal(UIRoot.Scaling.FixedSize, root.scalingStyle);
			Assert.Equal(width == 800 ? 1152 : 720, root.manualHeight);
			Assert.Equal(1, root.minimumHeight);
			Assert.Equal(int.MaxValue, root.maximumHeight);
		}
	}
}
