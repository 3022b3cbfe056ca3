using System;

namespace melveLia.SMUtil {

public class EstimateProgress {

  /// <summary>
  /// Reset Average Speed
  /// </summary>
  public void Reset() {
    mAverageSpeed = 0;
    EventCount    = 0;
  }

  public EstimateProgress() {
    mAverageSpeed = 0;
    EventCount    = 0;
  }

  struct CEvent {
    public double Progress;
    public double Time;
  }

  //
  //  Average Speed
  //
  public double AverageSpeed {
    [System.Diagnostics.DebuggerStepThrough]
    get {
      return mAverageSpeed; 
    }
  }
  
  /// <summary>
  /// Update Average Speed
  /// </summary>
  /// <param name="newProgress">this are % values between 0 and 1</param>
  /// <param name="currentTime">time in seconds</param>
  public void Update(double newProgress, double currentTime) {
    CEvent nextEvent;
    nextEvent.Progress = newProgress;
    nextEvent.Time     = currentTime;
    if (EventCount>0) {
      // The first reading only becomes LastEvent; a speed needs two readings.
      double dT = nextEvent.Time     - LastEvent.Time;
      double dp = nextEvent.Progress - LastEvent.Progress;
      // Falling progress means a new upload or restart, so the average starts over from scratch.
      if (dp<0) { //oh oh. Should never happen Reset and break
        this.Reset();
        return ;
      }
      // Readings under 2 seconds apart are skipped and LastEvent is kept, so the gap keeps growing
      // until it reaches 2 seconds.
      if (dT<2) return; // damp peaks.
      var speed = dp/dT;
      // Weight of the new speed grows with the gap, capped at 8: a 4 s gap gives weight 2, so
      // average = (old + 2*speed)/3.
      double speedor = System.Math.Min( 8, 0.5 * dT);
      // EventCount is 1 on the first speed, so that speed becomes the average with no blending.
      if (EventCount==1) {
        mAverageSpeed = speed;
      } else {
        mAverageSpeed = (mAverageSpeed + speed * speedor) / (1 + speedor);
      }
    }
    LastEvent = nextEvent;
    EventCount ++;
  }


  private CEvent LastEvent;
  private double mAverageSpeed;
  private int    EventCount;
}


}
