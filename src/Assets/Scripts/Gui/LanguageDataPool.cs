using System.Collections.Generic;
using System.IO;

public class LanguageDataPool {

	public class Item {
		public readonly string text;

		public Item(string text) {
			this.text = text;
		}
	}

	private Dictionary<string, Item> items = new Dictionary<string, Item>();

	// one "key=text" line per item, "\n" in a text stands for a line break
	public LanguageDataPool(string path) {
		foreach (string line in File.ReadAllLines(path)) {
			int i = line.IndexOf('=');
			if (i > 0) {
				items[line.Substring(0, i)] = new Item(line.Substring(i + 1).Replace("\\n", "\n"));
			}
		}
	}

	public Item GetItem(string key) {
		Item item = null;
		if (key != null) {
			items.TryGetValue(key, out item);
		}
		return item;
	}
}
