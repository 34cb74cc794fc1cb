// Stand-in for Fungus's Command and CommandInfo: a step of a Block on the Flowchart's object, done once it calls Continue.
using System;
using UnityEngine;

namespace Fungus
{
	[AttributeUsage(AttributeTargets.Class)]
	public class CommandInfoAttribute : Attribute
	{
		public CommandInfoAttribute(string category, string commandName, string helpText)
		{
		}
	}

	public class Command : MonoBehaviour
	{
		[NonSerialized]
		public bool isExecuting;

		public virtual void OnEnter()
		{
			Continue();
		}

		public virtual void OnReset()
		{
		}

		public virtual void Continue()
		{
			isExecuting = false;
		}

		public virtual string GetSummary()
		{
			return "";
		}

		public virtual Color GetButtonColor()
		{
			return Color.white;
		}

		public Flowchart GetFlowchart()
		{
			return GetComponent<Flowchart>();
		}
	}
}
