using UnityEngine;

/// <summary>
/// Hands platform requests (ads, Game Center, rating) to the native side and passes its answer back.
/// </summary>
public class ExternalInterfaceHandler {
	static ExternalInterfaceHandler mInstance;

	public delegate void ReceivedCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;

	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(mInstance == null)
			{
				mInstance = new ExternalInterfaceHandler();
			}
			return mInstance;
		}
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE reqType, string data, ReceivedCallBack callBack)
	{
		NativePlatform.Request(reqType.ToString(), data, delegate(string receivedStatus)
		{
			if(callBack != null)
			{
				callBack(reqType, data, receivedStatus);
			}
		});
	}
}
