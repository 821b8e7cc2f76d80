namespace Evtarel {
    /// <summary>
    /// Script sent to a zone for execution. Its result comes back in ReturnExecScriptGmEvtarel_C.
    /// </summary>
    public class RequestExecScriptGmEvtarel_S {
        public uint gameid { get; set; }
        public uint zoneid { get; set; }
        public uint gmid { get; set; }
        public string script { get; set; }
    }
}
