/// <summary>
/// Trace styles: Common, then two numbered traces, valued 0 to 2.
/// </summary>
public enum TraceType {
    Common,
    Trace_1,
    Trace_2
}
