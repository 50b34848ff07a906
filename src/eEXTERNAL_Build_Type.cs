/// <summary>
/// Build kind kept in ExternalInterfaceHandler.BuildType, which defaults to Free.
/// </summary>
public enum eEXTERNAL_Build_Type
{
	Free,
	Custom
}
