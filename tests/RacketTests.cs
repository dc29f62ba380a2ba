/*
 * Drives the touch, shake, microphone, quit-menu and keep-alive components frame by frame and
 * checks the command packets they send, read back through Sent and Codes by their first byte. Each
 * test builds its components with Make and Child and activates them. It advances time with Play or
 * Press, then compares the packet list. In every list asserted here, each expected command appears
 * three times in a row.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RacketTests : GameTest
{
	/// <summary>
	/// Wires the menu and tap-hint children before activation, so the controller has both objects
	/// to switch between when it is enabled.
	/// </summary>
	private static VRQuitController Quit()
	{
		VRQuitController quit = Make<VRQuitController>();
		quit.quitMenu = Child(quit, "menu");
		quit.tapText = Child(quit, "tap");
		quit.gameObject.SetActive(true);
		return quit;
	}

	/// <summary>
	/// Calls Loop before creating the cursor controller and gives it a live quit dialog, which R1
	/// later enables to block input.
	/// </summary>
	private static VRCursorController Touch()
	{
		Loop();
		VRCursorController touch = Make<VRCursorController>();
		touch.quitDialog = Quit();
		touch.gameObject.SetActive(true);
		return touch;
	}

	[Fact]
	public void R1_TouchesBecomeCursorMovesFlicksAndClicks()
	{
		VRCursorController touch = Touch();
		Play(15, 0.04f);
		Press(500, 500, true);
		Input.mousePosition = new Vector3(530, 500, 0);
		Play(2, 0.04f);
		Press(600, 500, false);
		Press(600, 500, true);
		Press(600, 500, false);
		Press(600, 500, true);
		Press(600, 500, false);
		Press(100, 500, true);
		Press(100, 500, false);
		touch.quitDialog.enable = true;
		Press(500, 500, true);
		Press(500, 500, false);

		// The nine packets are three triples: move, flick and click, compared at indexes 0, 3 and
		// 6. The move carries ints at offsets 1 and 5. Moving from x 500 to 530 with y unchanged
		// gives 30 and 0. The press made after the quit dialog is enabled adds nothing to the
		// count.
		List<byte[]> sent = Sent();
		Assert.Equal(9, sent.Count);
		Assert.Equal(new[] { BTCMD.CURSOR_MOVE_CMD, BTCMD.CURSOR_FLICK_CMD, BTCMD.CURSOR_CLICK_CMD }, new int[] { sent[0][0], sent[3][0], sent[6][0] });
		Assert.Equal(30, BTCommand.readInt(sent[0], 1));
		Assert.Equal(0, BTCommand.readInt(sent[0], 5));
		Assert.Equal(0, sent[3][1]);
	}

	[Fact]
	public void R2_ShakeAboveTenSendsCancel()
	{
		Touch();
		// Magnitude 9.9 stays under the limit; (6, 0, 9) has magnitude √117 ≈ 10.8, which crosses
		// it and sends only cancels.
		Input.acceleration = new Vector3(0, 0, 9.9f);
		Play(5, 0.05f);
		Assert.Empty(Sent());
		Input.acceleration = new Vector3(6, 0, 9);
		Play(1, 0.05f);
		List<int> codes = Codes(Sent());
		Assert.NotEmpty(codes);
		Assert.All(codes, c => Assert.Equal(BTCMD.CURSOR_CANCEL_CMD, c));
	}

	[Fact]
	public void R3_ShoutAboveTheThresholdSendsSuperShotsHalfASecondApart()
	{
		Loop();
		MicInput deaf = Make<MicInput>();
		deaf.gameObject.SetActive(true);
		// A mic activated before any device exists must send nothing during these twelve frames.
		Play(12);
		// The first half of the buffer is silence and the second half a ±0.5 square wave, so its
		// peak of 0.5 exceeds the 0.4 threshold but not 0.6.
		float[] shout = new float[MicInput.SAMPLE_CNT * 2];
		for (int i = MicInput.SAMPLE_CNT; i < shout.Length; i++) {
			shout[i] = i % 2 == 0 ? 0.5f : -0.5f;
		}
		Microphone.AddDevice("mic", shout);
		foreach (float threshold in new[] { 0.4f, 0.6f }) {
			MicInput mic = Make<MicInput>();
			mic.volThreshold = threshold;
			mic.gameObject.SetActive(true);
		}
		Play(12);
		Assert.Equal(new[] { 3, 3, 3, 3, 3, 3 }, Codes(Sent()));
	}

	[Fact]
	public void R4_QuitMenuAlternatesWithTheTapHintAndYesQuits()
	{
		Loop();
		VRQuitController quit = Quit();
		// Enabling shows the menu and hides the tap hint; QuitNo swaps them back without quitting,
		// and QuitYes both quits and sends QUIT.
		quit.SetEnable(true);
		Assert.True(quit.quitMenu.activeSelf && !quit.tapText.activeSelf);
		quit.QuitNo();
		Assert.True(!quit.quitMenu.activeSelf && quit.tapText.activeSelf);
		Assert.False(Application.quitCalled);
		quit.QuitYes();
		Assert.True(Application.quitCalled);
		Assert.Equal(new[] { BTCMD.QUIT, BTCMD.QUIT, BTCMD.QUIT }, Codes(Sent()));
	}

	[Fact]
	public void R5_KeepAliveSendsAndTimesOutUntilCleared()
	{
		Loop();
		KeepAlive ka = Make<KeepAlive>();
		ka.keepAliveTimeout = 1f;
		ka.gameObject.SetActive(true);
		// With a one-second timeout, nine frames produce one KA triple.
		Play(9);
		Assert.Equal(new[] { BTCMD.KA, BTCMD.KA, BTCMD.KA }, Codes(Sent()));
		// Clearing the flag every five frames for a hundred frames keeps the timeout from
		// tripping. Fifty frames without a clear trip it. Once it has tripped, ClearKeepAliveFlag
		// does not undo it; only ResetKeepAlive does.
		for (int i = 0; i < 20; i++) {
			Play(5);
			ka.ClearKeepAliveFlag();
		}
		Assert.False(ka.GetKeepAliveTimeout());
		Play(50);
		Assert.True(ka.GetKeepAliveTimeout());
		ka.ClearKeepAliveFlag();
		Assert.True(ka.GetKeepAliveTimeout());
		ka.ResetKeepAlive();
		Assert.False(ka.GetKeepAliveTimeout());
	}
}
