// Stand-in for Fungus's Flowchart and Block: a flowchart declares no variables and starts no block.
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
		public bool IsExecuting()
		{
			return false;
		}
	}
}
