/*
 * A task that workers carry out through micro actions. It is told, per worker, when the work
 * starts, nearly finishes and finishes, and it raises TaskFinished.
 */
using UnityEngine;

public interface IMicroActionTask {

    event TaskHandler TaskFinished;

    Transform Trans { get; }

    Transform ProgressParent { get; }

    bool WaitOnMe();

    void MicroActionTaskStarted(Worker worker);

    void MicroActionTaskDone(Worker worker);

    void MicroActionTaskNearlyDone(Worker worker);
}
