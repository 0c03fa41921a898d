/// <summary>
/// A time service exposing tpf, an adjustable Speed and a Pause switch.
/// </summary>
public interface ITimeService {

    float tpf { get; }

    float Speed { get; set; }

    bool Pause { get; set; }
}
