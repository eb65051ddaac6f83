/*
 * Fills two rank rows with fixed sample data: rank 10 above and rank 11 below. Ranks above 5 hide
 * the rank1 sprite and show the rank2 number label. Ranks 1 to 5 go to showCrown instead.
 */
using UnityEngine;

public class RankChangeScript : MonoBehaviour {
	public RankPlayer upPlayer;
	public RankPlayer downPlayer;
	// Use this for initialization
	void Awake () {
	 int myInfoRank = 10;
		upPlayer.name.text="tester";
		if(myInfoRank>5){
		 	upPlayer.rank1.enabled=false;
				upPlayer.rank2.enabled=true;
			upPlayer.rank2.text = myInfoRank.ToString();
		}else{
			this.showCrown(upPlayer,myInfoRank);
		}
		upPlayer.scores.text="1321";
		
		
		downPlayer.name.text="heihei";
		if(myInfoRank+1>5){
		 	downPlayer.rank1.enabled=false;
				downPlayer.rank2.enabled=true;
			downPlayer.rank2.text = (myInfoRank+1).ToString();
		}else{
			this.showCrown(downPlayer,myInfoRank+1);
		}
		downPlayer.scores.text="11";
	}

	/// <summary>
	/// Ranks 1 to 3 get a gold, silver or copper crown; every rank then gets the sprite
	/// "n_&lt;rank&gt;", so rank 4 gets "n_4" and keeps its crown unchanged.
	/// </summary>
	private void showCrown(RankPlayer rankp,int rank){
		switch (rank) {
				case 1:
					rankp.crown.spriteName="u_crown_gold";
						rankp.crown.enabled=true;
						break;
				case 2:
					rankp.crown.spriteName="u_crown_silver";
					rankp.crown.enabled=true;
						break;
				case 3:
					rankp.crown.spriteName="u_crown_copper";
					rankp.crown.enabled=true;
						break;
		}
		rankp.rank1.spriteName="n_"+rank;
	}

	//close
	private void close(){
	}








}
