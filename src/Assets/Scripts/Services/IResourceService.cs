// Implemented by ResourceServiceNull; nothing in the game calls the resource service.
public interface IResourceService {
}
