using PureMVC.Interfaces;
using System.Collections.Generic;

/**
 * 面板: 接收它关心的通知
 */
public interface IPanel
{
	void receiveNotice (INotification notification);

	IList<string> noticeList ();
}
