/*
 * Declares paged item list display: next and previous page, show, hide, close, activity.
 */
using UnityEngine;

public interface IItemList
{
	void NextPage();
    void PreviousPage();
    void Show();
    void Hide();
    void Close();
	void SetActivity(bool active);
}
