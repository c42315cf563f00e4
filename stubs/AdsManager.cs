// Stand-in for the ad service, which is not to be had here: each call prints the ad that would
// show. The rewarded video for a free hit counts as watched and gives its reward.
using System;

public class AdsManager {
	public static AdsManager defaultManager = new AdsManager ();
	public void Game_Win_Ad () {
		Console.WriteLine ("ad: level win");
	}
	public void Game_Loose_Ad () {
		Console.WriteLine ("ad: level lose");
	}
	public void level_pause_ad () {
		Console.WriteLine ("ad: level pause");
	}
	public void free_hit () {
		Console.WriteLine ("ad: rewarded video for a free hit, watched");
		game_manager.access.hit_c ();
	}
}
