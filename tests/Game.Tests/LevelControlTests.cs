using UnityEngine;
using Xunit;

public class LevelControlTests {
    [Fact]
    public void ATappedRequestIsTakenOnlyWhileRequestsAreEnabledOrItIsTheException() {
        TestGame.Start("Intro");
        GameObject master = new GameObject("MasterLevel");
        ObjectManager objects = master.AddComponent<ObjectManager>();
        objects.levelControl = master.AddComponent<LevelControl>();
        objects.resources = master.AddComponent<ResourceManager>();
        objects.workers = master.AddComponent<WorkerManager>();
        objects.workers.workerRequestDispatcher = Dispatcher(master, WORKER_TYPE.WORKER);
        objects.workers.trollRequestDispatcher = Dispatcher(master, WORKER_TYPE.TROLL);
        master.AddComponent<Wizard>();
        master.AddComponent<CheaperRequirementsSpell>();
        objects.resources.Food = 5;
        LevelControlRequestSource berries = Source("Berries");
        LevelControlRequestSource tree = Source("Tree");
        Engine.Frame();

        objects.levelControl.RequestsDisabled = true;
        objects.levelControl.RequestsDisabledException = tree;
        Assert.False(objects.levelControl.HandleRequest(berries));
        Assert.Equal(5, objects.resources.Food);
        Assert.True(objects.levelControl.HandleRequest(tree));
        Assert.Equal(3, objects.resources.Food);

        objects.levelControl.RequestsDisabled = false;
        Assert.True(objects.levelControl.HandleRequest(berries));
        Assert.Equal(1, objects.resources.Food);
        Assert.True(berries.FullyTreated);
    }

    private static RequestDispatcher Dispatcher(GameObject master, WORKER_TYPE type) {
        RequestDispatcher dispatcher = master.AddComponent<RequestDispatcher>();
        dispatcher.workerType = type;
        dispatcher.requestsQueuable = true;
        return dispatcher;
    }

    private static LevelControlRequestSource Source(string name) {
        GameObject go = new GameObject(name);
        LevelControlRequestSource source = go.AddComponent<LevelControlRequestSource>();
        ResourceContainer cost = go.AddComponent<ResourceContainer>();
        cost.Food = 2;
        source.RequirementsContainer = cost;
        return source;
    }
}
