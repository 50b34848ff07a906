/// <summary>
/// Request kinds; SendRequest sends the member's name as text, so renaming one changes the request.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	Show_FullScreen_Ads,
	Show_Banner_Bottom_Ads,
	Show_Video_Ads,
	Send_Score,
	Send_Achievement,
	RateApplication
}
