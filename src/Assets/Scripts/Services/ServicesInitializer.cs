/*
 * Sets up the service registry in Awake. It first resets every slot to its null object, then
 * registers seven independent standard time services at speed 1, the shared worker/bandit creator,
 * and the standard pause service. Action, GUI, scene and graph services are left as null objects
 * here.
 */
using UnityEngine;

public class ServicesInitializer : MonoBehaviour {
    
    private void Awake() {
        // This must run first; if it came after the registrations below, it would reset them back
        // to null objects.
        Services.Initialize();
        Services.RegisterWorkersWork(TimeServiceStandard.FromSpeed(1.0f));
        Services.RegisterWorkersWalk(TimeServiceStandard.FromSpeed(1.0f));
        Services.RegisterBanditsWalk(TimeServiceStandard.FromSpeed(1.0f));
		Services.RegisterClock(TimeServiceStandard.FromSpeed(1.0f));
        Services.RegisterTimeResources(TimeServiceStandard.FromSpeed(1.0f));
        Services.RegisterGuiTime(TimeServiceStandard.FromSpeed(1.0f));
        Services.RegisterSpellTime(TimeServiceStandard.FromSpeed(1.0f));
        Services.RegisterWorkerCreator(WorkerCreator.CreatorWorker());
        Services.RegisterBanditCreator(WorkerCreator.CreatorBandit());
        Services.RegisterPauseService(PauseServiceStandard.Create());
    }
}
