// The scenes the host builds, by name: the objects the game's code expects in each (README.md).
public static partial class Scenes {
    public static bool Build(string name) {
        return false;
    }
}
