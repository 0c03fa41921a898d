namespace ScriptableActions {
}
