// Stand-in for Fungus's Flowchart, Block and Variable: a block runs the commands on its object in order, each from OnEnter until it calls Continue.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Fungus
{
	public class Flowchart : MonoBehaviour
	{
		public Block selectedBlock;
		public List<Variable> variables = new List<Variable>();

		public bool ExecuteBlock(Block block, int commandIndex = 0, Action onComplete = null)
		{
			if (block.IsExecuting())
				return false;
			StartCoroutine(block.Execute(commandIndex, onComplete));
			return true;
		}

		// Variables are written as {$Key} in story text.
		public string SubstituteVariables(string input)
		{
			foreach (var variable in variables)
				input = input.Replace("{$" + variable.key + "}", variable.value);
			return input;
		}
	}

	public class Block : MonoBehaviour
	{
		private bool _executing;

		public bool IsExecuting()
		{
			return _executing;
		}

		internal IEnumerator Execute(int commandIndex = 0, Action onComplete = null)
		{
			_executing = true;
			var commands = gameObject.GetComponents<Command>();
			for (var i = commandIndex; i < commands.Length; i++)
			{
				commands[i].isExecuting = true;
				commands[i].OnEnter();
				while (commands[i].isExecuting)
					yield return null;
			}
			_executing = false;
			if (onComplete != null)
				onComplete();
		}
	}

	[Serializable]
	public class Variable
	{
		public string key;
		public string value;
	}
}
