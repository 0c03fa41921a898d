/*
 * Keeps player profiles as JSON files in a players folder under Application.persistentDataPath,
 * one file per escaped name, with lastPlayer.txt holding the current profile's name. One manager
 * lives across scene loads, and Awake reads lastPlayer.txt and loads that profile if its file
 * still exists. Each Player is a component on its own new GameObject, and MakeCurrent destroys the
 * previous player's GameObject before switching. Saving and loading write and read every instance
 * field declared in the game's own types.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

public class PlayerManager : MonoBehaviour {
	private const string newPlayerTrait = "Lord";
	
	private static PlayerManager instance;
	
	/// <summary>
	/// Fields rather than properties are serialized, non-public default constructors are allowed,
	/// and the JSON is indented.
	/// </summary>
	private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings {
		ContractResolver = new FieldsContractResolver(),
		ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
		Formatting = Formatting.Indented
	};
	
	private Player player;
	/// <summary>
	/// Empty when no profile is current; DeletePlayer resets it to empty.
	/// </summary>
	private string lastPlayer = string.Empty;
	
	public static PlayerManager Instance {
		get {
			if (instance == null) {
				// AddComponent runs Awake at once, so a manager made here has already loaded the
				// last player when it is returned.
				instance = FindObjectOfType(typeof(PlayerManager)) as PlayerManager;
				if (instance == null) {
					GameObject obj = new GameObject("PlayerManager");
					instance = obj.AddComponent<PlayerManager>();
				}
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}
	
	void Awake () {
		if (instance != null && instance != this) {
			Destroy(this);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		
		if (File.Exists(LastPlayerPath)) { lastPlayer = File.ReadAllText(LastPlayerPath); }
		// If lastPlayer.txt names a profile whose file was deleted, player stays null.
		if (LastPlayerExists) { player = LoadPlayer(lastPlayer); }
	}
	
	public Player Player {
		get { return player; }
		set { player = value; }
	}
	
	public string LastPlayer {
		get { return lastPlayer; }
	}
	
	public bool LastPlayerExists {
		get { return ContainsPlayerName(lastPlayer); }
	}
	
	public IEnumerable<PlayerPreview> PlayerPreviews {
		get {
			// The query is deferred, so the folder is read each time the result is enumerated;
			// previews come from the myName and trait keys and are sorted by name ignoring case.
			return Directory.GetFiles(Folder, "*.json")
				.Select(file => JObject.Parse(File.ReadAllText(file)))
				.Select(profile => new PlayerPreview((string) profile["myName"], (string) profile["trait"]))
				.OrderBy(preview => preview.Name, StringComparer.OrdinalIgnoreCase);
		}
	}
	
	public bool ContainsPlayerName (string name) {
		return File.Exists(PlayerPath(name));
	}
	
	public void CreateNewPlayer (string name, bool relaxed) {
		Player newPlayer = NewPlayerObject();
		// A profile with the same escaped name is overwritten by the save.
		newPlayer.MakeNewPlayer(name, newPlayerTrait, relaxed);
		MakeCurrent(newPlayer);
		SaveCurrentPlayer();
	}
	
	public void SetCurrentPlayer (string name) {
		MakeCurrent(LoadPlayer(name));
	}
	
	public bool DeletePlayer (string name) {
		if (!ContainsPlayerName(name)) { return false; }
		
		File.Delete(PlayerPath(name));
		// Only deleting the current profile destroys its GameObject and clears the stored last
		// name.
		if (name.Equals(lastPlayer)) {
			Destroy(player.gameObject);
			player = null;
			SaveLastPlayer(string.Empty);
		}
		return true;
	}
	
	public void SaveCurrentPlayer () {
		File.WriteAllText(PlayerPath(player.Name), JsonConvert.SerializeObject(player, jsonSettings));
	}
	
	private void MakeCurrent (Player newPlayer) {
		if (player != null) { Destroy(player.gameObject); }
		player = newPlayer;
		SaveLastPlayer(newPlayer.Name);
	}
	
	private void SaveLastPlayer (string name) {
		lastPlayer = name;
		File.WriteAllText(LastPlayerPath, name);
	}
	
	private Player LoadPlayer (string name) {
		Player loaded = NewPlayerObject();
		// The JSON fills a component made by AddComponent, since Unity components are not
		// constructed directly.
		JsonConvert.PopulateObject(File.ReadAllText(PlayerPath(name)), loaded, jsonSettings);
		return loaded;
	}
	
	private Player NewPlayerObject () {
		GameObject obj = new GameObject("Player");
		Player pl = obj.AddComponent<Player>();
		obj.AddComponent<DontDestroyOnLoad>();
		obj.AddComponent<StoreInformation>();
		return pl;
	}
	
	private static string Folder {
		// CreateDirectory makes the folder when it is missing and returns the existing one
		// otherwise, so every path built here has a folder.
		get { return Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "players")).FullName; }
	}
	
	private static string LastPlayerPath {
		get { return Path.Combine(Folder, "lastPlayer.txt"); }
	}
	
	private static string PlayerPath (string name) {
		// Escaping keeps any name a valid file name: "Red Fox" becomes "Red%20Fox.json".
		return Path.Combine(Folder, Uri.EscapeDataString(name) + ".json");
	}
	
	// serializes the fields (public and private) declared in the game's own types
	private class FieldsContractResolver : DefaultContractResolver {
		protected override List<MemberInfo> GetSerializableMembers (Type objectType) {
			List<MemberInfo> fields = new List<MemberInfo>();
			// Walks up base types until one lies outside the game's assembly, such as a Unity base
			// class, so only the game's fields are stored; DeclaredOnly keeps each field from
			// being listed twice.
			for (Type t = objectType; t.Assembly == typeof(PlayerManager).Assembly; t = t.BaseType) {
				fields.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
			}
			return fields;
		}
		
		protected override JsonProperty CreateProperty (MemberInfo member, MemberSerialization memberSerialization) {
			JsonProperty property = base.CreateProperty(member, memberSerialization);
			// Marking every field readable and writable lets private fields be both saved and
			// loaded.
			property.Readable = true;
			property.Writable = true;
			return property;
		}
	}
}
