/*
 * A component with empty Start and Update hooks and no other members.
 */
using UnityEngine;

public class BackpackTypeView : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
}
