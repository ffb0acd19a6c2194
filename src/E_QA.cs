/// <summary>
/// Type of the QA popup; UITradeInven opens it with 0.
/// </summary>
public enum E_QA
{
	REQUEST,
	REQUEST_APPROVAL
}
