/// <summary>
/// Shows a marked path to a graph vertex, and hides a shown path.
/// </summary>
public interface IGraphService {

    GraphPath ShowPathToVertex(GraphVertex vertex);

    void HidePath(GraphPath path);
}
