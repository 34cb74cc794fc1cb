// Stand-in for Fungus's Flowchart and Block: a block runs its commands one after another, each until it continues.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
	public class Flowchart : MonoBehaviour
	{
		public Block selectedBlock;

		// Variables are written as {$Name}; a flowchart here declares none, so the text stays as it is.
		public string SubstituteVariables(string input)
		{
			return input;
		}
	}

	public class Block : MonoBehaviour
	{
		public string blockName = "New Block";
		public List<Command> commandList = new List<Command>();
		private bool _executing;

		public bool IsExecuting()
		{
			return _executing;
		}

		public bool Execute()
		{
			if (_executing)
				return false;
			StartCoroutine(Run());
			return true;
		}

		private IEnumerator Run()
		{
			_executing = true;
			for (int i = 0; i < commandList.Count; i++)
			{
				Command command = commandList[i];
				if (command == null || !command.enabled)
					continue;
				command.isExecuting = true;
				command.OnEnter();
				while (command != null && command.isExecuting)
					yield return null;
			}
			_executing = false;
		}
	}
}
