namespace ZendaVo.AI
{
    /// <summary>
    /// Names of the blackboard AI events (AIEvent).
    /// </summary>
    public static class AIEventDef
    {
        public const AIEvent AI_Event_None = AIEvent.None;
    }
}
