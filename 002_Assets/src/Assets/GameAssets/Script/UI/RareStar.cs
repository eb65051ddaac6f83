/*
 * Shows a row of rarity stars. initStar hides them all, and showStar turns on the first num of
 * them and shifts the row.
 */
using UnityEngine;

public class RareStar : MonoBehaviour {

	public GameObject[] stars;

	public UIGrid grid;
	
	public bool isCenter;// 此水平位置是否为一个小星星的水平位置
	
	public float clearance;// 小星星之间的间距
	public float height;// 一行显示的时候星星的高度

	public void initStar()
	{
		for(var i = 0;i<stars.Length;i++){
			stars[i].SetActive(false);
		}
	}
	
	public void showStar(int num)
	{
		for(var i = 0;i<num;i++){
			stars[i].SetActive(true);
		}
		
		if(grid != null){
			// With a grid, the row moves 30 units left for each extra star; num 3 gives x = -60.
			transform.localPosition = new Vector3(-30*(num-1),transform.localPosition.y,0);
			grid.repositionNow = true;
		}
		
		if(isCenter){
			// The offset is added to the current position, so e.g. clearance 10 and num 3 move the
			// row 20 further left and raise it by height.
			transform.localPosition += new Vector3((num-1)*-clearance,height,0);
			
		}
	}
}
