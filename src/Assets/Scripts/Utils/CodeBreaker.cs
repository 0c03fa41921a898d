/*
 * Splits `code` on ';', sorts the pieces, and joins the text after each '-' into parts written to
 * the log. Pieces whose text starts with the current index are joined without spaces. A change of
 * index adds a space.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CodeBreaker : MonoBehaviour {
	
	public string code = "2A-Pla;1B-llo;1A-He;2B-yer";
	
	private int index = 1;

	// Use this for initialization
	void Start () {
		char[] splitChar = {';'};
		string[] pieces = code.Split(splitChar, System.StringSplitOptions.RemoveEmptyEntries);
		
		// For example, "2A-c;1B-b;1A-a" sorts to 1A, 1B, 2A and logs "PART: ab c".
		System.Array.Sort<string>(pieces, new CodeComparator());
		
		string helper = string.Empty;
		
		foreach (string s in pieces) {
			string sep;
			if (s.StartsWith(string.Empty + index)) {
				sep = string.Empty;
			} else {
				sep = " ";
				index++;
				// When the index reaches a multiple of 10, the collected text is logged as its own
				// part and collection restarts.
				if (index%10 == 0) {
					Debug.Log("PART: " + helper);
					helper = string.Empty;
					sep = string.Empty;
				}
			}
			int i = s.IndexOf('-');
			helper += sep + s.Substring(i+1);
		}
		Debug.Log("PART: " + helper);
	}
	
	private class CodeComparator : IComparer<string>
	{
		public int Compare(string x, string y) {
			// Pieces with a digit as second character sort after all others, and ties use ordinary
			// string order.
			if (char.IsNumber(x[1]) && !char.IsNumber(y[1])) {
				return 1;
			}
			else if (char.IsNumber(y[1]) && !char.IsNumber(x[1])) {
				return -1;
			}
			return string.Compare(x, y);
		}
	}
}
