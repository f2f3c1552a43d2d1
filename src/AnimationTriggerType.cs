namespace GameLogic {
    /// <summary>
    /// Animator triggers and bools shared by the GUI prefabs.
    /// </summary>
    public enum AnimationTriggerType {
        Show,
        Hide,
        ShowInstantly,
        IdleJimJim
    }
}
