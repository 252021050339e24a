/*
 * Shared time source reached through ServiceLocator. localMillisecond is device time since the
 * Unix epoch, GameMillisecond comes from RemoteTimer, and Sec and Date read a seconds value that
 * is set from outside. While IsValid is true, each frame also averages frames per second over
 * half-second windows.
 */
using UnityEngine;
using System;

public class ClockTimer : MonoBehaviour
{
	public static System.DateTime unixEpoch_g = new DateTime(1970, 1, 1, 0, 0, 0, 0);

	bool isValid_ = false;

	public void GetServerTime( )
	{

	}
	public double localMillisecond{
		get{return (System.DateTime.Now - unixEpoch_g).TotalMilliseconds;}
	}

	private void Awake()
	{
	}

	public bool IsValid
	{
		get { return isValid_; }
		set { isValid_ = value; }
	}

	//当前游戏的时间
	public double GameMillisecond
	{
		get{return RemoteTimer.getRemoteTime();}
	}

	double absoluteTime_ = 0;
		
	// 逻辑更新
	private void Update()
	{
		if (!isValid_ )
			return;
		UpdateFPS();
	}


	public delegate void ErrorNotifer( string api, string error );
	ErrorNotifer errorNotifer_ = onError;
	
	private static void onError( string api, string error )
	{
		Debug.LogError("ERROR: ClockTimer Clock is broken:" + error);
	}
	
	public void addErrorNotifer( ErrorNotifer errorNotifer )
	{ 
		errorNotifer_ += errorNotifer;
	}

	public long Sec
	{
		get{ return (long)Math.Truncate(absoluteTime_); }
		set { absoluteTime_ = value; }
	}

	public DateTime Date
	{
		// Sec truncates absoluteTime_, so Date has whole-second precision.
		get{ return unixEpoch_g.AddSeconds(Sec); }
	}



	bool isDebugDraw_ = true;
	public bool IsDebugDraw
	{
		get { return isDebugDraw_; }
		set { isDebugDraw_ = value; }
	}
	float m_fpsTime = 0.5f;
	float m_accum; // FPS accumulated over the interval
	int m_frame; // Frames draw in the interval
	float m_fps;   // Current FPS

	void UpdateFPS()
	{
		m_fpsTime -= Time.deltaTime;
		
		// Adds the instantaneous rate for this frame, scaled by timeScale; at 60 fps with
		// timeScale 1, each frame adds about 60.
		m_accum += Time.timeScale/Time.deltaTime;
		++m_frame;
		
		// Interval ended - update FPS and start new interval
		if( m_fpsTime <= 0.0 )
		{
			// Mean of the per-frame rates in the window, e.g. 30 frames each near 60 gives 60.
			m_fps = m_accum/m_frame;
			m_accum = 0;
			m_frame = 0;
			m_fpsTime = 0.5f;
		}
	}
}
