// Paging helper for list panels (shop, fish codes): pages count from 0, pageCount is the index of the last page.
using UnityEngine;

public class PageCtrlScript : MonoBehaviour {

	public int onePageCount = 1;
	public int pageCount;
	public int currentPage;

	public GameObject prevPage;
	public GameObject nextPage;

	// 根据总数计算页数，回到第一页
	public int getPageCount(int count)
	{
		pageCount = count > 0 ? (count - 1) / onePageCount : 0;
		currentPage = 0;
		return pageCount;
	}

	// 当前页的条目数
	public int getLength(int count)
	{
		int left = count - currentPage * onePageCount;
		if(left < 0)
		{
			return 0;
		}
		return left < onePageCount ? left : onePageCount;
	}

	// 当前页第j项在整个列表中的位置
	public int getIndex(int j)
	{
		return currentPage * onePageCount + j;
	}

	// 翻页后检查，超出范围则退回并返回false
	public bool checkCurrentPage()
	{
		if(currentPage < 0)
		{
			currentPage = 0;
			return false;
		}
		if(currentPage > pageCount)
		{
			currentPage = pageCount;
			return false;
		}
		return true;
	}

	// 上下翻页按钮的显示
	public void pageTurnState()
	{
		if(prevPage != null)
		{
			prevPage.SetActive(currentPage > 0);
		}
		if(nextPage != null)
		{
			nextPage.SetActive(currentPage < pageCount);
		}
	}
}
