/// <summary>
/// Read-only name and trait pair, built by PlayerManager.PlayerPreviews from each saved profile.
/// </summary>
public class PlayerPreview {
	private string name;
	private string trait;
	
	public PlayerPreview (string name, string trait) {
		this.name = name;
		this.trait = trait;
	}
	
	public string Name {
		get { return name; }
	}
	
	public string Trait {
		get { return trait; }
	}
}
