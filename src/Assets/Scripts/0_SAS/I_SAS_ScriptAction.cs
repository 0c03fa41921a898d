/// <summary>
/// Events a script action raises when it finishes or is stopped.
/// </summary>
public interface I_SAS_ScriptAction {

    event SAS_ScriptActionHandler OnDone;

    event SAS_ScriptActionHandler OnStopped;
}
