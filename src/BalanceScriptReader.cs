using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Manages the parsing of Slot balance scripting language.
/// </summary>
public class BalanceScriptReader{
	
	/// <summary>
	/// Read an unique balance source.
	/// </summary>
	/// <param name="script">Script.</param>
	public static ISlotBalance ReadUnique(string script)
	{
		// Interpret string
		var type = PieceUtils.Interpret(script);

		// Unrecognised text yields the shared NULL capsule rather than null.
		return type != null ? new SlotBalanceCapsule((PieceUtils.EType) type) : SlotBalanceCapsule.NULL;
	}

	/// <summary>
	/// Read a custom balance source.
	/// </summary>
	/// <param name="script">Source.</param>
	public static ISlotBalance ReadCustom(string script)
	{
		// Interpret max of 4 pieces that must be
		// in the format {TYPE[,LVL] [TYPE[,LVL] [TYPE[,LVL] [TYPE[,LVL]]]]}
		var pieces = new Dictionary<PieceUtils.EType, float>();
		int cur = 0;
		// Each pass reads one bracketed term; text outside brackets is skipped.
		while (cur < script.Length) {
			// First search for the opening char
			while(cur < script.Length && script[cur] != '[') {
				++cur;
			}
			
			// Search the term
			int end = cur;
			while(end < script.Length && script[end] != ']') {
				++end;
			}

			// Skips empty "[]" and a trailing '[' with no closing bracket.
			if(end- cur > 1) {
				float lvl = 1.0f;
				PieceUtils.EType type = PieceUtils.EType.EMPTY;

				var success = ReadBalanceValue(script.Substring(cur + 1, end - (cur+1)), ref type, ref lvl);
				if(success) {
					// The first occurrence of a piece wins; later duplicates are only logged.
					if(pieces.ContainsKey(type)) {
						Debug.LogWarning("Duplicated piece on balance");
					}
					else {
						pieces.Add(type, lvl);
					}
				}
			}
			
			// Resumes after the ']'; past the end, the loop stops.
			cur = end + 1;
		}

		
		return new SlotBalanceCapsule(pieces);
	}

	/// <summary>
	/// Read the specified script.
	/// </summary>
	/// <param name="script">Source script.</param>
	public static ISlotBalance Read(string script)
	{
		int cur = 0;
		// Skips leading separators until a '{' or the first letter or digit.
		while(cur < script.Length && script[cur] != '{' && !Char.IsLetterOrDigit(script[cur])) {
			++cur;
		}
		
		// Unknown instruction
		if(cur == script.Length) {
			return new SlotBalanceCapsule();
		}

		// read the pieces

		// Search the end of the available terms
		int end =cur + 1;
		if(script[cur] == '{') {
			while(end < script.Length && script[end] != '}') {
					++end;
			}
			// With no closing '}', reads to the end of the script.
			return ReadCustom(script.Substring(cur + 1, end - (cur+1)));
		}
		else if(Char.IsLetterOrDigit(script[cur])) {
			// Only the first space-separated word is used, e.g. "abc def" reads "abc".
			var readable = script.Substring(cur, script.Length - cur).Split(' ')[0];
			return ReadUnique (readable);
		}

		// Unknown instruction
		return new SlotBalanceCapsule();
	}

	private static bool ReadBalanceValue(string data, ref PieceUtils.EType piece, ref float val)
	{
		// Comma, pipe and space all separate piece from level, e.g. "X,2.5" gives level 2.5.
		var datas = data.Split (',','|',' ');
		if (datas.Length == 0) {
			return false;
		}

		// Get piece
		var cpiece = PieceUtils.Interpret(datas[0]);
		// An unknown piece name becomes EMPTY but still counts as a successful read.
		piece = cpiece != null ? (PieceUtils.EType) cpiece : PieceUtils.EType.EMPTY;

		// Get lvl
		if (datas.Length > 1) {
			// Invariant culture keeps '.' as the decimal mark; bad numbers throw FormatException.
			val = float.Parse (datas [1], System.Globalization.CultureInfo.InvariantCulture);
		}
	
		return true;
	}
}
