/// <summary>
/// Empty MonoBehaviour component with only an explicit parameterless constructor.
/// </summary>
public class Advanced : UnityEngine.MonoBehaviour
{
    public Advanced() { }
}
