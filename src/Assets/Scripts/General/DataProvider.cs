using UnityEngine;
using System.Collections.Generic;
using System.IO;

// Game data tables, each read on first use from Application.dataPath + "/Data/" + name + ".txt", one "key=value" a line.
public static class DataProvider 
{
	public static readonly Table Misc = new Table("Misc");
	public static readonly Table Lvls = new Table("Lvls");

	public class Table 
	{
		private string name;
		private Dictionary<string, string> values;

		public Table(string name)
		{
			this.name = name;
		}

		public string GetValue(string key)
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				foreach (string line in File.ReadAllLines(Application.dataPath + "/Data/" + name + ".txt"))
				{
					int i = line.IndexOf('=');
					if (i > 0)
					{
						values[line.Substring(0, i)] = line.Substring(i + 1);
					}
				}
			}
			return values[key];
		}
	}
}
