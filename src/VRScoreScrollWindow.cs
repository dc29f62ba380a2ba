/*
 * Leaderboard window that signs in to the AppSteroid service when enabled and then fills three
 * text columns with ranks, names and scores. OnEnable logs in with the most recently signed-up
 * local user, or signs up a new one whose callback then logs in. A successful login fetches the
 * ranking, which is copied into rankingArray and rendered by RefreshRanking. Up and down do
 * nothing here, and selecting simply closes the window.
 */
using UnityEngine;
using Cyvanix.AppSteroid;
using Cyvanix.AppSteroid.Models;
using System;
using UnityEngine.UI;

public class VRScoreScrollWindow:VRScrollWindow
{
	private class RankingDesc
	{
		public RankingDesc(){}
		public string name { get; set; }
		public int value { get; set ; }
	}

	RankingDesc[] rankingArray;

	public Text userNameText;
	public Text userScoreText;
	public Text rankText;

	private int topDispRank = 1;

	public override void ProcSelect ()
	{
		closeAfterSelect = true;
		CloseWidget();
	}

	public override void ProcUp ()
	{

	}

	public override void ProcDown ()
	{

	}
	
	void RefreshRanking( int count )
	{
		string nameText = string.Empty;
		string scoreText = string.Empty;
		rankText.text = string.Empty;

		// Rows run from topDispRank up to count, one line each; with topDispRank 1 and count 3 the
		// rank column reads 1., 2. and 3. on separate lines.
		for( int i = topDispRank-1; i < count; i++ ){
			rankText.text += (i + 1) + ".\n";
			nameText += rankingArray[i].name + "\n";
			scoreText += rankingArray[i].value + "\n";
		}

		userNameText.text = nameText;
		userScoreText.text = scoreText;

	}
	
	void showLeadersBoard()
	{
		FASLeaderboard.GetRanking( "YOUR_LEADERBOARD_ID" ,
		                       (score,error) => {
			if (error == null) {
				// At most ten entries are kept; if four scores come back, indexCount is 4 and only
				// those four rows are built.
				int indexCount = Mathf.Min(10 ,score.Count);
				//Get ranking success.
				rankingArray = new RankingDesc[ indexCount ];

				for(int i = 0; i < indexCount ; i++ ){
					rankingArray[i] = new RankingDesc();
					// Names of up to 16 characters are kept whole; a longer one is cut to its
					// first 13 characters plus three dots, so a 20-character name shows as 16
					// characters.
					if( score[i].User.Name.Length < 17  ){
						rankingArray[i].name = score[i].User.Name;
					}
					else{
					rankingArray[i].name = score[i].User.Name.Substring(0, 13) + "...";
					}
					rankingArray[i].value = score[i].Value;
				}
				RefreshRanking( indexCount );
			} else {
				//Get ranking failed.
				Debug.LogError("Leaderboard.GetRanking " + error);
			}
		});
	}

	//ログイン時のコールバックメソッド
	void loginCallback(Error error) {
		Util.debugPrint("login callback");
		if (error != null) 
		{
			Debug.LogError( "Sign up error." + error.Detail);			
		} 
		else {	
			showLeadersBoard();
		}
	}

	void signUpCallback(Cyvanix.AppSteroid.Models.User user, Error error){		
		Util.debugPrint("Sign up callback.");
		// A failed sign-up is only printed, so the window keeps showing Now Loading.
		if ( error != null) {			
			// process when signup failed            
			//signup user error!
			Util.debugPrint("Sign up error.");
		} else {			
			// process when signup success
			//signup user success!
			Util.debugPrint("login start!");
			FASUser.LogIn(user.Id, user.Token, loginCallback);
		}
	}

	void OnEnable()
	{
		userNameText.text = "Now Loading...";
		userScoreText.text = string.Empty;
		rankText.text = string.Empty;
		//load signed up user

		var users = FASUser.LoadSignedUpUsers();
		
		if ( users.Count > 0) {
			//すでにサインアップ済みのユーザがいるのでTokenを使ったログインが可能。ユーザを取得しログインする
			//exist user
			var user = users[users.Count - 1];            
			Util.debugPrint(  "user name is " + user.Name + ", usercnt =" + users.Count);
			FASUser.LogIn(user.Id, user.Token, loginCallback);
			
		}else {		
			//newUser 新規にユーザを作りたいのならば以下.
			Util.debugPrint(  "new user!");
			FASUser.SignUp(null, signUpCallback);
		}
	}
}
