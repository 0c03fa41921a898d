public class GraphPath {
}
