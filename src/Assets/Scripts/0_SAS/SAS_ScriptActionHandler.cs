/// <summary>
/// Handler for those events, given the action that raised them.
/// </summary>
public delegate void SAS_ScriptActionHandler(I_SAS_ScriptAction action);
