/*
 * Lazily created singleton that passes payment, ad, toast and exit requests from Unity to
 * same-named methods on the current Android activity. Each call gets the UnityPlayer class, reads
 * its static currentActivity and calls the Java method with the string arguments in order. Most
 * calls first write a line to the Unity log. getType is the only call that returns a value, and it
 * falls back to 1 if the bridge throws.
 */
using UnityEngine;

public class ADS
{

	private static ADS self;

	/// <summary>  
	/// 构造防止外部new 
	/// </summary>  
	private ADS()
	{
	}

	/// <summary>  
	/// 定义一个静态属性Instance,外部使用ADS.Instance.xxx调用  
	/// </summary>  
	public static ADS Instance
	{
		get
		{
			// Created on first access and reused after that, because the private constructor
			// leaves this as the only way to get an instance.
			if (self == null)
			{
				self = new ADS();
			}
			return self;
		}
	}

	/// <summary>  
	/// 支付
	/// </summary>  
	public  void pay(string gameName, string callback, string parma)
	{
		 
		log("-------pay----------gameName:" + gameName + " , callback:" + callback + " , parma:" + parma);
		// The activity is fetched on every call rather than cached, so each request goes to
		// whichever activity UnityPlayer reports at that moment.
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");
	
		// The number and order of arguments must match the Java method's parameters, here
		// gameName, callback, parma.
		jo.Call("pay", new object[] { gameName, callback, parma });

	}

	/// <summary>  
	/// 视频广告
	/// </summary>  
	public  void showVideoADS(string gameName, string callback, string parma)
	{
		log("-------showVideoADS----------gameName:" + gameName + " , callback:" + callback + " , parma:" + parma);
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");

		jo.Call("showVideoADS", new object[] { gameName, callback, parma });

	}

	/// <summary>  
	/// 插屏广告
	/// </summary>  
	public  void showADS(string parma)
	{
		log("-------showADS----------" + parma);
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");
 
		jo.Call("showADS", new object[] {  parma  });

	}

	/// <summary>  
	/// 显示Banner广告
	/// </summary>  
	public  void showBannerADS( string parma)
	{
		log("-------showBannerADS----------"  + parma);
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");

		jo.Call("showBannerADS", new object[] { parma });

	}

	/// <summary>  
	/// 关闭Banner广告
	/// </summary>  
	public void closeBannerADS(string parma)
	{
		log("-------closeBannerADS----------" + parma);  
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");

		jo.Call("closeBannerADS", new object[] { parma });

	}

	public void showToastU(string parma)
	{

		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");

		jo.Call("showToastU", new object[] { parma });

	}

	/// <summary>
	/// Unlike the three-argument overload, this one writes no log line and passes only parma to the
	/// Java exitGame.
	/// </summary>
	public void exitGame(string parma)
	{

		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");

		jo.Call("exitGame", new object[] {parma });

	}

	public void exitGame(string gameName, string callback, string parma)
	{
		log("-------exitGame----------gameName:" + gameName + " , callback:" + callback + " , parma:" + parma);
		AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");

		jo.Call("exitGame", new object[] { gameName, callback, parma });

	}

	public int getType()
	{
		log("-------getType----------");
		// 1 is both the starting value and the value set on any exception, so a failed call looks
		// the same as the activity returning 1.
		int result=1;
		try
		{
			AndroidJavaClass c = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = c.GetStatic<AndroidJavaObject>("currentActivity");

			result = jo.Call<int>("getType");
			

		}
		catch (System.Exception) { result = 1; }

		return result;
	}




	public void log(object obj)
	{
		UnityEngine.Debug.Log(obj);
	}
}
