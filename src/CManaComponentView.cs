/*
 * Shows its detail object while any requester holds a request; the request set is static, so every
 * instance of this view follows the same requests.
 */
using System.Collections.Generic;
using UnityEngine;

public class CManaComponentView : MonoBehaviour
{
	static readonly HashSet<object> s_detailRequests = new HashSet<object>();

	[SerializeField]
	GameObject _detail;

	public static void RequestDetail(object requester)
	{
		// A set, so asking twice still needs only one unrequest.
		s_detailRequests.Add(requester);
	}

	public static void UnrequestDetail(object requester)
	{
		s_detailRequests.Remove(requester);
	}

	void Update()
	{
		_detail.SetActive(s_detailRequests.Count > 0);
	}
}
