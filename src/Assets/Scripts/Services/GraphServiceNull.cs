/// <summary>
/// Graph service that does nothing: ShowPathToVertex gives null and HidePath ignores its path.
/// </summary>
public class GraphServiceNull : IGraphService {

    private GraphServiceNull() {}

    public static GraphServiceNull Create() {
        return new GraphServiceNull();
    }

    public GraphPath ShowPathToVertex(GraphVertex vertex) {
        return null;
    }

    public void HidePath(GraphPath path) {}
}
